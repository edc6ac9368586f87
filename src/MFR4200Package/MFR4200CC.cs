/*
 * Sets up the virtual controller for the MFR4200 with 16-bit registers and 59 buffers. Its
 * register factory then fills the address and name maps that the base constructor already created.
 */
using System;
using torneTec.FlexRayMM.MessageManager.Interfaces;
using torneTec.FlexRayMM.CHICodeGenerator.VirtualCC;

namespace torneTec.FlexRayMM.CHICodeGenerator.MFR4200Package
{
    class MFR4200CC : VirtualCC.VirtualCC<UInt16>
    {
        public MFR4200CC(SendMessage sendMessage)
            : base(sendMessage)
        {
            m_CCVersionName = "MFR4200";
            m_NumberOfBuffers = 59;
            m_RegisterFactory = new MFR4200RegisterFactory(m_SendMessage);
            m_RegisterFactory.CreateRegisterFactory(ref m_RegisterAddressMap, ref m_RegisterNameMap);
        }
    }
}
