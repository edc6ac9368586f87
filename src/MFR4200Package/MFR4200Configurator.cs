/*
 * Fills the registers of a virtual MFR4200 communication controller from bus configuration data,
 * so code generation can later read them back. ConfigureCCRegisters resets the virtual CC, writes
 * fixed defaults with ConfigureDefaultSettings, then overwrites and adds values taken from the CC,
 * its channel and its cluster with ConfigureNonDefaultSettings. The second pass reads back
 * registers it has already written. It checks the channel bits in MCR0 against each buffer, checks
 * buffer pairs for double buffering, and finds the key-slot buffer, so the order of its steps
 * matters. FrameHeaderCRCCalculation supplies the 11-bit header CRC written for transmit buffers
 * and the sync frame. Invalid data is reported through the send-message delegate and then an
 * ArgumentException is thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorneTec.Hbc.Data;
using torneTec.FlexRayMM.FlexRayDataModel.Interfaces;
using torneTec.FlexRayMM.AbstractGenerator.Interfaces;
using torneTec.FlexRayMM.CHICodeGenerator.CodeBuilder;
using torneTec.FlexRayMM.CHICodeGenerator.VirtualCC;
using torneTec.Bus.Common.BusDataAccessSupporter.Interfaces.FlexRayDataModel;
using torneTec.FlexRayMM.MessageManager.Interfaces;


namespace torneTec.FlexRayMM.CHICodeGenerator.MFR4200Package
{
    /// <summary>
    /// This class provides specific implementation for MFR4200 CC registers
    /// </summary>
    /// <remarks>This class is based on the MFR4200 CC manual version MFR4200M-IN V16-11.00.R09</remarks>
    ///
    class MFR4200Configurator : CCConfigurator
    {
        /// <summary>
        /// Reference to the virtual CC
        /// </summary>
        private MFR4200CC m_VirtualCC;

        /// <summary>
        /// Initializes a new instance of the MFR4200Configurator class
        /// </summary>
        /// <param name="kMatrixData">K-matrix data accessor</param>
        /// <param name="busCfgData">BusCfg data accessor</param>
        /// <param name="generatorSettings">The settings for code generation</param>
        /// <param name="virtualCC">Reference to Virual CC</param>
        /// <param name="sendMessage">Reference to the function that should be used to send messages</param>
        /// <param name="accessorObj">Reference to the BDAS accessor object</param>
        public MFR4200Configurator(IKMatrixData kMatrixData, IBusCfgData busCfgData, IGeneratorSettings generatorSettings,MFR4200CC virtualCC, SendMessage sendMessage, BDASAccessors accessorObj)
            : base(kMatrixData, busCfgData, generatorSettings, sendMessage)
        {
            // Every register read and write in this class goes through this virtual CC. The
            // accessor object supplies every configuration value read in
            // ConfigureNonDefaultSettings.
            m_VirtualCC = virtualCC;
            m_accessorObj = accessorObj;
        }

        #region CRC calculation
        /// <summary>
        /// calculates the checksum for Maxim FR transceiver
        /// </summary>
        /// <remarks>This function is based on the the MFR4200 CC specification</remarks>
        /// <param name="syncFrameIndicator">Flag specifying whether the node can act as a syncFrame indicator or not</param>
        /// <param name="startupFrameIndicator">Flag specifying whether the node can act as a startupFrame indicator or not</param>
        /// <param name="frameSlotID">Slot id of the frame</param>
        /// <param name="payloadLength">Payload length of the frame</param>
        /// <returns>CRC of the given inputs in ushort</returns>
        private UInt16 FrameHeaderCRCCalculation(Boolean syncFrameIndicator, Boolean startupFrameIndicator, UInt16 frameSlotID, UInt16 payloadLength)
        {
            // The register is built from four fields: sync flag at bit 19, startup flag at bit 18,
            // slot ID at bits 7-17 and payload length at bits 0-6. Together they make 20 bits.
            UInt32 headerLine = 0;
            // Starting value of the 11-bit CRC shift register.
            UInt32 initValue = 0x1a;
            // Generator polynomial, XORed into the register whenever the bit shifted out differs
            // from the data bit.
            UInt32 polynomialValue = 0x385;

            //concat all the necessary fields to 32 bits
            headerLine |= Convert.ToUInt32(syncFrameIndicator) << 19;
            // Each flag is turned into 0 or 1 before shifting, so it sets at most one bit.
            headerLine |= Convert.ToUInt32(startupFrameIndicator) << 18;
            // The fields are combined with OR, so the bit positions must not overlap for the
            // layout above to hold.
            headerLine |= Convert.ToUInt32(frameSlotID) << 7;
            headerLine |= Convert.ToUInt32(payloadLength);
            // Shifting left by 12 moves bit 19 to bit 31, so the loop can read the 20 data bits
            // most significant first, from bit 31 down to bit 12.
            headerLine <<= 12; //move all the bits to the front.

            //the checksum function processes the data and performs a division thanks to XOR.
            for (int i = 0; i < 20; ++i) // headerLine is 32-bits, take the top 20 bits
            {
                // Runs 20 times, once per data bit. Step i takes bit 31-i of headerLine.
                UInt16 nextbit = Convert.ToUInt16((0x00000001 & ((headerLine) >> (31 - i)))); // Message Data Bit
                // Compares the register's top bit (bit 10) with the data bit. A 1 means the
                // polynomial must be applied after the shift. For example, with sync set, the
                // first step compares bit 10 of 0x1a (0) with data bit 1, which gives crcbit 1.
                UInt32 crcbit = (((initValue & 0x0400) >> 10) ^ nextbit);

                // Shift the register left by one, dropping bit 10 into bit 11.
                initValue <<= 1;  // rotate
                // Masking to 0x7FF removes the bit shifted out, so the register stays 11 bits
                // wide.
                initValue &= 0x7FF;  // 11 bit register
                if (crcbit == 1)
                {
                    // Continuing the example: 0x1a shifted and masked is 0x34, and 0x34 XOR 0x385
                    // gives 0x3B1.
                    initValue ^= polynomialValue;
                }
            }

            // The register is masked to 11 bits, so the result always fits in UInt16.
            return Convert.ToUInt16(initValue);
        }
        #endregion


        #region Default CC Configuration
        /// <summary>
        /// This function configures the registers with the default values
        /// so, even if some CC elements are not configured through the K-Matrix or BusCfg, 
        /// there values are set to default
        /// </summary>
        /// <param name="CC">CC that should be configured</param>
        private void ConfigureDefaultSettings(IObjectBase CC)
        {
            #region Timer Settings

            // Both timer registers get BCT and CR cleared and their TICRxMO partner written 0.
            Register<UInt16> TICR0CS = m_VirtualCC.GetRegister("TICR0CS");
            TICR0CS.SetFieldValue("BCT", 0);
            TICR0CS.SetFieldValue("CR", 0);
            m_VirtualCC.MemoryWrite("TICR0MO", 0);

            Register<UInt16> TICR1CS = m_VirtualCC.GetRegister("TICR1CS");
            TICR1CS.SetFieldValue("BCT", 0);
            TICR1CS.SetFieldValue("CR", 0);
            m_VirtualCC.MemoryWrite("TICR1MO", 0);

            #endregion

            #region Interrupt Settings
            // Interrupt enable registers IER0 and SSCIMR are both written 0.
            m_VirtualCC.MemoryWrite("IER0", 0);

            m_VirtualCC.MemoryWrite("SSCIMR", 0);

            #endregion

            #region FIFO Settings
            // FSIZR is written 0 here and not written again in this class. The FIFO check in
            // ConfigureNonDefaultSettings reads its FSIZ field.
            m_VirtualCC.MemoryWrite("FSIZR", 0);

            // FAFMIDVR, FAFMIDMR and FRFFIDMR get 0xFFFF, while FRFFIDVR and the FAFCHR fields get
            // 0.
            m_VirtualCC.MemoryWrite("FAFMIDVR", 0xFFFF);

            m_VirtualCC.MemoryWrite("FAFMIDMR", 0xFFFF);

            Register<UInt16> FAFCHR = m_VirtualCC.GetRegister("FAFCHR");
            FAFCHR.SetFieldValue("FCHAAFV", 0);

            FAFCHR.SetFieldValue("FCHBAFV", 0);

            m_VirtualCC.MemoryWrite("FRFFIDVR", 0);

            m_VirtualCC.MemoryWrite("FRFFIDMR", 0xFFFF);

            #endregion
            
            #region protocol operation control 
            // All listed MCR1 fields are cleared.
            Register<UInt16> protocolOperationControl = m_VirtualCC.GetRegister("MCR1");
            protocolOperationControl.SetFieldValue("MATE", 0);

            protocolOperationControl.SetFieldValue("BGSMSWE", 0);

            protocolOperationControl.SetFieldValue("BGSMDSE", 0);

            protocolOperationControl.SetFieldValue("ECSE", 0);
            protocolOperationControl.SetFieldValue("CSI", 0);
            protocolOperationControl.SetFieldValue("ARL", 0);
            protocolOperationControl.SetFieldValue("AYTG", 0);
            #endregion

            #region Transient Buffer SYNCH/STARTUP CCR 

            // Covers the eight registers SSCC0R through SSCC7R. The register name is built from
            // the loop index, and every field in each one is set to 0.
            for (uint bufferID = 0; bufferID <= 7; ++bufferID)
            {
                Register<UInt16> SYNCSTARTUPCCRR = m_VirtualCC.GetRegister("SSCC" + bufferID + "R");
                SYNCSTARTUPCCRR.SetFieldValue("SSCM", 0);
                SYNCSTARTUPCCRR.SetFieldValue("SUPFS", 0);
                SYNCSTARTUPCCRR.SetFieldValue("NULLFS", 0);
                SYNCSTARTUPCCRR.SetFieldValue("SYNCFS", 0);
                SYNCSTARTUPCCRR.SetFieldValue("VCES", 0);
                SYNCSTARTUPCCRR.SetFieldValue("MULTCYC", 0);
                SYNCSTARTUPCCRR.SetFieldValue("CHCFG", 0);
            }

            #endregion

            #region Stored Configuration Register
            // Clears the four registers SSS0R through SSS3R, then EOCR, ERCR and the ECCR fields.
            for (uint i = 0; i <= 3; ++i)
            {
                m_VirtualCC.MemoryWrite("SSS" + i + "R", 0);
            }
            m_VirtualCC.MemoryWrite("EOCR", 0);
            m_VirtualCC.MemoryWrite("ERCR", 0);

            Register<UInt16> ECCR = m_VirtualCC.GetRegister("ECCR");
            ECCR.SetFieldValue("EOCE", 0);
            ECCR.SetFieldValue("EOCA", 0);
            ECCR.SetFieldValue("ERCE", 0);
            ECCR.SetFieldValue("ERCA", 0);
            #endregion

            #region Switch Control Register
            // Clears the CHA and CHB fields of SWCTRLR. WMCTRLR has fields with the same names and
            // is set separately later.
            Register<UInt16> SWCTRLR = m_VirtualCC.GetRegister("SWCTRLR");
            SWCTRLR.SetFieldValue("CHA", 0);
            SWCTRLR.SetFieldValue("CHB", 0);
            #endregion

            #region MCR0
            // CAE and CBE of MCR0 are not set here; ConfigureNonDefaultSettings sets them from the
            // channel. SCM and CONFIG are set to 1, and the other listed fields to 0.
            Register<UInt16> mcr0 = m_VirtualCC.GetRegister("MCR0");
            mcr0.SetFieldValue("DIAGSTOP", 0);
            mcr0.SetFieldValue("SCM", 1);
            mcr0.SetFieldValue("ENSYNFF", 0);
            mcr0.SetFieldValue("CONFIG", 1);

            // BGTR is written 2.
            m_VirtualCC.MemoryWrite("BGTR", 2);
            #endregion

        }
        #endregion Default CC configuration

        #region CC Parameter Dependent Configuration
        /// <summary>
        /// This function configures the CC specific parameters based on the K-Matrix and BusCfg 
        /// 
        /// </summary>
        /// <param name="CC">CC that needs to be configured</param>
        /// <exception cref="System.ArgumentException">Data for the configuration is Invalid.</exception>
        /// <exception cref="System.ArgumentNullException">Some of the mandatory data for the configuration not present.</exception>
        private void ConfigureNonDefaultSettings(IObjectBase CC)
        {
            #region Variables initialization
            // d, u, reg and channelName are reused by many sections below. Each section overwrites
            // them before use.
            double d = 0;
            UInt32 u = 0;
            Int32 val = 0;
            UInt16 gNumberOfMicroticks = 0;
            string name;
            char channelName;
            Register<UInt16> reg;
            EBufferDirection bDir;

            // Takes the first channel related to the CC. First throws InvalidOperationException if
            // the CC has no channel, and the cluster lookup below also takes the first match.
            IObjectBase channel = m_accessorObj.BusCfgDataCcIfc.Relations.IsChildOfBusCfgChannel.Children(CC).First<IObjectBase>();
            // ccName is used only as an argument to the error messages.
            string ccName = m_accessorObj.BusCfgShortNameAccessor.GetValue(CC);
            IObjectBase cluster = m_accessorObj.BusCfgChannelIfc.Relations.IsChildOfBusCfgCluster.Children(channel).First<IObjectBase>();
            // The buffers are enumerated once, in the buffer loop below.
            System.Collections.IEnumerable buffers = m_accessorObj.BusCfgDataCcIfc.Relations.IsParentOfBusCfgCCBuffer.Children(CC);
            #endregion

            #region MCR0 Register
            // CAE and CBE set here are compared later with every buffer's CHA and CHB. Any buffer
            // on another channel is therefore rejected.
            reg = m_VirtualCC.GetRegister("MCR0");
            channelName = m_accessorObj.BusCfgChannelIfc.Data.FlexRayChannelName.GetValue(channel).Value;
            switch (channelName)
            {
                // Channel 'A' enables only CAE and 'B' enables only CBE. Any other character
                // leaves both at 0.
                case 'A':
                    reg.SetFieldValue("CAE", Convert.ToUInt16(1));
                    reg.SetFieldValue("CBE", Convert.ToUInt16(0));
                    break;
                case 'B':
                    reg.SetFieldValue("CAE", Convert.ToUInt16(0));
                    reg.SetFieldValue("CBE", Convert.ToUInt16(1));
                    break;
                default:
                    reg.SetFieldValue("CAE", Convert.ToUInt16(0));
                    reg.SetFieldValue("CBE", Convert.ToUInt16(0));
                    break;
            }
            #endregion
            #region Delay Control Register(s)
            // This value and most others below are converted to UInt16. Convert.ToUInt16 throws
            // OverflowException for values above 65535.
            u = Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PDelayCompensationA.GetValue(CC).Value);
            m_VirtualCC.MemoryWrite("DCAR", Convert.ToUInt16(u));

            u = Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PDelayCompensationB.GetValue(CC).Value);
            m_VirtualCC.MemoryWrite("DCBR", Convert.ToUInt16(u));
            #endregion


            #region Cluster Drift Damping(1)
            u = Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PClusterDriftDamping.GetValue(CC).Value);
            m_VirtualCC.MemoryWrite("CDDR", Convert.ToUInt16(u));
            #endregion

            #region Noise/Mircotick per Macrotick (2)
            u = Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PMicroPerMacroNom.GetValue(CC).Value);
            m_VirtualCC.MemoryWrite("NMLR", Convert.ToUInt16(u));
            #endregion

            #region Latest Transmit/Last Dynamic Transmit Slot(3)
            // Computes LDTSR as StaticPartLength + PLatestTx × GdMinislot. For example, 1000 + 50
            // × 5 gives 1250. The double is rounded to the nearest integer when converted.
            d = Convert.ToDouble(m_accessorObj.BusCfgClusterIfc.Data.StaticPartLength.GetValue(cluster).Value);
            double t = Convert.ToDouble(m_accessorObj.BusCfgDataCcIfc.Data.PLatestTx.GetValue(CC).Value);
            double g = Convert.ToDouble(m_accessorObj.BusCfgClusterIfc.Data.GdMinislot.GetValue(cluster).Value);
            d = d + (t * g);
            m_VirtualCC.MemoryWrite("LDTSR", Convert.ToUInt16(d));

            #endregion

            #region Micro Offset/ Rate Correction (4)
            u = Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.POffsetCorrectionOut.GetValue(CC).Value);
            m_VirtualCC.MemoryWrite("MOCR", Convert.ToUInt16(u));

            u = Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PRateCorrectionOut.GetValue(CC).Value);
            m_VirtualCC.MemoryWrite("MRCR", Convert.ToUInt16(u));
            #endregion

            #region Sync Frames Parameter (5)
            u = Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GSyncNodeMax.GetValue(cluster).Value);
            m_VirtualCC.MemoryWrite("MSFR", Convert.ToUInt16(u));
            #endregion

            #region Static Length (6)
            u = Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdStaticSlot.GetValue(cluster).Value);
            m_VirtualCC.MemoryWrite("SSLR", Convert.ToUInt16(u));

            u = Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GNumberOfStaticSlots.GetValue(cluster).Value);
            m_VirtualCC.MemoryWrite("NSSR", Convert.ToUInt16(u));

            u = Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GPayloadLengthStatic.GetValue(cluster).Value);
            m_VirtualCC.MemoryWrite("SPLR", Convert.ToUInt16(u));
            #endregion

            #region Dynamic Length (7)
            // The minislot length and both action point offsets go unchanged into MSLR, MSAPOR and
            // SSAPOR.
            u = Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdMinislot.GetValue(cluster).Value);
            m_VirtualCC.MemoryWrite("MSLR", Convert.ToUInt16(u));

            u = Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdMinislotActionPointOffset.GetValue(cluster).Value);
            m_VirtualCC.MemoryWrite("MSAPOR", Convert.ToUInt16(u));

            u = Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdActionPointOffset.GetValue(cluster).Value);
            m_VirtualCC.MemoryWrite("SSAPOR", Convert.ToUInt16(u));
            #endregion

            #region Macro Ticks Per Cycle (8)
            // CLR gets GMacroPerCycle. Despite its name, gNumberOfMicroticks keeps this same
            // macrotick value for the split below.
            u = Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GMacroPerCycle.GetValue(cluster).Value);
            m_VirtualCC.MemoryWrite("CLR", Convert.ToUInt16(u));
            gNumberOfMicroticks = Convert.ToUInt16(u);

            // PMicroPerCycle − GMacroPerCycle is split over two 16-bit registers. For example,
            // 200000 − 5000 = 195000 = 0x2F9B8, so MPCLR gets 0xF9B8 and MPCHR gets 0x2.
            u = Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PMicroPerCycle.GetValue(CC).Value);
            m_VirtualCC.MemoryWrite("MPCLR", Convert.ToUInt16((u - gNumberOfMicroticks) & 0xffff));
            m_VirtualCC.MemoryWrite("MPCHR", Convert.ToUInt16((u - gNumberOfMicroticks) >> 16));
            #endregion

            #region Network Idle Timing (9)
            // NITCR gets GdCycle − GdNIT. For example, 5000 − 100 gives 4900.
            d = Convert.ToDouble(m_accessorObj.BusCfgClusterIfc.Data.GdCycle.GetValue(cluster).Value);
            u = Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdNIT.GetValue(cluster).Value);
            m_VirtualCC.MemoryWrite("NITCR", Convert.ToUInt16(d - Convert.ToDouble(u)));

            // SWCR starts from the same difference and subtracts GdSymbolWindow. With a window of
            // 20, the example gives 4880.
            u = Convert.ToUInt32(d - Convert.ToDouble(u));
            u = u - Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdSymbolWindow.GetValue(cluster).Value);
            m_VirtualCC.MemoryWrite("SWCR", Convert.ToUInt16(u));
            #endregion

            #region Operation Control Register
            // The remaining cluster parameters through MPLDR are copied unchanged, each into its
            // own register.
            u = Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GColdStartAttempts.GetValue(cluster).Value);
            m_VirtualCC.MemoryWrite("CSMR", Convert.ToUInt16(u));
            #endregion

            #region Network Management Vector Length
            u = Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GNetworkManagementVectorLength.GetValue(cluster).Value);
            m_VirtualCC.MemoryWrite("NMVLR", Convert.ToUInt16(u));
            #endregion

            #region Offset Correction Start (10)
            u = Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GOffsetCorrectionStart.GetValue(cluster).Value);
            m_VirtualCC.MemoryWrite("SOCCTR", Convert.ToUInt16(u));
            #endregion

            #region Dynamic Slot Parameters

            u = Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdDynamicSlotIdlePhase.GetValue(cluster).Value);
            m_VirtualCC.MemoryWrite("IDLR", Convert.ToUInt16(u));
            #endregion

            #region Wakeup Symbol and Weak Bit Sequences (11)
            u = Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdWakeupSymbolTxIdle.GetValue(cluster).Value);
            m_VirtualCC.MemoryWrite("WUSTXIR", Convert.ToUInt16(u));

            u = Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdWakeupSymbolTxLow.GetValue(cluster).Value);
            m_VirtualCC.MemoryWrite("WUSTXLR", Convert.ToUInt16(u));
            #endregion

            #region Max Without Clock Correction Fatal (13)
            u = Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GMaxWithoutClockCorrectionFatal.GetValue(cluster).Value);
            m_VirtualCC.MemoryWrite("MOCWCFR", Convert.ToUInt16(u));
            #endregion

            #region Max Without Clock Correction Passive (14)
            u = Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GMaxWithoutClockCorrectionPassive.GetValue(cluster).Value);
            m_VirtualCC.MemoryWrite("MOCWCPR", Convert.ToUInt16(u));
            #endregion

            #region Max Receiver Clock Deviation (16)
            // PMicroPerCycle is read again here. MCLDAR is ceil(PMicroPerCycle × 1.5 / 1000); for
            // example, 200000 gives 300.
            u = Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PMicroPerCycle.GetValue(CC).Value);
            d = Math.Ceiling((u) * 1.5 / 1000.0);

            m_VirtualCC.MemoryWrite("MCLDAR", Convert.ToUInt16(d));
            #endregion

            #region Baudrate (17)
            // BDR is the bit time divided by the microtick time, rounded to the nearest integer.
            // For example, 0.1 and 0.025 give 4.
            d = m_accessorObj.BusCfgClusterIfc.Data.GdBit.GetValue(cluster).Value;

            double b1 = 0;
            b1 = m_accessorObj.BusCfgDataCcIfc.Data.PdMicrotick.GetValue(CC).Value;
            b1 = d / b1;
            m_VirtualCC.MemoryWrite("BDR", Convert.ToUInt16(b1));
            #endregion

            #region TSS Registers (18)
            // TSSLT takes GdTSSTransmitter as is, and TSSLR takes one more. For example, 9 gives 9
            // and 10.
            reg = m_VirtualCC.GetRegister("TSSLR");
            u = Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdTSSTransmitter.GetValue(cluster).Value);
            reg.SetFieldValue("TSSLT", Convert.ToUInt16(u));
            // At 0xff and above there is no +1, so 255 gives 255 in both fields.
            if (u < 0xff)
                reg.SetFieldValue("TSSLR", Convert.ToUInt16(u + 1));
            else
                reg.SetFieldValue("TSSLR", Convert.ToUInt16(u));
            #endregion

            #region Listen Noise Register (19)

            u = Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GListenNoise.GetValue(cluster).Value);
            m_VirtualCC.MemoryWrite("LNLR", Convert.ToUInt16(u));
            #endregion

            #region Dynamic Payload Length (20)
            u = Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GMaxPayloadLengthDynamic.GetValue(cluster).Value);
            m_VirtualCC.MemoryWrite("MPLDR", Convert.ToUInt16(u));
            #endregion

            #region Wakeup Parameters (21)
            reg = m_VirtualCC.GetRegister("WMCTRLR");
            // The wakeup channel is matched as a string. "A" sets CHA, "B" sets CHB and "AB" sets
            // both. Null or any other value goes to the default branch and clears both.
            name = m_accessorObj.BusCfgDataCcIfc.Data.PWakeupChannel.GetValue(CC);
            switch (name)
            {
                case "A":
                    reg.SetFieldValue("CHA", Convert.ToUInt16(1));
                    reg.SetFieldValue("CHB", Convert.ToUInt16(0));
                    break;
                case "B":
                    reg.SetFieldValue("CHA", Convert.ToUInt16(0));
                    reg.SetFieldValue("CHB", Convert.ToUInt16(1));
                    break;
                case "AB":
                    reg.SetFieldValue("CHA", Convert.ToUInt16(1));
                    reg.SetFieldValue("CHB", Convert.ToUInt16(1));
                    break;
                default:
                    reg.SetFieldValue("CHA", Convert.ToUInt16(0));
                    reg.SetFieldValue("CHB", Convert.ToUInt16(0));
                    break;
            }
            // CNT is written into the same WMCTRLR register as the channel bits above.
            u = Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PWakeupPattern.GetValue(CC).Value);
            reg.SetFieldValue("CNT", Convert.ToUInt16(u));
            #endregion
             
            #region Sync and startup
            bool sync = false;
            bool startup = false;
            UInt32 keySlot = 0;

            // These flags apply only to the buffer whose slot ID equals the key slot, both in the
            // header CRC and in the sync frame section below.
            sync = m_accessorObj.BusCfgDataCcIfc.Data.PKeySlotUsedForSync.GetValue(CC).Value;

            startup = m_accessorObj.BusCfgDataCcIfc.Data.PKeySlotUsedForStartup.GetValue(CC).Value;

            // If PKeySlotId has no value, keySlot stays 0. It then matches any buffer whose ID
            // field is 0.
            if (m_accessorObj.BusCfgDataCcIfc.Data.PKeySlotId.GetValue(CC).HasValue)
            {
                u = m_accessorObj.BusCfgDataCcIfc.Data.PKeySlotId.GetValue(CC).Value;
                keySlot = u;
            }

            // u is cleared before it becomes the buffer number in the loop below.
            u = 0;
            #endregion

            #region ConfigureXMFRBufferRegister(22)
            // Buffer numbers come from the data, not from the order of enumeration. Each one
            // selects the register set BUFCS, CCF, HBFRID, HBCCPL and HBCRC with that number.
            foreach (IObjectBase buffer in buffers)
            {
                u = Convert.ToUInt32(m_accessorObj.BusCfgCcBufferIfc.Data.BufferNumber.GetValue(buffer).Value);
                // Numbers from NumberOfBuffers upward have no registers, so they are reported as
                // ERR_BUFFERNUM and stop the whole configuration.
                if (u >= m_VirtualCC.NumberOfBuffers)
                {
                    m_SendMessage(MessageIDList.ERR_BUFFERNUM, MessagePriority.Error, this, null);
                    throw new ArgumentException();
                }

                #region Buffer Configuration and Control Register
                // CFG is 0 for RX and 1 for every other direction. The double-buffer check below
                // relies on CFG 1.
                reg = m_VirtualCC.GetRegister("BUFCS" + u + "R");
                EBufferDirection bufferDirection= m_accessorObj.BusCfgCcBufferIfc.Data.BufferDirection.GetValue(buffer).Value;
                if(bufferDirection == EBufferDirection.RX)
                    reg.SetFieldValue("CFG", Convert.ToUInt16(0));
                else
                    reg.SetFieldValue("CFG", Convert.ToUInt16(1));
                
                // TT is written only for TX buffers. Single-shot gives 1 and any other mode gives
                // 0; other directions keep the TT value left by the reset.
                if (m_accessorObj.BusCfgCcBufferIfc.Data.BufferDirection.GetValue(buffer).Value == EBufferDirection.TX)
                {
                    EBufferTransmissionMode transmissionMode = m_accessorObj.BusCfgCcBufferIfc.Data.BufferTransmissionMode.GetValue(buffer).Value;

                    switch (transmissionMode)
                    {
                        case EBufferTransmissionMode.eSingleShot:
                            reg.SetFieldValue("TT", Convert.ToUInt16(1));
                            break;
                        default:
                            reg.SetFieldValue("TT", Convert.ToUInt16(0));
                            break;
                    }
                }
                #region BUFCS (CHA CHB)
                // The buffer's channel is mapped to CHA and CHB in the same way that MCR0 maps the
                // cluster channel to CAE and CBE.
                channelName = Convert.ToChar(m_accessorObj.BusCfgCcBufferIfc.Data.Channel.GetValue(buffer));
                switch (channelName)
                {
                    case 'A':
                        reg.SetFieldValue("CHA", Convert.ToUInt16(1));
                        reg.SetFieldValue("CHB", Convert.ToUInt16(0));
                        break;
                    case 'B':
                        reg.SetFieldValue("CHA", Convert.ToUInt16(0));
                        reg.SetFieldValue("CHB", Convert.ToUInt16(1));
                        break;
                    default:
                        reg.SetFieldValue("CHA", Convert.ToUInt16(0));
                        reg.SetFieldValue("CHB", Convert.ToUInt16(0));
                        break;
                }

                // Check the access of the MCR0 and BUFCS registers are same
                if (m_VirtualCC.GetRegister("MCR0").GetFieldValue("CAE") != reg.GetFieldValue("CHA") ||
                    m_VirtualCC.GetRegister("MCR0").GetFieldValue("CBE") != reg.GetFieldValue("CHB"))
                {
                    m_SendMessage(MessageIDList.ERR_CHANGEACCESS, MessagePriority.Error, this, u.ToString(), ccName);
                    throw new ArgumentException();
                }
                #endregion

                // BT is 0 only for SINGLE; every other buffering type counts as double buffering
                // for the pair check below.
                EBufferingType bType = m_accessorObj.BusCfgCcBufferIfc.Data.BufferingType.GetValue(buffer).Value;

                if (bType == EBufferingType.SINGLE)
                    reg.SetFieldValue("BT", Convert.ToUInt16(0));
                else
                    reg.SetFieldValue("BT", Convert.ToUInt16(1));

                // The interrupt and cycle filter flags are booleans, so they become 1 or 0.
                reg.SetFieldValue("IENA", Convert.ToUInt16(m_accessorObj.BusCfgCcBufferIfc.Data.BufferInterruptEnable.GetValue(buffer).Value));

                reg.SetFieldValue("CCFE", Convert.ToUInt16(m_accessorObj.BusCfgCcBufferIfc.Data.CycleFilteringEnable.GetValue(buffer).Value)); 
                #endregion

                #region Cycle Counter Filter
                // The cycle count value and mask are written into the CCF register with the same
                // number as the buffer.
                reg = m_VirtualCC.GetRegister("CCF" + u + "R");
                d = Convert.ToUInt32(m_accessorObj.BusCfgCcBufferIfc.Data.CycleCountValue.GetValue(buffer).Value);
                reg.SetFieldValue("CCV", Convert.ToUInt16(d));

                d = Convert.ToUInt32(m_accessorObj.BusCfgCcBufferIfc.Data.CycleCountMask.GetValue(buffer).Value);

                reg.SetFieldValue("CCM", Convert.ToUInt16(d));
                #endregion
               
                // Header registers are written only for RX and TX buffers. Any other direction
                // leaves them unchanged.
                bDir= m_accessorObj.BusCfgCcBufferIfc.Data.BufferDirection.GetValue(buffer).Value;
                switch (bDir)
                {
                    case EBufferDirection.RX:
                        // An RX buffer gets only its slot ID. It gets no payload length or CRC.
                        reg = m_VirtualCC.GetRegister("HBFRID" + u + "R");
                        val = Convert.ToInt32(m_accessorObj.BusCfgCcBufferIfc.Data.SlotId.GetValue(buffer).Value);
                        reg.SetFieldValue("ID", Convert.ToUInt16(val));
                        break;
                    case EBufferDirection.TX:
                        {
                            #region HBFRID ID and PP
                            reg = m_VirtualCC.GetRegister("HBFRID" + u + "R");
                            EFrameContentType frameContentType = m_accessorObj.BusCfgCcBufferIfc.Data.FrameContents.GetValue(buffer).Value;

                            // PP is set to 0 for the four listed content types. Other content
                            // types keep the PP value left by the reset.
                            switch (frameContentType)
                            {
                                case EFrameContentType.NULL:
                                    reg.SetFieldValue("PP", Convert.ToUInt16(0));
                                    break;
                                case EFrameContentType.SyncFrame:
                                    reg.SetFieldValue("PP", Convert.ToUInt16(0));
                                    break;
                                case EFrameContentType.LeadingCold:
                                    reg.SetFieldValue("PP", Convert.ToUInt16(0));
                                    break;
                                      case EFrameContentType.Startup:
                                    reg.SetFieldValue("PP", Convert.ToUInt16(0));
                                    break;
                            }

                            // The slot ID is written before the CRC step because that step reads
                            // it back from the register.
                            val = Convert.ToInt32(m_accessorObj.BusCfgCcBufferIfc.Data.SlotId.GetValue(buffer).Value);
                            reg.SetFieldValue("ID", Convert.ToUInt16(val));
                            #endregion

                            #region HBCCTL CCPL
                            // The payload length goes into HBCCPL, where the CRC step reads it
                            // back.
                            reg = m_VirtualCC.GetRegister("HBCCPL" + u + "R");
                            d = Convert.ToUInt32(m_accessorObj.BusCfgCcBufferIfc.Data.PayloadLength.GetValue(buffer).Value);
                            val = Convert.ToInt32(d);
                            reg.SetFieldValue("LEN", Convert.ToUInt16(val));
                            #endregion

                            #region Header CRC
                            // Only the key-slot buffer gets the sync and startup flags in its CRC.
                            // Every other TX buffer gets a CRC with both flags false.
                            if (keySlot == m_VirtualCC.GetRegister("HBFRID" + u + "R").GetFieldValue("ID"))
                                m_VirtualCC.MemoryWrite("HBCRC" + u + "R", FrameHeaderCRCCalculation(sync, startup, m_VirtualCC.GetRegister("HBFRID" + u + "R").GetFieldValue("ID"), m_VirtualCC.GetRegister("HBCCPL" + u + "R").GetFieldValue("LEN")));
                            else
                                m_VirtualCC.MemoryWrite("HBCRC" + u + "R", FrameHeaderCRCCalculation(false, false, m_VirtualCC.GetRegister("HBFRID" + u + "R").GetFieldValue("ID"), m_VirtualCC.GetRegister("HBCCPL" + u + "R").GetFieldValue("LEN")));
                            // The break ends the TX case, so each buffer gets at most one header
                            // setup.
                            break;
                            #endregion
                        }
                }
            }
            #endregion

            #region Check Buffer configurations for single or double buffering
            // Stops one buffer short of the end, because a double buffer at u uses buffer u+1 as
            // its second half. The last buffer is never checked here.
            for (u = 0; u < m_VirtualCC.NumberOfBuffers - 1; ++u)
            {
                reg = m_VirtualCC.GetRegister("BUFCS" + u + "R");
                // A double buffer must start at an even number, its partner u+1 must have ID 0,
                // and it must be a transmit buffer (CFG 1). For example, double buffer 4 requires
                // buffer 5 to have ID 0.
                if (reg.GetFieldValue("BT") == 1)
                {
                    if (u % 2 != 0)
                    {
                        m_SendMessage(MessageIDList.ERR_DOUBLE_BUFNUM, MessagePriority.Error, this, u.ToString(), ccName);
                        throw new ArgumentException();
                    }
                    if (m_VirtualCC.GetRegister("HBFRID" + (u + 1) + "R").GetFieldValue("ID") != 0)
                    {
                        m_SendMessage(MessageIDList.ERR_DOUBLE_BUF_ID, MessagePriority.Error, this, (u + 1).ToString(), ccName, u.ToString());
                        throw new ArgumentException();
                    }
                    if (reg.GetFieldValue("CFG") != 1)
                    {
                        m_SendMessage(MessageIDList.ERR_DOUBLE_BUF_TX, MessagePriority.Error, this, u.ToString(), ccName);
                        throw new ArgumentException();
                    }
                }
                // Errors when FSIZ in FSIZR is greater than u and buffer u has a nonzero slot ID.
                if (m_VirtualCC.GetRegister("FSIZR").GetFieldValue("FSIZ") > u && m_VirtualCC.GetRegister("HBFRID" + u + "R").GetFieldValue("ID") != 0)
                {
                    m_SendMessage(MessageIDList.ERR_FIFO_NOTATTACHED, MessagePriority.Error, this, u.ToString(), ccName);
                    throw new ArgumentException();
                }
            }
            #endregion

            #region SyncFrame Registers
            // Skipped when the key slot is used for neither sync nor startup, which leaves SYNCFR
            // and SYNCHR with their reset values.
            if (sync || startup)
            {
                reg = m_VirtualCC.GetRegister("SYNCFR");
                // SUP records the startup flag as 1 or 0.
                reg.SetFieldValue("SUP", Convert.ToUInt16(startup));

                short slotNumber = -1;
                // Searches every buffer for the key slot ID. If more than one matches, the highest
                // buffer number wins.
                for (u = 0; u < m_VirtualCC.NumberOfBuffers; ++u)
                {
                    if (m_VirtualCC.GetRegister("HBFRID" + u + "R").GetFieldValue("ID") == keySlot)
                        slotNumber = Convert.ToInt16(u);
                }
                // No buffer carries the key slot, so there is no frame header to take the CRC
                // from.
                if (slotNumber == -1)
                {
                    m_SendMessage(MessageIDList.ERR_NOSYNCINBUF, MessagePriority.Error, this, null);
                    throw new ArgumentException();
                }
                // Computes the CRC with both flags and the key-slot buffer's LEN, then rewrites
                // that buffer's HBCRC.
                UInt16 crcVal = FrameHeaderCRCCalculation(sync, startup, Convert.ToUInt16(keySlot), m_VirtualCC.GetRegister("HBCCPL" + slotNumber + "R").GetFieldValue("LEN"));
                m_VirtualCC.MemoryWrite("HBCRC" + slotNumber + "R", crcVal);

                // SYNCF and SYNCHR are written only for sync. A startup-only setup sets SUP and
                // the buffer CRC but not these two.
                if (sync)
                {
                    reg.SetFieldValue("SYNCF", Convert.ToUInt16(keySlot));
                    m_VirtualCC.MemoryWrite("SYNCHR", crcVal);
                }
            }
            #endregion
        }
        #endregion CC Parameter Dependent Configuration

        /// <summary>
        /// This Function resets all the registers and configures them according to the BusCfgfile 
        /// and the K-Matrix.
        /// </summary>
        /// <param name="CC">The CC to be configured</param>
        public override void ConfigureCCRegisters(IObjectBase CC)
        {
            // Reset comes first so no value from an earlier CC remains. The defaults must come
            // before the non-defaults, because the second pass writes over default fields and
            // reads FSIZR. An exception leaves the virtual CC partly configured.
            m_VirtualCC.Reset();
            ConfigureDefaultSettings(CC);
            ConfigureNonDefaultSettings(CC);
        }
    }
}
