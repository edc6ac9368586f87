using System;
using torneTec.FlexRayMM.MessageManager.Interfaces;

namespace torneTec.FlexRayMM.CHICodeGenerator.VirtualCC
{
    /// <summary>
    /// BitField Class represents the abstacion of the logical unit BitField
    /// </summary>
    /// <typeparam name="RegisterBitLength"></typeparam>
    internal class BitField<RegisterBitLength>
    {
        /// <summary>
        /// BitField name holder
        /// </summary>
        protected string m_FieldName;
        /// <summary>
        /// BitField write mask holder
        /// </summary>
        protected RegisterBitLength m_FieldWriteMask;
        /// <summary>
        /// BitField offset holder
        /// </summary>
        protected UInt16 m_FieldOffset;
        /// <summary>
        /// BitField value holder
        /// </summary>
        protected RegisterBitLength m_FieldValue;
        /// <summary>
        /// Hold the reference of the interface sendMessage 
        /// </summary>
        protected SendMessage m_SendMessage;

        /// <summary>
        /// Constructor of the BitField class which initialize parameters
        /// </summary>
        /// <param name="name"> BitField name </param>
        /// <param name="writeMask"> BitField write mask </param>
        /// <param name="offset"> BitField offset </param>
        /// <param name="sendMessage"> Hold the reference of the interface sendMessage </param>
        public BitField(
            string name,
            RegisterBitLength writeMask,
            UInt16 offset,
            SendMessage sendMessage)
        {
            m_SendMessage = sendMessage;
            m_FieldName = name;
            m_FieldWriteMask = writeMask;
            m_FieldOffset = offset;
        }

        /// <summary>
        /// Returns the value of this BitField
        /// </summary>
        /// <returns></returns>
        public RegisterBitLength GetValue()
        {
            // Gives the value last passed to SetValue, unshifted, or the type's default before any
            // call. It is not read back from the register.
            return m_FieldValue;
        }

        /// <summary>
        /// Run abstraction logic for setting this BitField to the parameter's value.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="regValue"></param>
        public void SetValue(RegisterBitLength value, ref RegisterBitLength regValue)
        {
            // Stored even for a type other than UInt16 or UInt32, where regValue is then left
            // unchanged.
            m_FieldValue = value;
            if (typeof(RegisterBitLength) == typeof(UInt16))
            {
                int tempReturnValue = Convert.ToUInt16(regValue);
                // The write mask is in register position, not shifted by the offset, so clearing
                // its bits and adding the masked, shifted value replaces only this field. Example:
                // mask 0x00F0, offset 4, value 3, register 0xFFFF gives 0xFF3F.
                tempReturnValue &= ~Convert.ToUInt16(m_FieldWriteMask);
                // Value bits shifted outside the mask are dropped. C# takes the shift count modulo
                // 32 here.
                tempReturnValue |= ((Convert.ToUInt16(m_FieldValue) << m_FieldOffset)
                                    & Convert.ToUInt16(m_FieldWriteMask));

                // The result never exceeds 0xFFFF, so the conversion back cannot overflow.
                regValue = (RegisterBitLength)
                        Convert.ChangeType(tempReturnValue, typeof(RegisterBitLength));
                return;
            }
            
            if (typeof(RegisterBitLength) == typeof(UInt32))
            {
                long tempReturnValue = Convert.ToUInt32(regValue);
                tempReturnValue &= ~Convert.ToUInt32(m_FieldWriteMask);
                tempReturnValue |= ((Convert.ToUInt32(m_FieldValue) << m_FieldOffset)
                                    & Convert.ToUInt32(m_FieldWriteMask));

                regValue = (RegisterBitLength)
                    Convert.ChangeType(tempReturnValue, typeof(RegisterBitLength));
            }
            return;
        }
    }
}
