/*
 * Sets up the ERay controller as a 32-bit VirtualCC: it gives a version name and buffer count,
 * then has an ERayRegisterFactory fill the inherited register address and name maps.
 */
using System;
using torneTec.FlexRayMM.CHICodeGenerator.VirtualCC;
using torneTec.FlexRayMM.MessageManager.Interfaces;

namespace torneTec.FlexRayMM.CHICodeGenerator.ERayPackage
{
    /// <summary>
    /// ERay CC.
    /// </summary>
    internal class ERayCC : VirtualCC<UInt32>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sendMessage">Reference to the message sending component.</param>
        public ERayCC( SendMessage sendMessage )
            : base( sendMessage )
        {
            m_CCVersionName = "ERay";
            m_NumberOfBuffers = 128;
            m_RegisterFactory = new ERayRegisterFactory( m_SendMessage );
            // The maps are passed by ref so the factory created on the line above can fill the
            // inherited fields.
            m_RegisterFactory.CreateRegisterFactory( ref m_RegisterAddressMap, ref m_RegisterNameMap );
        }
    }
}
