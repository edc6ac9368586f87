/*
 * Builds the in-memory register map of the MFR4300 controller as 16-bit registers by filling two
 * dictionaries the caller supplies: one keyed by register address and one keyed by register name.
 * Each register is created with the shared SendMessage reference, given a description and its
 * named bit fields (mask plus shift offset), and then added to both dictionaries, so a lookup by
 * either key returns the same object. The order is fixed: six single registers, four hidden
 * shadow-index registers, PCR0 through PCR30, and then a loop of 130 iterations that creates eight
 * registers per index. That gives 6 + 4 + 31 + 1040 = 1081 entries in each dictionary. The only
 * state is m_Register, which is reused as a scratch slot for the register being built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.FlexRayMM.CHICodeGenerator.VirtualCC;
using torneTec.FlexRayMM.MessageManager.Interfaces;

namespace torneTec.FlexRayMM.CHICodeGenerator.MFR4300Package
{
    /// <summary>
    /// MFR4300RegisterFactory class inherits from virtualCCRegisterFactory and represents the 
    /// abstraction of the MFR4300 registers. Set the specific addresses and the specific fields
    /// for each register.
    /// </summary>
    internal class MFR4300RegisterFactory : VirtualCCRegisterFactory<UInt16>
    {
        /// <summary>
        /// Scratch slot that CreateRegisterFactory overwrites for every register it builds; nothing
        /// reads it afterwards, and after a full run it still points at the last one created,
        /// FMDFO129.
        /// </summary>
        Register<UInt16> m_Register;

        /// <summary>
        /// Initialize the sendMessage interface.
        /// </summary>
        /// <param name="sendMessage"></param>
        public MFR4300RegisterFactory(SendMessage sendMessage)
            : base(sendMessage)
        { }

        /// <summary>
        /// Create the register and fields for all the abstraction registers.
        /// </summary>
        /// <param name="RegisterAddressMap"> dictionary for registers which contains as index the
        /// address </param>
        /// <param name="RegisterNameMap"> dictionary for registers which contains as index the 
        /// name </param>
        public override void CreateRegisterFactory(
            ref IDictionary<uint, Register<UInt16>> RegisterAddressMap,
            ref IDictionary<string, Register<UInt16>> RegisterNameMap)
        {
            /// MVR - Module Version Register
            m_Register = new Register<UInt16>("MVR", 0x0000, 0x0000, 0x3535, m_SendMessage);
            // The second constructor argument is 0x0000 here even though PEVER and CHIVER together
            // cover all 16 bits. For many other registers below, that argument equals the OR of
            // their field masks.
            m_Register.SetRegDescription("Module Version Register");
            // Throughout this method each DefineField offset equals the index of the lowest set
            // bit of its mask, e.g. 0x00FF → 0 and 0xFF00 → 8. A value shifted by the offset then
            // lines up with the mask, so keep that pairing when adding fields.
            m_Register.DefineField("PEVER", 0x00FF, 0);
            m_Register.DefineField("CHIVER", 0xFF00, 8);
            // Dictionary.Add throws ArgumentException on a key that is already present, and
            // neither dictionary is cleared here. Every address and every name must therefore be
            // unique across all registers, including those from an earlier call on the same
            // dictionaries. A throw stops the method with both maps partly filled.
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PIDR - Part ID Register
            m_Register = new Register<UInt16>("PIDR", 0x0000, 0x00F0, 0x3535, m_SendMessage);
            // PIDR gets a description but no fields, so it can only be handled as a whole 16-bit
            // value.
            m_Register.SetRegDescription("Part ID Register");
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// MCR - Module Configuration Register
            m_Register = new Register<UInt16>("MCR", 0xBD1E, 0x0002, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Module Configuration Register");
            // The second argument 0xBD1E is the OR of all eight masks defined here:
            // 0x000E|0x0010|0x0100|0x0400|0x0800|0x1000|0x2000|0x8000 = 0xBD1E. It includes both
            // RESERVED fields, while bits 0, 5–7, 9 and 14 belong to no field. Adding or removing
            // a field here changes that sum.
            m_Register.DefineField("BITRATE", 0x000E, 1);
            m_Register.DefineField("RESERVED1", 0x0010, 4);
            m_Register.DefineField("RESERVED2", 0x0100, 8);
            m_Register.DefineField("SFFE", 0x0400, 10);
            m_Register.DefineField("CHA", 0x0800, 11);
            m_Register.DefineField("CHB", 0x1000, 12);
            m_Register.DefineField("SCM", 0x2000, 13);
            m_Register.DefineField("MEN", 0x8000, 15);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// MBDSR - Message Buffer Data Size Register 
            m_Register = new Register<UInt16>("MBDSR", 0x7F7F, 0x000C, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Message Buffer Data Size Register");
            // Two 7-bit fields sit at bits 0–6 and 8–14, leaving bits 7 and 15 unused. Their OR,
            // 0x007F|0x7F00, is the 0x7F7F passed as the second argument.
            m_Register.DefineField("MBSEG1DS", 0x007F, 0);
            m_Register.DefineField("MBSEG2DS", 0x7F00, 8);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// MBSSUTR - Message Buffer Segment Size and Utilization Register
            m_Register = new Register<UInt16>("MBSSUTR", 0x7F7F, 0x000E, 0x7F7F, m_SendMessage);
            m_Register.SetRegDescription(
                "Message Buffer Segment Size and Utilization Register");
            // Same 7-bit layout as MBDSR. Here the fourth constructor argument also equals 0x7F7F,
            // the full span of both fields.
            m_Register.DefineField("LAST_MB_UTIL", 0x007F, 0);
            m_Register.DefineField("LAST_MB_SEG1", 0x7F00, 8);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// RSBIR - Receive Shadow Buffer Index Register
            m_Register = new Register<UInt16>("RSBIR", 0xB0FF, 0x0084, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Receive Shadow Buffer Index Register");
            // 0x00FF|0x3000|0x8000 = 0xB0FF, the second argument. SEL is a 2-bit field (mask
            // 0x3000, offset 12), so it can hold the values 0 to 3, and bits 8–11 and 14 are left
            // out.
            m_Register.DefineField("RSBIDX", 0x00FF, 0);
            m_Register.DefineField("SEL", 0x3000, 12);
            m_Register.DefineField("WMD", 0x8000, 15);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// HiddenRSBIR1-4 - Receive Shadow Buffer Index Register
            m_Register = new Register<UInt16>("HiddenRSBIR1", 0xB0FF, 0x2000, 0x0000, m_SendMessage);
            m_Register.SetRegDescription(
                "Receive Shadow Buffer Index Register 1 (channel A, segment 1)");
            // The hidden copies take RSBIR's second argument 0xB0FF but define only RSBIDX. The
            // SEL and WMD bit positions are therefore covered by that argument but cannot be
            // reached by field name on these registers.
            m_Register.DefineField("RSBIDX", 0x00FF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            // The fourth arguments of the four hidden registers are 0x0000, 0x1000, 0x2000 and
            // 0x3000, which are 0, 1, 2 and 3 shifted to offset 12 inside RSBIR's SEL mask 0x3000.
            // Each SEL value appears once, in the same order as the channel/segment descriptions.
            // The third argument steps by 2, from 0x2000 to 0x2006.
            m_Register = new Register<UInt16>("HiddenRSBIR2", 0xB0FF, 0x2002, 0x1000, m_SendMessage);
            m_Register.SetRegDescription(
                "Receive Shadow Buffer Index Register 2 (channel A, segment 2)");
            m_Register.DefineField("RSBIDX", 0x00FF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            m_Register = new Register<UInt16>("HiddenRSBIR3", 0xB0FF, 0x2004, 0x2000, m_SendMessage);
            m_Register.SetRegDescription(
                "Receive Shadow Buffer Index Register 3 (channel B, segment 1)");
            m_Register.DefineField("RSBIDX", 0x00FF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            m_Register = new Register<UInt16>("HiddenRSBIR4", 0xB0FF, 0x2006, 0x3000, m_SendMessage);
            m_Register.SetRegDescription(
                "Receive Shadow Buffer Index Register 4 (channel B, segment 2)");
            m_Register.DefineField("RSBIDX", 0x00FF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR0 - Protocol Configuration Register 0
            m_Register = new Register<UInt16>("PCR0", 0xFFFF, 0x00A0, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 0");
            // A 10-bit field at offset 0 and a 6-bit field at offset 10 fill all 16 bits. For
            // example, a field value of 3 at offset 10 gives 3 << 10 = 0x0C00, inside 0xFC00, and
            // 5 at offset 0 gives 0x0005, so the combined word is 0x0C05.
            m_Register.DefineField("static_slot_length", 0x03FF, 0);
            m_Register.DefineField("action_point_offset", 0xFC00, 10);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR1 - Protocol Configuration Register 1
            m_Register = new Register<UInt16>("PCR1", 0x3FFF, 0x00A2, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 1");
            m_Register.DefineField("macro_after_first_static_slot", 0x3FFF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR2 - Protocol Configuration Register 2
            m_Register = new Register<UInt16>("PCR2", 0xFFFF, 0x00A4, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 2");
            m_Register.DefineField("number_of_static_slots", 0x03FF, 0);
            m_Register.DefineField("minislot_after_action_point", 0xFC00, 10);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR3 - Protocol Configuration Register 3
            m_Register = new Register<UInt16>("PCR3", 0xFFFF, 0x00A6, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 3");
            m_Register.DefineField("coldstart_attempts", 0x001F, 0);
            // The field name includes bit range text, and the mask 0x03E0 is five bits wide at
            // offset 5, matching the five bits the name lists. These names are plain dictionary
            // strings, so a lookup must spell the brackets exactly.
            m_Register.DefineField("minislot_action_point_offset[4:0]", 0x03E0, 5);
            m_Register.DefineField("wakeup_symbol_rx_low", 0xFC00, 10);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR4 - Protocol Configuration Register 4
            m_Register = new Register<UInt16>("PCR4", 0xFFFF, 0x00A8, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 4");
            m_Register.DefineField("wakeup_symbol_rx_window", 0x01FF, 0);
            m_Register.DefineField("cas_rx_low_max", 0xFE00, 9);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR5 - Protocol Configuration Register 5
            m_Register = new Register<UInt16>("PCR5", 0xFFFF, 0x00AA, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 5");
            m_Register.DefineField("wakeup_symbol_rx_idle", 0x003F, 0);
            m_Register.DefineField("wakeup_symbol_tx_low", 0x0FC0, 6);
            m_Register.DefineField("tss_transmitter", 0xF000, 12);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR6 - Protocol Configuration Register 6
            m_Register = new Register<UInt16>("PCR6", 0x7FFF, 0x00AC, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 6");
            // Fields of 7 bits (0x007F) and 8 bits (0x7F80, offset 7) meet at bit 7 with no gap.
            // Their OR is 0x7FFF, the second argument, and bit 15 belongs to no field.
            m_Register.DefineField("macro_initial_offset_a", 0x007F, 0);
            m_Register.DefineField("symbol_window_after_action_point", 0x7F80, 7);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR7 - Protocol Configuration Register 7
            m_Register = new Register<UInt16>("PCR7", 0xFFFF, 0x00AE, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 7");
            m_Register.DefineField("micro_per_macro_nom_half", 0x007F, 0);
            m_Register.DefineField("decoding_correction_b", 0xFF80, 7);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR8 - Protocol Configuration Register 8
            m_Register = new Register<UInt16>("PCR8", 0xFFFF, 0x00B0, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 8");
            m_Register.DefineField("wakeup_symbol_tx_idle", 0x00FF, 0);
            m_Register.DefineField("max_without_clock_correction_passive", 0x0F00, 8);
            m_Register.DefineField("max_without_clock_correction_fatal", 0xF000, 12);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR9 - Protocol Configuration Register 9
            m_Register = new Register<UInt16>("PCR9", 0xFFFF, 0x00B2, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 9");
            m_Register.DefineField("offset_correction_out", 0x3FFF, 0);
            m_Register.DefineField("symbol_window_exists", 0x4000, 14);
            m_Register.DefineField("minislot_exists", 0x8000, 15);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR10 - Protocol Configuration Register 10
            m_Register = new Register<UInt16>("PCR10", 0xFFFF, 0x00B4, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 10");
            m_Register.DefineField("macro_per_cycle", 0x3FFF, 0);
            m_Register.DefineField("wakeup_channel", 0x4000, 14);
            m_Register.DefineField("single_slot_enabled", 0x8000, 15);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR11 - Protocol Configuration Register 11
            m_Register = new Register<UInt16>("PCR11", 0xFFFF, 0x00B6, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 11");
            m_Register.DefineField("offset_correction_start", 0x3FFF, 0);
            m_Register.DefineField("key_slot_used_for_sync", 0x4000, 14);
            m_Register.DefineField("key_slot_used_for_startup", 0x8000, 15);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR12 - Protocol Configuration Register 12
            m_Register = new Register<UInt16>("PCR12", 0xFFFF, 0x00B8, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 12");
            m_Register.DefineField("key_slot_header_crc", 0x07FF, 0);
            m_Register.DefineField("allow_passive_to_active", 0xF800, 11);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR13 - Protocol Configuration Register 13
            m_Register = new Register<UInt16>("PCR13", 0xFFFF, 0x00BA, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 13");
            m_Register.DefineField("static_slot_after_action_point", 0x03FF, 0);
            m_Register.DefineField("first_minislot_action_point_offset", 0xFC00, 10);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR14 - Protocol Configuration Register 14
            m_Register = new Register<UInt16>("PCR14", 0xFFFF, 0x00BC, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 14");
            // This value is split over two registers: a 5-bit part here (mask 0x001F) and a 16-bit
            // part in PCR15. For example, 0x12345 splits into 0x1 in this field and 0x2345 in
            // PCR15, and the two parts must be written together to stay consistent.
            m_Register.DefineField("listen_timeout[20:16]", 0x001F, 0);
            m_Register.DefineField("rate_correction_out", 0xFFE0, 5);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR15 - Protocol Configuration Register 15
            m_Register = new Register<UInt16>("PCR15", 0xFFFF, 0x00BE, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 15");
            m_Register.DefineField("listen_timeout[15:0]", 0xFFFF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR16 - Protocol Configuration Register 16
            m_Register = new Register<UInt16>("PCR16", 0xFFFF, 0x00C0, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 16");
            // Same split as listen_timeout. The 9-bit mask 0x01FF holds the upper part, and PCR17
            // holds the lower 16 bits. The shared register's other field starts at bit 9.
            m_Register.DefineField("noise_listen_timeout[24:16]", 0x01FF, 0);
            m_Register.DefineField("macro_initial_offset_b", 0xFE00, 9);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR17 - Protocol Configuration Register 17
            m_Register = new Register<UInt16>("PCR17", 0xFFFF, 0x00C2, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 17");
            m_Register.DefineField("noise_listen_timeout[15:0]", 0xFFFF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR18 - Protocol Configuration Register 18
            m_Register = new Register<UInt16>("PCR18", 0xFFFF, 0x00C4, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 18");
            m_Register.DefineField("key_slot_id", 0x03FF, 0);
            m_Register.DefineField("wakeup_pattern", 0xFC00, 10);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR19 - Protocol Configuration Register 19
            m_Register = new Register<UInt16>("PCR19", 0xFFFF, 0x00C6, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 19");
            m_Register.DefineField("payload_length_static", 0x007F, 0);
            m_Register.DefineField("decoding_correction_a", 0xFF80, 7);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR20 - Protocol Configuration Register 20
            m_Register = new Register<UInt16>("PCR20", 0xFFFF, 0x00C8, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 20");
            m_Register.DefineField("micro_initial_offset_a", 0x00FF, 0);
            m_Register.DefineField("micro_initial_offset_b", 0xFF00, 8);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR21 - Protocol Configuration Register 21
            m_Register = new Register<UInt16>("PCR21", 0xFFFF, 0x00CA, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 21");
            m_Register.DefineField("latest_tx", 0x1FFF, 0);
            m_Register.DefineField("extern_rate_correction", 0xE000, 13);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR22 - Protocol Configuration Register 22
            m_Register = new Register<UInt16>("PCR22", 0xFFFF, 0x00CC, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 22");
            // micro_per_cycle is split the same way, as 4 bits here and 16 bits in PCR23. The
            // PCR24/PCR25 and PCR26/PCR27 pairs repeat this pattern for the min and max values.
            // The RESERVED bit 15 is included in the 0xFFFF second argument.
            m_Register.DefineField("micro_per_cycle[19:16]", 0x000F, 0);
            m_Register.DefineField("comp_accepted_startup_range_a", 0x7FF0, 4);
            m_Register.DefineField("RESERVED", 0x8000, 15);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR23 - Protocol Configuration Register 23
            m_Register = new Register<UInt16>("PCR23", 0xFFFF, 0x00CE, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 23");
            m_Register.DefineField("micro_per_cycle[15:0]", 0xFFFF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR24 - Protocol Configuration Register 24
            m_Register = new Register<UInt16>("PCR24", 0xFFFF, 0x00D0, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 24");
            // The three masks 0x000F, 0x07F0 and 0xF800 do not overlap and together cover 0xFFFF:
            // 4 + 7 + 5 bits.
            m_Register.DefineField("micro_per_cycle_min[19:16]", 0x000F, 0);
            m_Register.DefineField("max_payload_length_dynamic", 0x07F0, 4);
            m_Register.DefineField("cluster_drift_damping", 0xF800, 11);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR25 - Protocol Configuration Register 25
            m_Register = new Register<UInt16>("PCR25", 0xFFFF, 0x00D2, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 25");
            m_Register.DefineField("micro_per_cycle_min[15:0]", 0xFFFF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR26 - Protocol Configuration Register 26
            m_Register = new Register<UInt16>("PCR26", 0xFFFF, 0x00D4, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 26");
            m_Register.DefineField("micro_per_cycle_max[19:16]", 0x000F, 0);
            m_Register.DefineField("comp_accepted_startup_range_b", 0x7FF0, 4);
            m_Register.DefineField("allow_halt_due_to_clock", 0x8000, 15);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR27 - Protocol Configuration Register 27
            m_Register = new Register<UInt16>("PCR27", 0xFFFF, 0x00D6, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 27");
            m_Register.DefineField("micro_per_cycle_max[15:0]", 0xFFFF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR28 - Protocol Configuration Register 28
            m_Register = new Register<UInt16>("PCR28", 0xFFFF, 0x00D8, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 28");
            m_Register.DefineField("macro_after_offset_correction", 0x3FFF, 0);
            // A 2-bit field at offset 14 holds the values 0 to 3 and sits above the 14-bit field
            // that takes bits 0–13.
            m_Register.DefineField("dynamic_slot_idle_phase", 0xC000, 14);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR29 - Protocol Configuration Register 29
            m_Register = new Register<UInt16>("PCR29", 0xFFFF, 0x00DA, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol Configuration Register 29");
            m_Register.DefineField("minislots_max", 0x1FFF, 0);
            m_Register.DefineField("extern_offset_correction", 0xE000, 13);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// PCR30 - Protocol Configuration Register 30
            m_Register = new Register<UInt16>("PCR30", 0x000F, 0x00DC, 0x0000, m_SendMessage);
            // Only the low 4 bits are defined, and the second argument 0x000F matches that single
            // field.
            m_Register.SetRegDescription("Protocol Configuration Register 30");
            m_Register.DefineField("sync_node_max", 0x000F, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            /// MBCCSR0-129 - Message Buffer Configuration, Control, Status Registers
            for (int i = 0; i < 130; i++)
            {
                // Each index creates four registers in an 8-byte block starting at 0x0100 + 8*i
                // (offsets +0, +2, +4, +6). For i = 129 the block is 0x0508–0x050E.
                // Convert.ToUInt16 throws OverflowException above 65535. If the loop bound were
                // raised to 225 or more, index 224 would land on 0x0800, the address of FMFH1 for
                // index 0, and Add would throw.
                m_Register = 
                    new Register<UInt16>("MBCCSR" + i, 0x7F01, Convert.ToUInt16(0x0100 + i * 8), 
                    0x0000, m_SendMessage);
                m_Register.SetRegDescription(
                    "Message Buffer Configuration, Control, Status Registers");
                // Five 1-bit flags use bits 0–4 and seven use bits 8–14. Bits 5–7 and 15 belong to
                // no field.
                m_Register.DefineField("MBIF", 0x0001, 0);
                m_Register.DefineField("LCKS", 0x0002, 1);
                m_Register.DefineField("EDS", 0x0004, 2);
                m_Register.DefineField("DVAL", 0x0008, 3);
                m_Register.DefineField("DUP", 0x0010, 4);
                m_Register.DefineField("MBIE", 0x0100, 8);
                m_Register.DefineField("LCKT", 0x0200, 9);
                m_Register.DefineField("EDT", 0x0400, 10);
                m_Register.DefineField("CMT", 0x0800, 11);
                m_Register.DefineField("MTD", 0x1000, 12);
                m_Register.DefineField("MBT", 0x2000, 13);
                m_Register.DefineField("MCM", 0x4000, 14);
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);

                /// MBCCFR0-129 - Message Buffer Cycle Counter Filter Registers
                m_Register = new Register<UInt16>("MBCCFR" + i, 0xFFFF, 
                    Convert.ToUInt16(0x0102 + i * 8), 0x0000, m_SendMessage);
                // CCFVAL (6 bits), CCFMSK (6 bits at offset 6) and four single bits at 12–15 are
                // defined, and bits 12 to 15 are each a separate flag. The OR of the masks is
                // 0xFFFF, the second argument.
                m_Register.SetRegDescription(
                    "Message Buffer Cycle Counter Filter Registers");
                m_Register.DefineField("CCFVAL", 0x003F, 0);
                m_Register.DefineField("CCFMSK", 0x0FC0, 6);
                m_Register.DefineField("CCFE", 0x1000, 12);
                m_Register.DefineField("CHB", 0x2000, 13);
                m_Register.DefineField("CHA", 0x4000, 14);
                m_Register.DefineField("MTM", 0x8000, 15);
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);

                /// MBFIDR0-129 - Message Buffer Frame ID Registers
                m_Register = new Register<UInt16>("MBFIDR" + i, 0x07FF, 
                    Convert.ToUInt16(0x0104 + i * 8), 0x0000, m_SendMessage);
                // A single 11-bit field, with the second argument 0x07FF equal to its mask.
                m_Register.SetRegDescription(
                    "Message Buffer Frame ID Registers");
                m_Register.DefineField("FID", 0x07FF, 0);
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);

                /// MBIDXR0-129 - Message Buffer Index Registers
                m_Register = new Register<UInt16>("MBIDXR" + i, 0x00FF, 
                    Convert.ToUInt16(0x0106 + i * 8), 0x0000, m_SendMessage);
                // A single 8-bit field at bits 0–7, matching the second argument 0x00FF.
                m_Register.SetRegDescription(
                    "Message Buffer Index Registers");
                m_Register.DefineField("MBIDX", 0x00FF, 0);
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);

                /// FMFH1 - Frame Header Register 1
                m_Register = new Register<UInt16>("FMFH1" + i, 0x7FFF, 
                    Convert.ToUInt16(0x0800 + i * 0x0A), 0x0000, m_SendMessage);
                // The frame header group uses its own 10-byte (0x0A) stride from 0x0800, so index
                // 129 starts at 0x0800 + 1290 = 0x0D0A. The name appends the index directly after
                // the digit, so index 5 is looked up as "FMFH15" and index 12 as "FMFH112". Names
                // cannot collide across FMFH1/2/3 because the fifth character differs.
                m_Register.SetRegDescription("Frame Header Register 1");
                m_Register.DefineField("FID", 0x07FF, 0);
                m_Register.DefineField("SUF", 0x0800, 11);
                m_Register.DefineField("SYF", 0x1000, 12);
                m_Register.DefineField("NUF", 0x2000, 13);
                m_Register.DefineField("PPI", 0x4000, 14);
                m_Register.DefineField("RESERVED", 0x8000, 15);
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);

                /// FMFH2 - Frame Header Register 2
                m_Register = new Register<UInt16>("FMFH2" + i, 0x3F7F, 
                    Convert.ToUInt16(0x0802 + i * 0x0A), 0x0000, m_SendMessage);
                m_Register.SetRegDescription("Frame Header Register 2");
                // A 7-bit field at bits 0–6 and a 6-bit field at bits 8–13, whose OR gives the
                // second argument 0x3F7F.
                m_Register.DefineField("PLDLEN", 0x007F, 0);
                m_Register.DefineField("CYCCNT", 0x3F00, 8);
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);

                /// FMFH3 - Frame Header Register 3
                m_Register = new Register<UInt16>("FMFH3" + i, 0x07FF, 
                    Convert.ToUInt16(0x0804 + i * 0x0A), 0x0000, m_SendMessage);
                m_Register.SetRegDescription("Frame Header Register 3");
                // A single 11-bit field, with mask and second argument both 0x07FF.
                m_Register.DefineField("HDCRC", 0x07FF, 0);
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);

                /// FMDFO0-129 - Data Field Offset Register
                m_Register = new Register<UInt16>("FMDFO" + i, 0xFFFF, 
                    Convert.ToUInt16(0x0806 + i * 0x0A), 0x0000, m_SendMessage);
                // The fourth register of the 10-byte block sits at +6, so offset +8 of each block
                // gets no register in these maps. The last one, FMDFO129, is at 0x0D10, still
                // below the hidden registers at 0x2000, so this group overlaps no other address
                // range.
                m_Register.SetRegDescription("Data Field Offset Register");
                m_Register.DefineField("DFO", 0xFFFF, 0);
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                // Runs once per index, so every index from 0 to 129 gets all eight registers
                // before the next index starts.
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }
        }
    }
}
