using System.Collections.Generic;
using torneTec.FlexRayMM.MessageManager.Interfaces;

namespace torneTec.FlexRayMM.CHICodeGenerator.VirtualCC
{
    abstract class VirtualCCRegisterFactory<RegisterBitLength>
    {
        protected SendMessage m_SendMessage;

        /// <summary>
        /// Must be overriden.
        /// Method to build all registers for this CC version.
        /// </summary>
        public abstract void CreateRegisterFactory(ref IDictionary<uint, Register<RegisterBitLength>> RegisterAddressMap, ref IDictionary<string, Register<RegisterBitLength>> RegisterNameMap);

        public VirtualCCRegisterFactory(SendMessage sendMessage)
        {
            m_SendMessage = sendMessage;
        }
    }
}
