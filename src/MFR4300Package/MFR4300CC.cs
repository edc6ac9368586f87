/*
 * Sets up the virtual controller for the MFR4300 with 16-bit registers and 128 buffers. Its
 * register factory then fills the address and name maps that the base constructor already created.
 */
using System;
using torneTec.FlexRayMM.MessageManager.Interfaces;
using torneTec.FlexRayMM.CHICodeGenerator.VirtualCC;

namespace torneTec.FlexRayMM.CHICodeGenerator.MFR4300Package
{
    class MFR4300CC : VirtualCC.VirtualCC<UInt16>
    {
        public MFR4300CC(SendMessage sendMessage)
            : base(sendMessage)
        {
            m_CCVersionName = "MFR4300";
            m_NumberOfBuffers = 128;
            m_RegisterFactory = new MFR4300RegisterFactory(m_SendMessage);
            m_RegisterFactory.CreateRegisterFactory(ref m_RegisterAddressMap, ref m_RegisterNameMap);
        }
    }
}
