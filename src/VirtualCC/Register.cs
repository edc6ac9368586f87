/*
 * Models one hardware register of type UInt16 or UInt32 with a name, address, reset value, write
 * mask and named bit fields. Write merges a new value in under the mask, and Reset restores the
 * construction value. Field access goes through BitField objects held in a map keyed by name.
 */
using System;
using System.Collections.Generic;
using torneTec.FlexRayMM.MessageManager.Interfaces;

namespace torneTec.FlexRayMM.CHICodeGenerator.VirtualCC
{
    internal class Register<RegisterBitLength>
    {
        protected RegisterBitLength m_RegValue;
        protected RegisterBitLength m_ResetValue;
        protected uint m_RegOffset;
        protected string m_RegName;
        protected string m_RegDescription;
        protected RegisterBitLength m_RegWriteMask;
        /// <summary>
        /// Field names are unique keys. DefineField with a repeated name throws, and GetFieldValue
        /// or SetFieldValue with an undefined name throws KeyNotFoundException.
        /// </summary>
        protected IDictionary<string, BitField<RegisterBitLength>> m_FieldMap;
        protected SendMessage m_SendMessage;
        /// <summary>
        /// The current value and the reset value both start at initialValue, and the ushort offset
        /// is kept as a uint address.
        /// </summary>
        public Register(string name,
                            RegisterBitLength writeMask,
                            ushort offset,
                            RegisterBitLength initialValue,
                            SendMessage sendMessage)
        {
            m_SendMessage = sendMessage;
            m_ResetValue = initialValue;
            m_RegValue = initialValue;
            m_RegOffset = offset;
            m_RegName = name;
            m_RegWriteMask = writeMask;
            m_FieldMap = new Dictionary<string, BitField<RegisterBitLength>>();
        }
        public string GetName()
        {
            return m_RegName;
        }
        public void SetRegDescription(string regDescription)
        {
            m_RegDescription = regDescription;
        }
        public string GetRegDescription()
        {
            return m_RegDescription;
        }
        public void Reset()
        {
            m_RegValue = m_ResetValue;
        }
        public void DefineField(string name, RegisterBitLength writeMask, ushort offset)
        {
            BitField<RegisterBitLength> bitField = new BitField<RegisterBitLength>(name, writeMask, offset, m_SendMessage);
            m_FieldMap.Add(name, bitField);
        }
        public RegisterBitLength GetFieldValue(string name)
        {
            BitField<RegisterBitLength> field = m_FieldMap[name];
            return field.GetValue();
        }

        public void SetFieldValue(string name, RegisterBitLength value)
        {
            BitField<RegisterBitLength> field = m_FieldMap[name];
            // m_RegValue is passed by reference so the field can change the register's stored
            // value directly.
            field.SetValue(value, ref m_RegValue);
        }

        /// <summary>
        /// Only bits set in the write mask take the new value; all other bits keep their old value.
        /// With mask 0x00FF, old value 0x1234 and new value 0xABCD: 0xABCD &amp; 0x00FF gives
        /// 0x00CD, 0x1234 &amp; 0xFF00 gives 0x1200, and the result is 0x12CD. For other type
        /// arguments neither branch runs and the value stays unchanged.
        /// </summary>
        public void Write(RegisterBitLength value)
        {
            if (typeof(RegisterBitLength) == typeof(System.UInt16))
            {
                UInt16 regVal = (UInt16)((((UInt16)(object)value) & ((UInt16)(object)m_RegWriteMask)) | (((UInt16)(object)m_RegValue) & ~((UInt16)(object)m_RegWriteMask))); 
                // The casts through object unbox the generic values, which works only because the
                // branch has checked the type. Convert.ChangeType turns the result back into
                // RegisterBitLength.
                m_RegValue = (RegisterBitLength)System.Convert.ChangeType(regVal, typeof(RegisterBitLength));
            }
            else if (typeof(RegisterBitLength) == typeof(System.UInt32))
            {
                UInt32 regVal = (UInt32)((((UInt32)(object)value) & ((UInt32)(object)m_RegWriteMask)) | (((UInt32)(object)m_RegValue) & ~((UInt32)(object)m_RegWriteMask)));
                m_RegValue = (RegisterBitLength)System.Convert.ChangeType(regVal, typeof(RegisterBitLength));
            }
        }
        public RegisterBitLength Read()
        {
            return m_RegValue;
        }
        public uint GetAddress()
        {
            return m_RegOffset;
        }
    }
}
