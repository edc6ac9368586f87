using System;
using System.Collections.Generic;
using torneTec.FlexRayMM.CHICodeGenerator.VirtualCC;
using torneTec.FlexRayMM.MessageManager.Interfaces;

namespace torneTec.FlexRayMM.CHICodeGenerator.MFR4200Package
{
    /// <summary>
    /// Defines a MFR4200 specific Register Factory.
    /// <seealso cref="torneTec.FlexRayMM.CHICodeGenerator.MFR4200Package.MFR4200RegisterFactory"/>
    /// </summary>
    class MFR4200RegisterFactory : VirtualCCRegisterFactory<ushort>
    {
        /// <summary>
        /// Scratch reference reused for every register built in CreateRegisterFactory. The
        /// registers live on only through the two maps. After the method returns, this field still
        /// refers to the last one created, HBDATA58.15R.
        /// </summary>
        private Register<ushort> m_Register;
        /// <summary>
        /// Constructs a new instance of the <see cref="MFR4200RegisterFactory"></see> type.
        /// </summary>
        /// <remarks>
        /// The instance of the <see cref="SendMessage"></see> type which will be used to build
        /// messages ready to send.
        /// </remarks>
        /// <param name="sendMessage">The object which provides some basic functions to build messages.</param>
        public MFR4200RegisterFactory(SendMessage sendMessage)
            : base(sendMessage)
        {
        }

