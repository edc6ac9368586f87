#pragma warning disable 1591

namespace torneTec.FlexRayMM.CHICodeGenerator.Internal
{
    using System.Runtime.CompilerServices;

    internal delegate void GenerateSingleBufferEnableDisable(string EnableVariablePrefix, uint BufferNumber, string szCCObjectName);
}
