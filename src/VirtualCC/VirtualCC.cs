using System.Collections.Generic;
using torneTec.FlexRayMM.MessageManager.Interfaces;

namespace torneTec.FlexRayMM.CHICodeGenerator.VirtualCC
{
    /// <summary>
    /// Subclass constructors set the name, buffer count and factory, and then have the factory fill
    /// both register maps.
    /// </summary>
    abstract class VirtualCC<RegisterBitLength>
    {
        protected VirtualCCRegisterFactory<RegisterBitLength> m_RegisterFactory;
        protected IDictionary<uint, Register<RegisterBitLength>> m_RegisterAddressMap;
        protected IDictionary<string, Register<RegisterBitLength>> m_RegisterNameMap;

        protected string m_CCVersionName;
        public string CCVersionName
        {
            get { return m_CCVersionName; }
        }

        protected uint m_NumberOfBuffers;
        public uint NumberOfBuffers
        {
            get { return m_NumberOfBuffers; }
        }

        protected SendMessage m_SendMessage;

        /// <summary>
        /// Both maps start empty, and subclasses fill them afterwards.
        /// </summary>
        public VirtualCC(SendMessage sendMessage)
        {
            m_SendMessage = sendMessage;
            m_RegisterAddressMap = new Dictionary<uint, Register<RegisterBitLength>>();
            m_RegisterNameMap = new Dictionary<string, Register<RegisterBitLength>>();
        }

        /// <summary>
        /// Calls Reset-Method for all registers of the CC.
        /// </summary>
        public void Reset()
        {
            // Only registers keyed by address are reset, so a register found only in the name map
            // keeps its value.
            foreach (Register<RegisterBitLength> register in m_RegisterAddressMap.Values)
            {
                register.Reset();
            }
        }

        /// <summary>
        /// Calls Read method to mem address of the CC. Value parameter contains the read value.
        /// </summary>
        public void MemoryRead(uint address, ref RegisterBitLength value)
        {
            // An unknown address throws KeyNotFoundException, and value is left unchanged.
            Register<RegisterBitLength> register = m_RegisterAddressMap[address];
            value = register.Read();
        }

        /// <summary>
        /// Calls Write method to mem address of the CC.
        /// </summary>
        public void MemoryWrite(uint address, RegisterBitLength value)
        {
            Register<RegisterBitLength> register = m_RegisterAddressMap[address];
            register.Write(value);
        }

        /// <summary>
        /// Basically same as MemoryRead(uint address, ref RegisterBitLength value) but using the name as acces to a register.
        /// </summary>
        public void MemoryRead(string regName, ref RegisterBitLength value)
        {
            // An unknown name throws KeyNotFoundException, and a null name throws
            // ArgumentNullException.
            Register<RegisterBitLength> register = m_RegisterNameMap[regName];
            value = register.Read();
        }

        /// <summary>
        /// Basically same as MemoryWrite(uint address, RegisterBitLength value) but using the name as acces to a register.
        /// </summary>
        public void MemoryWrite(string regName, RegisterBitLength value)
        {
            Register<RegisterBitLength> register = m_RegisterNameMap[regName];
            register.Write(value);
        }

        /// <summary>
        /// Gets register by its name.
        /// </summary>
        public Register<RegisterBitLength> GetRegister(string regName)
        {
            Register<RegisterBitLength> reg = m_RegisterNameMap[regName];
            return reg;
        }

        /// <summary>
        /// Gets register by its address.
        /// </summary>
        public Register<RegisterBitLength> GetRegister(ushort address)
        {
            // The ushort widens to the uint key, so only addresses up to 65535 can be reached
            // through this overload.
            Register<RegisterBitLength> reg = m_RegisterAddressMap[address];
            return reg;
        }
    }
}
