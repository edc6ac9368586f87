/*
 * Declares an internal void callback type taking a prefix, buffer number and object name; warning
 * 1591 (missing XML doc comments) is suppressed.
 */
#pragma warning disable 1591

namespace torneTec.FlexRayMM.CHICodeGenerator.Internal
{
    internal delegate void GenerateSingleBufferEnableDisable(string EnableVariablePrefix, uint BufferNumber, string szCCObjectName);
}
