/*
 * Fills the registers of an ERayCC virtual communication controller for one controller object,
 * using bus configuration and K-matrix data. ConfigureCCRegisters resets the virtual controller,
 * writes fixed default fields, and then writes fields taken from three sources: the controller's
 * own settings, the first cluster node and the controller's child buffers. Each register is looked
 * up by name on m_VirtualCC and edited one field at a time with SetFieldValue. For each child
 * buffer, three per-buffer header registers are filled, including a header CRC computed in this
 * class and a data pointer that advances from buffer to buffer in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.FlexRayMM.CHICodeGenerator.CodeBuilder;
using torneTec.FlexRayMM.CHICodeGenerator.VirtualCC;
using torneTec.FlexRayMM.AbstractGenerator.Interfaces;
using torneTec.Bus.Common.BusDataAccessSupporter.Interfaces.FlexRayDataModel;
using torneTec.FlexRayMM.MessageManager.Interfaces;
using torneTec.FlexRayMM.AbstractGenerator.CommonHelpers;
using TorneTec.Hbc.Data;
using torneTec.FlexRayMM.FlexRayDataModel.Interfaces;

namespace torneTec.FlexRayMM.CHICodeGenerator.ERayPackage
{
    /// <summary>
    /// Configurator for one ERayCC. The only public entry point is ConfigureCCRegisters; the
    /// private helpers depend on state that it sets up first.
    /// </summary>
    class ERayConfigurator : CCConfigurator
    {
        /// <summary>
        /// Virtual controller whose named registers all methods here read and write. It is supplied
        /// by the caller, so register state lives there and not in this class.
        /// </summary>
        private ERayCC m_VirtualCC;
        /// <summary>
        /// Stores the virtual controller and the accessor object alongside the data passed to the
        /// base class. Later methods reach per-controller, per-cluster and per-buffer values
        /// through m_accessorObj.
        /// </summary>
        public ERayConfigurator(IKMatrixData kMatrixData, IBusCfgData busCfgData,
            IGeneratorSettings generatorSettings, ERayCC virtualCC, SendMessage sendMessage, BDASAccessors accessorObj) :
            base(kMatrixData, busCfgData, generatorSettings, sendMessage)
        {
            m_VirtualCC = virtualCC;
            m_accessorObj = accessorObj;
        }

        private UInt16 FrameHeaderCRCCalculation(bool syncFrameIndicator, bool startupFrameIndicator, UInt16 frameSlotID, UInt16 payloadLength)
        {
            // Computes an 11-bit header CRC over 20 header bits, starting from the value 0x1A with
            // the polynomial 0x385. Bits are packed as follows: sync at bit 19, startup at bit 18,
            // slot ID at bits 7 to 17 and payload length at bits 0 to 6. A slot ID above 11 bits
            // or a payload length above 7 bits would overlap its neighbouring fields.
            UInt32 header = 0;
            UInt32 hcrc = 0x1A;
            UInt32 polynom = 0x385;

            header |= Convert.ToUInt32(syncFrameIndicator) << 19;
            header |= Convert.ToUInt32(startupFrameIndicator) << 18;
            header |= Convert.ToUInt32(frameSlotID) << 7;
            // Example: slot 5 with payload 8 and neither indicator set packs to 5<<7 | 8 = 648.
            header |= Convert.ToUInt32(payloadLength);
            // Shifting left by 12 moves header bit 19 to bit 31, so the loop below can read the 20
            // bits from the most significant end, bit 31 down to bit 12.
            header = header << 12;
            for (int ii = 0; ii < 20; ii++)
            {
                UInt32 ultempDATA = Convert.ToUInt16(0x1 & ((header) >> (31 - ii)));
                // The next feedback bit is the incoming data bit XOR the CRC register's top bit
                // (bit 10 of 11).
                UInt32 ultempCRCNXT = ultempDATA ^ ((hcrc & 0x400) >> 10);
                hcrc = hcrc << 1;
                // Masking with 0x7FE keeps the shifted register at 11 bits and clears bit 0 before
                // the polynomial is XORed in.
                hcrc &= 0x7FE;
                if (ultempCRCNXT == 0x1)
                {
                    hcrc ^= polynom;
                }
            }
            // hcrc never exceeds 11 bits after the mask, so the conversion to UInt16 cannot
            // overflow.
            return Convert.ToUInt16(hcrc);
        }
        /// <summary>
        /// Writes register fields that do not come from per-controller settings. Only the channel
        /// enables depend on the data, through which channels the K-matrix uses.
        /// </summary>
        private void ConfigureDefaultSettings(IObjectBase CC)
        {
            Register<uint> SUCC1;
            bool moreThanOneChannelIsUsed = CommonDMChecker.MoreThanOneChannelIsUsed(m_KMatrixData);
            bool channelBIsUsed = CommonDMChecker.IsChannelB_Used(m_KMatrixData);
            // SUCC1
            SUCC1 = m_VirtualCC.GetRegister("SUCC1");
            // Channel selection: if more than one channel is used, all four A and B bits become 1.
            // If only channel B is used, the B bits become 1 and the A bits 0. Otherwise,
            // including when no channel is detected, the A bits become 1 and the B bits 0.
            SUCC1.SetFieldValue("CCHB", Convert.ToUInt32(moreThanOneChannelIsUsed || channelBIsUsed));
            SUCC1.SetFieldValue("CCHA", Convert.ToUInt32(moreThanOneChannelIsUsed || !(channelBIsUsed)));
            SUCC1.SetFieldValue("MTSB", Convert.ToUInt32(moreThanOneChannelIsUsed || channelBIsUsed));
            SUCC1.SetFieldValue("MTSA", Convert.ToUInt32(moreThanOneChannelIsUsed || !(channelBIsUsed)));
            SUCC1.SetFieldValue("HCSE", Convert.ToUInt32(true));
            SUCC1.SetFieldValue("TSM", Convert.ToUInt32(false));
            SUCC1.SetFieldValue("PTA", Convert.ToUInt32(0));
            SUCC1.SetFieldValue("CMD", Convert.ToUInt32(1));
            
            // PRTC1
            {
                Register<UInt32> PRTC1 = m_VirtualCC.GetRegister("PRTC1");
                PRTC1.SetFieldValue("SPP", Convert.ToUInt32(0));
            }
            // GTUC11
            {
                Register<UInt32> GTUC11 = m_VirtualCC.GetRegister("GTUC11");
                GTUC11.SetFieldValue("ERCC", Convert.ToUInt32(0));
                GTUC11.SetFieldValue("EOCC", Convert.ToUInt32(0));
            }
            // MRC
            {
                Register<UInt32> MRC = m_VirtualCC.GetRegister("MRC");
                MRC.SetFieldValue("SPLM", Convert.ToUInt32(0));
                MRC.SetFieldValue("SEC", Convert.ToUInt32(0));
                // FFB is given 128, the same value ConfigureNonDefaultSettings writes to FDB when
                // no buffer lies beyond the first segment.
                MRC.SetFieldValue("FFB", Convert.ToUInt32(128));
            }

            // IBCM
            {
                Register<UInt32> IBCM = m_VirtualCC.GetRegister("IBCM");
                IBCM.SetFieldValue("STXRH", Convert.ToUInt32(0));
                IBCM.SetFieldValue("LDSH", Convert.ToUInt32(0));
                IBCM.SetFieldValue("LHSH", Convert.ToUInt32(1));
            }
        }
        /// <summary>
        /// Writes register fields from the controller's settings, from the first cluster node and
        /// from each child buffer of the controller. It must run after ConfigureDefaultSettings
        /// inside ConfigureCCRegisters, because it relies on the reset registers and touches
        /// different fields of the same registers.
        /// </summary>
        private void ConfigureNonDefaultSettings(IObjectBase CC)
        {
            //  Variables

            bool sync = Convert.ToBoolean(
                m_accessorObj.BusCfgDataCcIfc.Data.PKeySlotUsedForSync.GetValue(CC));

            bool startup = Convert.ToBoolean(
                m_accessorObj.BusCfgDataCcIfc.Data.PKeySlotUsedForStartup.GetValue(CC));

            uint keyslot = Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PKeySlotId.GetValue(CC));

            // First() throws InvalidOperationException when there are no cluster top nodes. Only
            // the first cluster node is ever consulted.
            IObjectBase Cluster = m_BusCfgData.Entities.Cluster.TopNodes.First();
            // The buffer list is enumerated again on every Count() and ElementAt call below, so
            // its order must stay the same across enumerations for buffer data pointers to line
            // up.
            IEnumerable<IObjectBase> ActiveBufferList = this.m_accessorObj.BusCfgDataCcIfc.Relations.IsParentOfBusCfgCCBuffer.Children(CC);

            // SUCC1
            {
                Register<uint> SUCC1 = m_VirtualCC.GetRegister("SUCC1");
                
                // A wakeup channel of "A" gives WUCS 0 and "B" gives 1. Any other value leaves
                // WUCS at whatever Reset and the defaults left.
                switch (m_accessorObj.BusCfgDataCcIfc.Data.PWakeupChannel.GetValue(CC).ToUpper())
                {
                    case "A":
                        SUCC1.SetFieldValue("WUCS", 0);
                        break;
                    case "B":
                        SUCC1.SetFieldValue("WUCS", 1);
                        break;
                    default:
                        break;
                }
                SUCC1.SetFieldValue("CSA", Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GColdStartAttempts.GetValue(Cluster)));
                SUCC1.SetFieldValue("TXSY", Convert.ToUInt32(sync));
                SUCC1.SetFieldValue("TXST", Convert.ToUInt32(startup));
            }
            // SUCC2
            {
                Register<uint> SUCC2 = m_VirtualCC.GetRegister("SUCC2");

                // LTN stores the listen-noise value minus one, clamped at zero. For example, 2
                // gives 1, while 0 gives 0 instead of -1.
                int value = Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GListenNoise.GetValue(Cluster)) - 1;

                if (value < 0)
                    value = 0;
                SUCC2.SetFieldValue("LTN", Convert.ToUInt32(value));
                SUCC2.SetFieldValue("LT", Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PdListenTimeout.GetValue(CC)));
            }

            // SUCC3
            {
                Register<uint> SUCC3 = m_VirtualCC.GetRegister("SUCC3");

                SUCC3.SetFieldValue("WCF", Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GMaxWithoutClockCorrectionFatal.GetValue(Cluster)));
                SUCC3.SetFieldValue("WCP", Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GMaxWithoutClockCorrectionPassive.GetValue(Cluster)));
            }
            // NEMC
            {
                Register<uint> NEMC = m_VirtualCC.GetRegister("NEMC");
                
                NEMC.SetFieldValue("NML", Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GNetworkManagementVectorLength.GetValue(Cluster)));
            }
            // PRTC1
            {
                Register<uint> PRTC1 = m_VirtualCC.GetRegister("PRTC1");

                PRTC1.SetFieldValue("RWP", Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PWakeupPattern.GetValue(CC)));
                PRTC1.SetFieldValue("RXW", Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdWakeupSymbolRxWindow.GetValue(Cluster)));

                // Baudrate for PRTC1 register
                if (Convert.ToDouble(m_accessorObj.BusCfgClusterIfc.Data.Speed.GetValue(Cluster)) == 10.0)
                {
                    // Only cluster speeds of exactly 10, 5 and 2.5 (compared as doubles) set BRP,
                    // to 0, 1 and 2 respectively. Any other speed leaves BRP untouched.
                    PRTC1.SetFieldValue("BRP", Convert.ToUInt32(0)); // Input Clock 40Mhz
                }
                else if (Convert.ToDouble(m_accessorObj.BusCfgClusterIfc.Data.Speed.GetValue(Cluster)) == 5.0)
                {
                    PRTC1.SetFieldValue("BRP", Convert.ToUInt32(1)); // Input Clock 20Mhz
                }
                else if (Convert.ToDouble(m_accessorObj.BusCfgClusterIfc.Data.Speed.GetValue(Cluster)) == 2.5)
                {
                    PRTC1.SetFieldValue("BRP", Convert.ToUInt32(2)); // Input Clock 10Mhz
                }

                PRTC1.SetFieldValue("CASM", Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdCASRxLowMax.GetValue(Cluster)));
                PRTC1.SetFieldValue("TSST", Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdTSSTransmitter.GetValue(Cluster)));
            }
            // PRTC2
            {
                Register<uint> PRTC2 = m_VirtualCC.GetRegister("PRTC2");

                PRTC2.SetFieldValue("TXL", Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdWakeupSymbolTxLow.GetValue(Cluster)));
                PRTC2.SetFieldValue("TXI", Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdWakeupSymbolTxIdle.GetValue(Cluster)));
                PRTC2.SetFieldValue("RXL", Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdWakeupSymbolRxLow.GetValue(Cluster)));
                PRTC2.SetFieldValue("RXI", Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdWakeupSymbolRxIdle.GetValue(Cluster)));
            }
            // MHDC
            {
                Register<uint> MHDC = m_VirtualCC.GetRegister("MHDC");

                MHDC.SetFieldValue("SLT", Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PLatestTx.GetValue(CC)));
                MHDC.SetFieldValue("SFDL", Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GPayloadLengthStatic.GetValue(Cluster)));
            }
            // GTUC1
            {
                Register<uint> GTUC1 = m_VirtualCC.GetRegister("GTUC1");

                GTUC1.SetFieldValue("UT", Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PMicroPerCycle.GetValue(CC)));
            }
            // GTUC2
            {
                Register<uint> GTUC2 = m_VirtualCC.GetRegister("GTUC2");

                GTUC2.SetFieldValue("SNM", Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GSyncNodeMax.GetValue(Cluster)));
                GTUC2.SetFieldValue("MPC", Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GMacroPerCycle.GetValue(Cluster)));
            }
            // GTUC3
            {
                Register<uint> GTUC3 = m_VirtualCC.GetRegister("GTUC3");

                GTUC3.SetFieldValue("MIOB", Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PMacroInitialOffsetB.GetValue(CC)));
                GTUC3.SetFieldValue("MIOA", Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PMacroInitialOffsetA.GetValue(CC)));
                GTUC3.SetFieldValue("UIOB", Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PMicroInitialOffsetB.GetValue(CC)));
                GTUC3.SetFieldValue("UIOA", Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PMicroInitialOffsetA.GetValue(CC)));
            }
            // GTUC4
            {
                Register<uint> GTUC4 = m_VirtualCC.GetRegister("GTUC4");

                // OCS is the offset-correction start minus one. NIT is the macroticks per cycle
                // minus the network idle time minus one. For example, 3000 and 100 give NIT 2899.
                // Both values are clamped at zero before the unsigned conversion.
                int value1 = Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GOffsetCorrectionStart.GetValue(Cluster)) - 1;
                int value2 = Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GMacroPerCycle.GetValue(Cluster)) -
                                Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GdNIT.GetValue(Cluster)) - 1;

                if (value1 < 0)
                    value1 = 0;

                if (value2 < 0)
                    value2 = 0;

                GTUC4.SetFieldValue("OCS", Convert.ToUInt32(value1));
                GTUC4.SetFieldValue("NIT", Convert.ToUInt32(value2));
            }
            // GTUC5
            {
                Register<uint> GTUC5 = m_VirtualCC.GetRegister("GTUC5");

                GTUC5.SetFieldValue("DEC", Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PDecodingCorrection.GetValue(CC)));
                GTUC5.SetFieldValue("CDD", Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PClusterDriftDamping.GetValue(CC)));
                GTUC5.SetFieldValue("DCB", Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PDelayCompensationB.GetValue(CC)));
                GTUC5.SetFieldValue("DCA", Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PDelayCompensationA.GetValue(CC)));
            }
            // GTUC6
            {
                Register<uint> GTUC6 = m_VirtualCC.GetRegister("GTUC6");

                GTUC6.SetFieldValue("MOD", Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PdMaxDrift.GetValue(CC)));
                GTUC6.SetFieldValue("ASR", Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PdAcceptedStartupRange.GetValue(CC)));
            }
            // GTUC7
            {
                Register<uint> GTUC7 = m_VirtualCC.GetRegister("GTUC7");

                GTUC7.SetFieldValue("NSS", Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GNumberOfStaticSlots.GetValue(Cluster)));
                GTUC7.SetFieldValue("SSL", Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdStaticSlot.GetValue(Cluster)));
            }
            // GTUC8
            {
                Register<uint> GTUC8 = m_VirtualCC.GetRegister("GTUC8");

                GTUC8.SetFieldValue("NMS", Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GNumberOfMinislots.GetValue(Cluster)));
                GTUC8.SetFieldValue("MSL", Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdMinislot.GetValue(Cluster)));
            }
            // GTUC9
            {
                Register<uint> GTUC9 = m_VirtualCC.GetRegister("GTUC9");

                GTUC9.SetFieldValue("DSI", Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdDynamicSlotIdlePhase.GetValue(Cluster)));
                GTUC9.SetFieldValue("MAPO", Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdMinislotActionPointOffset.GetValue(Cluster)));
                GTUC9.SetFieldValue("APO", Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdActionPointOffset.GetValue(Cluster)));
            }
            // GTUC10
            {
                Register<uint> GTUC10 = m_VirtualCC.GetRegister("GTUC10");

                GTUC10.SetFieldValue("MRC", Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PRateCorrectionOut.GetValue(CC)));
                GTUC10.SetFieldValue("MOC", Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.POffsetCorrectionOut.GetValue(CC)));
            }
            // GTUC11
            {
                Register<uint> GTUC11 = m_VirtualCC.GetRegister("GTUC11");

                GTUC11.SetFieldValue("ERC", Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PExternRateCorrection.GetValue(CC)));
                GTUC11.SetFieldValue("EOC", Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PExternOffsetCorrection.GetValue(CC)));
            }
            // MRC
            {
                // lcb and fdb describe the buffer layout: the last configured buffer index and the
                // first buffer after the first segment.
                uint lcb;
                uint fdb;

                Register<uint> MRC = m_VirtualCC.GetRegister("MRC");

                // LCB
                if (ActiveBufferList.Count() > 0)
                {
                    // LCB is the buffer count minus one. With zero or one buffer it is 0, so an
                    // empty list and a single buffer produce the same LCB.
                    lcb = Convert.ToUInt32(ActiveBufferList.Count() - 1);
                }
                else
                {
                    lcb = 0;
                }
                MRC.SetFieldValue("LCB", lcb);

                // FDB
                if (lcb > Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.LastMessageBufferInSegment1.GetValue(CC)))
                {
                    fdb = Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.LastMessageBufferInSegment1.GetValue(CC)) + 1;
                }
                else
                {
                    fdb = 128;
                }
                MRC.SetFieldValue("FDB", fdb);

                // Data pointers start right after a block sized (lcb + 1) * 4. For example, 10
                // buffers start at 40. Each buffer then advances the pointer by its own data size,
                // in list order, not in buffer-number order.
                uint last = (lcb + 1) * 4;
                for (int i = 0; i < ActiveBufferList.Count(); i++)
                {
                    uint bufferNumber;

                    // Collect important information from an active buffer
                    bufferNumber = Convert.ToUInt32(m_accessorObj.BusCfgCcBufferIfc.Data.BufferNumber.GetValue(ActiveBufferList.ElementAt(i)));
                    UInt16 frameID = Convert.ToUInt16(m_accessorObj.BusCfgCcBufferIfc.Data.SlotId.GetValue(ActiveBufferList.ElementAt(i)));
                    UInt16 payloadLength = Convert.ToUInt16(m_accessorObj.BusCfgCcBufferIfc.Data.PayloadLength.GetValue(ActiveBufferList.ElementAt(i)));

                    // Buffer Configuration

                    // HRSH1_x
                    {
                        Register<uint> buffer_x;

                        buffer_x = m_VirtualCC.GetRegister("HWRHS1" + bufferNumber);

                        buffer_x.SetFieldValue("MBI", Convert.ToUInt32(m_accessorObj.BusCfgCcBufferIfc.Data.BufferInterruptEnable.GetValue(ActiveBufferList.ElementAt(i))));

                        // TXM is written only for transmit buffers: Continuous gives 0 and every
                        // other mode gives 1. Receive buffers keep the TXM value they had after
                        // reset.
                        if (m_accessorObj.BusCfgCcBufferIfc.Data.BufferDirection.GetValue(ActiveBufferList.ElementAt(i)) == EBufferDirection.TX)
                        {
                            switch (m_accessorObj.BusCfgCcBufferIfc.Data.BufferTransmissionMode.GetValue(ActiveBufferList.ElementAt(i)).Value)
                            {
                                case EBufferTransmissionMode.Continuous:
                                    buffer_x.SetFieldValue("TXM", Convert.ToUInt32(0x0));
                                    break;
                                default:
                                    buffer_x.SetFieldValue("TXM", Convert.ToUInt32(0x1));
                                    break;
                            }
                        }

                        buffer_x.SetFieldValue("PPIT", Convert.ToUInt32(0));

                        // CFG is 1 for TX and 0 for RX. Any other direction value leaves CFG
                        // unchanged.
                        switch (m_accessorObj.BusCfgCcBufferIfc.Data.BufferDirection.GetValue(ActiveBufferList.ElementAt(i)).Value)
                        {
                            case EBufferDirection.TX:
                                buffer_x.SetFieldValue("CFG", Convert.ToUInt32(0x1));
                                break;
                            case EBufferDirection.RX:
                                buffer_x.SetFieldValue("CFG", Convert.ToUInt32(0x0));
                                break;
                        }

                        string channel = Convert.ToString(m_accessorObj.BusCfgCcBufferIfc.Data.Channel.GetValue(ActiveBufferList.ElementAt(i)));

                        // Channel is matched case-insensitively. "A", "B" and "AB" set the
                        // matching enable bits, and anything else clears both bits.
                        switch (channel.ToUpper())
                        {
                            case "A":
                                buffer_x.SetFieldValue("CHA", Convert.ToUInt16(0x1));
                                buffer_x.SetFieldValue("CHB", Convert.ToUInt16(0x0));
                                break;
                            case "B":
                                buffer_x.SetFieldValue("CHA", Convert.ToUInt16(0x0));
                                buffer_x.SetFieldValue("CHB", Convert.ToUInt16(0x1));
                                break;
                            case "AB":
                                buffer_x.SetFieldValue("CHA", Convert.ToUInt16(0x1));
                                buffer_x.SetFieldValue("CHB", Convert.ToUInt16(0x1));
                                break;
                            default:
                                buffer_x.SetFieldValue("CHA", Convert.ToUInt16(0x0));
                                buffer_x.SetFieldValue("CHB", Convert.ToUInt16(0x0));
                                break;
                        }

                        // With cycle filtering enabled, CYC is (mask + 1) OR value. For example,
                        // mask 3 and value 1 give 4 | 1 = 5. Any enable value other than 1 writes
                        // CYC 0.
                        if (Convert.ToUInt16(m_accessorObj.BusCfgCcBufferIfc.Data.CycleFilteringEnable.GetValue(ActiveBufferList.ElementAt(i))) == 1)
                        {
                            uint cycleCounter;

                            cycleCounter = Convert.ToUInt32(m_accessorObj.BusCfgCcBufferIfc.Data.CycleCountMask.GetValue(ActiveBufferList.ElementAt(i))) + 1;
                            cycleCounter |= Convert.ToUInt32(m_accessorObj.BusCfgCcBufferIfc.Data.CycleCountValue.GetValue(ActiveBufferList.ElementAt(i)));

                            buffer_x.SetFieldValue("CYC", cycleCounter);
                        }
                        else
                        {
                            buffer_x.SetFieldValue("CYC", 0);
                        }

                        buffer_x.SetFieldValue("FID", Convert.ToUInt32(frameID));
                    }
                    // HRSH2_x
                    {
                        Register<uint> buffer_x;
                        buffer_x = m_VirtualCC.GetRegister("HWRHS2" + bufferNumber);

                        // PLC always receives the buffer's own payload length. The substitution
                        // below affects only the CRC input.
                        buffer_x.SetFieldValue("PLC", Convert.ToUInt32(payloadLength));

                        // In case of static segment the header CRC uses the static payload length
                        if (frameID <= Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GNumberOfStaticSlots.GetValue(Cluster)))
                        {
                            payloadLength = Convert.ToUInt16(m_accessorObj.BusCfgClusterIfc.Data.GPayloadLengthStatic.GetValue(Cluster));
                        }

                        // Set sync/startup indicator
                        if (frameID == keyslot)
                        {
                            UInt16 CRC = FrameHeaderCRCCalculation(sync, startup, frameID, payloadLength);
                            buffer_x.SetFieldValue("CRC", Convert.ToUInt32(CRC));
                        }
                        else
                        {
                            UInt16 CRC = FrameHeaderCRCCalculation(false, false, frameID, payloadLength);
                            buffer_x.SetFieldValue("CRC", Convert.ToUInt32(CRC));
                        }
                    }
                    // HRSH3_x

                    payloadLength = Convert.ToUInt16(m_accessorObj.BusCfgCcBufferIfc.Data.PayloadLength.GetValue(ActiveBufferList.ElementAt(i)));
                    {
                        Register<uint> buffer_x;
                        buffer_x = m_VirtualCC.GetRegister("HWRHS3" + bufferNumber);

                        // DP receives the running pointer before it is advanced, so each buffer's
                        // data starts where the previous buffer's data ended.
                        buffer_x.SetFieldValue("DP", last);

                        ushort temp;
                        uint reg;
                        uint deliv_x;
                        uint alignment;

                        // payloadLength * 2 is rounded up to a multiple of 4 and then divided by
                        // 4. Examples: payload 3 gives 6, rounded to 8, which is 2; payload 4
                        // gives 8, also 2. Starting at 40, those two buffers move the pointer to
                        // 42 and then 44. Convert.ToUInt16 throws OverflowException if
                        // payloadLength * 2 exceeds 65535.
                        temp = Convert.ToUInt16(payloadLength * 2);
                        alignment = 4 - (Convert.ToUInt32(temp) % 4);

                        // alignment equals 4 when temp is already a multiple of 4, so that case
                        // adds no padding.
                        if (alignment < 4)
                        {
                            reg = Convert.ToUInt32(temp + alignment);
                        }
                        else
                        {
                            reg = Convert.ToUInt32(temp);
                        }
                        deliv_x = reg / 4;

                        last = last + deliv_x;
                    }
                }
            }
        }
        /// <summary>
        /// Reset runs first, so fields that this class writes only under some conditions (WUCS,
        /// BRP, TXM, CFG) start from the reset state and not from an earlier configuration. The
        /// defaults then come before the settings-driven fields.
        /// </summary>
        public override void ConfigureCCRegisters(IObjectBase CC)
        {
            m_VirtualCC.Reset();
            ConfigureDefaultSettings(CC);
            ConfigureNonDefaultSettings(CC);
        }
    }
}
