/*
 * Builds the register model of a memory-mapped controller and fills two lookup tables supplied by
 * the caller: one keyed by each register's address value and one keyed by its name. The only work
 * happens in CreateRegisterFactory. It runs one fixed sequence of blocks: construct a
 * Register<uint>, attach a description, define its bit fields, then add it to both dictionaries.
 * Loops generate the register families whose address rises by a fixed stride. The constructor only
 * forwards the SendMessage value to the base class. Every register is built with the inherited
 * m_SendMessage.
 */
using System;
using System.Collections.Generic;
using torneTec.FlexRayMM.CHICodeGenerator.VirtualCC;
using torneTec.FlexRayMM.MessageManager.Interfaces;

namespace torneTec.FlexRayMM.CHICodeGenerator.ERayPackage
{
    /// <summary>
    /// Register factory for 32-bit registers. The generic argument uint of VirtualCCRegisterFactory
    /// fixes the register width. CreateRegisterFactory overrides the base method, so the base class
    /// or its caller decides when the tables get filled. The class adds no public members of its
    /// own.
    /// </summary>
    class ERayRegisterFactory: VirtualCCRegisterFactory<uint>
    {
        /// <summary>
        /// Scratch slot that each block of CreateRegisterFactory overwrites before it fills in the
        /// new register. Nothing else in this class reads it. When CreateRegisterFactory returns,
        /// it still refers to the last register created, named "HWRHS3" + 127.
        /// </summary>
        private Register<uint> m_Register;
        /// <summary>
        /// Keeps no state of its own. The SendMessage argument goes straight to the base
        /// constructor, and later every Register receives m_SendMessage as its final constructor
        /// argument.
        /// </summary>
        public ERayRegisterFactory(SendMessage sendMessage)
            : base(sendMessage)
        {
        }
        /// <summary>
        /// This method is used to declare all used Registers
        /// </summary>
        /// <param name="RegisterAddressMap">Address to Register Map</param>
        /// <param name="RegisterNameMap">Name to Register Map</param>
        public override void CreateRegisterFactory(ref IDictionary<uint, Register<uint>> RegisterAddressMap, ref IDictionary<string, Register<uint>> RegisterNameMap)
        {
            // LCK
            m_Register = new Register<uint>("LCK", 0x000000FF, 28, 0x0, m_SendMessage);
            // Each block from here on follows the same order: construct, SetRegDescription,
            // DefineField for each field, then Add to the address map and then to the name map.
            // The method only adds entries to the dictionaries it is given and never clears or
            // replaces them. A second call on the same dictionaries therefore fails on the first
            // duplicate key.
            m_Register.SetRegDescription("Lock Register");
            // DefineField takes a field name, a bit mask and a third number. In every call here
            // that number is the index of the mask's lowest set bit. For CLK, mask 0x000000FF
            // covers bits 0 to 7 and starts at bit 0, so the field is eight bits wide with values
            // 0 to 255.
            m_Register.DefineField("CLK", 0x000000FF, 0);
            // IDictionary.Add throws ArgumentException when the key is already present. Every
            // address used in this method must therefore be distinct. The values run from 28 up to
            // 5628 with no overlaps between the single registers and the looped families.
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            // The name map is filled second. If a name were ever repeated, the exception would
            // come only after that register's address entry was already stored, leaving the two
            // maps with different contents.
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // EIR
            m_Register = new Register<uint>("EIR", 0x07070FFF, 32, 0x0, m_SendMessage);
            // The second constructor argument 0x07070FFF is exactly the OR of the eighteen field
            // masks below: bits 24–26 (0x0700_0000), bits 16–18 (0x0007_0000) and bits 0–11
            // (0x0FFF).
            m_Register.SetRegDescription("Error Interrupt Register");
            // Single-bit fields are grouped in threes for the upper half: bits 26, 25 and 24 form
            // one group, and bits 18, 17 and 16 repeat the same three stems with an A suffix in
            // place of B.
            m_Register.DefineField("TABB", 0x0400_0000, 26);
            m_Register.DefineField("LTVB", 0x0200_0000, 25);
            m_Register.DefineField("EDB", 0x0100_0000, 24);
            m_Register.DefineField("TABA", 0x0004_0000, 18);
            m_Register.DefineField("LTVA", 0x0002_0000, 17);
            m_Register.DefineField("EDA", 0x0001_0000, 16);
            // Bits 12–15 and 19–23 get no field, so the low group spans bits 0–11 only.
            m_Register.DefineField("MHF", 0x0000_0800, 11);
            m_Register.DefineField("IOBA", 0x0000_0400, 10);
            m_Register.DefineField("IIBA", 0x0000_0200, 9);
            m_Register.DefineField("EFA", 0x0000_0100, 8);
            m_Register.DefineField("RFO", 0x0000_0080, 7);
            m_Register.DefineField("PERR", 0x0000_0040, 6);
            m_Register.DefineField("CCL", 0x0000_0020, 5);
            m_Register.DefineField("CCF", 0x0000_0010, 4);
            m_Register.DefineField("SFO", 0x0000_0008, 3);
            m_Register.DefineField("SFBM", 0x0000_0004, 2);
            m_Register.DefineField("CNA", 0x0000_0002, 1);
            m_Register.DefineField("PEMC", 0x0000_0001, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // SIR
            m_Register = new Register<uint>("SIR", 0x0303FFFF, 36, 0x0, m_SendMessage);
            // The same rule holds as for EIR: 0x0303FFFF equals the OR of the field masks.
            // MTSB|WUPB give 0x0300_0000, MTSA|WUPA give 0x0003_0000, and the sixteen one-bit
            // fields at bits 0–15 give 0xFFFF.
            m_Register.SetRegDescription("Status Interrupt Register");
            m_Register.DefineField("MTSB", 0x0200_0000, 25);
            m_Register.DefineField("WUPB", 0x0100_0000, 24);
            m_Register.DefineField("MTSA", 0x0002_0000, 17);
            m_Register.DefineField("WUPA", 0x0001_0000, 16);
            m_Register.DefineField("SDS", 0x0000_8000, 15);
            m_Register.DefineField("MBSI", 0x0000_4000, 14);
            m_Register.DefineField("SUCS", 0x0000_2000, 13);
            m_Register.DefineField("SWE", 0x0000_1000, 12);
            m_Register.DefineField("TOBC", 0x0000_0800, 11);
            m_Register.DefineField("TIBC", 0x0000_0400, 10);
            m_Register.DefineField("TI1", 0x0000_0200, 9);
            m_Register.DefineField("TI0", 0x0000_0100, 8);
            m_Register.DefineField("NMVC", 0x0000_0080, 7);
            m_Register.DefineField("RFCL", 0x0000_0040, 6);
            m_Register.DefineField("RFNE", 0x0000_0020, 5);
            m_Register.DefineField("RXI", 0x0000_0010, 4);
            m_Register.DefineField("TXI", 0x0000_0008, 3);
            m_Register.DefineField("CYCS", 0x0000_0004, 2);
            m_Register.DefineField("CAS", 0x0000_0002, 1);
            m_Register.DefineField("WST", 0x0000_0001, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // EILS
            m_Register = new Register<uint>("EILS", 0x07070FFF, 40, 0x0, m_SendMessage);
            // Same bit layout and same second argument as EIR. Each field name is the EIR name
            // with an L appended, so TABB at bit 26 becomes TABBL at bit 26.
            m_Register.SetRegDescription("Error Interrupt Line Select");
            m_Register.DefineField("TABBL", 0x0400_0000, 26);
            m_Register.DefineField("LTVBL", 0x0200_0000, 25);
            m_Register.DefineField("EDBL", 0x0100_0000, 24);
            m_Register.DefineField("TABAL", 0x0004_0000, 18);
            m_Register.DefineField("LTVAL", 0x0002_0000, 17);
            m_Register.DefineField("EDAL", 0x0001_0000, 16);
            m_Register.DefineField("MHFL", 0x0000_0800, 11);
            m_Register.DefineField("IOBAL", 0x0000_0400, 10);
            m_Register.DefineField("IIBAL", 0x0000_0200, 9);
            m_Register.DefineField("EFAL", 0x0000_0100, 8);
            m_Register.DefineField("RFOL", 0x0000_0080, 7);
            m_Register.DefineField("PERRL", 0x0000_0040, 6);
            m_Register.DefineField("CCLL", 0x0000_0020, 5);
            m_Register.DefineField("CCFL", 0x0000_0010, 4);
            m_Register.DefineField("SFOL", 0x0000_0008, 3);
            m_Register.DefineField("SFBML", 0x0000_0004, 2);
            m_Register.DefineField("CNAL", 0x0000_0002, 1);
            m_Register.DefineField("PEMCL", 0x0000_0001, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // SILS
            m_Register = new Register<uint>("SILS", 0x0303FFFF, 44, 0x0303FFFF, m_SendMessage);
            // The same layout as SIR with L-suffixed names. Unlike the blocks around it, this
            // register passes the same value, 0x0303FFFF, as both its second and its fourth
            // constructor argument.
            m_Register.SetRegDescription("Status Interrupt Line Select");
            m_Register.DefineField("MTSBL", 0x0200_0000, 25);
            m_Register.DefineField("WUPBL", 0x0100_0000, 24);
            m_Register.DefineField("MTSAL", 0x0002_0000, 17);
            m_Register.DefineField("WUPAL", 0x0001_0000, 16);
            m_Register.DefineField("SDSL", 0x0000_8000, 15);
            m_Register.DefineField("MBSIL", 0x0000_4000, 14);
            m_Register.DefineField("SUCSL", 0x0000_2000, 13);
            m_Register.DefineField("SWEL", 0x0000_1000, 12);
            m_Register.DefineField("TOBCL", 0x0000_0800, 11);
            m_Register.DefineField("TIBCL", 0x0000_0400, 10);
            m_Register.DefineField("TI1L", 0x0000_0200, 9);
            m_Register.DefineField("TI0L", 0x0000_0100, 8);
            m_Register.DefineField("NMVCL", 0x0000_0080, 7);
            m_Register.DefineField("RFCLL", 0x0000_0040, 6);
            m_Register.DefineField("RFNEL", 0x0000_0020, 5);
            m_Register.DefineField("RXIL", 0x0000_0010, 4);
            m_Register.DefineField("TXIL", 0x0000_0008, 3);
            m_Register.DefineField("CYCSL", 0x0000_0004, 2);
            m_Register.DefineField("CASL", 0x0000_0002, 1);
            m_Register.DefineField("WSTL", 0x0000_0001, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // EIES
            m_Register = new Register<uint>("EIES", 0x07070FFF, 48, 0x0, m_SendMessage);
            // Fields mirror EIR bit for bit, with an E suffix on each name.
            m_Register.SetRegDescription("Error Interrupt Enable Set");
            m_Register.DefineField("TABBE", 0x0400_0000, 26);
            m_Register.DefineField("LTVBE", 0x0200_0000, 25);
            m_Register.DefineField("EDBE", 0x0100_0000, 24);
            m_Register.DefineField("TABAE", 0x0004_0000, 18);
            m_Register.DefineField("LTVAE", 0x0002_0000, 17);
            m_Register.DefineField("EDAE", 0x0001_0000, 16);
            m_Register.DefineField("MHFE", 0x0000_0800, 11);
            m_Register.DefineField("IOBAE", 0x0000_0400, 10);
            m_Register.DefineField("IIBAE", 0x0000_0200, 9);
            m_Register.DefineField("EFAE", 0x0000_0100, 8);
            m_Register.DefineField("RFOE", 0x0000_0080, 7);
            m_Register.DefineField("PERRE", 0x0000_0040, 6);
            m_Register.DefineField("CCLE", 0x0000_0020, 5);
            m_Register.DefineField("CCFE", 0x0000_0010, 4);
            m_Register.DefineField("SFOE", 0x0000_0008, 3);
            m_Register.DefineField("SFBME", 0x0000_0004, 2);
            m_Register.DefineField("CNAE", 0x0000_0002, 1);
            m_Register.DefineField("PEMCE", 0x0000_0001, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // EIER
            m_Register = new Register<uint>("EIER", 0x07070FFF, 52, 0x0, m_SendMessage);
            // The field names here are identical to those of EIES, such as TABBE at bit 26 in
            // both. Field names are therefore reused across registers, and only the register names
            // EIES and EIER distinguish them in RegisterNameMap.
            m_Register.SetRegDescription("Error Interrupt Enable Reset");
            m_Register.DefineField("TABBE", 0x0400_0000, 26);
            m_Register.DefineField("LTVBE", 0x0200_0000, 25);
            m_Register.DefineField("EDBE", 0x0100_0000, 24);
            m_Register.DefineField("TABAE", 0x0004_0000, 18);
            m_Register.DefineField("LTVAE", 0x0002_0000, 17);
            m_Register.DefineField("EDAE", 0x0001_0000, 16);
            m_Register.DefineField("MHFE", 0x0000_0800, 11);
            m_Register.DefineField("IOBAE", 0x0000_0400, 10);
            m_Register.DefineField("IIBAE", 0x0000_0200, 9);
            m_Register.DefineField("EFAE", 0x0000_0100, 8);
            m_Register.DefineField("RFOE", 0x0000_0080, 7);
            m_Register.DefineField("PERRE", 0x0000_0040, 6);
            m_Register.DefineField("CCLE", 0x0000_0020, 5);
            m_Register.DefineField("CCFE", 0x0000_0010, 4);
            m_Register.DefineField("SFOE", 0x0000_0008, 3);
            m_Register.DefineField("SFBME", 0x0000_0004, 2);
            m_Register.DefineField("CNAE", 0x0000_0002, 1);
            m_Register.DefineField("PEMCE", 0x0000_0001, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // SIES
            m_Register = new Register<uint>("SIES", 0x0303FFFF, 56, 0x0, m_SendMessage);
            // Mirrors the SIR layout with E-suffixed names. The second argument 0x0303FFFF again
            // equals the OR of all twenty masks.
            m_Register.SetRegDescription("Status Interrupt Enable Set");
            m_Register.DefineField("MTSBE", 0x0200_0000, 25);
            m_Register.DefineField("WUPBE", 0x0100_0000, 24);
            m_Register.DefineField("MTSAE", 0x0002_0000, 17);
            m_Register.DefineField("WUPAE", 0x0001_0000, 16);
            m_Register.DefineField("SDSE", 0x0000_8000, 15);
            m_Register.DefineField("MBSIE", 0x0000_4000, 14);
            m_Register.DefineField("SUCSE", 0x0000_2000, 13);
            m_Register.DefineField("SWEE", 0x0000_1000, 12);
            m_Register.DefineField("TOBCE", 0x0000_0800, 11);
            m_Register.DefineField("TIBCE", 0x0000_0400, 10);
            m_Register.DefineField("TI1E", 0x0000_0200, 9);
            m_Register.DefineField("TI0E", 0x0000_0100, 8);
            m_Register.DefineField("NMVCE", 0x0000_0080, 7);
            m_Register.DefineField("RFCLE", 0x0000_0040, 6);
            m_Register.DefineField("RFNEE", 0x0000_0020, 5);
            m_Register.DefineField("RXIE", 0x0000_0010, 4);
            m_Register.DefineField("TXIE", 0x0000_0008, 3);
            m_Register.DefineField("CYCSE", 0x0000_0004, 2);
            m_Register.DefineField("CASE", 0x0000_0002, 1);
            m_Register.DefineField("WSTE", 0x0000_0001, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // SIER
            m_Register = new Register<uint>("SIER", 0x0303FFFF, 60, 0x0, m_SendMessage);
            // The same twenty field names as SIES, at the same bit positions. The register names
            // SIES and SIER keep both entries unique in the name map.
            m_Register.SetRegDescription("Status Interrupt Enable Reset");
            m_Register.DefineField("MTSBE", 0x0200_0000, 25);
            m_Register.DefineField("WUPBE", 0x0100_0000, 24);
            m_Register.DefineField("MTSAE", 0x0002_0000, 17);
            m_Register.DefineField("WUPAE", 0x0001_0000, 16);
            m_Register.DefineField("SDSE", 0x0000_8000, 15);
            m_Register.DefineField("MBSIE", 0x0000_4000, 14);
            m_Register.DefineField("SUCSE", 0x0000_2000, 13);
            m_Register.DefineField("SWEE", 0x0000_1000, 12);
            m_Register.DefineField("TOBCE", 0x0000_0800, 11);
            m_Register.DefineField("TIBCE", 0x0000_0400, 10);
            m_Register.DefineField("TI1E", 0x0000_0200, 9);
            m_Register.DefineField("TI0E", 0x0000_0100, 8);
            m_Register.DefineField("NMVCE", 0x0000_0080, 7);
            m_Register.DefineField("RFCLE", 0x0000_0040, 6);
            m_Register.DefineField("RFNEE", 0x0000_0020, 5);
            m_Register.DefineField("RXIE", 0x0000_0010, 4);
            m_Register.DefineField("TXIE", 0x0000_0008, 3);
            m_Register.DefineField("CYCSE", 0x0000_0004, 2);
            m_Register.DefineField("CASE", 0x0000_0002, 1);
            m_Register.DefineField("WSTE", 0x0000_0001, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // ILE
            m_Register = new Register<uint>("ILE", 0x0000_0003, 64, 0x0, m_SendMessage);
            // Two one-bit fields at bits 1 and 0, and their masks OR to the second argument
            // 0x0000_0003.
            m_Register.SetRegDescription("Interrupt Line Enable");
            // The field names EINT1 and EINT0 appear again in STPW1, at bits 6 and 5 there, so the
            // same field name can refer to different bit positions depending on the register.
            m_Register.DefineField("EINT1", 0x0000_0002, 1);
            m_Register.DefineField("EINT0", 0x0000_0001, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // T0C
            m_Register = new Register<uint>("T0C", 0x3FFF_7F03, 68, 0x0, m_SendMessage);
            // The second argument 0x3FFF_7F03 is the OR of T0MO (0x3FFF_0000), T0CC (0x0000_7F00),
            // T0MS (bit 1) and T0RC (bit 0).
            m_Register.SetRegDescription("Timer 0 Configuration");
            // T0MO spans bits 16–29, fourteen bits, so it holds 0 to 16383. T0CC spans bits 8–14,
            // seven bits, so it holds 0 to 127.
            m_Register.DefineField("T0MO", 0x3FFF_0000, 16);
            m_Register.DefineField("T0CC", 0x0000_7F00, 8);
            m_Register.DefineField("T0MS", 0x0000_0002, 1);
            m_Register.DefineField("T0RC", 0x0000_0001, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // T1C
            m_Register = new Register<uint>("T1C", 0x3FFF_0003, 72, 0x0002_0000, m_SendMessage);
            // Same as T0C without a T0CC field. The masks OR to 0x3FFF_0003, which matches the
            // second argument.
            m_Register.SetRegDescription("Timer 1 Configuration");
            m_Register.DefineField("T1MO", 0x3FFF_0000, 16);
            m_Register.DefineField("T1MS", 0x0000_0002, 1);
            m_Register.DefineField("T1RC", 0x0000_0001, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // STPW1
            m_Register = new Register<uint>("STPW1", 0x0000_007F, 76, 0x0, m_SendMessage);
            // The second argument 0x0000_007F covers only bits 0–6, the seven one-bit fields. The
            // multi-bit fields SMTV (bits 16–29) and SCCV (bits 8–13) lie outside it.
            m_Register.SetRegDescription("Stop Watch Register 1");
            m_Register.DefineField("SMTV", 0x3FFF_0000, 16);
            m_Register.DefineField("SCCV", 0x0000_3F00, 8);
            m_Register.DefineField("EINT1", 0x0000_0040, 6);
            m_Register.DefineField("EINT0", 0x0000_0020, 5);
            m_Register.DefineField("EETP", 0x0000_0010, 4);
            m_Register.DefineField("SSWT", 0x0000_0008, 3);
            m_Register.DefineField("EDGE", 0x0000_0004, 2);
            m_Register.DefineField("SWMS", 0x0000_0002, 1);
            m_Register.DefineField("ESWT", 0x0000_0001, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // STPW2
            m_Register = new Register<uint>("STPW2", 0x0000_0000, 80, 0x0, m_SendMessage);
            // Two eleven-bit fields, bits 16–26 and bits 0–10, each able to hold 0 to 2047.
            m_Register.SetRegDescription("Stop Watch Register 2");
            m_Register.DefineField("SSCVB", 0x07FF_0000, 16);
            m_Register.DefineField("SSCVA", 0x0000_07FF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // SUCC1
            m_Register = new Register<uint>("SUCC1", 0x0FFF_FB0F, 128, 0x0C40_1080, m_SendMessage);
            // The second argument 0x0FFF_FB0F has bit 10 clear, matching the reserved bit noted
            // below, and bits 4–7 clear. The remaining set bits cover CCHB down to CSA, TXSY, TXST
            // and CMD.
            m_Register.SetRegDescription("SUC Configuration Register 1");
            m_Register.DefineField("CCHB", 0x0800_0000, 27);
            m_Register.DefineField("CCHA", 0x0400_0000, 26);
            m_Register.DefineField("MTSB", 0x0200_0000, 25);
            m_Register.DefineField("MTSA", 0x0100_0000, 24);
            m_Register.DefineField("HCSE", 0x0080_0000, 23);
            m_Register.DefineField("TSM", 0x0040_0000, 22);
            m_Register.DefineField("WUCS", 0x0020_0000, 21);
            // PTA covers bits 16–20 (0x001F_0000), five bits, so its values run from 0 to 31.
            m_Register.DefineField("PTA", 0x001F_0000, 16);
            //Bit 10: Reserved
            m_Register.DefineField("CSA", 0x0000_F800, 11);
            // CSA above spans bits 11–15 (0xF800), also five bits, so it holds 0 to 31.
            m_Register.DefineField("TXSY", 0x0000_0200, 9);
            m_Register.DefineField("TXST", 0x0000_0100, 8);
            m_Register.DefineField("PBSY", 0x0000_0080, 7);
            // CMD uses the low four bits, giving values 0 to 15.
            m_Register.DefineField("CMD", 0x0000_000F, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // SUCC2
            m_Register = new Register<uint>("SUCC2", 0x0F1F_FFFF, 132, 0x0100_0504, m_SendMessage);
            // LTN's mask is written 0x0F_0000_00. C# ignores digit separators, so its value is
            // 0x0F000000, bits 24–27, and the shift of 24 matches. LT's mask 0x00_1F_FFFF likewise
            // equals 0x001FFFFF, a 21-bit field at bit 0.
            m_Register.SetRegDescription("SUC Configuration Register 2");
            // Bit 31-28: Reserved (write bit to 0 always)
            m_Register.DefineField("LTN", 0x0F_0000_00, 24);
            //Bit 23-21: Reserved (write bit to 0 always)
            m_Register.DefineField("LT", 0x00_1F_FFFF, 0);
            // The masks of LTN and LT OR to 0x0F1F_FFFF, the second argument passed above.
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // SUCC3
            m_Register = new Register<uint>("SUCC3", 0x0000_00FF, 136, 0x0000_0011, m_SendMessage);
            // Two four-bit fields that split the low byte: WCF takes bits 4–7 and WCP takes bits
            // 0–3. Together they form the second argument 0x0000_00FF.
            m_Register.SetRegDescription("SUC Configuration Register 3");
            m_Register.DefineField("WCF", 0x0000_00F0, 4);
            m_Register.DefineField("WCP", 0x0000_000F, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // NEMC
            m_Register = new Register<uint>("NEMC", 0x0000_000F, 140, 0x0, m_SendMessage);
            // A single four-bit field at bits 0–3, which matches the second argument 0x0000_000F.
            m_Register.SetRegDescription("NEM Configuration Register");
            m_Register.DefineField("NML", 0x0000_000F, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // PRTC1
            m_Register = new Register<uint>("PRTC1", 0xFDFF_F7FF, 144, 0x084C_0633, m_SendMessage);
            // The second argument 0xFDFF_F7FF is the OR of the six field masks. Bit 25 and bit 11
            // lie between fields and are left clear.
            m_Register.SetRegDescription("PRT Configuration Register 1");
            // RWP uses the top six bits, 26 to 31, so it holds 0 to 63. RXW below spans bits
            // 16–24, nine bits, for 0 to 511.
            m_Register.DefineField("RWP", 0xFC00_0000, 26);
            m_Register.DefineField("RXW", 0x01FF_0000, 16);
            m_Register.DefineField("BRP", 0x0000_C000, 14);
            m_Register.DefineField("SPP", 0x0000_3000, 12);
            m_Register.DefineField("CASM", 0x0000_07F0, 4);
            m_Register.DefineField("TSST", 0x0000_000F, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // PRTC2
            m_Register = new Register<uint>("PRTC2", 0x3FFF_3F3F, 148, 0x0F2D_0A0E, m_SendMessage);
            // Four fields whose masks OR to 0x3FFF_3F3F: TXL bits 24–29, TXI bits 16–23, RXL bits
            // 8–13 and RXI bits 0–5.
            m_Register.SetRegDescription("PRT Configuration Register 2");
            m_Register.DefineField("TXL", 0x3F00_0000, 24);
            // The field names TXI and RXI also appear in SIR as single bits 3 and 4, while here
            // they are multi-bit fields.
            m_Register.DefineField("TXI", 0x00FF_0000, 16);
            m_Register.DefineField("RXL", 0x0000_3F00, 8);
            m_Register.DefineField("RXI", 0x0000_003F, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // MHDC
            m_Register = new Register<uint>("MHDC", 0x1FFF_007F, 152, 0x0, m_SendMessage);
            // SLT spans bits 16–28 and SFDL bits 0–6. Their OR, 0x1FFF_007F, is the second
            // argument.
            m_Register.SetRegDescription("MHD Configuration Register");
            // Bit 31-29: Reserved(write bit to 0 always)
            m_Register.DefineField("SLT", 0x1FFF_0000, 16);
            m_Register.DefineField("SFDL", 0x0000_007F, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // GTUC1
            m_Register = new Register<uint>("GTUC1", 0x000F_FFFF, 160, 0x0000_0280, m_SendMessage);
            // A single twenty-bit field at bits 0–19, so values from 0 to 1,048,575 fit.
            m_Register.SetRegDescription("GTU Configuration Register 1");
            m_Register.DefineField("UT", 0x000F_FFFF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // GTUC2
            m_Register = new Register<uint>("GTUC2", 0x000F_3FFF, 164, 0x0002_000A, m_SendMessage); // Timing adapted
            // SNM spans bits 16–19 and MPC bits 0–13. The OR 0x000F_3FFF is the second argument.
            m_Register.SetRegDescription("GTU Configuration Register 2");
            m_Register.DefineField("SNM", 0x000F_0000, 16);
            m_Register.DefineField("MPC", 0x0000_3FFF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // GTUC3
            m_Register = new Register<uint>("GTUC3", 0x7F7F_FFFF, 168, 0x0202_0000, m_SendMessage);
            // The four masks OR to 0x7F7F_FFFF, leaving bits 31 and 23 clear as the reserved notes
            // say.
            m_Register.SetRegDescription("GTU Configuration Register 3");
            // Bit 31: Reserved(write bit to 0 always)
            m_Register.DefineField("MIOB", 0x7F00_0000, 24);
            // Bit 23: Reserved(write bit to 0 always)
            m_Register.DefineField("MIOA", 0x007F_0000, 16);
            m_Register.DefineField("UIOB", 0x0000_FF00, 8);
            m_Register.DefineField("UIOA", 0x0000_00FF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // GTUC4
            m_Register = new Register<uint>("GTUC4", 0x3FFF_3FFF, 172, 0x0008_0007, m_SendMessage); // Timing adapted

            // OCS spans bits 16–29 and NIT bits 0–13, each fourteen bits wide (0 to 16383). Their
            // OR is 0x3FFF_3FFF.
            m_Register.SetRegDescription("GTU Configuration Register 4");
            m_Register.DefineField("OCS", 0x3FFF_0000, 16);
            m_Register.DefineField("NIT", 0x0000_3FFF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // GTUC5
            m_Register = new Register<uint>("GTUC5", 0xFF1F_FFFF, 176, 0x0E00_0000, m_SendMessage);
            // All four fields are eight bits wide except CDD, which spans bits 16–20. Bits 21–23
            // are therefore the only bits outside the second argument 0xFF1F_FFFF.
            m_Register.SetRegDescription("GTU Configuration Register 5");
            m_Register.DefineField("DEC", 0xFF00_0000, 24);
            m_Register.DefineField("CDD", 0x001F_0000, 16);
            m_Register.DefineField("DCB", 0x0000_FF00, 8);
            m_Register.DefineField("DCA", 0x0000_00FF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // GTUC6
            m_Register = new Register<uint>("GTUC6", 0x07FF_07FF, 180, 0x0002_0000, m_SendMessage);
            // MOD and ASR are both eleven bits wide (0 to 2047), at bits 16–26 and 0–10.
            m_Register.SetRegDescription("GTU Configuration Register 6");
            m_Register.DefineField("MOD", 0x07FF_0000, 16);
            //Bit 12-11: Reserved(write bit to 0 always)
            m_Register.DefineField("ASR", 0x0000_07FF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // GTUC7
            m_Register = new Register<uint>("GTUC7", 0x03FF_03FF, 184, 0x0002_0004, m_SendMessage);
            // NSS and SSL are both ten bits wide (0 to 1023), at bits 16–25 and 0–9. Their OR is
            // 0x03FF_03FF.
            m_Register.SetRegDescription("GTU Configuration Register 7");
            m_Register.DefineField("NSS", 0x03FF_0000, 16);
            m_Register.DefineField("SSL", 0x0000_03FF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // GTUC8
            m_Register = new Register<uint>("GTUC8", 0x1FFF_003F, 188, 0x0000_0002, m_SendMessage);
            // NMS spans thirteen bits, 16 to 28, and MSL six bits, 0 to 5. Together they give the
            // second argument 0x1FFF_003F.
            m_Register.SetRegDescription("GTU Configuration Register 8");
            //Bit 31-29: Reserved(write bit to 0 always)
            m_Register.DefineField("NMS", 0x1FFF_0000, 16);
            m_Register.DefineField("MSL", 0x0000_003F, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // GTUC9
            m_Register = new Register<uint>("GTUC9", 0x0003_1F3F, 192, 0x0000_0101, m_SendMessage); // Timing adapted
            // DSI is two bits (16–17), MAPO five bits (8–12) and APO six bits (0–5). Their OR is
            // 0x0003_1F3F.
            m_Register.SetRegDescription("GTU Configuration Register 9");
            //Bit 31-18: Reserved(write bit to 0 always)
            m_Register.DefineField("DSI", 0x0003_0000, 16);
            m_Register.DefineField("MAPO", 0x0000_1F00, 8);
            //Bit 7-6: Reserved (write bit to 0 always)
            m_Register.DefineField("APO", 0x0000_003F, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // GTUC10
            m_Register = new Register<uint>("GTUC10", 0x07FF_3FFF, 196, 0x0002_0005, m_SendMessage); // Timing adapted
            // MRC spans eleven bits at 16–26 and MOC fourteen bits at 0–13. The name MRC is also
            // used for a separate register further down, but here it is only a field name.
            m_Register.SetRegDescription("GTU Configuration Register 10");
            m_Register.DefineField("MRC", 0x07FF_0000, 16);
            m_Register.DefineField("MOC", 0x0000_3FFF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // GTUC11
            m_Register = new Register<uint>("GTUC11", 0x0707_0303, 200, 0x0000_0000, m_SendMessage);
            // Two three-bit fields (ERC, EOC) and two two-bit fields (ERCC, EOCC). Their OR,
            // 0x0707_0303, matches the second argument and leaves the reserved gaps clear.
            m_Register.SetRegDescription("GTU Configuration Register 11");
            // Bit 27-26: Reserved      (write bit to 0 always)
            m_Register.DefineField("ERC", 0x0700_0000, 24);
            // Bit 20-19: Reserved      (write bit to 0 always)
            m_Register.DefineField("EOC", 0x0007_0000, 16);
            // Bit 11-10: Reserved      (write bit to 0 always)
            m_Register.DefineField("ERCC", 0x0000_0300, 8);
            //Bit 3-2:   Reserved      (write bit to 0 always)
            m_Register.DefineField("EOCC", 0x0000_0003, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // CCSV
            m_Register = new Register<uint>("CCSV", 0x0000_0000, 256, 0x0010_4000, m_SendMessage);
            // From here through ACS, most blocks pass 0x0000_0000 as the second argument while
            // still defining fields. The second argument therefore does not always equal the OR of
            // the field masks.
            m_Register.SetRegDescription("CC Status Vecto");
            m_Register.DefineField("PSL0", 0x3F00_0000, 24);
            // RCA's mask 0x00F8_0000 covers bits 19–23, five bits. The third argument 19 is the
            // lowest of them, not a byte boundary.
            m_Register.DefineField("RCA", 0x00F8_0000, 19);
            m_Register.DefineField("WSV", 0x0007_0000, 16);
            //Bit 15: Reserved(write bit to 0 always)
            m_Register.DefineField("CSI", 0x0000_4000, 14);
            m_Register.DefineField("CSAI", 0x0000_2000, 13);
            m_Register.DefineField("CSNI", 0x0000_1000, 12);
            //Bit 11-10: Reserved(write bit to 0 always)
            m_Register.DefineField("SLM0", 0x0000_0300, 8);
            m_Register.DefineField("HRQ", 0x0000_0080, 7);
            m_Register.DefineField("FSI", 0x0000_0040, 6);
            // POCS takes the low six bits (0 to 63), and PSL0 at the top of the register also uses
            // six bits, 24–29.
            m_Register.DefineField("POCS", 0x0000_003F, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // CCEV
            m_Register = new Register<uint>("CCEV", 0x0000_0000, 260, 0x0, m_SendMessage);
            // Only three fields are defined: PTAC at bits 8–12, ERRM at bits 6–7 and CCFC at bits
            // 0–3.
            m_Register.SetRegDescription("CC Error Vector");
            // Bit 31-21: Reserved(write bit to 0 always)
            m_Register.DefineField("PTAC", 0x0000_1F00, 8);
            m_Register.DefineField("ERRM", 0x0000_00C0, 6);
            m_Register.DefineField("CCFC", 0x0000_000F, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // SCV
            m_Register = new Register<uint>("SCV", 0x0000_0000, 272, 0x0, m_SendMessage);
            // Two eleven-bit counters: SCCB at bits 16–26 and SCCA at bits 0–10.
            m_Register.SetRegDescription("Slot Counter Value");
            //Bit 31-30: Reserved(write bit to 0 always)
            m_Register.DefineField("SCCB", 0x07FF_0000, 16);
            //Bit 15-14: Reserved(write bit to 0 always)
            m_Register.DefineField("SCCA", 0x0000_07FF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // MTCCV
            m_Register = new Register<uint>("MTCCV", 0x0000_0000, 276, 0x0, m_SendMessage);
            // CCV spans bits 16–21, six bits (0 to 63), and MTV spans bits 0–13, fourteen bits (0
            // to 16383).
            m_Register.SetRegDescription("Macrotick and Cycle Counter Value");
            // Bit 31-23: Reserved(write bit to 0 always)
            m_Register.DefineField("CCV", 0x003F_0000, 16);
            //Bit 31-30: Reserved(write bit to 0 always)
            m_Register.DefineField("MTV", 0x0000_3FFF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // RCV
            m_Register = new Register<uint>("RCV", 0x0000_0000, 280, 0x0, m_SendMessage);
            // The register and its only field share the name RCV. This does not clash, because
            // only the register name is a key in RegisterNameMap.
            m_Register.SetRegDescription("Rate Correction Value");
            //Bit 31-12: Reserved (write bit to 0 always)
            m_Register.DefineField("RCV", 0x0000_0FFF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // OCV
            m_Register = new Register<uint>("OCV", 0x0000_0000, 284, 0x0, m_SendMessage);
            // OCV also reuses the register name as its field name. The field covers nineteen bits,
            // 0 to 18.
            m_Register.SetRegDescription("Offset Correction Value");
            // Bit 31-19: Reserved (write bit to 0 always)
            m_Register.DefineField("OCV", 0x0007_FFFF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // SFS
            m_Register = new Register<uint>("SFS", 0x0000_0000, 288, 0x0, m_SendMessage);
            // Four one-bit flags at bits 16–19, then four four-bit fields that split bits 0–15
            // into nibbles: VSBO takes 12–15 and VSAE takes 0–3.
            m_Register.SetRegDescription("Sync Frame Status");
            // Bit 31-20: Reserved(write bit to 0 always)
            m_Register.DefineField("RCLR", 0x0008_0000, 19);
            m_Register.DefineField("MRCS", 0x0004_0000, 18);
            m_Register.DefineField("OCLR", 0x0002_0000, 17);
            m_Register.DefineField("MOCS", 0x0001_0000, 16);
            m_Register.DefineField("VSBO", 0x0000_F000, 12);
            m_Register.DefineField("VSBE", 0x0000_0F00, 8);
            m_Register.DefineField("VSAO", 0x0000_00F0, 4);
            m_Register.DefineField("VSAE", 0x0000_000F, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // SWNIT
            m_Register = new Register<uint>("SWNIT", 0x0000_0000, 292, 0x0000_0000, m_SendMessage);
            // MTSB and MTSA are defined here at bits 7 and 6. The same names sit at bits 25 and 24
            // in SUCC1 and at 25 and 17 in SIR, so a field name gives a bit position only together
            // with its register.
            m_Register.SetRegDescription("Symbol Window and NIT Status");
            // Bit 31-20: Reserved(write bit to 0 always)
            m_Register.DefineField("SBNB", 0x0000_0800, 11);
            m_Register.DefineField("SENB", 0x0000_0400, 10);
            m_Register.DefineField("SBNA", 0x0000_0200, 9);
            m_Register.DefineField("SENA", 0x0000_0100, 8);
            m_Register.DefineField("MTSB", 0x0000_0080, 7);
            m_Register.DefineField("MTSA", 0x0000_0040, 6);
            m_Register.DefineField("TCSB", 0x0000_0020, 5);
            m_Register.DefineField("SBSB", 0x0000_0010, 4);
            m_Register.DefineField("SESB", 0x0000_0008, 3);
            m_Register.DefineField("TCSA", 0x0000_0004, 2);
            m_Register.DefineField("SBSA", 0x0000_0002, 1);
            m_Register.DefineField("SESA", 0x0000_0001, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // ACS
            m_Register = new Register<uint>("ACS", 0x0000_1F1F, 296, 0x0000_0000, m_SendMessage);
            // The second argument 0x0000_1F1F is the OR of the ten one-bit fields: five at bits
            // 8–12 ending in B and five at bits 0–4 ending in A.
            m_Register.SetRegDescription("Aggregated Channel Status");
            //Bit 31-13: Reserved(write bit to 0 always)
            m_Register.DefineField("SBVB", 0x0000_1000, 12);
            m_Register.DefineField("CIB", 0x0000_0800, 11);
            m_Register.DefineField("CEDB", 0x0000_0400, 10);
            m_Register.DefineField("SEDB", 0x0000_0200, 9);
            m_Register.DefineField("VFRB", 0x0000_0100, 8);
            //Bit 7-5: Reserved(write bit to 0 always)
            m_Register.DefineField("SBVA", 0x0000_0010, 4);
            m_Register.DefineField("CIA", 0x0000_0008, 3);
            m_Register.DefineField("CEDA", 0x0000_0004, 2);
            m_Register.DefineField("SEDA", 0x0000_0002, 1);
            m_Register.DefineField("VFRA", 0x0000_0001, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // ESIDx 304+4x
            for (int i = 0; i < 15; i++)
            {
                // Fifteen registers, ESID1 to ESID15, at 304 + 4i: ESID1 at 304 and ESID15 at 304
                // + 56 = 360. The parentheses in "ESID" + (i + 1) matter, because without them
                // string concatenation would turn i = 0 into "ESID01". A computed int has no
                // implicit conversion to ushort, unlike in-range literals such as 28, so
                // Convert.ToUInt16 is used here. It would throw OverflowException above 65535.
                m_Register = new Register<uint>("ESID" + (i + 1), 0x0000_0000, Convert.ToUInt16(304 + 4 * i), 0x0000_0000, m_SendMessage);
                m_Register.SetRegDescription("Even Sync ID " + (i + 1));
                //Bit 31-16: Reserved(write bit to 0 always)
                m_Register.DefineField("RXEB", 0x0000_8000, 15);
                m_Register.DefineField("RXEA", 0x0000_4000, 14);
                // EID spans bits 0–9, ten bits (0 to 1023). RXEB and RXEA are single bits 15 and
                // 14.
                m_Register.DefineField("EID", 0x0000_03FF, 0);
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }
            // OSIDx 368+4x
            for (int i = 0; i < 15; i++)
            {
                // OSID1 to OSID15 occupy 368 up to 368 + 56 = 424. Address 364, between ESID15 at
                // 360 and OSID1, is not assigned to any register.
                m_Register = new Register<uint>("OSID" + (i + 1), 0x0000_0000, Convert.ToUInt16(368 + 4 * i), 0x0000_0000, m_SendMessage);
                m_Register.SetRegDescription("Odd Sync ID " + (i + 1));
                m_Register.DefineField("RXOB", 0x0000_8000, 15);
                m_Register.DefineField("RXOA", 0x0000_4000, 14);
                m_Register.DefineField("OID", 0x0000_03FF, 0);
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }
            // NMVA/B/C
            for (int i = 0; i < 3; i++)
            {
                // The names come out as NMV1, NMV2 and NMV3, at 432, 436 and 440. This loop
                // converts with a (ushort) cast rather than Convert.ToUInt16. In the default
                // unchecked context the cast wraps silently instead of throwing if the value ever
                // exceeded 65535.
                m_Register = new Register<uint>("NMV" + (i + 1), 0x0000_0000, (ushort)(432 + 4 * i), 0x0000_0000, m_SendMessage);
                m_Register.SetRegDescription("Network Management Vector " + (i + 1));
                // A mask of 0xFFFF_FFFF with a shift of 0 makes the field the whole 32-bit word.
                m_Register.DefineField("NM", 0xFFFF_FFFF, 0);
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }
            // MRC
            m_Register = new Register<uint>("MRC", 0x07FF_FFFF, 768, 0x0180_0000, m_SendMessage);
            // The second argument 0x07FF_FFFF is the OR of SPLM (bit 26), SEC (bits 24–25), LCB,
            // FFB and FDB (one byte each at 16, 8 and 0).
            m_Register.SetRegDescription("Message RAM Configuration");
            m_Register.DefineField("SPLM", 0x0400_0000, 26);
            m_Register.DefineField("SEC", 0x0300_0000, 24);
            m_Register.DefineField("LCB", 0x00FF_0000, 16);
            m_Register.DefineField("FFB", 0x0000_FF00, 8);
            m_Register.DefineField("FDB", 0x0000_00FF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // FRF
            m_Register = new Register<uint>("FRF", 0x01FF_1FFF, 772, 0x0180_0000, m_SendMessage);
            // The masks OR to 0x01FF_1FFF, the second argument. Bit 25 and bits 13–15 are the
            // reserved gaps.
            m_Register.SetRegDescription("FIFO Rejection Filter");
            // Bit 25: Reserved(write bit to 0 always)
            m_Register.DefineField("RNF", 0x0100_0000, 24);
            m_Register.DefineField("RSS", 0x0080_0000, 23);
            m_Register.DefineField("CYF", 0x007F_0000, 16);
            // Bit 15-13 Reserved(write bit to 0 always)
            m_Register.DefineField("FID", 0x0000_1FFC, 2);
            // CH takes bits 0–1. FID above spans bits 2–12, eleven bits, so its shift is 2 and its
            // values run from 0 to 2047.
            m_Register.DefineField("CH", 0x0000_0003, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // FRFM
            m_Register = new Register<uint>("FRFM", 0x0000_1FFC, 776, 0x0, m_SendMessage);
            // Its single field uses the same mask and shift as FID in FRF, bits 2–12, and the
            // second argument equals that mask.
            m_Register.SetRegDescription("FIFO Rejection Filter Mask");
            m_Register.DefineField("MFID", 0x0000_1FFC, 2);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // FCL
            m_Register = new Register<uint>("FCL", 0x0000_00FF, 780, 0x0000_0080, m_SendMessage);
            // One eight-bit field covers the whole low byte, 0 to 255.
            m_Register.SetRegDescription("FIFO Critical Level");
            m_Register.DefineField("CL", 0x0000_00FF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // MHDS
            m_Register = new Register<uint>("MHDS", 0x0000_007F, 784, 0x0000_0080, m_SendMessage);
            // The second argument 0x0000_007F covers only the seven one-bit flags at bits 0–6.
            // CRAM at bit 7 and the seven-bit fields MBU, MBT and FMB lie outside it.
            m_Register.SetRegDescription("Message Handler Status");
            m_Register.DefineField("MBU", 0x7F00_0000, 24);
            m_Register.DefineField("MBT", 0x007F_0000, 16);
            m_Register.DefineField("FMB", 0x0000_7F00, 8);
            m_Register.DefineField("CRAM", 0x0000_0080, 7);
            m_Register.DefineField("MFMB", 0x0000_0040, 6);
            m_Register.DefineField("FMBD", 0x0000_0020, 5);
            m_Register.DefineField("PTBF2", 0x0000_0010, 4);
            m_Register.DefineField("PTBF1", 0x0000_0008, 3);
            m_Register.DefineField("PMR", 0x0000_0004, 2);
            m_Register.DefineField("POBF", 0x0000_0002, 1);
            m_Register.DefineField("PIBF", 0x0000_0001, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // LDTS
            m_Register = new Register<uint>("LDTS", 0x0000_0000, 788, 0x0, m_SendMessage);
            // LDTB and LDTA are both eleven bits wide, at bits 16–26 and 0–10.
            m_Register.SetRegDescription("Last Dynamic Transmit Slot");
            m_Register.DefineField("LDTB", 0x07FF_0000, 16);
            // Bit11-15: Reserved(write bit to 0 always)
            m_Register.DefineField("LDTA", 0x0000_07FF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // FSR
            m_Register = new Register<uint>("FSR", 0x0000_0000, 792, 0x0, m_SendMessage);
            // The description string passed here ends in a tab character, so it differs from the
            // bare text "FIFO Status Register".
            m_Register.SetRegDescription("FIFO Status Register\t");
            // Bit 31-16: Reserved(write bit to 0 always)
            m_Register.DefineField("RFFL", 0x0000_FF00, 8);
            // Bit 7-3: Reserved(write bit to 0 always)
            m_Register.DefineField("RFO", 0x0000_0004, 2);
            m_Register.DefineField("RFCL", 0x0000_0002, 1);
            m_Register.DefineField("RFNE", 0x0000_0001, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // MHDF
            m_Register = new Register<uint>("MHDF", 0x0000_013F, 796, 0x0, m_SendMessage);
            // The second argument 0x0000_013F equals the OR of WAHP (bit 8) and the six flags at
            // bits 0–5.
            m_Register.SetRegDescription("Message Handler Constraints Flags");
            // Bit 31-9: Reserved(write bit to 0 always)
            m_Register.DefineField("WAHP", 0x0000_0100, 8);
            // Bit 7-6: Reserved(write bit to 0 always)
            m_Register.DefineField("TBFB", 0x0000_0020, 5);
            m_Register.DefineField("TBFA", 0x0000_0010, 4);
            m_Register.DefineField("FNFB", 0x0000_0008, 3);
            m_Register.DefineField("FNFA", 0x0000_0004, 2);
            m_Register.DefineField("SNUB", 0x0000_0002, 1);
            m_Register.DefineField("SNUA", 0x0000_0001, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // TXRQ1/2/3/4
            for (int i = 0; i < 4; i++)
            {
                // TXRQ1 to TXRQ4 at 800, 804, 808 and 812. Each holds one field, TXR, over all 32
                // bits.
                m_Register = new Register<uint>("TXRQ" + (i + 1), 0x0000_0000, (ushort)(800 + 4 * i), 0x0000_0000, m_SendMessage);
                m_Register.SetRegDescription("Transmission Request " + (i + 1));
                m_Register.DefineField("TXR", 0xFFFF_FFFF, 0);
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }
            // NDAT1/2/3/4
            for (int i = 0; i < 4; i++)
            {
                // NDAT1 to NDAT4 continue directly at 816 to 828, right after TXRQ4, and also use
                // a full-width field.
                m_Register = new Register<uint>("NDAT" + (i + 1), 0x0000_0000, (ushort)(816 + 4 * i), 0x0000_0000, m_SendMessage);
                m_Register.SetRegDescription("New Data " + (i + 1));
                m_Register.DefineField("ND", 0xFFFF_FFFF, 0);
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }
            // MBSC1/2/3/4
            for (int i = 0; i < 4; i++)
            {
                // MBSC1 to MBSC4 at 832 to 844 close the run of three four-register families that
                // start at 800.
                m_Register = new Register<uint>("MBSC" + (i + 1), 0x0000_0000, (ushort)(832 + 4 * i), 0x0000_0000, m_SendMessage);
                m_Register.SetRegDescription("Message Buffer Status Changed " + (i + 1));
                m_Register.DefineField("MBC", 0xFFFF_FFFF, 0);
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }
            // CREL
            m_Register = new Register<uint>("CREL", 0x0000_0000, 1008, 0x1006_0519, m_SendMessage);
            // Five fields split the word into 4, 8, 4, 8 and 8 bits: bits 28–31, 20–27, 16–19,
            // 8–15 and 0–7.
            m_Register.SetRegDescription("Core Release Register");
            m_Register.DefineField("REL", 0xF0000000, 28);
            m_Register.DefineField("STEP", 0x0FF00000, 20);
            m_Register.DefineField("YEAR", 0x000F0000, 16);
            m_Register.DefineField("MON", 0x0000FF00, 8);
            m_Register.DefineField("DAY", 0x000000FF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // ENDN
            m_Register = new Register<uint>("ENDN", 0x0000_0000, 1012, 0x8765_4321, m_SendMessage);
            // One field over the full 32-bit word, with a fixed nonzero fourth argument.
            m_Register.SetRegDescription("Endian Register");
            m_Register.DefineField("ETV", 0xFFFF_FFFF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // WRDSx
            for (int i = 0; i < 64; i++)
            {
                // Sixty-four registers, WRDS1 to WRDS64, at 1024 + 4i. The last one sits at 1024 +
                // 252 = 1276, immediately before WRHS1 at 1280.
                m_Register = new Register<uint>("WRDS" + (i + 1), 0xFFFF_FFFF, Convert.ToUInt16(1024 + 4 * i), 0x0000_0000, m_SendMessage);
                m_Register.SetRegDescription("Write Data Section " + (i + 1));
                m_Register.DefineField("MD", 0xFFFF_FFFF, 0);
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }
            // WRHS1
            m_Register = new Register<uint>("WRHS1", 0x3F7F_07FF, 1280, 0x0000_0000, m_SendMessage);
            // The second argument 0x3F7F_07FF is the OR of the six one-bit fields at 24–29
            // (0x3F00_0000), CYC at 16–22 and FID at 0–10.
            m_Register.SetRegDescription("Write Header Section 1");
            // Bit 30: Reserved(write bit to 0 always)
            m_Register.DefineField("MBI", 0x2000_0000, 29);
            m_Register.DefineField("TXM", 0x1000_0000, 28);
            m_Register.DefineField("PPIT", 0x0800_0000, 27);
            m_Register.DefineField("CFG", 0x0400_0000, 26);
            m_Register.DefineField("CHB", 0x0200_0000, 25);
            m_Register.DefineField("CHA", 0x0100_0000, 24);
            // CYC spans seven bits (0 to 127), and FID below spans eleven bits (0 to 2047).
            m_Register.DefineField("CYC", 0x007F_0000, 16);
            // Bit 15-14: Reserved(write bit to 0 always)
            m_Register.DefineField("FID", 0x0000_07FF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // WRHS2
            m_Register = new Register<uint>("WRHS2", 0x007F_07FF, 1284, 0x0000_0000, m_SendMessage);
            // PLC spans bits 16–22 and CRC bits 0–14. The second argument 0x007F_07FF passed here
            // is not the OR of these two masks, since it leaves out CRC's bits 11–14.
            m_Register.SetRegDescription("Write Header Section 2");
            // Bit 31-23: Reserved(write bit to 0 always)
            m_Register.DefineField("PLC", 0x007F_0000, 16);
            m_Register.DefineField("CRC", 0x0000_7FFF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // WRHS3
            m_Register = new Register<uint>("WRHS3", 0x0000_07FF, 1288, 0x0000_0000, m_SendMessage);
            // One eleven-bit field at bits 0–10, matching the second argument 0x0000_07FF.
            m_Register.SetRegDescription("Write Header Section 3");
            // Bit 31-11: Reserved(write bit to 0 always)
            m_Register.DefineField("DP", 0x0000_07FF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // IBCM
            m_Register = new Register<uint>("IBCM", 0x0000_0007, 1296, 0x0000_0000, m_SendMessage);
            // The fields come in mirrored pairs: STXRS, LDSS and LHSS at bits 18–16 and STXRH,
            // LDSH and LHSH at bits 2–0. The second argument 0x0000_0007 spans only the lower
            // three.
            m_Register.SetRegDescription("Input Buffer Command Mask");
            //Bit 31-19: Reserved(write bit to 0 always)
            m_Register.DefineField("STXRS", 0x0004_0000, 18);
            m_Register.DefineField("LDSS", 0x0002_0000, 17);
            m_Register.DefineField("LHSS", 0x0001_0000, 16);
            //Bit 15-3: Reserved(write bit to 0 always)
            m_Register.DefineField("STXRH", 0x0000_0004, 2);
            m_Register.DefineField("LDSH", 0x0000_0002, 1);
            m_Register.DefineField("LHSH", 0x0000_0001, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // IBCR
            m_Register = new Register<uint>("IBCR", 0x0000_007F, 1300, 0x0000_0000, m_SendMessage);
            // IBRS and IBRH are seven-bit fields at bits 16–22 and 0–6, and IBSYS and IBSYH are
            // single bits 31 and 15. The second argument 0x0000_007F equals IBRH's mask alone.
            m_Register.SetRegDescription("Input Buffer Command Request");
            m_Register.DefineField("IBSYS", 0x8000_0000, 31);
            //Bit 30-24: Reserved(write bit to 0 always)
            m_Register.DefineField("IBRS", 0x007F_0000, 16);
            m_Register.DefineField("IBSYH", 0x0000_8000, 15);
            //Bit 7- 14: Reserved(write bit to 0 always)
            m_Register.DefineField("IBRH", 0x0000_007F, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // RDDSx
            for (int i = 0; i < 64; i++)
            {
                // RDDS1 to RDDS64 mirror the WRDS family at a base of 1536. The last one lands on
                // 1536 + 252 = 1788, just before RDHS1 at 1792.
                m_Register = new Register<uint>("RDDS" + (i + 1), 0x0000_0000, Convert.ToUInt16(1536 + 4 * i), 0x0000_0000, m_SendMessage);
                m_Register.SetRegDescription("Read Data Section " + (i + 1));
                m_Register.DefineField("MD", 0xFFFF_FFFF, 0);
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }
            // RDHS1
            m_Register = new Register<uint>("RDHS1", 0x0000_0000, 1792, 0x0000_0000, m_SendMessage);
            // The same field layout as WRHS1, but the second argument here is 0x0000_0000.
            m_Register.SetRegDescription("Read Header Section 1");
            // Bit 30: Reserved(write bit to 0 always)
            m_Register.DefineField("MBI", 0x2000_0000, 29);
            m_Register.DefineField("TXM", 0x1000_0000, 28);
            m_Register.DefineField("PPIT", 0x0800_0000, 27);
            m_Register.DefineField("CFG", 0x0400_0000, 26);
            m_Register.DefineField("CHB", 0x0200_0000, 25);
            m_Register.DefineField("CHA", 0x0100_0000, 24);
            m_Register.DefineField("CYC", 0x007F_0000, 16);
            //Bit 15-14: Reserved(write bit to 0 always) 
            m_Register.DefineField("FID", 0x0000_07FF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // RDHS2
            m_Register = new Register<uint>("RDHS2", 0x0000_0000, 1796, 0x0000_0000, m_SendMessage);
            // Adds PLR at bits 24–30 on top of the PLC and CRC fields that WRHS2 also defines.
            m_Register.SetRegDescription("Read Header Section 2");
            m_Register.DefineField("PLR", 0x7F00_0000, 24);
            m_Register.DefineField("PLC", 0x007F_0000, 16);
            m_Register.DefineField("CRC", 0x0000_7FFF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // RDHS3
            m_Register = new Register<uint>("RDHS3", 0x0000_0000, 1800, 0x0000_0000, m_SendMessage);
            // DP again occupies bits 0–10, as in WRHS3. Six one-bit flags fill bits 24–29, and RCC
            // spans bits 16–21.
            m_Register.SetRegDescription("Read Header Section 3");
            //Bit 30: Reserved(write bit to 0 always) 
            m_Register.DefineField("RES", 0x2000_0000, 29);
            m_Register.DefineField("PPI", 0x1000_0000, 28);
            m_Register.DefineField("NFI", 0x0800_0000, 27);
            m_Register.DefineField("SYN", 0x0400_0000, 26);
            m_Register.DefineField("SFI", 0x0200_0000, 25);
            m_Register.DefineField("RCI", 0x0100_0000, 24);
            //Bit 23: Reserved(write bit to 0 always) 
            m_Register.DefineField("RCC", 0x003F_0000, 16);
            //Bit 15-11: Reserved(write bit to 0 always) 
            m_Register.DefineField("DP", 0x0000_07FF, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // MBS
            m_Register = new Register<uint>("MBS", 0x0000_0000, 1804, 0x0000_0000, m_SendMessage);
            // Fifteen single-bit flags plus CCS, a six-bit field at bits 16–21. Bits 31, 30, 23
            // and 13 are left without fields.
            m_Register.SetRegDescription("Message Buffer Status");
            // Bit 31:Reserved(write bit to 0 always) 
            m_Register.DefineField("RESS", 0x2000_0000, 29);
            m_Register.DefineField("PPIS", 0x1000_0000, 28);
            m_Register.DefineField("NFIS", 0x0800_0000, 27);
            m_Register.DefineField("SYNS", 0x0400_0000, 26);
            m_Register.DefineField("SFIS", 0x0200_0000, 25);
            m_Register.DefineField("RCIS", 0x0100_0000, 24);
            // Bit 23: Reserved(write bit to 0 always) 
            m_Register.DefineField("CCS", 0x003F_0000, 16);
            m_Register.DefineField("FTB", 0x0000_8000, 15);
            m_Register.DefineField("FTA", 0x0000_4000, 14);
            // Bit 13: Reserved(write bit to 0 always) 
            m_Register.DefineField("MLST", 0x0000_1000, 12);
            m_Register.DefineField("ESB", 0x0000_0800, 11);
            m_Register.DefineField("ESA", 0x0000_0400, 10);
            m_Register.DefineField("TCIB", 0x0000_0200, 9);
            m_Register.DefineField("TCIA", 0x0000_0100, 8);
            m_Register.DefineField("SVOB", 0x0000_0080, 7);
            m_Register.DefineField("SVOA", 0x0000_0040, 6);
            m_Register.DefineField("CEOB", 0x0000_0020, 5);
            m_Register.DefineField("CEOA", 0x0000_0010, 4);
            m_Register.DefineField("SEOB", 0x0000_0008, 3);
            m_Register.DefineField("SEOA", 0x0000_0004, 2);
            m_Register.DefineField("VFRB", 0x0000_0002, 1);
            m_Register.DefineField("VFRA", 0x0000_0001, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // OBCM
            m_Register = new Register<uint>("OBCM", 0x0000_0003, 1808, 0x0000_0000, m_SendMessage);
            // RDSH and RHSH at bits 17 and 16 mirror RDSS and RHSS at bits 1 and 0. The second
            // argument 0x0000_0003 covers only the low pair.
            m_Register.SetRegDescription("Output Buffer Command Mask");
            // Bit 31-19: Reserved(write bit to 0 always) 
            m_Register.DefineField("RDSH", 0x0002_0000, 17);
            m_Register.DefineField("RHSH", 0x0001_0000, 16);
            // Bit 15-2: Reserved(write bit to 0 always) 
            m_Register.DefineField("RDSS", 0x0000_0002, 1);
            m_Register.DefineField("RHSS", 0x0000_0001, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // OBCR
            m_Register = new Register<uint>("OBCR", 0x0000_037F, 1812, 0x0000_0000, m_SendMessage);
            // The second argument 0x0000_037F is the OR of REQ (bit 9), VIEW (bit 8) and OBRS
            // (bits 0–6). OBRH and OBSYS at bits 16–22 and 15 lie outside it.
            m_Register.SetRegDescription("Output Buffer Command Request");
            // Bit 31-23: Reserved(write bit to 0 always) 
            m_Register.DefineField("OBRH", 0x007F_0000, 16);
            m_Register.DefineField("OBSYS", 0x0000_8000, 15);
            //Bit 14-10: Reserved(write bit to 0 always) 
            m_Register.DefineField("REQ", 0x0000_0200, 9);
            m_Register.DefineField("VIEW", 0x0000_0100, 8);
            m_Register.DefineField("OBRS", 0x0000_007F, 0);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            // HWRHS1
            for (int i = 0; i < 128; i++)
            {
                // Each pass creates three registers 12 apart: for index i they sit at 4096 + 12i,
                // +4 and +8. For i = 127 that gives 5620, 5624 and 5628, well inside the ushort
                // range that Convert.ToUInt16 accepts. The name appends i with no separator, so i
                // = 5 gives "HWRHS15" and i = 12 gives "HWRHS112". This stays unique because the
                // prefix is fixed and each i has one decimal form.
                m_Register = new Register<uint>("HWRHS1" + i, 0x3F7F_07FF, Convert.ToUInt16(4096 + i * 12), 0x0000_0000, m_SendMessage);
                // The description separates the section number from the index with a space, for
                // example "Hidden Write Header Section 1 5", unlike the register name.
                m_Register.SetRegDescription("Hidden Write Header Section 1 " + i);
                // Bit 30: Reserved(write bit to 0 always)
                m_Register.DefineField("MBI", 0x2000_0000, 29);
                m_Register.DefineField("TXM", 0x1000_0000, 28);
                m_Register.DefineField("PPIT", 0x0800_0000, 27);
                m_Register.DefineField("CFG", 0x0400_0000, 26);
                m_Register.DefineField("CHB", 0x0200_0000, 25);
                m_Register.DefineField("CHA", 0x0100_0000, 24);
                m_Register.DefineField("CYC", 0x007F_0000, 16);
                // Bit 15-14: Reserved(write bit to 0 always)
                m_Register.DefineField("FID", 0x0000_07FF, 0);
                // With 128 passes of three Adds each, both maps gain 384 entries from this loop
                // alone. A single duplicate key would stop the loop partway through.
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
                // HWRHS2
                m_Register = new Register<uint>("HWRHS2" + i, 0x007F_07FF, Convert.ToUInt16(4100 + i * 12), 0x0000_0000, m_SendMessage);
                m_Register.SetRegDescription("Hidden Write Header Section 2 " + i);
                // Bit 31-23: Reserved(write bit to 0 always)
                m_Register.DefineField("PLC", 0x007F_0000, 16);
                m_Register.DefineField("CRC", 0x0000_7FFF, 0);
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
                // HWRHS3
                m_Register = new Register<uint>("HWRHS3" + i, 0x0000_07FF, Convert.ToUInt16(4104 + i * 12), 0x0000_0000, m_SendMessage);
                // Same layout as WRHS3, at 4104 + 12i. That leaves 4 bytes before the next HWRHS1
                // entry at 4096 + 12(i + 1).
                m_Register.SetRegDescription("Hidden Write Header Section 3 " + i);
                // Bit 31-11: Reserved(write bit to 0 always)
                m_Register.DefineField("DP", 0x0000_07FF, 0);
                // This is the last Add of the method. When the loop ends, m_Register holds
                // HWRHS3127, which sits at 5628.
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }
        }
    }
}
