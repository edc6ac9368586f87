/*
 * Fills a virtual communication-controller register image from FlexRay bus configuration data: the
 * cluster object and the per-controller object supply timing, wakeup and startup parameters, and
 * each child buffer object supplies one message buffer's settings. ConfigureCCRegisters is the
 * entry point: it resets the register image, writes fixed defaults, then derives all remaining
 * fields, mostly by subtracting offsets, clamping at zero and splitting wide values across
 * register pairs. FrameHeaderCRCCalculation supplies the header CRC for the key slot and for each
 * buffer's frame header. Buffer handling runs in two passes over the same buffer list, and the
 * second pass depends on channel flags gathered in the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorneTec.Hbc.Data;
using torneTec.FlexRayMM.AbstractGenerator.Interfaces;
using torneTec.Bus.Common.BusDataAccessSupporter.Interfaces.FlexRayDataModel;
using torneTec.FlexRayMM.AbstractGenerator.CommonHelpers;
using torneTec.FlexRayMM.FlexRayDataModel.Interfaces;
using torneTec.FlexRayMM.MessageManager.Interfaces;
using torneTec.FlexRayMM.CHICodeGenerator.CodeBuilder;
using torneTec.FlexRayMM.CHICodeGenerator;

namespace torneTec.FlexRayMM.CHICodeGenerator.MFR4300Package
{
    /// <summary>
    /// Writes register fields through m_VirtualCC, reads configuration through the inherited
    /// m_accessorObj, and adds the hidden receive-buffer index registers after the per-buffer
    /// registers.
    /// </summary>
    internal class MFR4300Configurator : CCConfigurator
    {
        /// <summary>
        /// Register image that every method here writes into; it is reset on each
        /// ConfigureCCRegisters call, so no values carry over between controllers.
        /// </summary>
        private MFR4300CC m_VirtualCC;

        /// <summary>
        /// Passes the shared data sources to the base class and keeps the virtual controller and
        /// the accessor bundle used by all the configuration steps.
        /// </summary>
        public MFR4300Configurator(IKMatrixData kMatrixData, IBusCfgData busCfgData, IGeneratorSettings generatorSettings, MFR4300CC virtualCC, SendMessage sendMessage, BDASAccessors accessorObj)
            : base(kMatrixData, busCfgData, generatorSettings, sendMessage)
        {
            m_VirtualCC = virtualCC;
            // Stored in an inherited field; every read of cluster, controller and buffer
            // attributes below goes through it.
            m_accessorObj = accessorObj;
        }

        /// <summary>
        /// Returns an 11-bit CRC over a 20-bit header field made of the sync flag, the startup
        /// flag, an 11-bit slot ID and a 7-bit payload length. The caller must keep the ID below
        /// 2048 and the length below 128, because wider values are ORed into the neighbouring
        /// fields.
        /// </summary>
        private UInt16 FrameHeaderCRCCalculation(bool syncFrameIndicator, bool startupFrameIndicator, UInt16 frameSlotID, UInt16 payloadLength)
        {
            UInt32 DataStream = 0;
            // Initial register contents; the CRC starts from this value rather than from zero.
            UInt16 LFSR = 0x1a; // 11010
            // Feedback polynomial, 0x385 in hex; bit 0 is set, so a feedback step also sets the
            // register's lowest bit.
            UInt16 Polynomial = 901;
            UInt32 BitsofInterest;
            UInt16 Bit;
            UInt16 Feedback;
            UInt16 i;

            // Packs the header with sync at bit 19, startup at bit 18, slot ID at bits 17..7 and
            // payload length at bits 6..0.
            DataStream |= Convert.ToUInt32(syncFrameIndicator) << 19;
            DataStream |= Convert.ToUInt32(startupFrameIndicator) << 18;
            DataStream |= Convert.ToUInt32(frameSlotID) << 7;
            DataStream |= Convert.ToUInt32(payloadLength);

            // Moves the 20 header bits to bits 31..12, so that bit 31 - i yields the header most
            // significant bit first while i runs from 0 to 19.
            DataStream = DataStream << 12;

            // XOR-Register implementation
            for (i = 0; i < 20; i++)
            {
                // Reads header bit i, counting from the top; on the first pass this is the sync
                // flag.
                BitsofInterest = Convert.ToUInt16((DataStream >> (32 - 1 - i)) & 1);
                // Feedback bit is the input bit XORed with register bit 10, the top bit of the
                // 11-bit register.
                Bit = Convert.ToUInt16((BitsofInterest ^ ((LFSR & 1024) >> 10)));
                LFSR = Convert.ToUInt16(LFSR << 1);
                // Mask 2046 keeps bits 1..10, which drops the bit just shifted out to position 11;
                // bit 0 is already zero after the shift.
                LFSR = Convert.ToUInt16(LFSR & 2046);
                Feedback = Bit;

                // For example, with an all-zero header and the start value 0x1A, bit 10 stays
                // clear in the first step, so there is no XOR and the register just becomes 0x34.
                if (Feedback == 1)
                {
                    LFSR = Convert.ToUInt16(LFSR ^ Polynomial);
                }
            }

            // Only the low 11 bits can be set here, so the result always fits in a UInt16.
            return Convert.ToUInt16(LFSR);
        }

        /// <summary>
        /// Writes fields that do not come from configuration attributes. It runs right after Reset
        /// and before ConfigureNonDefaultSettings, which later writes other fields of the same MCR,
        /// PCR10, PCR12 and PCR26 registers without touching these.
        /// </summary>
        private void ConfigureDefaultSettings(IObjectBase CC)
        {
            bool blnMoreThanOneChannelIsUsed = CommonDMChecker.MoreThanOneChannelIsUsed(m_KMatrixData);

            VirtualCC.Register<UInt16> reg_value;

            reg_value = m_VirtualCC.GetRegister("MCR");
            // SCM becomes 1 only when exactly one channel is in use and it is not channel B, so a
            // setup that uses only channel A gets SCM 1 and every other setup gets 0.
            reg_value.SetFieldValue("SCM", Convert.ToUInt16(!blnMoreThanOneChannelIsUsed && !Convert.ToBoolean(CommonDMChecker.IsChannelB_Used(m_KMatrixData))));

            reg_value = m_VirtualCC.GetRegister("PCR12");
            reg_value.SetFieldValue("allow_passive_to_active", Convert.ToUInt16(false));

            reg_value = m_VirtualCC.GetRegister("PCR26");
            reg_value.SetFieldValue("allow_halt_due_to_clock", Convert.ToUInt16(true));

            reg_value = m_VirtualCC.GetRegister("PCR10");
            reg_value.SetFieldValue("single_slot_enabled", Convert.ToUInt16(false));
        }

        /// <summary>
        /// Derives every configuration-dependent field: cluster-wide timing from the cluster object
        /// and node-specific values from CC. It then walks the buffer children twice, once to flag
        /// which channel and segment combinations are occupied and once to write per-buffer
        /// registers whose indices and data offsets depend on those flags.
        /// </summary>
        private void ConfigureNonDefaultSettings(IObjectBase CC)
        {
            UInt32 tmp_register;
            Int32 tmp;
            string szChannel;
            VirtualCC.Register<UInt16> reg_value;

            bool blnMoreThanOneChannelIsUsed = CommonDMChecker.MoreThanOneChannelIsUsed(m_KMatrixData);
            bool blnChannelB_IsUsed = CommonDMChecker.IsChannelB_Used(m_KMatrixData);

            // Key slot flags and ID are read once and reused for PCR11, for the key slot header
            // CRC in PCR12, and for each buffer whose slot matches the key slot.
            bool blnKeySlotUsedForSync = Convert.ToBoolean(m_accessorObj.BusCfgDataCcIfc.Data.PKeySlotUsedForSync.GetValue(CC));
            bool blnKeySlotUsedForStartup = Convert.ToBoolean(m_accessorObj.BusCfgDataCcIfc.Data.PKeySlotUsedForStartup.GetValue(CC));
            UInt16 PayloadLengthKeySlot;
            UInt16 usiKeyslotId = Convert.ToUInt16(m_accessorObj.BusCfgDataCcIfc.Data.PKeySlotId.GetValue(CC));

            // First() assumes CC has a parent channel and that channel has a parent cluster;
            // without one, First() throws InvalidOperationException.
            IObjectBase objBusCfgChannelObj = m_accessorObj.BusCfgDataCcIfc.Relations.IsChildOfBusCfgChannel.Children(CC).First();
            IObjectBase objCCClusterObj = m_accessorObj.BusCfgChannelIfc.Relations.IsChildOfBusCfgCluster.Children(objBusCfgChannelObj).First();


            reg_value = m_VirtualCC.GetRegister("MCR");
            // CHA is set when both channels are used or B is unused, and CHB when both are used or
            // B is used. A only gives CHA=1/CHB=0, B only gives 0/1, and both channels give 1/1.
            reg_value.SetFieldValue("CHA", Convert.ToUInt16(blnMoreThanOneChannelIsUsed || !blnChannelB_IsUsed));
            reg_value.SetFieldValue("CHB", Convert.ToUInt16(blnMoreThanOneChannelIsUsed || blnChannelB_IsUsed));

            // BITRATE is written only for this controller type; the speeds 10, 8, 5 and 2.5 map to
            // codes 0, 3, 1 and 2, and any other speed leaves the field at its reset value.
            if (m_accessorObj.BusCfgDataCcIfc.Data.CCType.GetValue(CC).Value == ESupportedCCType.MFR4310)
            {
                if (Convert.ToDouble(m_accessorObj.BusCfgClusterIfc.Data.Speed.GetValue(objCCClusterObj).Value) == 10)
                {
                    reg_value.SetFieldValue("BITRATE", Convert.ToUInt16(0));
                }
                else if (Convert.ToDouble(m_accessorObj.BusCfgClusterIfc.Data.Speed.GetValue(objCCClusterObj).Value) == 8)
                {
                    reg_value.SetFieldValue("BITRATE", Convert.ToUInt16(3));
                }
                else if (Convert.ToDouble(m_accessorObj.BusCfgClusterIfc.Data.Speed.GetValue(objCCClusterObj).Value) == 5)
                {
                    reg_value.SetFieldValue("BITRATE", Convert.ToUInt16(1));
                }
                else if (Convert.ToDouble(m_accessorObj.BusCfgClusterIfc.Data.Speed.GetValue(objCCClusterObj).Value) == 2.5)
                {
                    reg_value.SetFieldValue("BITRATE", Convert.ToUInt16(2));
                }
            }

            tmp = Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GdActionPointOffset.GetValue(objCCClusterObj).Value);

            // The register holds the offset minus one, clamped at zero, so an offset of 3 is
            // written as 2 and an offset of 0 stays 0.
            tmp -= 1;
            if (tmp < 0) tmp = 0;

            reg_value = m_VirtualCC.GetRegister("PCR0");
            reg_value.SetFieldValue("static_slot_length", Convert.ToUInt16(m_accessorObj.BusCfgClusterIfc.Data.GdStaticSlot.GetValue(objCCClusterObj).Value));
            reg_value.SetFieldValue("action_point_offset", Convert.ToUInt16(tmp));


            // Macroticks remaining after the first static slot: 3000 macroticks per cycle with a
            // 50-macrotick static slot give 2950; a negative difference is clamped to 0.
            tmp = Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GMacroPerCycle.GetValue(objCCClusterObj).Value);
            tmp -= Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GdStaticSlot.GetValue(objCCClusterObj).Value);

            if (tmp < 0) tmp = 0;

            reg_value = m_VirtualCC.GetRegister("PCR1");
            reg_value.SetFieldValue("macro_after_first_static_slot", Convert.ToUInt16(tmp));

            // Minislot length minus the minislot action point offset minus one, e.g. 8 - 3 - 1 =
            // 4; clamped at 0.
            tmp = Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GdMinislot.GetValue(objCCClusterObj).Value);
            tmp -= Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GdMinislotActionPointOffset.GetValue(objCCClusterObj).Value);
            tmp -= 1;

            if (tmp < 0) tmp = 0;

            reg_value = m_VirtualCC.GetRegister("PCR2");
            reg_value.SetFieldValue("number_of_static_slots", Convert.ToUInt16(m_accessorObj.BusCfgClusterIfc.Data.GNumberOfStaticSlots.GetValue(objCCClusterObj).Value));
            reg_value.SetFieldValue("minislot_after_action_point", Convert.ToUInt16(tmp));


            // The minislot action point offset is also stored minus one, into a field named for
            // bits 4..0.
            tmp = Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GdMinislotActionPointOffset.GetValue(objCCClusterObj).Value);
            tmp -= 1;

            if (tmp < 0) tmp = 0;

            reg_value = m_VirtualCC.GetRegister("PCR3");
            reg_value.SetFieldValue("coldstart_attempts", Convert.ToUInt16(m_accessorObj.BusCfgClusterIfc.Data.GColdStartAttempts.GetValue(objCCClusterObj)));
            reg_value.SetFieldValue("minislot_action_point_offset[4:0]", Convert.ToUInt16(tmp));
            reg_value.SetFieldValue("wakeup_symbol_rx_low", Convert.ToUInt16(m_accessorObj.BusCfgClusterIfc.Data.GdWakeupSymbolRxLow.GetValue(objCCClusterObj)));


            // CAS low maximum is stored minus one and clamped at zero like the other offsets.
            tmp = Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GdCASRxLowMax.GetValue(objCCClusterObj)) - 1;
            if (tmp < 0) tmp = 0;

            reg_value = m_VirtualCC.GetRegister("PCR4");
            reg_value.SetFieldValue("wakeup_symbol_rx_window", Convert.ToUInt16(m_accessorObj.BusCfgClusterIfc.Data.GdWakeupSymbolRxWindow.GetValue(objCCClusterObj)));
            reg_value.SetFieldValue("cas_rx_low_max", Convert.ToUInt16(tmp));

            reg_value = m_VirtualCC.GetRegister("PCR5");
            reg_value.SetFieldValue("wakeup_symbol_rx_idle", Convert.ToUInt16(m_accessorObj.BusCfgClusterIfc.Data.GdWakeupSymbolRxIdle.GetValue(objCCClusterObj)));
            reg_value.SetFieldValue("wakeup_symbol_tx_low", Convert.ToUInt16(m_accessorObj.BusCfgClusterIfc.Data.GdWakeupSymbolTxLow.GetValue(objCCClusterObj)));
            reg_value.SetFieldValue("tss_transmitter", Convert.ToUInt16(m_accessorObj.BusCfgClusterIfc.Data.GdTSSTransmitter.GetValue(objCCClusterObj)));


            // Symbol window length minus action point offset minus one, clamped at 0.
            tmp = Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GdSymbolWindow.GetValue(objCCClusterObj)) - Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GdActionPointOffset.GetValue(objCCClusterObj)) - 1;
            if (tmp < 0) tmp = 0;

            reg_value = m_VirtualCC.GetRegister("PCR6");
            reg_value.SetFieldValue("macro_initial_offset_a", Convert.ToUInt16(m_accessorObj.BusCfgDataCcIfc.Data.PMacroInitialOffsetA.GetValue(CC)));
            reg_value.SetFieldValue("symbol_window_after_action_point", Convert.ToUInt16(tmp));

            // Channel B decoding correction is decoding correction plus channel B delay
            // compensation plus 2, e.g. 48 + 1 + 2 = 51. Channel A uses the same formula with its
            // own delay compensation further down.
            tmp_register = Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PDecodingCorrection.GetValue(CC)) + Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PDelayCompensationB.GetValue(CC)) + 2;
            reg_value = m_VirtualCC.GetRegister("PCR7");
            // Math.Round here rounds halves to even, so a nominal value of 41 gives 20 (from 20.5)
            // while 43 gives 22 (from 21.5).
            reg_value.SetFieldValue("micro_per_macro_nom_half", Convert.ToUInt16(Math.Round(Convert.ToDouble(m_accessorObj.BusCfgDataCcIfc.Data.PMicroPerMacroNom.GetValue(CC)) / 2)));
            reg_value.SetFieldValue("decoding_correction_b", Convert.ToUInt16(tmp_register));

            reg_value = m_VirtualCC.GetRegister("PCR8");
            reg_value.SetFieldValue("wakeup_symbol_tx_idle", Convert.ToUInt16(m_accessorObj.BusCfgClusterIfc.Data.GdWakeupSymbolTxIdle.GetValue(objCCClusterObj).Value));
            reg_value.SetFieldValue("max_without_clock_correction_passive", Convert.ToUInt16(m_accessorObj.BusCfgClusterIfc.Data.GMaxWithoutClockCorrectionPassive.GetValue(objCCClusterObj).Value));
            reg_value.SetFieldValue("max_without_clock_correction_fatal", Convert.ToUInt16(m_accessorObj.BusCfgClusterIfc.Data.GMaxWithoutClockCorrectionFatal.GetValue(objCCClusterObj).Value));

            reg_value = m_VirtualCC.GetRegister("PCR9");
            reg_value.SetFieldValue("offset_correction_out", Convert.ToUInt16(m_accessorObj.BusCfgDataCcIfc.Data.POffsetCorrectionOut.GetValue(CC).Value));
            // Existence flags are 1 exactly when the matching cluster count or length is non-zero.
            reg_value.SetFieldValue("symbol_window_exists", Convert.ToUInt16(Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GdSymbolWindow.GetValue(objCCClusterObj).Value) != 0));
            reg_value.SetFieldValue("minislot_exists", Convert.ToUInt16(Convert.ToUInt32(m_accessorObj.BusCfgClusterIfc.Data.GNumberOfMinislots.GetValue(objCCClusterObj).Value) != 0));

            reg_value = m_VirtualCC.GetRegister("PCR10");
            reg_value.SetFieldValue("macro_per_cycle", Convert.ToUInt16(m_accessorObj.BusCfgClusterIfc.Data.GMacroPerCycle.GetValue(objCCClusterObj)));

            // Only "A" (0) and "B" (1) are mapped, in any letter case; any other wakeup channel
            // value leaves the field unchanged.
            switch (m_accessorObj.BusCfgDataCcIfc.Data.PWakeupChannel.GetValue(CC).ToString().ToUpper())
            {
                case "A":
                    reg_value.SetFieldValue("wakeup_channel", 0);
                    break;
                case "B":
                    reg_value.SetFieldValue("wakeup_channel", 1);
                    break;
            }

            reg_value = m_VirtualCC.GetRegister("PCR11");
            reg_value.SetFieldValue("offset_correction_start", Convert.ToUInt16(m_accessorObj.BusCfgClusterIfc.Data.GOffsetCorrectionStart.GetValue(objCCClusterObj).Value));
            reg_value.SetFieldValue("key_slot_used_for_sync", Convert.ToUInt16(blnKeySlotUsedForSync));
            reg_value.SetFieldValue("key_slot_used_for_startup", Convert.ToUInt16(blnKeySlotUsedForStartup));

            reg_value = m_VirtualCC.GetRegister("PCR12");

            // The key slot CRC uses the cluster static payload length, because the key slot is a
            // static slot.
            PayloadLengthKeySlot = Convert.ToUInt16(m_accessorObj.BusCfgClusterIfc.Data.GPayloadLengthStatic.GetValue(objCCClusterObj).Value);

            reg_value.SetFieldValue("key_slot_header_crc", FrameHeaderCRCCalculation(blnKeySlotUsedForSync, blnKeySlotUsedForStartup, usiKeyslotId, PayloadLengthKeySlot));
            // Static slot length minus action point offset minus one, clamped at 0.
            tmp = Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GdStaticSlot.GetValue(objCCClusterObj).Value) - Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GdActionPointOffset.GetValue(objCCClusterObj).Value) - 1;
            if (tmp < 0) tmp = 0;

            reg_value = m_VirtualCC.GetRegister("PCR13");
            reg_value.SetFieldValue("static_slot_after_action_point", Convert.ToUInt16(tmp));
            tmp = Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GdActionPointOffset.GetValue(objCCClusterObj).Value);
            // Uses the larger of the two action point offsets minus one; offsets 3 and 5 give 4.
            tmp = Math.Max(tmp, Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GdMinislotActionPointOffset.GetValue(objCCClusterObj).Value)) - 1;
            if (tmp < 0) tmp = 0;

            reg_value.SetFieldValue("first_minislot_action_point_offset", Convert.ToUInt16(tmp));


            // The listen timeout spans two registers: bits 20..16 go to PCR14 and bits 15..0 to
            // PCR15. For example, 401202 (0x61F32) splits into 0x6 and 0x1F32.
            tmp_register = Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PdListenTimeout.GetValue(CC));

            reg_value = m_VirtualCC.GetRegister("PCR14");
            reg_value.SetFieldValue("listen_timeout[20:16]", Convert.ToUInt16((tmp_register & 0x1f0000) >> 16));
            reg_value.SetFieldValue("rate_correction_out", Convert.ToUInt16(m_accessorObj.BusCfgDataCcIfc.Data.PRateCorrectionOut.GetValue(CC)));

            reg_value = m_VirtualCC.GetRegister("PCR15");
            reg_value.SetFieldValue("listen_timeout[15:0]", Convert.ToUInt16(tmp_register & 0xffff));

            // Noise listen timeout is listen noise times listen timeout minus one, e.g. 2 * 401202
            // - 1 = 802403 (0xC3E63). Bits 24..16 (0xC) go to PCR16 and bits 15..0 (0x3E63) to
            // PCR17.
            tmp = Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GListenNoise.GetValue(objCCClusterObj)) * Convert.ToInt32(m_accessorObj.BusCfgDataCcIfc.Data.PdListenTimeout.GetValue(CC)) - 1;
            if (tmp < 0) tmp = 0;

            reg_value = m_VirtualCC.GetRegister("PCR16");
            reg_value.SetFieldValue("noise_listen_timeout[24:16]", Convert.ToUInt16((tmp & 0x1ff0000) >> 16));

            reg_value.SetFieldValue("macro_initial_offset_b", Convert.ToUInt16(m_accessorObj.BusCfgDataCcIfc.Data.PMacroInitialOffsetB.GetValue(CC)));

            reg_value = m_VirtualCC.GetRegister("PCR17");
            reg_value.SetFieldValue("noise_listen_timeout[15:0]", Convert.ToUInt16(tmp & 0xffff));

            reg_value = m_VirtualCC.GetRegister("PCR18");
            reg_value.SetFieldValue("key_slot_id", Convert.ToUInt16(m_accessorObj.BusCfgDataCcIfc.Data.PKeySlotId.GetValue(CC)));
            reg_value.SetFieldValue("wakeup_pattern", Convert.ToUInt16(m_accessorObj.BusCfgDataCcIfc.Data.PWakeupPattern.GetValue(CC)));

            // Channel A counterpart of the PCR7 decoding correction sum.
            tmp_register = Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PDecodingCorrection.GetValue(CC))
                + Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PDelayCompensationA.GetValue(CC))
                + 2;

            reg_value = m_VirtualCC.GetRegister("PCR19");
            reg_value.SetFieldValue("payload_length_static", Convert.ToUInt16(m_accessorObj.BusCfgClusterIfc.Data.GPayloadLengthStatic.GetValue(objCCClusterObj)));
            reg_value.SetFieldValue("decoding_correction_a", Convert.ToUInt16(tmp_register));

            reg_value = m_VirtualCC.GetRegister("PCR20");
            tmp_register = Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PMicroInitialOffsetA.GetValue(CC));
            reg_value.SetFieldValue("micro_initial_offset_a", Convert.ToUInt16(tmp_register));
            tmp_register = Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PMicroInitialOffsetB.GetValue(CC));
            reg_value.SetFieldValue("micro_initial_offset_b", Convert.ToUInt16(tmp_register));

            // latest_tx is the number of minislots minus the configured latest transmission value,
            // clamped at 0.
            tmp = Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GNumberOfMinislots.GetValue(objCCClusterObj)) - Convert.ToInt32(m_accessorObj.BusCfgDataCcIfc.Data.PLatestTx.GetValue(CC));
            if (tmp < 0) tmp = 0;

            reg_value = m_VirtualCC.GetRegister("PCR21");
            reg_value.SetFieldValue("latest_tx", Convert.ToUInt16(tmp));
            reg_value.SetFieldValue("extern_rate_correction", Convert.ToUInt16(m_accessorObj.BusCfgDataCcIfc.Data.PExternRateCorrection.GetValue(CC)));


            // Micro-per-cycle is a 20-bit value split across PCR22 and PCR23; for example, 200000
            // (0x30D40) gives 0x3 in bits 19..16 and 0x0D40 in bits 15..0.
            tmp_register = Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PMicroPerCycle.GetValue(CC));

            // Accepted startup range is reduced by channel A delay compensation for PCR22, and by
            // channel B delay compensation for PCR26 further down.
            tmp = Convert.ToInt32(m_accessorObj.BusCfgDataCcIfc.Data.PdAcceptedStartupRange.GetValue(CC)) - Convert.ToInt32(m_accessorObj.BusCfgDataCcIfc.Data.PDelayCompensationA.GetValue(CC));
            if (tmp < 0) tmp = 0;

            reg_value = m_VirtualCC.GetRegister("PCR22");
            reg_value.SetFieldValue("micro_per_cycle[19:16]", Convert.ToUInt16((tmp_register & 0xf0000) >> 16));
            reg_value.SetFieldValue("comp_accepted_startup_range_a", Convert.ToUInt16(tmp));

            reg_value = m_VirtualCC.GetRegister("PCR23");
            reg_value.SetFieldValue("micro_per_cycle[15:0]", Convert.ToUInt16(tmp_register & 0xffff));

            // The lower cycle bound is micro-per-cycle minus max drift, split the same way; 200000
            // - 601 = 199399 (0x30AE7) gives 0x3 and 0x0AE7.
            tmp_register = Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PMicroPerCycle.GetValue(CC)) - Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PdMaxDrift.GetValue(CC));
            if (tmp < 0) tmp = 0;

            reg_value = m_VirtualCC.GetRegister("PCR24");
            reg_value.SetFieldValue("micro_per_cycle_min[19:16]", Convert.ToUInt16((tmp_register & 0xf0000) >> 16));
            reg_value.SetFieldValue("max_payload_length_dynamic", Convert.ToUInt16((m_accessorObj.BusCfgDataCcIfc.Data.PPayloadLengthDynMax.GetValue(CC))));

            reg_value.SetFieldValue("cluster_drift_damping", Convert.ToUInt16(m_accessorObj.BusCfgDataCcIfc.Data.PClusterDriftDamping.GetValue(CC)));

            reg_value = m_VirtualCC.GetRegister("PCR25");
            reg_value.SetFieldValue("micro_per_cycle_min[15:0]", Convert.ToUInt16(tmp_register & 0xffff));

            // The upper bound is micro-per-cycle plus max drift; 200000 + 601 = 200601 (0x30F99)
            // gives 0x3 and 0x0F99.
            tmp_register = Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PMicroPerCycle.GetValue(CC)) + Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.PdMaxDrift.GetValue(CC));

            tmp = Convert.ToInt32(m_accessorObj.BusCfgDataCcIfc.Data.PdAcceptedStartupRange.GetValue(CC)) - Convert.ToInt32(m_accessorObj.BusCfgDataCcIfc.Data.PDelayCompensationB.GetValue(CC));
            if (tmp < 0) tmp = 0;

            reg_value = m_VirtualCC.GetRegister("PCR26");
            reg_value.SetFieldValue("micro_per_cycle_max[19:16]", Convert.ToUInt16((tmp_register & 0xf0000) >> 16));
            reg_value.SetFieldValue("comp_accepted_startup_range_b", Convert.ToUInt16(tmp));

            reg_value = m_VirtualCC.GetRegister("PCR27");
            reg_value.SetFieldValue("micro_per_cycle_max[15:0]", Convert.ToUInt16(tmp_register & 0xffff));


            // Macroticks from the offset correction start to the cycle end, clamped at 0.
            tmp = Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GMacroPerCycle.GetValue(objCCClusterObj)) - Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GOffsetCorrectionStart.GetValue(objCCClusterObj));
            if (tmp < 0) tmp = 0;

            reg_value = m_VirtualCC.GetRegister("PCR28");
            reg_value.SetFieldValue("macro_after_offset_correction", Convert.ToUInt16(tmp));
            reg_value.SetFieldValue("dynamic_slot_idle_phase", Convert.ToUInt16(m_accessorObj.BusCfgClusterIfc.Data.GdDynamicSlotIdlePhase.GetValue(objCCClusterObj)));


            // The register holds the minislot count minus one; a cluster without minislots gives
            // 0.
            tmp = Convert.ToInt32(m_accessorObj.BusCfgClusterIfc.Data.GNumberOfMinislots.GetValue(objCCClusterObj)) - 1;
            if (tmp < 0) tmp = 0;

            reg_value = m_VirtualCC.GetRegister("PCR29");
            reg_value.SetFieldValue("minislots_max", Convert.ToUInt16(tmp));
            reg_value.SetFieldValue("extern_offset_correction", Convert.ToUInt16(m_accessorObj.BusCfgDataCcIfc.Data.PExternOffsetCorrection.GetValue(CC)));

            reg_value = m_VirtualCC.GetRegister("PCR30");
            reg_value.SetFieldValue("sync_node_max", Convert.ToUInt16(m_accessorObj.BusCfgClusterIfc.Data.GSyncNodeMax.GetValue(objCCClusterObj)));

            // Buffers are addressed both by enumeration position and by their own BufferNumber.
            // Registers are named after BufferNumber, so list order only matters for the loop
            // counter.
            IEnumerable<IObjectBase> objListCCBuffer = m_accessorObj.BusCfgDataCcIfc.Relations.IsParentOfBusCfgCCBuffer.Children(CC);

            UInt16 i_MB1_LAST = 0;
            UInt16 i_MBUTIL_LAST = 0;

            reg_value = m_VirtualCC.GetRegister("MBDSR");
            reg_value.SetFieldValue("MBSEG1DS", Convert.ToUInt16(m_accessorObj.BusCfgDataCcIfc.Data.MessageBuffer1DataSize.GetValue(CC)));
            reg_value.SetFieldValue("MBSEG2DS", Convert.ToUInt16(m_accessorObj.BusCfgDataCcIfc.Data.MessageBuffer2DataSize.GetValue(CC)));

            reg_value = m_VirtualCC.GetRegister("MBSSUTR");

            // The last buffer number in segment 1 separates segment-1 buffers from utility buffers
            // in every classification below.
            i_MB1_LAST = Convert.ToUInt16(m_accessorObj.BusCfgDataCcIfc.Data.LastMessageBufferInSegment1.GetValue(CC));

            reg_value.SetFieldValue("LAST_MB_SEG1", i_MB1_LAST);

            // With no buffers, LAST_MB_UTIL keeps its reset value; otherwise it is the buffer
            // count minus one.
            if (objListCCBuffer.Count() > 0)
            {
                i_MBUTIL_LAST = Convert.ToUInt16((objListCCBuffer.Count() - 1));
                reg_value.SetFieldValue("LAST_MB_UTIL", i_MBUTIL_LAST);
            }

            // For this controller type, boundaries at 60 or above are written 4 higher, e.g. 60
            // becomes 64. The raised i_MB1_LAST stays in effect for the classification and offset
            // checks below until it is lowered again after the loop.
            if (Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.CCType.GetValue(CC)) == (UInt32)(ESupportedCCType.MFR4310))
            {
                if (i_MB1_LAST >= 60)
                {
                    i_MB1_LAST = Convert.ToUInt16(i_MB1_LAST + 4);
                    reg_value.SetFieldValue("LAST_MB_SEG1", i_MB1_LAST);
                }
                if (i_MBUTIL_LAST >= 60)
                {
                    i_MBUTIL_LAST = Convert.ToUInt16(i_MBUTIL_LAST + 4);
                    reg_value.SetFieldValue("LAST_MB_UTIL", i_MBUTIL_LAST);
                }
            }

            // Each flag becomes 1 when at least one buffer uses that channel in that segment;
            // later each flag counts as one hidden buffer in index and offset arithmetic.
            int CHA_SEG1 = 0;
            int CHB_SEG1 = 0;
            int CHA_UTIL = 0;
            int CHB_UTIL = 0;

            // First pass: only sets the four flags, which must be final before any buffer index or
            // offset is computed in the next loop.
            foreach (IObjectBase objCCBuffer in objListCCBuffer)
            {
                UInt16 actMB_Nr_Idx = Convert.ToUInt16(m_accessorObj.BusCfgCcBufferIfc.Data.BufferNumber.GetValue(objCCBuffer));
                szChannel = Convert.ToString(m_accessorObj.BusCfgCcBufferIfc.Data.Channel.GetValue(objCCBuffer));

                // Channel strings other than A, B or AB (in any case) set no flag.
                switch (szChannel.ToUpper())
                {
                    case "A":
                        if (actMB_Nr_Idx <= i_MB1_LAST)
                        {
                            CHA_SEG1 = 1;
                        }
                        else
                        {
                            CHA_UTIL = 1;
                        }
                        break;
                    case "B":
                        if (actMB_Nr_Idx <= i_MB1_LAST)
                        {
                            CHB_SEG1 = 1;
                        }
                        else
                        {
                            CHB_UTIL = 1;
                        }
                        break;
                    // An AB buffer marks both channels in its segment.
                    case "AB":
                        if (actMB_Nr_Idx <= i_MB1_LAST)
                        {
                            CHA_SEG1 = 1;
                            CHB_SEG1 = 1;
                        }
                        else
                        {
                            CHA_UTIL = 1;
                            CHB_UTIL = 1;
                        }
                        break;
                }
            }

            // Each buffer is handed over for configuration through iteration
            UInt16 i_MB_IDX = 0;
            // Highest buffer index assigned in the loop; the utility hidden buffers are placed
            // right after it.
            UInt16 i_MB_IDX_MAX = 0;

            // Second pass: writes each buffer's control, configuration, filter and ID registers,
            // then its frame header and data offset entries, which are addressed by the computed
            // index rather than the buffer number.
            for (int i = 0; i < objListCCBuffer.Count(); i++)
            {
                // Set MBCCSRn registers
                UInt16 actMB_Nr = Convert.ToUInt16(m_accessorObj.BusCfgCcBufferIfc.Data.BufferNumber.GetValue(objListCCBuffer.ElementAt(i)));
                // The register name is the prefix plus the buffer number, e.g. buffer 5 uses
                // "MBCCSR5".
                reg_value = m_VirtualCC.GetRegister("MBCCSR" + actMB_Nr);
                reg_value.SetFieldValue("MBIE", Convert.ToUInt16(m_accessorObj.BusCfgCcBufferIfc.Data.BufferInterruptEnable.GetValue(objListCCBuffer.ElementAt(i))));

                // TX gives MTD 1 and RX gives 0; any other direction leaves MTD unchanged.
                switch (m_accessorObj.BusCfgCcBufferIfc.Data.BufferDirection.GetValue(objListCCBuffer.ElementAt(i)).Value)
                {
                    case EBufferDirection.TX:
                        reg_value.SetFieldValue("MTD", Convert.ToUInt16(1));  // 1: Transmit
                        break;
                    case EBufferDirection.RX:
                        reg_value.SetFieldValue("MTD", Convert.ToUInt16(0));  // 0: Receive
                        break;
                }

                reg_value.SetFieldValue("MBT", Convert.ToUInt16(0)); // 0: Concurrent

                // Set MBCCFRn registers
                reg_value = m_VirtualCC.GetRegister("MBCCFR" + actMB_Nr);
                // MTM is written only for transmit buffers: single-shot gives 1 and every other
                // mode gives 0.
                if (m_accessorObj.BusCfgCcBufferIfc.Data.BufferDirection.GetValue(objListCCBuffer.ElementAt(i)).Value == EBufferDirection.TX)
                {
                    switch (m_accessorObj.BusCfgCcBufferIfc.Data.BufferTransmissionMode.GetValue(objListCCBuffer.ElementAt(i)).Value)
                    {
                        case EBufferTransmissionMode.eSingleShot:
                            reg_value.SetFieldValue("MTM", Convert.ToUInt16(1)); // SingleShot
                            break;
                        default:
                            reg_value.SetFieldValue("MTM", Convert.ToUInt16(0)); // Continuous
                            break;
                    }
                }

                szChannel = Convert.ToString(m_accessorObj.BusCfgCcBufferIfc.Data.Channel.GetValue(objListCCBuffer.ElementAt(i)));
                // An unrecognised channel string clears both channel bits on this buffer.
                switch (szChannel.ToUpper())
                {
                    case "A":
                        reg_value.SetFieldValue("CHA", Convert.ToUInt16(1));
                        reg_value.SetFieldValue("CHB", Convert.ToUInt16(0));
                        break;
                    case "B":
                        reg_value.SetFieldValue("CHA", Convert.ToUInt16(0));
                        reg_value.SetFieldValue("CHB", Convert.ToUInt16(1));
                        break;
                    case "AB":
                        reg_value.SetFieldValue("CHA", Convert.ToUInt16(1));
                        reg_value.SetFieldValue("CHB", Convert.ToUInt16(1));
                        break;
                    default:
                        reg_value.SetFieldValue("CHA", Convert.ToUInt16(0));
                        reg_value.SetFieldValue("CHB", Convert.ToUInt16(0));
                        break;
                }

                // Cycle filtering fields are copied from the buffer unchanged.
                reg_value.SetFieldValue("CCFE", Convert.ToUInt16(m_accessorObj.BusCfgCcBufferIfc.Data.CycleFilteringEnable.GetValue(objListCCBuffer.ElementAt(i))));
                reg_value.SetFieldValue("CCFVAL", Convert.ToUInt16(m_accessorObj.BusCfgCcBufferIfc.Data.CycleCountValue.GetValue(objListCCBuffer.ElementAt(i))));
                reg_value.SetFieldValue("CCFMSK", Convert.ToUInt16(m_accessorObj.BusCfgCcBufferIfc.Data.CycleCountMask.GetValue(objListCCBuffer.ElementAt(i))));

                // Set MBFIDRn register
                reg_value = m_VirtualCC.GetRegister("MBFIDR" + actMB_Nr);
                reg_value.SetFieldValue("FID", Convert.ToUInt16(m_accessorObj.BusCfgCcBufferIfc.Data.SlotId.GetValue(objListCCBuffer.ElementAt(i))));

                // Set the MB index
                i_MB_IDX = actMB_Nr;

                // Utility buffers are shifted up by the number of segment-1 hidden buffers (0 to
                // 2). With a boundary of 9 and both segment-1 flags set, buffer 12 gets index 14.
                if (i_MB_IDX > i_MB1_LAST)
                {
                    i_MB_IDX = Convert.ToUInt16(i_MB_IDX + CHA_SEG1 + CHB_SEG1);
                }

                if (Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.CCType.GetValue(CC)) == (UInt32)(ESupportedCCType.MFR4310))
                {
                    // For this controller type, buffers numbered 60 or above lose 4 again, so
                    // buffer 62 with both segment-1 flags set ends at 62 + 2 - 4 = 60.
                    if (actMB_Nr >= 60)
                    {
                        i_MB_IDX = Convert.ToUInt16(i_MB_IDX - 4);
                    }
                }

                // The maximum index seeds the utility hidden buffer indices after the loop.
                if (i_MB_IDX > i_MB_IDX_MAX)
                {
                    i_MB_IDX_MAX = i_MB_IDX;
                }
                reg_value = m_VirtualCC.GetRegister("MBIDXR" + actMB_Nr);
                reg_value.SetFieldValue("MBIDX", i_MB_IDX);

                UInt16 usiSlotId = Convert.ToUInt16(m_accessorObj.BusCfgCcBufferIfc.Data.SlotId.GetValue(objListCCBuffer.ElementAt(i)));

                // Frame header modifications
                reg_value = m_VirtualCC.GetRegister("FMFH1" + i_MB_IDX);
                reg_value.SetFieldValue("FID", usiSlotId);

                // Frame header modifications
                reg_value = m_VirtualCC.GetRegister("FMFH2" + i_MB_IDX);
                reg_value.SetFieldValue("PLDLEN", Convert.ToUInt16(m_accessorObj.BusCfgCcBufferIfc.Data.PayloadLength.GetValue(objListCCBuffer.ElementAt(i))));

                // Frame header modifications
                reg_value = m_VirtualCC.GetRegister("FMFH3" + i_MB_IDX);
                UInt16 usiHCRC;

                // Only the key slot's header carries the key slot sync/startup flags; every other
                // buffer's CRC uses false for both. Both cases use the buffer's own payload
                // length.
                if (usiSlotId == usiKeyslotId)
                {
                    usiHCRC = FrameHeaderCRCCalculation(blnKeySlotUsedForSync, blnKeySlotUsedForStartup, usiSlotId, Convert.ToUInt16(m_accessorObj.BusCfgCcBufferIfc.Data.PayloadLength.GetValue(objListCCBuffer.ElementAt(i))));
                }
                else
                {
                    usiHCRC = FrameHeaderCRCCalculation(false, false, usiSlotId, Convert.ToUInt16(m_accessorObj.BusCfgCcBufferIfc.Data.PayloadLength.GetValue(objListCCBuffer.ElementAt(i))));
                }

                reg_value.SetFieldValue("HDCRC", usiHCRC);

                // Buffer data address offset
                reg_value = m_VirtualCC.GetRegister("FMDFO" + i_MB_IDX);

                // This check uses the possibly raised i_MB1_LAST, while the segment-2 branch below
                // reads the configured boundary again.
                if (actMB_Nr <= i_MB1_LAST)
                {
                    UInt32 hidden_mb_offset;
                    hidden_mb_offset = Convert.ToUInt32(CHA_SEG1);
                    hidden_mb_offset = hidden_mb_offset + Convert.ToUInt32(CHB_SEG1);
                    hidden_mb_offset = hidden_mb_offset + Convert.ToUInt32(CHA_UTIL);
                    hidden_mb_offset = hidden_mb_offset + Convert.ToUInt32(CHB_UTIL);
                    // The segment-1 offset skips a block of 10 per entry (buffers plus hidden
                    // buffers) and then index times segment-1 size times 2. With 4 buffers, 2
                    // hidden, index 3 and size 8: 6*10 + 3*8*2 = 108. Convert.ToUInt16 throws
                    // OverflowException above 65535.
                    tmp = Convert.ToInt32((objListCCBuffer.Count() + hidden_mb_offset)) * 10 + i_MB_IDX * Convert.ToUInt16(m_accessorObj.BusCfgDataCcIfc.Data.MessageBuffer1DataSize.GetValue(CC)) * 2;
                    reg_value.SetFieldValue("DFO", Convert.ToUInt16(tmp));
                }
                else
                {
                    UInt32 tmp_count, hidden_mb_offset;

                    // Counts all segment-1 slots: configured last number plus one plus the
                    // segment-1 hidden buffers, e.g. 9 + 1 + 2 = 12.
                    tmp_count = Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.LastMessageBufferInSegment1.GetValue(CC)) + 1;

                    tmp_count = tmp_count + Convert.ToUInt32(CHA_SEG1) + Convert.ToUInt32(CHB_SEG1);

                    hidden_mb_offset = Convert.ToUInt32(CHA_SEG1);
                    hidden_mb_offset = hidden_mb_offset + Convert.ToUInt32(CHB_SEG1);
                    hidden_mb_offset = hidden_mb_offset + Convert.ToUInt32(CHA_UTIL);
                    hidden_mb_offset = hidden_mb_offset + Convert.ToUInt32(CHB_UTIL);

                    // The segment-2 offset is the same header block, then every segment-1 slot at
                    // segment-1 size, then the slots before this one at segment-2 size. Index 14
                    // with 6 entries and sizes 8/16 gives 60 + 12*8*2 + 2*16*2 = 316.
                    tmp = Convert.ToInt32(objListCCBuffer.Count() + hidden_mb_offset) * 10
                        + Convert.ToInt32(tmp_count) * Convert.ToInt32(m_accessorObj.BusCfgDataCcIfc.Data.MessageBuffer1DataSize.GetValue(CC)) * 2
                        + Convert.ToInt32(i_MB_IDX - tmp_count) * Convert.ToInt32(m_accessorObj.BusCfgDataCcIfc.Data.MessageBuffer2DataSize.GetValue(CC)) * 2;

                    reg_value.SetFieldValue("DFO", Convert.ToUInt16(tmp));
                }
            }

            reg_value = m_VirtualCC.GetRegister("MBSSUTR");
            // Lowers the boundary by 4 again, so the hidden buffer indices below are based on the
            // unshifted boundary.
            if (Convert.ToUInt32(m_accessorObj.BusCfgDataCcIfc.Data.CCType.GetValue(CC)) == (UInt32)(ESupportedCCType.MFR4310))
            {
                if (i_MB1_LAST >= 60)
                {
                    i_MB1_LAST -= 4;
                }
            }

            // With a single channel, at most one channel's hidden pair is written. Registers 1 and
            // 2 are used when channel A has segment-1 buffers, otherwise 3 and 4, and they are
            // placed right after the segment-1 boundary and after the highest buffer index.
            if (!blnMoreThanOneChannelIsUsed)
            {
                if (CHA_SEG1 == 1)
                {
                    reg_value = m_VirtualCC.GetRegister("HiddenRSBIR1");
                    reg_value.SetFieldValue("RSBIDX", Convert.ToUInt16(i_MB1_LAST + 1));
                    reg_value = m_VirtualCC.GetRegister("HiddenRSBIR2");
                    reg_value.SetFieldValue("RSBIDX", Convert.ToUInt16(i_MB_IDX_MAX + 1));
                }
                else
                {
                    reg_value = m_VirtualCC.GetRegister("HiddenRSBIR3");
                    reg_value.SetFieldValue("RSBIDX", Convert.ToUInt16(i_MB1_LAST + 1));
                    reg_value = m_VirtualCC.GetRegister("HiddenRSBIR4");
                    reg_value.SetFieldValue("RSBIDX", Convert.ToUInt16(i_MB_IDX_MAX + 1));
                }
            }
            else
            {
                // With two channels, segment-1 hidden buffers start after the boundary and utility
                // hidden buffers start after the highest index.
                UInt16 index_RSBIR1 = i_MB1_LAST;
                index_RSBIR1++;

                UInt16 index_RSBIR2 = i_MB_IDX_MAX;
                index_RSBIR2++;

                if (CHA_SEG1 == 1)
                {
                    reg_value = m_VirtualCC.GetRegister("HiddenRSBIR1");
                    reg_value.SetFieldValue("RSBIDX", index_RSBIR1);
                    // Channel A takes the first segment-1 slot and channel B the next one; with a
                    // boundary of 9, A gets 10 and B gets 11. If A has no segment-1 buffer, B gets
                    // 10.
                    index_RSBIR1++;
                }
                if (CHB_SEG1 == 1)
                {
                    reg_value = m_VirtualCC.GetRegister("HiddenRSBIR3");
                    reg_value.SetFieldValue("RSBIDX", index_RSBIR1);
                }
                if (CHA_UTIL == 1)
                {
                    reg_value = m_VirtualCC.GetRegister("HiddenRSBIR2");
                    reg_value.SetFieldValue("RSBIDX", index_RSBIR2);
                    // The utility pair is assigned the same way: A first, then B in the following
                    // slot.
                    index_RSBIR2++;
                }
                if (CHB_UTIL == 1)
                {
                    reg_value = m_VirtualCC.GetRegister("HiddenRSBIR4");
                    reg_value.SetFieldValue("RSBIDX", index_RSBIR2);
                }
            }
        }

        /// <summary>
        /// Reset has to come first so no fields remain from an earlier controller; defaults run
        /// before the derived settings, which write other fields of the shared registers.
        /// </summary>
        public override void ConfigureCCRegisters(IObjectBase CC)
        {
            m_VirtualCC.Reset();
            ConfigureDefaultSettings(CC);
            ConfigureNonDefaultSettings(CC);
        }
    }
}