        /// <summary>
        /// Creates a register factory for the MFR4200. 
        /// <seealso cref="torneTec.FlexRayMM.CHICodeGenerator.MFR4200Package.MFR4200RegisterFactory"/>
        /// </summary>
        /// <param name="RegisterAddressMap">Gets the array with register address map information.</param>
        /// <param name="RegisterNameMap">Gets the array with register name map information.</param>
        public override void CreateRegisterFactory(ref System.Collections.Generic.IDictionary<uint, Register<ushort>> RegisterAddressMap,
                                              ref System.Collections.Generic.IDictionary<string, Register<ushort>> RegisterNameMap)
        {
            //0x00000000 MVR0       Module Version Register 0 	16			MFR, CPI
            m_Register = new Register<ushort>("MVR0", 0x0000, 2, 0x9042, m_SendMessage);
            // This method only adds entries to the maps it is given and never replaces them. The
            // caller must pass non-null maps, and a second call on the same maps repeats every
            // key. Every register receives m_SendMessage, the base-class field, as its last
            // argument.
            m_Register.SetRegDescription("Module Version Register 0");
            // PDA takes the whole low byte, bits 0-7.
            m_Register.DefineField("PDA", 0xFF, 0);
            // In every DefineField call in this file, the third argument is the index of the
            // lowest set bit of the mask. 0xF00 starts at bit 8, so MINFR covers bits 8-11 and
            // holds 0 to 15.
            m_Register.DefineField("MINFR", 0xF00, 8);
            m_Register.DefineField("MJRFR", 0xF000, 12);

            // Both maps need unique keys. With a Dictionary, Add throws ArgumentException when the
            // address or the name is already present, so every new register needs an address and a
            // name that no earlier entry uses. The address map is filled first, so if the name Add
            // throws, that register is already in the address map and the two maps no longer hold
            // the same set.
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000002 MVR1  		 Module Version Register 1 	16			MB, CPI
            m_Register = new Register<ushort>("MVR1", 0x0000, 152, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Module Version Register 1");
            m_Register.DefineField("MINMR", 0xF, 0);
            m_Register.DefineField("MJMR", 0xF0, 4);
            m_Register.DefineField("PDB", 0xFF00, 8);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000004 MNR   		 Magic Number Register 	16			MFR, CPI
            m_Register = new Register<ushort>("MNR", 0x0000, 0, 0x0815, m_SendMessage);
            m_Register.SetRegDescription("Magic Number Register");
            m_Register.DefineField("MN", 0xFFFF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000006 MCR0  		 Module Configuration Register 0 	16			MFR
            m_Register = new Register<ushort>("MCR0", 0x835A, 4, 0x8000, m_SendMessage);
            m_Register.SetRegDescription("Module Configuration Register 0");
            m_Register.DefineField("RESERVED", 0x1, 0);
            m_Register.DefineField("DIAGSTOP", 0x2, 1);
            // SCM's mask 0x18 is two bits wide (bits 3 and 4), hence the shift of 3 and a range of
            // 0 to 3.
            m_Register.DefineField("SCM", 0x18, 3);
            m_Register.DefineField("NSYNC", 0x20, 5);
            m_Register.DefineField("ENSYNFF", 0x40, 6);
            m_Register.DefineField("CAE", 0x100, 8);
            m_Register.DefineField("CBE", 0x200, 9);
            m_Register.DefineField("CONFIG", 0x8000, 15);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000008 MCR1  		 Module Configuration Register 1 	16			MFR, CPI
            m_Register = new Register<ushort>("MCR1", 0x0774, 6, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Module Configuration Register 1");
            // The seven single-bit fields here OR to 0x774, which is the second argument 0x0774.
            m_Register.DefineField("MATE", 0x4, 2);
            m_Register.DefineField("BGSMSWE", 0x10, 4);
            m_Register.DefineField("BGSMDSE", 0x20, 5);
            m_Register.DefineField("ECSE", 0x40, 6);
            m_Register.DefineField("CSI", 0x100, 8);
            m_Register.DefineField("ARL", 0x200, 9);
            m_Register.DefineField("AYTG", 0x400, 10);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x0000000A BDR   		 Bit Duration Register 	16			MFR
            m_Register = new Register<ushort>("BDR", 0x007F, 168, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Bit Duration Register");
            // BD is seven bits wide and holds 0 to 127.
            m_Register.DefineField("BD", 0x7F, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x0000000E DCAR  		Delay Compensation Channel A Register 	16			MFR
            m_Register = new Register<ushort>("DCAR", 0xFFFF, 208, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Delay Compensation Channel A Register");
            m_Register.DefineField("DCA", 0xFFFF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000010 DCBR  		 Delay Compensation Channel B Register 	16			MFR
            m_Register = new Register<ushort>("DCBR", 0xFFFF, 210, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Delay Compensation Channel B Register");
            m_Register.DefineField("DCB", 0xFFFF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000012 CDDR  		 Cluster Drift Damping Register 	16			MFR
            m_Register = new Register<ushort>("CDDR", 0xFFFF, 222, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Cluster Drift Damping Register");
            m_Register.DefineField("CDD", 0xFFFF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000014 MSFR  		 Maximum Sync Frames Register 	16			MFR
            m_Register = new Register<ushort>("MSFR", 0xFFFF, 194, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Maximum Sync Frames Register");
            m_Register.DefineField("MSF", 0xFFFF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000016 NMLR  		 Nominal Macrotick Length Register 	16			MFR
            m_Register = new Register<ushort>("NMLR", 0x00FF, 172, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Nominal Macrotick Length Register");
            m_Register.DefineField("NML", 0xFF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000018 MPCLR  	Microticks per Cycle Low Register 	16			MFR
            m_Register = new Register<ushort>("MPCLR", 0xFFFF, 180, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Microticks per Cycle Low Register");
            // MPCL takes the full 16 bits. The "High" register below adds an 8-bit MPCH, so the
            // pair spans 24 bits.
            m_Register.DefineField("MPCL", 0xFFFF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x0000001A MPCHR  		Microticks per Cycle High Register 	16			MFR
            m_Register = new Register<ushort>("MPCHR", 0x00FF, 182, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Microticks per Cycle High Register");
            // Eight-bit high part to pair with MPCL above. For MPCH 0x01 and MPCL 0x2345, the
            // combined value is 0x012345.
            m_Register.DefineField("MPCH", 0xFF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x0000001E SSLR  		 Static Slot Length Register 	16			MFR, CPI
            m_Register = new Register<ushort>("SSLR", 0x00FF, 176, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Static Slot Length Register");
            m_Register.DefineField("SSL", 0xFF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000020 NSSR  		 Number of Static Slots Register 	16			MFR
            m_Register = new Register<ushort>("NSSR", 0x07FF, 142, 0x0001, m_SendMessage);
            m_Register.SetRegDescription("Number of Static Slots Register");
            // NSS is 11 bits wide (0x7FF), values 0 to 2047.
            m_Register.DefineField("NSS", 0x7FF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000022 SPLR  		Static Payload Length Register 	16			MFR
            m_Register = new Register<ushort>("SPLR", 0x007F, 144, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Static Payload Length Register");
            m_Register.DefineField("SPL", 0x7F, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000024 MSLR  		 Minislot Length Register 	16			MFR
            m_Register = new Register<ushort>("MSLR", 0x007F, 198, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Minislot Length Register");
            m_Register.DefineField("MSL", 0x7F, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000026 MSAPOR  		 Minislot Action Point Offset Register 	16			MFR
            m_Register = new Register<ushort>("MSAPOR", 0x000F, 200, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Minislot Action Point Offset Register");
            m_Register.DefineField("MSAPO", 0xF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000028 SSAPOR  		 Static Slot Action Point Offset Register 	16			MFR
            m_Register = new Register<ushort>("SSAPOR", 0x000F, 202, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Static Slot Action Point Offset Register");
            m_Register.DefineField("SSAPO", 0xF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x0000002A LDTSR  		 Latest Dynamic Transmission Start Register 	16			MFR
            m_Register = new Register<ushort>("LDTSR", 0x3FFF, 196, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Latest Dynamic Transmission Start Register");
            // LDT is 14 bits wide (0x3FFF), values 0 to 16383.
            m_Register.DefineField("LDT", 0x3FFF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x0000002C MPLDR  		 Maximum Payload Length Dynamic Register 	16			MFR
            m_Register = new Register<ushort>("MPLDR", 0x007F, 146, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Maximum Payload Length Dynamic Register");
            m_Register.DefineField("MPLD", 0x7F, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x0000002E SWCR  		 Symbol Window Configuration Register 	16			MFR
            m_Register = new Register<ushort>("SWCR", 0x3FFF, 188, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Symbol Window Configuration Register");
            m_Register.DefineField("SWC", 0x3FFF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000030 NITCR  		 Network Idle Time Configuration Register 	16			MFR
            m_Register = new Register<ushort>("NITCR", 0x3FFF, 190, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Network Idle Time Configuration Register");
            m_Register.DefineField("NITC", 0x3FFF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000032 CLR  		 Cycle Length Register 	16			MFR
            m_Register = new Register<ushort>("CLR", 0x3FFF, 178, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Cycle Length Register");
            m_Register.DefineField("CL", 0x3FFF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000034 MCLDAR  		 Maximum Cycle Length Deviation	: 16			MFR
            m_Register = new Register<ushort>("MCLDAR", 0x03FF, 184, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Maximum Cycle Length Deviation");
            // MCLDA is 10 bits wide (0x3FF), values 0 to 1023.
            m_Register.DefineField("MCLDA", 0x3FF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x000000F4 EOCR  		 External Offset Correction Register 	16			MFR
            m_Register = new Register<ushort>("EOCR", 0xFFFF, 244, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("External Offset Correction Register");
            m_Register.DefineField("EOC", 0xFFFF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x000000F6 ERCR  		 External Rate Correction Register 	16			MFR
            m_Register = new Register<ushort>("ERCR", 0xFFFF, 246, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("External Rate Correction Register");
            // Two byte-wide fields: ERC in bits 0-7 and ECR in bits 8-15. Together they give
            // 0xFFFF, the second argument.
            m_Register.DefineField("ERC", 0xFF, 0);
            m_Register.DefineField("ECR", 0xFF00, 8);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x000000F8 ECCR  		 External Correction Control Register 	16			MFR
            m_Register = new Register<ushort>("ECCR", 0xF, 248, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("External Correction Control Register");
            // Four single-bit flags in bits 0-3; their OR is the second argument 0xF.
            m_Register.DefineField("EOCE", 0x1, 0);
            m_Register.DefineField("EOCA", 0x2, 1);
            m_Register.DefineField("ERCE", 0x4, 2);
            m_Register.DefineField("ERCA", 0x8, 3);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x000000DA MOCR  		 Maximum Offset Correction Register 	16			MFR
            m_Register = new Register<ushort>("MOCR", 0xFFFF, 218, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Maximum Offset Correction Register");
            m_Register.DefineField("MOC", 0xFFFF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x000000DC MRCR  		 Maximum Rate Correction Register 	16			MFR
            m_Register = new Register<ushort>("MRCR", 0xFFFF, 220, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Maximum Rate Correction Register");
            m_Register.DefineField("MRC", 0xFFFF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x000000C0 CSMR  		 Cold Start Maximum Register 	16			MFR
            m_Register = new Register<ushort>("CSMR", 0xFFFF, 192, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Cold Start Maximum Register");
            m_Register.DefineField("CSM", 0xFFFF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x000000BA TSSLR  		 Transmit Start Sequence Length Register 	16			MFR
            m_Register = new Register<ushort>("TSSLR", 0xFFFF, 186, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Transmit Start Sequence Length Register");
            // Two byte-wide fields: TSSLT in the low byte and TSSLR in the high byte. The second
            // field shares the register's name.
            m_Register.DefineField("TSSLT", 0xFF, 0);
            m_Register.DefineField("TSSLR", 0xFF00, 8);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x0000003E NMVLR  		 Network Management Vector Length Register 	16			MFR, CPI
            m_Register = new Register<ushort>("NMVLR", 0x000F, 62, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Network Management Vector Length Register");
            m_Register.DefineField("NMVL", 0xF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000094 SYNCFR  		 Sync Frame Register  	16			MFR
            m_Register = new Register<ushort>("SYNCFR", 0x87FF, 148, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Sync Frame Register");
            // SYNCF takes bits 0-10 and SUP bit 15. Bits 11-14 carry no field, and 0x7FF | 0x8000
            // is the second argument 0x87FF.
            m_Register.DefineField("SYNCF", 0x7ff, 0);
            m_Register.DefineField("SUP", 0x8000, 15);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000096 SYNCHR  		 Sync Frame Header Register 	16			MFR
            m_Register = new Register<ushort>("SYNCHR", 0x07FF, 150, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Sync Frame Header Register");
            m_Register.DefineField("SYNCRC", 0x7FF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x000000AE BGTR  		 Bus Guardian Tick Register 	16			MFR
            m_Register = new Register<ushort>("BGTR", 0x001F, 174, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Bus Guardian Tick Register");
            m_Register.DefineField("BGT", 0x1F, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000038 DCR  		Delay Counter Register 	16			MFR
            m_Register = new Register<ushort>("DCR", 0xFFFF, 60, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Delay Counter Register");
            m_Register.DefineField("DC", 0xFFFF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000030 DBPCR DCR
            m_Register = new Register<ushort>("DBPCR", 0x00FF, 56, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Debug Port Control Register");
            m_Register.DefineField("CNTRL", 0xFF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x000000E0 SOCCTR  		Start of Offset Correction Cycle Time 	: 16			MFR
            m_Register = new Register<ushort>("SOCCTR", 0x3FFF, 224, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Start of Offset Correction Cycle Time");
            m_Register.DefineField("SOCCT", 0x3FFF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x000000AA IDLR  		 Idle Detection Length Register 	16			MFR
            m_Register = new Register<ushort>("IDLR", 0x000F, 170, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Idle Detection Length Register");
            m_Register.DefineField("IDL", 0xF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000084 SWCTRLR  		 Symbol Window Control Register 	16			MFR
            m_Register = new Register<ushort>("SWCTRLR", 0x0060, 132, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Symbol Window Control Register");
            // Only bits 5 and 6 carry fields here, and 0x0060 is exactly those two bits.
            m_Register.DefineField("CHA", 0x20, 5);
            m_Register.DefineField("CHB", 0x40, 6);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x0000008A WMCTRLR  		 Wakeup Mechanism Control Register 	16			MFR
            m_Register = new Register<ushort>("WMCTRLR", 0x007F, 138, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Wakeup Mechanism Control Register");
            // CNT is five bits (0x1F, values 0 to 31) below the channel bits 5 and 6. 0x1F | 0x60
            // gives the second argument 0x7F.
            m_Register.DefineField("CNT", 0x1F, 0);
            m_Register.DefineField("CHA", 0x20, 5);
            m_Register.DefineField("CHB", 0x40, 6);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x000000EA WUSTXIR  		 Wakeup Symbol TX Idle Register 	16			MFR
            m_Register = new Register<ushort>("WUSTXIR", 0xFF, 234, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Wakeup Symbol TX Idle Register");
            m_Register.DefineField("CNT", 0xFF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x000000EC WUSTXLR  		 Wakeup Symbol TX Low Register 	16			MFR
            m_Register = new Register<ushort>("WUSTXLR", 0x3F, 236, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Wakeup Symbol TX Low Register");
            m_Register.DefineField("CNT", 0x3F, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x000000D6 LNLR  		 Listen timeout with Noise Length Register 	16			MFR
            m_Register = new Register<ushort>("LNLR", 0x001F, 214, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Listen timeout with Noise Length Register");
            m_Register.DefineField("CNT", 0x1F, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //Add
            //0x0000000C PSR0  		 Protocol State Register 0 	16			MFR
            //0x0000000E PSR1  		 Protocol State Register 1 	16			MFR, CPI
            //0x00000010 PSR2  		 Protocol State Register 2 	16			MFR, CPI
            //0x00000012 PSR3  		 Protocol State Register 3 	16			MFR, CPI
            //Alternative
            //0x0000000c PSR			 Protocol State Register    16
            m_Register = new Register<ushort>("PSR", 0x0000, 12, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Protocol State Register");
            // PS is five bits wide (0x001F), values 0 to 31.
            m_Register.DefineField("PS", 0x001f, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //Add
            //0x00000014 CCVR0  		Current Cycle Counter Value Register 0 	16			MFR, CPI
            //0x00000016 CCVR1  		 Current Cycle Counter Value Register 1 	16			MFR, CPI
            //0x00000018 CCVR2  		 Current Cycle Counter Value Register 2 	16			MFR, CPI
            //0x0000001A CCVR3  		 Current Cycle Counter Value Register 3 	16			MFR, CPI
            //Alternative
            //0x00000018 CCVR			Current Cycle Counter Value Register 	16			MFR, CPI
            m_Register = new Register<ushort>("CCCVR", 0x0000, 10, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Current Cycle Counter Value Register");
            // CCCV is six bits wide (0x3F), values 0 to 63.
            m_Register.DefineField("CCCV", 0x3F, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //Add
            //0x0000001C CMCVR0       Current Macrotick Counter Value Register 0 	16			MFR, CPI
            //0x0000001E CMCVR1       Current Macrotick Counter Value Register 1 	16			MFR, CPI
            //0x00000020 CMCVR2       Current Macrotick Counter Value Register 2 	16			MFR, CPI
            //0x00000022 CMCVR3       Current Macrotick Counter Value Register 3 	16			MFR, CPI
            //Alternative
            //0x0000001c CMCVR        Current Macrotick Counter Value Register 	16			MFR, CPI
            m_Register = new Register<ushort>("CMCVR", 0x0000, 8, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Current Macrotick Counter Value Register");
            // CMCV is 14 bits wide (0x3FFF), values 0 to 16383.
            m_Register.DefineField("CMCV", 0x3fff, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x0000032C OCVR  		 Offset Correction Value Register 	16			MFR
            m_Register = new Register<ushort>("OCVR", 0x0000, 812, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Offset Correction Value Register");
            m_Register.DefineField("OCV", 0xffff, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x0000032A RCVR  		 Rate Correction Value Register 	16			MFR
            m_Register = new Register<ushort>("RCVR", 0x0000, 810, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Rate Correction Value Register");
            m_Register.DefineField("RCV", 0xffff, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //Add
            //0x00000040 GNMV0R  		Global Network Management Vector 0 Register 	16			MFR, CPI
            //0x00000042 GNMV1R  		Global Network Management Vector 1 Register 	16			MFR, CPI
            //0x00000044 GNMV2R  		 Global Network Management Vector 2 Register 	16			MFR, CPI
            //0x00000046 GNMV3R  		 Global Network Management Vector 3 Register 	16			MFR, CPI
            //0x00000048 GNMV4R  		Global Network Management Vector 4 Register 	16			MFR, CPI
            //0x0000004A GNMV5R  		Global Network Management Vector 5 Register 	16			MFR, CPI
            //Alternative
            //0x00000040 GNMV0R  		 Global Network Management Vector  Register 	16			MFR, CPI
            for (int i = 0; i <= 5; i++)
            {
                // Six vectors at 64, 66, up to 74. The index both names the register and sets its
                // offset: i = 3 gives "GNMV3R" at 70.
                m_Register = new Register<ushort>("GNMV" + i + "R", 0x0000, Convert.ToUInt16(64 + (i * 2)), 0x00000, m_SendMessage);
                m_Register.SetRegDescription("Global Network Management Vector " + i + " Register");
                m_Register.DefineField("GNMV", 0xffff, 0);

                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }

            //0x00000086 SWSAR  		 Symbol Window Status channel A Register 	16			MFR
            m_Register = new Register<ushort>("SWSAR", 0x0000, 134, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Symbol Window Status channel A Register");
            // Ten single-bit flags in bits 0-9. SWSBR repeats this layout field for field.
            m_Register.DefineField("TXCON", 0x1, 0);
            m_Register.DefineField("BVIOL", 0x2, 1);
            m_Register.DefineField("CERR", 0x4, 2);
            m_Register.DefineField("SERR", 0x8, 3);
            m_Register.DefineField("SUPF", 0x10, 4);
            m_Register.DefineField("NULLF", 0x20, 5);
            m_Register.DefineField("SYNCF", 0x40, 6);
            m_Register.DefineField("VCE", 0x80, 7);
            m_Register.DefineField("CH", 0x100, 8);
            m_Register.DefineField("SYMB", 0x200, 9);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000088 SWSBR  		 Symbol Window Status channel B Register 	16			MFR
            m_Register = new Register<ushort>("SWSBR", 0x0000, 136, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Symbol Window Status channel B Register");
            m_Register.DefineField("TXCON", 0x1, 0);
            m_Register.DefineField("BVIOL", 0x2, 1);
            m_Register.DefineField("CERR", 0x4, 2);
            m_Register.DefineField("SERR", 0x8, 3);
            m_Register.DefineField("SUPF", 0x10, 4);
            m_Register.DefineField("NULLF", 0x20, 5);
            m_Register.DefineField("SYNCF", 0x40, 6);
            m_Register.DefineField("VCE", 0x80, 7);
            m_Register.DefineField("CH", 0x100, 8);
            m_Register.DefineField("SYMB", 0x200, 9);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x0000003A BGSR  		 Bus Guardian Status Register 	16			MFR
            m_Register = new Register<ushort>("BGSR", 0x0000, 58, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Bus Guardian Status Register");
            m_Register.DefineField("BGRR", 0x1, 0);
            // BGSME spans bits 1 and 2 (mask 0x6), hence the shift of 1 and values 0 to 3.
            m_Register.DefineField("BGSME", 0x6, 1);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000016 SIER  		 Startup Interrupt Enable Register 	16			MFR
            m_Register = new Register<ushort>("SIER", 0xf, 22, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Startup Interrupt Enable Register");
            // Four single-bit enables in bits 0-3, at the same positions as the flags in SISR.
            m_Register.DefineField("CDSTMIE", 0x1, 0);
            m_Register.DefineField("PLFIE", 0x2, 1);
            m_Register.DefineField("CDSTPNIE", 0x4, 2);
            m_Register.DefineField("CDSTPNSIE", 0x8, 3);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x000000CC MOCWCFR  		 Maximum Odd Cycles Without Clock Correction Fatal Register 	16			MFR
            m_Register = new Register<ushort>("MOCWCFR", 0xffff, 204, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Maximum Odd Cycles Without Clock Correction Fatal Register");
            m_Register.DefineField("MCWCF", 0xffff, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x000000D8 MOCWCPR  		 Maximum Odd Cycles Without Clock correction Passive Register 	16			MFR
            m_Register = new Register<ushort>("MOCWCPR", 0xffff, 216, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Maximum Odd Cycles Without Clock correction Passive Register");
            m_Register.DefineField("MCWCP", 0xffff, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000014 IER0  		 Interrupt Enable Register 0 	16			MFR
            m_Register = new Register<ushort>("IER0", 0xffff, 20, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Interrupt Enable Register 0");
            // Sixteen single-bit enables, one per bit. ISR0 uses the same positions, from
            // RXIE/RXIF at bit 0 to FATALIE/FATAL at bit 15.
            m_Register.DefineField("RXIE", 0x0001, 0);
            m_Register.DefineField("TXIE", 0x0002, 1);
            m_Register.DefineField("CHIERRIE", 0x0004, 2);
            m_Register.DefineField("RFNEIE", 0x0008, 3);
            m_Register.DefineField("RFOIE", 0x0010, 4);
            m_Register.DefineField("CYCIE", 0x0020, 5);
            m_Register.DefineField("TIF0IE", 0x0040, 6);
            m_Register.DefineField("TIF1IE", 0x0080, 7);
            m_Register.DefineField("MOCEIE", 0x0100, 8);
            m_Register.DefineField("BGSIE", 0x0200, 9);
            m_Register.DefineField("SSINTIE", 0x0400, 10);
            m_Register.DefineField("MRCEIE", 0x0800, 11);
            m_Register.DefineField("EHLCIE", 0x1000, 12);
            m_Register.DefineField("MAXSYNCIE", 0x2000, 13);
            m_Register.DefineField("CCLRIE", 0x4000, 14);
            m_Register.DefineField("FATALIE", 0x8000, 15);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //Optional
            //0x0000003C SSS0R  		 Slot Status Selection 0 Register 	16			MFR
            //0x0000003E SSS1R  		 Slot Status Selection 1 Register 	16			MFR
            //0x00000040 SSS2R  		 Slot Status Selection 2 Register 	16			MFR
            //0x00000042 SSS3R  		 Slot Status Selection 3 Register 	16			MFR
            //Alternative
            //0x0000006C SSS0R  		 Slot Status Selection 0 Register 	16			MFR
            for (int i = 0; i <= 3; i++)
            {
                // Four registers at 108 to 114, each with an 11-bit ID (0x7FF, values 0 to 2047).
                m_Register = new Register<ushort>("SSS" + i + "R", 0x7FF, Convert.ToUInt16(108 + i * 2), 0x000, m_SendMessage);
                m_Register.SetRegDescription("Slot Status Selection " + i + " Register");
                m_Register.DefineField("ID", 0x7FF, 0);

                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }
            //Optional
            //0x0000004C SSC0R  		 Slot Status Counter 0 Register 	16			MFR
            //0x0000004E SSC1R  		 Slot Status Counter 1 Register 	16			MFR
            //0x00000050 SSC2R  		 Slot Status Counter 2 Register 	16			MFR
            //0x00000052 SSC3R  		 Slot Status Counter 3 Register 	16			MFR
            //0x00000054 SSC4R  		 Slot Status Counter 4 Register 	16			MFR
            //0x00000056 SSC5R  		 Slot Status Counter 5 Register 	16			MFR
            //0x00000058 SSC6R  		 Slot Status Counter 6 Register 	16			MFR
            //0x0000005A SSC7R  		 Slot Status Counter 7 Register 	16			MFR
            //Alternative
            //0x0000004C SSC0R 		Slot Status Counter 0 Register 	16			MFR
            for (int i = 0; i <= 7; i++)
            {
                // Eight counters at 76 to 90, directly after GNMV5R at 74 and before the SSCC
                // block at 92.
                m_Register = new Register<ushort>("SSC" + i + "R", 0x0000, Convert.ToUInt16(76 + i * 2), 0x00000, m_SendMessage);
                m_Register.SetRegDescription("Slot Status Counter " + i + " Register");
                m_Register.DefineField("CNT", 0xffff, 0);

                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }
            //Optional
            //0x0000005C SSCC0R  		Slot Status Counter Condition 0 Register 	16			MFR
            //0x0000005E SSCC1R  		 Slot Status Counter Condition 1 Register 	16			MFR
            //0x00000060 SSCC2R  		 Slot Status Counter Condition 2 Register 	16			MFR
            //0x00000062 SSCC3R  		 Slot Status Counter Condition 3 Register 	16			MFR
            //0x00000064 SSCC4R 		Slot Status Counter Condition 4 Register 	16			MFR
            //0x00000066 SSCC5R  		 Slot Status Counter Condition 5 Register 	16			MFR
            //0x00000068 SSCC6R  		 Slot Status Counter Condition 6 Register 	16			MFR
            //0x0000006A SSCC7R  		 Slot Status Counter Condition 7 Register 	16			MFR
            //Alternative
            //0x0000005C SSCC0R  		Slot Status Counter Condition 0 Register 	16			MFR
            for (int i = 0; i <= 7; i++)
            {
                // Eight registers at 92 to 106, ending one word below SSS0R at 108.
                m_Register = new Register<ushort>("SSCC" + i + "R", 0x7ff, Convert.ToUInt16(92 + i * 2), 0x00000, m_SendMessage);
                m_Register.SetRegDescription("Slot Status Counter Condition " + i + " Register");
                // SSCM is four bits wide (0x0F) and holds 0 to 15.
                m_Register.DefineField("SSCM", 0x0F, 0);
                m_Register.DefineField("SUPFS", 0x10, 4);
                m_Register.DefineField("NULLFS", 0x20, 5);
                m_Register.DefineField("SYNCFS", 0x40, 6);
                m_Register.DefineField("VCES", 0x80, 7);
                m_Register.DefineField("MULTCYC", 0x100, 8);
                // CHCFG covers bits 9 and 10 (0x600). With SSCM and the single-bit flags, the
                // masks together cover 0x7FF, the same value as the second argument.
                m_Register.DefineField("CHCFG", 0x600, 9);

                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }
            //0x00000028 SSCIR  		 Slot Status Counter Incrementation Register 	16			MFR
            m_Register = new Register<ushort>("SSCIR", 0xff, 40, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Slot Status Counter Incrementation Register");
            m_Register.DefineField("SSCIR", 0xff, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);


            //0x0000002A SSCIMR  		 Slot Status Counter Interrupt Mask Register 	16			MFR
            m_Register = new Register<ushort>("SSCIMR", 0xff, 42, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Slot Status Counter Interrupt Mask Register");
            m_Register.DefineField("SSCIMR", 0xff, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);


            //0x00000024 RBIVECR  		 Receive Buffer Interrupt Vector Register 	16			MFR
            m_Register = new Register<ushort>("RBIVECR", 0x3F, 36, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Receive Buffer Interrupt Vector Register");
            m_Register.DefineField("RBIVEC", 0x3F, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000026 TBIVECR  		 Transmit Buffer Interrupt Vector Register 	16			MFR
            m_Register = new Register<ushort>("TBIVECR", 0x3F, 38, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Transmit Buffer Interrupt Vector Register");
            m_Register.DefineField("TBIVEC", 0x3F, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000012 CHIER  		 CHI Error Register 	16			MFR
            m_Register = new Register<ushort>("CHIER", 0xFFDB, 18, 0x0, m_SendMessage);
            m_Register.SetRegDescription("CHI Error Register");
            // The second argument 0xFFDB equals the OR of the field masks below. Bits 2 and 5
            // carry no field in this register.
            m_Register.DefineField("FLE", 0x1, 0);
            m_Register.DefineField("IRE", 0x2, 1);
            m_Register.DefineField("BB", 0x8, 3);
            m_Register.DefineField("CCPBLE", 0x0010, 4);
            m_Register.DefineField("RBLE", 0x0040, 6);
            m_Register.DefineField("TBLE", 0x0080, 7);
            m_Register.DefineField("FBLE", 0x0100, 8);
            m_Register.DefineField("EFLE", 0x0200, 9);
            m_Register.DefineField("BULE", 0x0400, 10);
            m_Register.DefineField("MDPLE", 0x0800, 11);
            m_Register.DefineField("SPLME", 0x1000, 12);
            m_Register.DefineField("NMEFTS", 0x2000, 13);
            m_Register.DefineField("NMENF", 0x4000, 14);
            m_Register.DefineField("ILLADR", 0x8000, 15);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x0000032A CCFCR  		 Clock Correction Failed Counter Register 	16			MFR
            m_Register = new Register<ushort>("CCFCR", 0x0, 806, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Clock Correction Failed Counter Register");
            // OWCC is four bits wide, values 0 to 15.
            m_Register.DefineField("OWCC", 0xf, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x0000032C EHLR  		 Error Handling Level Register 	16			MFR
            m_Register = new Register<ushort>("EHLR", 0x0, 808, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Error Handling Level Register");
            // EHL is two bits wide, values 0 to 3.
            m_Register.DefineField("EHL", 0x3, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000010 ISR0  		 Interrupt Status Register 0 	16			MFR
            m_Register = new Register<ushort>("ISR0", 0xffff, 14, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Interrupt Status Register 0");
            // Each flag sits at the same bit as its enable in IER0, e.g. MOCE and MOCEIE at bit 8.
            m_Register.DefineField("RXIF", 0x0001, 0);
            m_Register.DefineField("TXIF", 0x0002, 1);
            m_Register.DefineField("CHIERRIF", 0x0004, 2);
            m_Register.DefineField("RFNEIF", 0x0008, 3);
            m_Register.DefineField("RFOIF", 0x0010, 4);
            m_Register.DefineField("CYCIF", 0x0020, 5);
            m_Register.DefineField("TIF0", 0x0040, 6);
            m_Register.DefineField("TIF1", 0x0080, 7);
            m_Register.DefineField("MOCE", 0x0100, 8);
            m_Register.DefineField("BGS", 0x0200, 9);
            m_Register.DefineField("SSINT", 0x0400, 10);
            m_Register.DefineField("MRCE", 0x0800, 11);
            m_Register.DefineField("EHLC", 0x1000, 12);
            m_Register.DefineField("MAXSYNC", 0x2000, 13);
            m_Register.DefineField("CCLR", 0x4000, 14);
            m_Register.DefineField("FATAL", 0x8000, 15);
            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000012 SISR  		 Startup Interrupt Status Register 	16			MFR
            m_Register = new Register<ushort>("SISR", 0xf, 16, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Startup Interrupt Status Register");
            // Bit positions mirror SIER: CDSTMIF at bit 0 matches CDSTMIE at bit 0, up to
            // CDSTPNSIF at bit 3.
            m_Register.DefineField("CDSTMIF", 0x1, 0);
            m_Register.DefineField("PLFIF", 0x2, 1);
            m_Register.DefineField("CDSTPNIF", 0x4, 2);
            m_Register.DefineField("CDSTPNSIF", 0x8, 3);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //Optional
            //0x00000068 SS0R  	 Slot Status 0 Register 	16			MFR
            //0x0000006A SS1R  	 Slot Status 1 Register 	16			MFR
            //0x0000006C SS2R  	 Slot Status 2 Register 	16			MFR
            //0x0000006E SS3R  	 Slot Status 3 Register 	16			MFR
            //Alternative
            //0x00000074 SS0R  	 Slot Status 0 Register 	16			MFR
            for (int i = 0; i <= 7; i++)
            {
                // The loop runs i = 0 to 7, giving eight registers at 116 to 130, one word below
                // SWCTRLR at 132.
                m_Register = new Register<ushort>("SS" + i + "R", 0x0000, Convert.ToUInt16(116 + i * 2), 0x0000, m_SendMessage);
                m_Register.SetRegDescription("Slot Status " + i + " Register");
                // The low byte carries the channel A flags and the high byte the channel B flags
                // in the same order. Each B mask is its A mask shifted left by 8, e.g. VCE_A
                // 0x0080 and VCE_B 0x8000.
                m_Register.DefineField("TXCON_A", 0x0001, 0);
                m_Register.DefineField("BVIOL_A", 0x0002, 1);
                m_Register.DefineField("CERR_A", 0x0004, 2);
                m_Register.DefineField("SERR_A", 0x0008, 3);
                m_Register.DefineField("SUPF_A", 0x0010, 4);
                m_Register.DefineField("NULLF_A", 0x0020, 5);
                m_Register.DefineField("SYNCF_A", 0x0040, 6);
                m_Register.DefineField("VCE_A", 0x0080, 7);
                m_Register.DefineField("TXCON_B", 0x0100, 8);
                m_Register.DefineField("BVIOL_B", 0x0200, 9);
                m_Register.DefineField("CERR_B", 0x0400, 10);
                m_Register.DefineField("SERR_B", 0x0800, 11);
                m_Register.DefineField("SUPF_B", 0x1000, 12);
                m_Register.DefineField("NULLF_B", 0x2000, 13);
                m_Register.DefineField("SYNCF_B", 0x4000, 14);
                m_Register.DefineField("VCE_B", 0x8000, 15);

                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }

            //Optional
            //0x000003E0 OSFID0R  		 Odd Sync Frame ID 0 Register 	8 MFR
            //0x000003E2 OSFID1R  		 Odd Sync Frame ID 1 Register 	8 MFR
            //0x000003E4 OSFID2R  		 Odd Sync Frame ID 2 Register 	8 MFR
            //0x000003E6 OSFID3R  		 Odd Sync Frame ID 3 Register 	8 MFR
            //0x000003E8 OSFID4R  		 Odd Sync Frame ID 4 Register 	8 MFR
            //0x000003EA OSFID5R  		 Odd Sync Frame ID 5 Register 	8 MFR
            //0x000003EC OSFID6R  		 Odd Sync Frame ID 6 Register 	8 MFR
            //0x000003EE OSFID7R  		 Odd Sync Frame ID 7 Register 	8 MFR
            //0x000003F0 OSFID8R  		 Odd SyncFrame ID 8 Register 	8 MFR
            //0x000003F2 OSFID9R  		 Odd Sync Frame ID 9 Register 	8 MFR
            //0x000003F4 OSFID10R  		 Odd SyncFrame ID 10 Register 	8 MFR
            //0x000003F6 OSFID11R  		 Odd SyncFrame ID 11 Register 	8 MFR
            //0x000003F8 OSFID12R  		 Odd SyncFrame ID 12 Register 	8 MFR
            //0x000003FA OSFID13R  		 Odd SyncFrame ID 13 Register 	8 MFR
            //0x000003FC OSFID14R  		 Odd SyncFrame ID 14 Register 	8 MFR
            //0x000003FE OSFID15R  		 Odd SyncFrame ID 15 Register 	8 MFR
            //Alternative
            //0x000003e0 OSFID0R  		 Odd Sync Frame ID 0 Register 	8 MFR
            for (int i = 0; i <= 15; i++)
            {
                // Sixteen registers at 992 to 1022; the last is one word below the first hidden
                // buffer at 1024.
                m_Register = new Register<ushort>("OSFID" + i + "R", 0x0000, Convert.ToUInt16(992 + i * 2), 0x0000, m_SendMessage);
                m_Register.SetRegDescription("Odd Sync Frame ID " + i + " Register");
                m_Register.DefineField("ID", 0x7FF, 0);

                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }
            //Optional
            //0x000003C0 ESFID0R  		 Even Sync ID 0 Register 	8 MFR
            //0x000003C2 ESFID1R  		 Even Sync ID 1 Register 	8 MFR
            //0x000003C4 ESFID2R  		 Even Sync ID 2 Register 	8 MFR
            //0x000003C6 ESFID3R  		 Even Sync ID 3 Register 	8 MFR
            //0x000003C8 ESFID4R  		 Even Sync ID 4 Register 	8 MFR
            //0x000003CA ESFID5R  		 Even Sync ID 5 Register 	8 MFR
            //0x000003CC ESFID6R  		 Even Sync ID 6 Register 	8 MFR
            //0x000003CE ESFID7R  		 Even Sync ID 7 Register 	8 MFR
            //0x000003D0 ESFID8R  		 Even Sync ID 8 Register 	8 MFR
            //0x000003D2 ESFID9R  		 Even Sync ID 9 Register 	8 MFR
            //0x000003D4 ESFID10R  		 Even Sync ID 10 Register 	8 MFR
            //0x000003D6 ESFID11R  		 Even Sync ID 11 Register 	8 MFR
            //0x000003D8 ESFID12R  		 Even Sync ID 12 Register 	8 MFR
            //0x000003DA ESFID13R  		 Even Sync ID 13 Register 	8 MFR
            //0x000003DC ESFID14R  		 Even Sync ID 14 Register 	8 MFR
            //0x000003DE ESFID15R  		 Even Sync ID 15 Register 	8 MFR
            //Alternative
            //0x000003C0 ESFID0R  		 Even Sync ID Register 	8 MFR
            for (int i = 0; i <= 15; i++)
            {
                // ESFID0R to ESFID15R take 896 to 926, filling the gap between the EMB and OMA
                // blocks.
                m_Register = new Register<ushort>("ESFID" + i + "R", 0x0000, Convert.ToUInt16(896 + i * 2), 0x0000, m_SendMessage);
                m_Register.SetRegDescription("Even Sync ID " + i + " Register");
                m_Register.DefineField("ID", 0x7FF, 0);

                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }
            //Optional
            //0x000003A0 OMA0R  		 Odd Measurement channel A 0 Register 	8 MFR
            //0x000003A2 OMA1R  		 Odd Measurement channel A 1 Register 	8 MFR
            //0x000003A4 OMA2R  		 Odd Measurement channel A 2 Register 	8 MFR
            //0x000003A6 OMA3R  		 Odd Measurement channel A 3 Register 	8 MFR
            //0x000003A8 OMA4R  		 Odd Measurement channel A 4 Register 	8 MFR
            //0x000003AA OMA5R  		Odd Measurement channel A 5 Register 	8 MFR
            //0x000003AC OMA6R  		 Odd Measurement channel A 6 Register 	8 MFR
            //0x000003AE OMA7R  		 Odd Measurement channel A 7 Register 	8 MFR
            //0x000003B0 OMA8R  		 Odd Measurement channel A 8 Register 	8 MFR
            //0x000003B2 OMA9R  		 Odd Measurement channel A 9 Register 	8 MFR
            //0x000003B4 OMA10R  		 Odd Measurement channel A 10 Register 	8 MFR
            //0x000003B6 OMA11R  		 Odd Measurement channel A 11 Register 	8 MFR
            //0x000003B8 OMA12R  		 Odd Measurement channel A 12 Register 	8 MFR
            //0x000003BA OMA13R  		Odd Measurement channel A 13 Register 	8 MFR
            //0x000003BC OMA14R  		 Odd Measurement channel A 14 Register 	8 MFR
            //0x000003BE OMA15R  		Odd Measurement channel A 15 Register 	8 MFR
            //Alternative
            //0x000003a0 OMA0R  		 Odd Measurement channel A Register 	8 MFR
            for (int i = 0; i <= 15; i++)
            {
                // OMA0R to OMA15R take 928 to 958.
                m_Register = new Register<ushort>("OMA" + i + "R", 0x0000, Convert.ToUInt16(928 + i * 2), 0x0000, m_SendMessage);
                m_Register.SetRegDescription("Odd Measurement channel A " + i + " Register");
                m_Register.DefineField("OMA", 0xFFFF, 0);

                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }
            //Optional
            //0x000003E0 OMB0R  		 Odd Measurement channel B 0 Register 	8 MFR
            //0x000003E2 OMB1R  		 Odd Measurement channel B 1 Register 	8 MFR
            //0x000003E4 OMB2R  		 Odd Measurement channel B 2 Register 	8 MFR
            //0x000003E6 OMB3R  		 Odd Measurement channel B 3 Register 	8 MFR
            //0x000003E8 OMB4R  		 Odd Measurement channel B 4 Register 	8 MFR
            //0x000003EA OMB5R  		 Odd Measurement channel B 5 Register 	8 MFR
            //0x000003EC OMB6R  		 Odd Measurement channel B 6 Register 	8 MFR
            //0x000003EE OMB7R  		 Odd Measurement channel B 7 Register 	8 MFR
            //0x000003F0 OMB8R  		 Odd Measurement channel B 8 Register 	8 MFR
            //0x000003F2 OMB9R  		 Odd Measurement channel B 9 Register 	8 MFR
            //0x000003F4 OMB10R  		 Odd Measurement channel B 10 Register 	8 MFR
            //0x000003F6 OMB11R  		 Odd Measurement channel B 11 Register 	8 MFR
            //0x000003F8 OMB12R  		 Odd Measurement channel B 12 Register 	8 MFR
            //0x000003FA OMB13R  		 Odd Measurement channel B 13 Register 	8 MFR
            //0x000003FC OMB14R  		 Odd Measurement channel B 14 Register 	8 MFR
            //0x000003FE OMB15R  		 Odd Measurement channel B 15 Register 	8 MFR
            //Alternative
            //0x000003C0 OMB0R  		Odd Measurement channel B 0 Register 	8 MFR
            for (int i = 0; i <= 15; i++)
            {
                // OMB0R to OMB15R take 960 to 990, ending one word below OSFID0R at 992.
                m_Register = new Register<ushort>("OMB" + i + "R", 0x0000, Convert.ToUInt16(960 + i * 2), 0x0000, m_SendMessage);
                m_Register.SetRegDescription("Odd Measurement channel B " + i + " Register");
                m_Register.DefineField("OMB", 0xFFFF, 0);

                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }
            //Optional
            //0x00000340 EMA0R  		 Even Measurement channel A 0 Register 	8 MFR
            //0x00000342 EMA1R  		 Even Measurement channel A 1 Register 	8 MFR
            //0x00000344 EMA2R  		 Even Measurement channel A 2 Register 	8 MFR
            //0x00000346 EMA3R  		 Even Measurement channel A 3 Register 	8 MFR
            //0x00000348 EMA4R  		 Even Measurement channel A 4 Register 	8 MFR
            //0x0000034A EMA5R  		 Even Measurement channel A 5 Register 	8 MFR
            //0x0000034C EMA6R  		 Even Measurement channel A 6 Register 	8 MFR
            //0x0000034E EMA7R  		 Even Measurement channel A 7 Register 	8 MFR
            //0x00000350 EMA8R  		 Even Measurement channel A 8 Register 	8 MFR
            //0x00000352 EMA9R  		 Even Measurement channel A 9 Register 	8 MFR
            //0x00000354 EMA10R  		 Even Measurement channel A 10 Register 	8 MFR
            //0x00000356 EMA11R  		 Even Measurement channel A 11 Register 	8 MFR
            //0x00000358 EMA12R  		 Even Measurement channel A 12 Register 	8 MFR
            //0x0000035A EMA13R  		 Even Measurement channel A 13 Register 	8 MFR
            //0x0000035C EMA14R  		 Even Measurement channel A 14 Register 	8 MFR
            //0x0000035E EMA15R  		 Even Measurement channel A 15 Register 	8 MFR
            //Alternative
            //0x00000340 EMA0R  		 Even Measurement channel A 0 Register 	8 MFR
            for (int i = 0; i <= 15; i++)
            {
                // The six 16-register loops for measurement values and sync IDs tile one range
                // without gaps. The blocks are EMA 832-862, EMB 864-894, ESFID 896-926, OMA
                // 928-958, OMB 960-990 and OSFID 992-1022. Each is 32 bytes long, and the range
                // ends one word below the hidden buffers at 1024.
                m_Register = new Register<ushort>("EMA" + i + "R", 0x0000, Convert.ToUInt16(832 + i * 2), 0x0000, m_SendMessage);
                m_Register.SetRegDescription("Even Measurement channel A " + i + " Register");
                m_Register.DefineField("EMA", 0xFFFF, 0);

                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }
            //Optional
            //0x00000360 EMB0R  		 Even Measurement channel B 0 Register 	8 MFR
            //0x00000362 EMB1R  		 Even Measurement channel B 1 Register 	8 MFR
            //0x00000364 EMB2R  		 Even Measurement channel B 2 Register 	8 MFR
            //0x00000366 EMB3R  		 Even Measurement channel B 3 Register 	8 MFR
            //0x00000368 EMB4R  		 Even Measurement channel B 4 Register 	8 MFR
            //0x0000036A EMB5R  		 Even Measurement channel B 5 Register 	8 MFR
            //0x0000036C EMB6R  		 Even Measurement channel B 6 Register 	8 MFR
            //0x0000036E EMB7R  		 Even Measurement channel B 7 Register 	8 MFR
            //0x00000370 EMB8R  		 Even Measurement channel B 8 Register 	8 MFR
            //0x00000372 EMB9R  		 Even Measurement channel B 9 Register 	8 MFR
            //0x00000374 EMB10R  		 Even Measurement channel B 10 Register 	8 MFR
            //0x00000376 EMB11R  		 Even Measurement channel B 11 Register 	8 MFR
            //0x00000378 EMB12R  		 Even Measurement channel B 12 Register 	8 MFR
            //0x0000037A EMB13R  		 Even Measurement channel B 13 Register 	8 MFR
            //0x0000037C EMB14R  		 Even Measurement channel B 14 Register 	8 MFR
            //0x0000037E EMB15R  		 Even Measurement channel B 15 Register 	8 MFR
            //Alternative
            //0x00000360 EMB0R  		 Even Measurement channel B 0 Register 	8 MFR
            for (int i = 0; i <= 15; i++)
            {
                // EMB0R to EMB15R take 864 to 894, directly after EMA15R at 862.
                m_Register = new Register<ushort>("EMB" + i + "R", 0x0000, Convert.ToUInt16(864 + i * 2), 0x0000, m_SendMessage);
                m_Register.SetRegDescription("Even Measurement channel B " + i + " Register");
                m_Register.DefineField("EMB", 0xFFFF, 0);

                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }
            //0x0000033C EMCR  		 Even Measurement Counter Register 	8 MFR
            m_Register = new Register<ushort>("EMCR", 0x0000, 828, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Even Measurement Counter Register");
            // EMC is four bits wide, values 0 to 15; OMCR below has the same width.
            m_Register.DefineField("EMC", 0xF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x0000033E OMCR  		 Odd Measurement Counter 	8 MFR
            m_Register = new Register<ushort>("OMCR", 0x0000, 830, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Odd Measurement Counter");
            m_Register.DefineField("OMC", 0xF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000018 FSIZR  		 FIFO Size Register 	16			
            m_Register = new Register<ushort>("FSIZR", 0x3f, 24, 0x0, m_SendMessage);
            m_Register.SetRegDescription("FIFO Size Register");
            m_Register.DefineField("FSIZ", 0x3F, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //CHI Buffers
            //0x00000200 - 0x000002EE CHIBUFFS 
            //Message Buffer Control, Configuration and Status Rgister BUFCSxR

            //Alternative
            //0x00000200 BUFCSxR
            for (int i = 0; i <= 58; i++)
            {
                // 59 control registers at 512, 516, up to 744. The second argument 0xFF4D equals
                // the OR of the twelve field masks below: 0x4D from bits 0, 2, 3 and 6, plus
                // 0xFF00 from bits 8-15.
                m_Register = new Register<ushort>("BUFCS" + i + "R", 0xff4d, Convert.ToUInt16(512 + i * 4), 0x0000, m_SendMessage);
                m_Register.SetRegDescription("Message Buffer Control, Configuration and Status " + i + " Register");

                m_Register.DefineField("CFG", 0x0001, 0);
                m_Register.DefineField("IFLG", 0x0004, 2);
                m_Register.DefineField("IENA", 0x0008, 3);
                m_Register.DefineField("LOCK", 0x0040, 6);
                m_Register.DefineField("BUFCMT", 0x0100, 8);
                m_Register.DefineField("CHA", 0x0200, 9);
                m_Register.DefineField("CHB", 0x0400, 10);
                m_Register.DefineField("DATUPD", 0x0800, 11);
                m_Register.DefineField("BT", 0x1000, 12);
                m_Register.DefineField("CCFE", 0x2000, 13);
                m_Register.DefineField("TT", 0x4000, 14);
                m_Register.DefineField("VALID", 0x8000, 15);
                // Names such as "BUFCS10R" come from unpadded decimal indices, so a lookup for
                // buffer 5 must use "BUFCS5R", not "BUFCS05R".
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }

            //0x0000055E ATBFRID  		Active Transmit Buffer Frame ID Register 	18/16			MFR
            m_Register = new Register<ushort>("ATBFRID", 0xC7FF, 384, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Active Transmit Buffer Frame ID Register");
            // ID takes bits 0-10 (0 to 2047). The five single-bit flags fill bits 11-15.
            m_Register.DefineField("ID", 0x7FF, 0);
            m_Register.DefineField("STARTUP", 0x0800, 11);
            m_Register.DefineField("SYNC", 0x1000, 12);
            m_Register.DefineField("NFI", 0x2000, 13);
            m_Register.DefineField("PP", 0x4000, 14);
            m_Register.DefineField("R", 0x8000, 15);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000562 ATBCCPLR  		 Active Transmit Buffer Cycle Counter and Payload Length Register 	18/16			MFR
            m_Register = new Register<ushort>("ATBCCPLR", 0x7F, 386, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Active Transmit Buffer Cycle Counter and Payload Length Register");
            m_Register.DefineField("LEN", 0x7F, 0);
            // CYCL_CNT spans bits 8-13 (0x3F00), values 0 to 63. Field names are matched as
            // written: this register spells it with an underscore, while ARBCCPLR and AFBCCPLR
            // spell it "CYCL-CNT".
            m_Register.DefineField("CYCL_CNT", 0x3F00, 8);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000564 ATBCRCR  		Active Transmit Buffer Header CRC Register 	18/16			MFR
            m_Register = new Register<ushort>("ATBCRCR", 0x7ff, 388, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Active Transmit Buffer Header CRC Register");
            m_Register.DefineField("HCRC", 0x7FF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000566 ATBDATA0R  		Active Transmit Buffer Data 0 Register 	18/16			MFR
            //...        ...                ...                                                

            //0x00000584 ATBDATA15R  		 Active Transmit Buffer Data 15 Register 	18/16			MFR	

            //Alternative
            //0x00000566 ATBDATA0R  		 Active Transmit Buffer Data 0 Register 	18/16			MFR
            for (int i = 0; i <= 15; i++)
            {
                // Sixteen words at 390 to 420, between ATBCRCR at 388 and ATBMBSSVR at 422.
                // ATBDATA3R, for example, holds DATA(6) in its low byte and DATA(7) in its high
                // byte.
                m_Register = new Register<ushort>("ATBDATA" + i + "R", 0xffff, Convert.ToUInt16(390 + i * 2), 0x0000, m_SendMessage);
                m_Register.SetRegDescription("Active Transmit Buffer Data " + i + " Register");
                m_Register.DefineField("DATA(" + (2 * i) + ")", 0xFF, 0);
                m_Register.DefineField("DATA(" + (2 * i + 1) + ")", 0xFF00, 8);

                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);

            }

            //0x000005A6 ATBMBSSVR  		Active Transmit Buffer Message Buffer Slot Status Vector Register 	18/16			MFR
            m_Register = new Register<ushort>("ATBMBSSVR", 0x0, 422, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Active Transmit Buffer Message Buffer Slot Status Vector Register");
            // Same flags in bits 0-8 as SWSAR, without SYMB at bit 9.
            m_Register.DefineField("TXCON", 0x1, 0);
            m_Register.DefineField("BVIOL", 0x2, 1);
            m_Register.DefineField("CERR", 0x4, 2);
            m_Register.DefineField("SERR", 0x8, 3);
            m_Register.DefineField("SUPF", 0x10, 4);
            m_Register.DefineField("NULLF", 0x20, 5);
            m_Register.DefineField("SYNCF", 0x40, 6);
            m_Register.DefineField("VCE", 0x80, 7);
            m_Register.DefineField("CH", 0x100, 8);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000580 ARBFRID  		 Active Receive Buffer Frame ID Register 	18/16			MFR
            m_Register = new Register<ushort>("ARBFRID", 0x07FF, 320, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Active Receive Buffer Frame ID Register");
            // Same field layout as ATBFRID: an 11-bit ID and flags in bits 11-15.
            m_Register.DefineField("ID", 0x7FF, 0);
            m_Register.DefineField("STARTUP", 0x0800, 11);
            m_Register.DefineField("SYNC", 0x1000, 12);
            m_Register.DefineField("NFI", 0x2000, 13);
            m_Register.DefineField("PP", 0x4000, 14);
            m_Register.DefineField("R", 0x8000, 15);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000582 ARBCCPLR  		 Active Receive Buffer Cycle Counter and Payload Lenth Register 	18/16			MFR
            m_Register = new Register<ushort>("ARBCCPLR", 0x0, 322, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Active Receive Buffer Cycle Counter and Payload Lenth Register");
            m_Register.DefineField("LEN", 0x7f, 0);
            // Hyphenated spelling "CYCL-CNT", as in AFBCCPLR; ATBCCPLR uses "CYCL_CNT".
            m_Register.DefineField("CYCL-CNT", 0x3F00, 8);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000584 ARBCRCR  		Active Receive Buffer Header CRC Register 	18/16			MFR
            m_Register = new Register<ushort>("ARBCRCR", 0x0, 324, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Active Receive Buffer Header CRC Register");
            m_Register.DefineField("HCRC", 0x7FF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000586 ARBDATA0R  		 Active Receive Buffer Data 0 Register 	18/16			MFR				                                      
            //...        ...                ...                                                
            //0x000005A4 ARBDATA15R  		 Active Receive Buffer Data 15 Register 	18/16			MFR	

            //Alternative
            //0x00000586 ARBDATA0R  		 Active Receive Buffer Data 0 Register 	18/16			MFR	
            for (int i = 0; i <= 15; i++)
            {
                // Sixteen words at 326 to 356, directly after ARBCRCR at 324 and before ARBMBSSVR
                // at 358.
                m_Register = new Register<ushort>("ARBDATA" + i + "R", 0x0000, Convert.ToUInt16(326 + i * 2), 0x0000, m_SendMessage);
                m_Register.SetRegDescription("Active Receive Buffer Data " + i + " Register");
                m_Register.DefineField("DATA(" + (2 * i) + ")", 0xFF, 0);
                m_Register.DefineField("DATA(" + (2 * i + 1) + ")", 0xFF00, 8);

                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);

            }

            //0x000005C6 ARBMBSSVR  		Active Receive Buffer Message Buffer Slot Status Vector Register 	18/16			MFR
            m_Register = new Register<ushort>("ARBMBSSVR", 0x0, 358, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Active Receive Buffer Message Buffer Slot Status Vector Register");
            // Same flags in bits 0-8 as ATBMBSSVR.
            m_Register.DefineField("TXCON", 0x1, 0);
            m_Register.DefineField("BVIOL", 0x2, 1);
            m_Register.DefineField("CERR", 0x4, 2);
            m_Register.DefineField("SERR", 0x8, 3);
            m_Register.DefineField("SUPF", 0x10, 4);
            m_Register.DefineField("NULLF", 0x20, 5);
            m_Register.DefineField("SYNCF", 0x40, 6);
            m_Register.DefineField("VCE", 0x80, 7);
            m_Register.DefineField("CH", 0x100, 8);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000500 AFBFRID  		Active FIFO Buffer Frame ID Register 	18/16			MFR
            m_Register = new Register<ushort>("AFBFRID", 0x0000, 256, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Active FIFO Buffer Frame ID Register");
            // Same field layout as ATBFRID and ARBFRID.
            m_Register.DefineField("ID", 0x7FF, 0);
            m_Register.DefineField("STARTUP", 0x0800, 11);
            m_Register.DefineField("SYNC", 0x1000, 12);
            m_Register.DefineField("NFI", 0x2000, 13);
            m_Register.DefineField("PP", 0x4000, 14);
            m_Register.DefineField("R", 0x8000, 15);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000502 AFBCCPLR  		 Active FIFO Buffer Cycle Counter and Payload Length Register 	18/16			MFR
            m_Register = new Register<ushort>("AFBCCPLR", 0x0, 258, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Active FIFO Buffer Cycle Counter and Payload Length Register");
            m_Register.DefineField("LEN", 0x7f, 0);
            m_Register.DefineField("CYCL-CNT", 0x3F00, 8);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000504 AFBCRCR  		Active FIFO Buffer Header CRC Register 	18/16			MFR
            m_Register = new Register<ushort>("AFBCRCR", 0x0, 260, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Active FIFO Buffer Header CRC Register");
            m_Register.DefineField("HCRC", 0x7FF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000506 AFBDATA0R  		Active FIFO Buffer Data 0 Register 	18/16			MFR
            //...        ...                ...                                                
            //0x00000524 AFBDATA15R  		 Active FIFO Buffer Data 15 Register 	18/16			MFR	

            //Alternative
            //0x00000586 AFBDATA0R  		Active FIFO Buffer Data Register 	18/16			MFR	
            for (int i = 0; i <= 15; i++)
            {
                // FIFO data words run from 262 to 292 in steps of 2, between AFBCRCR at 260 and
                // AFBMBSSVR at 294. The receive block starting at 320 and the transmit block
                // starting at 384 repeat this 20-word layout at 64 and 128 further on.
                m_Register = new Register<ushort>("AFBDATA" + i + "R", 0x0000, Convert.ToUInt16(262 + i * 2), 0x0000, m_SendMessage);
                m_Register.SetRegDescription("Active FIFO Buffer Data " + i + " Register");
                m_Register.DefineField("DATA(" + (2 * i) + ")", 0xFF, 0);
                m_Register.DefineField("DATA(" + (2 * i + 1) + ")", 0xFF00, 8);

                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);

            }
            //0x00000526 AFBMBSSVR  		Active FIFO Buffer Message Buffer Slot Status Vector Register 	18/16			MFR
            m_Register = new Register<ushort>("AFBMBSSVR", 0x0, 294, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Active FIFO Buffer Message Buffer Slot Status Vector Register");
            // Same flags in bits 0-8 as ATBMBSSVR and ARBMBSSVR.
            m_Register.DefineField("TXCON", 0x1, 0);
            m_Register.DefineField("BVIOL", 0x2, 1);
            m_Register.DefineField("CERR", 0x4, 2);
            m_Register.DefineField("SERR", 0x8, 3);
            m_Register.DefineField("SUPF", 0x10, 4);
            m_Register.DefineField("NULLF", 0x20, 5);
            m_Register.DefineField("SYNCF", 0x40, 6);
            m_Register.DefineField("VCE", 0x80, 7);
            m_Register.DefineField("CH", 0x100, 8);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x000004F0 SYNFAFVR  		 Sync Frame Acceptance Filter Value Register 	18/16			MFR
            m_Register = new Register<ushort>("SYNFAFVR", 0x07FF, 240, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Sync Frame Acceptance Filter Value Register");
            m_Register.DefineField("SYNFAFV", 0x7FF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x000004EE SYNFAFMR  		 Sync Frame Acceptance Filter Mask Register 	18/16			MFR
            m_Register = new Register<ushort>("SYNFAFMR", 0x07FF, 238, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Sync Frame Acceptance Filter Mask Register");
            m_Register.DefineField("SYNFAFM", 0x7FF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x000004F2 SYNFRFR  		 Sync Frame Rejection Filter Register 	18/16			MFR
            m_Register = new Register<ushort>("SYNFRFR", 0x07FF, 242, 0x0000, m_SendMessage);
            m_Register.SetRegDescription("Sync Frame Rejection Filter Register");
            m_Register.DefineField("SYNFRF", 0x7FF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);
            //0x00000404 - 0x000004E6 CCF0R - CCF59R Cycle Counter Filter Register  	18/16			MFR

            //Alternative
            //0x00000202 CCF0R  		 Cycle Counter Filter 0 Register 	18/16			MFR
            for (int i = 0; i <= 58; i++)
            {
                // CCF registers start at 514 with the same step of 4 as BUFCS at 512, so the two
                // loops interleave. BUFCS i gets 512+4i and CCF i gets 514+4i, and the two sets
                // never share a value. A change to either base or stride can make address keys
                // collide.
                m_Register = new Register<ushort>("CCF" + i + "R", 0x3F3F, Convert.ToUInt16(514 + i * 4), 0x0000, m_SendMessage);
                m_Register.SetRegDescription("Cycle Counter Filter " + i + " Register");
                // CCV takes bits 0-5 and CCM bits 8-13. 0x3F | 0x3F00 gives the second argument
                // 0x3F3F.
                m_Register.DefineField("CCV", 0x3F, 0);
                m_Register.DefineField("CCM", 0x3F00, 8);
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);
            }

            //0x0000001C FAFMIDVR  		FIFO Acceptance Filter Message ID Value Register 	16			
            m_Register = new Register<ushort>("FAFMIDVR", 0xffff, 28, 0x0, m_SendMessage);
            m_Register.SetRegDescription("FIFO Acceptance Filter Message ID Value Register");
            m_Register.DefineField("FMDAFV", 0xffff, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x0000001E FAFMIDMR  		 FIFO Acceptance Filter Message ID Mask Register 	16			
            m_Register = new Register<ushort>("FAFMIDMR", 0xffff, 30, 0x0, m_SendMessage);
            m_Register.SetRegDescription("FIFO Acceptance Filter Message ID Mask Register");
            m_Register.DefineField("FMDAFM", 0xffff, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x0000001A FAFCHR  		 FIFO Acceptance Filter Channel Register 	16			
            m_Register = new Register<ushort>("FAFCHR", 0x3, 26, 0x0, m_SendMessage);
            m_Register.SetRegDescription("FIFO Acceptance Filter Channel Register");
            // FCHAAFV at bit 0 and FCHBAFV at bit 1; their OR is the second argument 0x3.
            m_Register.DefineField("FCHAAFV", 0x1, 0);
            m_Register.DefineField("FCHBAFV", 0x2, 1);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000020 FRFFIDVR  		 FIFO Rejection Filter Frame ID Value Register 	16			
            m_Register = new Register<ushort>("FRFFIDVR", 0x7FF, 32, 0x0, m_SendMessage);
            m_Register.SetRegDescription("FIFO Rejection Filter Frame ID Value Register");
            m_Register.DefineField("FFIDRFV", 0x7FF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000022 FRFFIDMR  		 FIFO Rejection Filter Frame ID Mask Register 	16			
            m_Register = new Register<ushort>("FRFFIDMR", 0x7FF, 34, 0x0, m_SendMessage);
            m_Register.SetRegDescription("FIFO Rejection Filter Frame ID Mask Register");
            m_Register.DefineField("FFIDRFM", 0x7FF, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000030 TICR0CS  		 Timer Interrupt Configuration Register 0 Cycle Set 	16			
            m_Register = new Register<ushort>("TICR0CS", 0x73f, 48, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Timer Interrupt Configuration Register 0 Cycle Set");
            // BCT takes bits 0-5 and CR bits 8-10. 0x3F | 0x700 gives the second argument 0x73F.
            m_Register.DefineField("BCT", 0x3F, 0);
            m_Register.DefineField("CR", 0x700, 8);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000032 TICR0MO  		 Timer Interrupt Configuration Register 0 Macrotick Offset 	16			
            m_Register = new Register<ushort>("TICR0MO", 0xffff, 50, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Timer Interrupt Configuration Register 0 Macrotick Offset");
            m_Register.DefineField("MO", 0xffff, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000034 TICR1CS  		 Timer Interrupt Configuration Register 1 Cycle Set 	16			
            m_Register = new Register<ushort>("TICR1CS", 0x73f, 52, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Timer Interrupt Configuration Register 1 Cycle Set");
            // Same layout as TICR0CS: BCT in bits 0-5 and CR in bits 8-10.
            m_Register.DefineField("BCT", 0x3F, 0);
            m_Register.DefineField("CR", 0x700, 8);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);

            //0x00000036 TICR1MO  		 Timer Interrupt Configuration Register 1 Macrotick Offset 	16			
            m_Register = new Register<ushort>("TICR1MO", 0xffff, 54, 0x0, m_SendMessage);
            m_Register.SetRegDescription("Timer Interrupt Configuration Register 1 Macrotick Offset");
            m_Register.DefineField("MO", 0xffff, 0);

            RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
            RegisterNameMap.Add(m_Register.GetName(), m_Register);


            //HIDDEN BUFFERS
            //0x00000400 - 0x000006D6 HBFR0ID - HBFR59ID
            //Alternative
            //0x00000400 - 0x000006D6 HBFR0ID - HBFR59ID
            for (int i = 0; i <= 58; i++)
            {
                // Indices 0 to 58 build 59 buffer sets. The last set starts at 1024 + 58*38 = 3228
                // and its final data word is at 3264. Convert.ToUInt16 throws OverflowException
                // once a value passes 65535, so a larger count or stride must stay under that
                // limit.
                m_Register = new Register<ushort>("HBFRID" + i + "R", 0x47ff, Convert.ToUInt16(1024 + i * 38), 0x00000, m_SendMessage);
                // Names come from plain decimal concatenation without padding: HBFRID0R to
                // HBFRID58R, and data words as HBDATA3.7R with a dot between buffer and word
                // index. Name lookups must use exactly this spelling.
                m_Register.SetRegDescription("Hidden Buffer Frame ID " + i + " Register ");
                // ID takes bits 0-10 and PP bit 14; 0x07FF | 0x4000 gives the second argument
                // 0x47FF.
                m_Register.DefineField("ID", 0x07ff, 0);
                m_Register.DefineField("PP", 0x4000, 14);
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);

                //0x00000402 - 0x000006D8 HBCCPL0 - HBCCPL59
                m_Register = new Register<ushort>("HBCCPL" + i + "R", 0x7f, Convert.ToUInt16(1026 + i * 38), 0x00000, m_SendMessage);
                m_Register.SetRegDescription("Hidden Buffer Cycle Counter and Payload Length " + i + " Register");
                m_Register.DefineField("LEN", 0x7f, 0);
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);

                //0x00000404 - 0x000006DA HBCRC0 - HBCRC59 
                m_Register = new Register<ushort>("HBCRC" + i + "R", 0x7ff, Convert.ToUInt16(1028 + i * 38), 0x00000, m_SendMessage);
                m_Register.SetRegDescription("Hidden Buffer Header CRC " + i + " Register");
                m_Register.DefineField("HCRC", 0x7ff, 0);
                RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                RegisterNameMap.Add(m_Register.GetName(), m_Register);

                // Sixteen data words per buffer, each holding two payload bytes, so field names
                // run from DATA(0) to DATA(31) within one buffer.
                for (int j = 0; j <= 15; j++)
                {
                    // Each hidden buffer takes 19 consecutive 16-bit words, so its stride is 38.
                    // The frame ID is at +0, cycle counter and length at +2, header CRC at +4, and
                    // data words at +6 through +36. For buffer 2, word 5, the third argument is
                    // 1030 + 5*2 + 2*38 = 1116.
                    m_Register = new Register<ushort>("HBDATA" + i + "." + j + "R", 0xffff, Convert.ToUInt16(1030 + j * 2 + i * 38), 0x00000, m_SendMessage);
                    m_Register.SetRegDescription("Hidden Buffer Data " + i + "." + j + "Register");
                    // Byte 2j sits in the low half and byte 2j+1 in the high half. For j = 7 that
                    // is DATA(14) in bits 0-7 and DATA(15) in bits 8-15.
                    m_Register.DefineField("DATA(" + Convert.ToUInt16(2 * j) + ")", 0xFF, 0);
                    m_Register.DefineField("DATA(" + Convert.ToUInt16((2 * j) + 1) + ")", 0xFF00, 8);
                    RegisterAddressMap.Add(m_Register.GetAddress(), m_Register);
                    RegisterNameMap.Add(m_Register.GetName(), m_Register);
                }
                //0x00000406 - 0x000006DC HBDATA0.0 - HBDATA59.31
            }
        }

    }
}
