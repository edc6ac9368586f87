/*
 * Generates the C configuration source for one FlexRay controller on E-Ray based boards. The
 * constructor creates a virtual E-Ray controller and passes that same instance to an
 * ERayConfigurator, and later register writes are emitted from values read out of it. GenerateCode
 * runs the base generation, then BuildCode. BuildCode emits the header, slot enable/disable
 * helpers through Helper (with GenerateSingleBufferEnable/Disable as callbacks) and a Cfg_
 * function that writes controller registers and then one block per buffer. Buffer blocks copy each
 * buffer's stored header registers (HWRHS1..3 plus the buffer index) into WRHS1..3 before emitting
 * them. m_CC is set in BuildCode before the callbacks are handed to Helper, because they find
 * buffer objects through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorneTec.Hbc.Data;
using torneTec.FlexRayMM.AbstractGenerator;
using torneTec.FlexRayMM.AbstractGenerator.CommonHelpers;
using torneTec.FlexRayMM.AbstractGenerator.Interfaces;
using torneTec.FlexRayMM.CHICodeGenerator.CodeBuilder;
using torneTec.FlexRayMM.CHICodeGenerator.VirtualCC;
using torneTec.FlexRayMM.FlexRayDataModel.Interfaces;
using torneTec.FlexRayMM.MessageManager.Interfaces;
using torneTec.FlexRayMM.CHICodeGenerator.Internal;
using torneTec.Bus.Common.BusDataAccessSupporterBase.Interfaces.Common;
using torneTec.Bus.Common.BusDataAccessSupporter.Interfaces.FlexRayDataModel;
using torneTec.Common.Foundation.BasicDataStructureInterfaces;

namespace torneTec.FlexRayMM.CHICodeGenerator.ERayPackage
{
    /// <summary>
    /// Code-Builder for CHI code for E-Ray based ECU boards
    /// </summary>
    internal class ERayCodeBuilder : CodeBuilder.CodeBuilder
    {
        #region Private fields

        /// <summary>
        /// Current CC.
        /// </summary>
        private IObjectBase m_CC;

        /// <summary>
        /// Virtual CC for address- and field rehandling.
        /// </summary>
        ERayCC m_VirtualCC;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ERayCodeBuilder class.
        /// </summary>
        /// <param name="kMatrixData">K-Matrix data interface.</param>
        /// <param name="busCfgData">Bus config data interface.</param>
        /// <param name="generatorSettings">Generation settings.</param>
        /// <param name="codeFileCreator">Interface to the component creating the code file.</param>
        /// <param name="sendMessage">Delegate to the message manager component (send messages).</param>
        /// <param name="accessorObj">Accessor object.</param>
        public ERayCodeBuilder(
            IKMatrixData kMatrixData,
            IBusCfgData busCfgData,
            IGeneratorSettings generatorSettings,
            ICodeFileCreator codeFileCreator,
            SendMessage sendMessage,
            BDASAccessors accessorObj)
            : base(kMatrixData, busCfgData, generatorSettings, codeFileCreator, sendMessage, accessorObj)
        {
            //Instantiate the virtual CC
            m_VirtualCC = new ERayCC(m_SendMessage);
            //Instanciate Configurator object altered for FlexRay-Bus
            m_CCConfigurator = new ERayConfigurator(kMatrixData, busCfgData, m_GeneratorSettings, m_VirtualCC, sendMessage, accessorObj);
            // BuildCode and both single-buffer methods read all bus-configuration data, such as
            // buffer numbers, channels, board type and frame flags, through this accessor.
            m_accessorObj = accessorObj;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Generates the code lines for the configuration of a certain CC register.
        /// </summary>
        /// <param name="ctrlName">CHI name of the current CC.</param>
        /// <param name="regName">Register name of the current CC.</param>
        /// <param name="DescriptionLevel">Level of the CC register description which will be added to the current code line.</param>
        private void WriteRegister(string ctrlName, string regName, uint DescriptionLevel)
        {
            // Get the specified CC register.
            Register<uint> reg = m_VirtualCC.GetRegister(regName);

            // Get address and value of the current register.
            uint address = reg.GetAddress();
            // The address and value are formatted separately below, so the emitted line always
            // carries the value currently held in virtual memory at that address, not a cached
            // register value.
            string regAdd;
            uint regValue = 0;
            string regVal;

            // Both texts are fetched on every call, although only the chosen DescriptionLevel uses
            // one of them.
            string description = reg.GetRegDescription();
            string registerName = reg.GetName();

            // Read the value of the specified CC register.
            m_VirtualCC.MemoryRead(address, ref regValue);

            // Convert values and addresses correctly to hex-strings.
            regAdd = string.Format("0x{0:X4}", address);
            // X4 pads the address to at least four hex digits and X8 pads the value to eight, e.g.
            // address 0x80 and value 0x1234 become "0x0080" and "0x00001234".
            regVal = string.Format("0x{0:X8}", regValue);

            // Add code-lines to the code-file specified with short- or long-description (or none at all) and add the read value.
            switch (DescriptionLevel)
            {
                // Level 1 appends the short register name as a C comment and level 2 appends the
                // long description; any other value, including 0, emits the bare write call.
                case 1:
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tdsflexray_ctrl_write32(" + ctrlName + ", " + regAdd + ", " + regVal + ");\t/*" + registerName + "*/");
                    break;
                case 2:
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tdsflexray_ctrl_write32(" + ctrlName + ", " + regAdd + ", " + regVal + ");\t/*" + description + "*/");
                    break;
                default:
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tdsflexray_ctrl_write32(" + ctrlName + ", " + regAdd + ", " + regVal + ");");
                    break;
            }
        }

        /// <summary>
        /// Generates the code lines for the configuration of a certain CC register.
        /// </summary>
        /// <param name="ctrlName">CHI name of the current CC.</param>
        /// <param name="regName">Register name of the current CC.</param>
        /// <param name="DescriptionLevel">Level of the CC register description which will be added to the current code line.</param>
        private void WriteRegisterDblTab(string ctrlName, string regName, uint DescriptionLevel)
        {
            // Get the specified CC register.
            Register<uint> reg = m_VirtualCC.GetRegister(regName);

            // Get address and value of the current register.
            uint address = reg.GetAddress();
            // Same lookup, read and formatting as WriteRegister. The only difference is the two
            // leading tabs, because its lines land inside the generated slot enable/disable
            // functions.
            string regAdd;
            uint regValue = 0;
            string regVal;

            string description = reg.GetRegDescription();
            string registerName = reg.GetName();

            // Read the value of the specified CC register.
            m_VirtualCC.MemoryRead(address, ref regValue);

            // Convert values and addresses correctly to hex-strings.
            regAdd = string.Format("0x{0:X4}", address);
            regVal = string.Format("0x{0:X8}", regValue);

            // Add code-lines to the code-file specified with short- or long-description (or none at all) and add the read value.
            switch (DescriptionLevel)
            {
                // Level 1 adds the register name, level 2 the long description, and anything else
                // adds no comment, matching WriteRegister.
                case 1:
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t\tdsflexray_ctrl_write32(" + ctrlName + ", " + regAdd + ", " + regVal + ");\t/*" + registerName + "*/");
                    break;
                case 2:
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t\tdsflexray_ctrl_write32(" + ctrlName + ", " + regAdd + ", " + regVal + ");\t/*" + description + "*/");
                    break;
                default:
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t\tdsflexray_ctrl_write32(" + ctrlName + ", " + regAdd + ", " + regVal + ");");
                    break;
            }
        }

        /// <summary>
        /// Reads the value of provided CC register.
        /// </summary>
        /// <param name="regName">Register name of the current CC.</param>
        /// <returns>The value of specified CC register.</returns>
        private uint ReadRegister(string regName)
        {
            // Reads by address through virtual memory, the same path WriteRegister uses, so the
            // result equals the value a write line would emit for this register.
            Register<uint> reg = m_VirtualCC.GetRegister(regName);

            uint address = reg.GetAddress();
            uint regValue = 0;

            m_VirtualCC.MemoryRead(address, ref regValue);

            return regValue;
        }

        /// <summary>
        /// Disables a buffer.
        /// </summary>
        /// <param name="EnableVariablePrefix">Prefix for slot enable variables.</param>
        /// <param name="BufferNumber">Buffer number.</param>
        /// <param name="szCCObjectName">CC object name.</param>
        private void GenerateSingleBufferDisable(string EnableVariablePrefix, uint BufferNumber,string szCCObjectName)
        {
            Register<uint> reg;

            // Buffer stays null when no buffer of m_CC carries the requested number.
            IObjectBase Buffer = null;

            //Get the correct Buffer
            foreach (IObjectBase BufferCur in this.m_accessorObj.BusCfgDataCcIfc.Relations.IsParentOfBusCfgCCBuffer.Children(m_CC))
            {
                // The stored buffer number is converted to uint before comparing, and the first
                // matching child wins.
                if (BufferNumber == Convert.ToUInt32(this.m_accessorObj.BusCfgCcBufferIfc.Data.BufferNumber.GetValue(BufferCur)))
                {
                    Buffer = BufferCur; break;
                }
            }

            // The board type comes from the first top-level ECU. LINQ First() throws
            // InvalidOperationException if there is none.
            IObjectBase ecu = m_BusCfgData.Entities.ECU.TopNodes.First();

            switch (this.m_accessorObj.BusCfgEcuIfc.Data.BoardType.GetValue(ecu).Value)
            {
                // Any and the listed E-Ray board types get raw register writes through the
                // input-buffer registers. Every other board type gets a single
                // dsflexray_txbuffer_disable library call instead.
                case ESupportedBoardType.Any:           //multi-configurable board
                case ESupportedBoardType.ES5_1JM_E_x:
                case ESupportedBoardType.ES5_1MR_E:
                case ESupportedBoardType.ES593_E:
                case ESupportedBoardType.ES5_27BMR_E:
                    {
                        reg = m_VirtualCC.GetRegister("IBCR");

                        // Emits a wait on the IBCR address with the given mask before the header
                        // registers are written for this buffer.
                        this.m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t\tdsflexray_ctrl_wait_till_clr32(" + szCCObjectName + ", " + "0x" + String.Format("{0:X4}", reg.GetAddress()) + ", 0x00008000);");
                        // The stored header name is built by plain concatenation, e.g. buffer 3
                        // gives "HWRHS13" and buffer 12 gives "HWRHS112".
                        reg = this.m_VirtualCC.GetRegister("HWRHS1" + BufferNumber);
                        // The configured channel flags are saved so the stored header can be
                        // restored after the cleared copy is emitted.
                        uint ChannelA = reg.GetFieldValue("CHA"), ChannelB = reg.GetFieldValue("CHB");
                        reg.SetFieldValue("CHA", 0);
                        reg.SetFieldValue("CHB", 0);
                        // The cleared header goes into WRHS1 of virtual memory because
                        // WriteRegisterDblTab reads the emitted value from there, not from the
                        // stored register.
                        this.m_VirtualCC.MemoryWrite("WRHS1", reg.Read());

                        WriteRegisterDblTab(szCCObjectName, "WRHS1", 1);

                        // Restoring keeps the stored header intact. BuildCode decides from its
                        // CHA/CHB fields whether a buffer is configured at all, so leaving them
                        // cleared would drop the buffer.
                        reg.SetFieldValue("CHA", ChannelA);
                        reg.SetFieldValue("CHB", ChannelB);

                        // WRHS2 and WRHS3 are copied from the stored headers without change.
                        reg = this.m_VirtualCC.GetRegister("HWRHS2" + BufferNumber);
                        this.m_VirtualCC.MemoryWrite("WRHS2", reg.Read());
                        WriteRegisterDblTab(szCCObjectName, "WRHS2", 1);
                        reg = this.m_VirtualCC.GetRegister("HWRHS3" + BufferNumber);
                        this.m_VirtualCC.MemoryWrite("WRHS3", reg.Read());
                        WriteRegisterDblTab(szCCObjectName, "WRHS3", 1);

                        // IBCM is emitted with whatever value the virtual controller currently
                        // holds.
                        reg = this.m_VirtualCC.GetRegister("IBCM");
                        WriteRegisterDblTab(szCCObjectName, reg.GetName(), 1);

                        reg = this.m_VirtualCC.GetRegister("IBCR");
                        // IBRH is set to this buffer's number only for the emitted IBCR write,
                        // then put back so other generated code sees the previous value.
                        uint IBRHOld = reg.GetFieldValue("IBRH");
                        reg.SetFieldValue("IBRH", BufferNumber);
                        WriteRegisterDblTab(szCCObjectName, reg.GetName(), 1);

                        reg.SetFieldValue("IBRH", IBRHOld);
                        break;
                    }
                default:
                    {
                        // Non-E-Ray boards pass the channel flags as 0/1 numbers to the library
                        // call instead of writing registers.
                        uint ChannelA, ChannelB;
                        GetBufferChannels(Buffer, out ChannelA, out ChannelB, m_accessorObj);

                        this.m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t\tdsflexray_txbuffer_disable(" + szCCObjectName + ", " + BufferNumber + ", " + ChannelA + ", " + ChannelB + ");");

                        break;
                    }

            }

            // Marks the slot as disabled in the generated code, e.g. prefix "en" and buffer 3 give
            // "en3 = 0;".
            this.m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t\t" + EnableVariablePrefix + BufferNumber + " = 0;");
        }

        /// <summary>
        /// Enables a buffer.
        /// </summary>
        /// <param name="EnableVariablePrefix">Prefix for slot enable variables.</param>
        /// <param name="BufferNumber">Buffer number.</param>
        /// <param name="szCCObjectName">CC object name.</param>
        private void GenerateSingleBufferEnable(string EnableVariablePrefix, uint BufferNumber, string szCCObjectName)
        {
            Register<uint> reg;

            // Found the same way as in GenerateSingleBufferDisable, and null when no buffer of
            // m_CC has this number.
            IObjectBase Buffer = null;

            // Get the correct Buffer
            foreach (IObjectBase BufferCur in this.m_accessorObj.BusCfgDataCcIfc.Relations.IsParentOfBusCfgCCBuffer.Children(m_CC))
            {
                if (BufferNumber == Convert.ToUInt32(this.m_accessorObj.BusCfgCcBufferIfc.Data.BufferNumber.GetValue(BufferCur)))
                {
                    Buffer = BufferCur; break;
                }
            }

            IObjectBase ecu = m_BusCfgData.Entities.ECU.TopNodes.First();

            // Same board split as in GenerateSingleBufferDisable: raw register writes for E-Ray
            // boards and a library call for the rest.
            switch (this.m_accessorObj.BusCfgEcuIfc.Data.BoardType.GetValue(ecu).Value)
            {
                case ESupportedBoardType.Any:           //multi-configurable board
                case ESupportedBoardType.ES5_1JM_E_x:
                case ESupportedBoardType.ES5_1MR_E:
                case ESupportedBoardType.ES593_E:
                case ESupportedBoardType.ES5_27BMR_E:
                    {
                        reg = m_VirtualCC.GetRegister("IBCR");

                        // Emits the same IBCR wait as the disable path before the header registers
                        // are written.
                        this.m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t\tdsflexray_ctrl_wait_till_clr32(" + szCCObjectName + ", " + "0x" + String.Format("{0:X4}", reg.GetAddress()) + ", 0x00008000);");
                        reg = this.m_VirtualCC.GetRegister("HWRHS1" + BufferNumber);
                        uint ChannelA = reg.GetFieldValue("CHA"), ChannelB = reg.GetFieldValue("CHB");
                        // The emitted channel flags come from the buffer's configured channel,
                        // compared case-insensitively. "A" sets only CHA, "B" only CHB, "AB" both,
                        // and any other text clears both.
                        switch (Convert.ToString(this.m_accessorObj.BusCfgCcBufferIfc.Data.Channel.GetValue(Buffer)).ToUpper())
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
                        // The channel-adjusted header is placed in WRHS1 so the following write
                        // emits it.
                        this.m_VirtualCC.MemoryWrite("WRHS1", reg.Read());

                        WriteRegisterDblTab(szCCObjectName, "WRHS1", 1);

                        // The saved flags are restored so the stored header keeps its configured
                        // channels for later generation.
                        reg.SetFieldValue("CHA", ChannelA);
                        reg.SetFieldValue("CHB", ChannelB);

                        // WRHS2 and WRHS3 are copied unchanged, exactly as in the disable path.
                        reg = this.m_VirtualCC.GetRegister("HWRHS2" + BufferNumber);
                        this.m_VirtualCC.MemoryWrite("WRHS2", reg.Read());
                        WriteRegisterDblTab(szCCObjectName, "WRHS2", 1);
                        reg = this.m_VirtualCC.GetRegister("HWRHS3" + BufferNumber);
                        this.m_VirtualCC.MemoryWrite("WRHS3", reg.Read());
                        WriteRegisterDblTab(szCCObjectName, "WRHS3", 1);

                        reg = this.m_VirtualCC.GetRegister("IBCM");
                        WriteRegisterDblTab(szCCObjectName, reg.GetName(), 1);

                        // IBRH is set temporarily to the buffer number for the emitted IBCR write.
                        reg = this.m_VirtualCC.GetRegister("IBCR");
                        uint IBRHOld = reg.GetFieldValue("IBRH");
                        reg.SetFieldValue("IBRH", BufferNumber);
                        WriteRegisterDblTab(szCCObjectName, reg.GetName(), 1);

                        // The previous IBRH value is restored after the write line is emitted.
                        reg.SetFieldValue("IBRH", IBRHOld);

                        break;
                    }
                default:
                    {

                        // Channel flags for the library call come from GetBufferChannels, the same
                        // mapping used in the E-Ray branch.
                        uint ChannelA, ChannelB;
                        GetBufferChannels(Buffer, out ChannelA, out ChannelB, m_accessorObj);

                        this.m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t\tdsflexray_txbuffer_enable(" + szCCObjectName + ", " + BufferNumber + ", " + ChannelA + ", " + ChannelB + ");");

                        break;
                    }

            }

            // Marks the slot as enabled in the generated code, the counterpart of the "= 0" line
            // in the disable path.
            this.m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t\t" + EnableVariablePrefix + BufferNumber + " = 1;");

        }

        /// <summary>
        /// Get Buffer Channels.
        /// </summary>
        /// <param name="Buffer">Frame buffer.</param>
        /// <param name="ChannelA">Number of channel A.</param>
        /// <param name="ChannelB">Number of channel B.</param>
        /// <param name="accessorObj">Accessor object.</param>
        static private void GetBufferChannels(IObjectBase Buffer, out uint ChannelA, out uint ChannelB, BDASAccessors accessorObj)
        {
            // Maps the buffer's channel text to two 0/1 flags, e.g. "ab" gives A=1, B=1 and "B"
            // gives A=0, B=1. Any other text gives 0, 0.
            switch (Convert.ToString(accessorObj.BusCfgCcBufferIfc.Data.Channel.GetValue(Buffer)).ToUpper())
            {
                case "A": ChannelA = 1; ChannelB = 0; break;
                case "B": ChannelA = 0; ChannelB = 1; break;
                case "AB": ChannelA = 1; ChannelB = 1; break;
                default: ChannelA = 0; ChannelB = 0; break;
            }
        }

        /// <summary>
        /// Builds the CHI code for the given CC.
        /// </summary>
        /// <param name="CC">Current CC data.</param>
        private void BuildCode(IObjectBase CC)
        {
            // Buffers are later addressed by position through ElementAt. The loop index therefore
            // serves as the position in this sequence, the HWRHS register suffix and the value
            // compared with each slot's buffer number.
            IEnumerable<IObjectBase> buffers = this.m_accessorObj.BusCfgDataCcIfc.Relations.IsParentOfBusCfgCCBuffer.Children(CC);

            Register<uint> reg;

            string cc_sh_name = this.m_accessorObj.BusCfgShortNameAccessor.GetValue(CC); // CC short name
            // For example, short name "CC1" gives "rtiflexrayconfigCtrlCC1" followed by the
            // configuration-id postfix. The same name appears in every emitted call.
            string ctrl_name = "rtiflexrayconfigCtrl" + cc_sh_name + CommonDMChecker.GetConfigIdAsVariablePostfix(m_BusCfgData);

            // The code file must exist before any AddCodeLine call. m_CC must be set before Helper
            // receives the single-buffer callbacks, because they look up buffers under it.
            InstantiateCodeFileAndGenerateFileHeader(CC);
            m_CC = CC;

            //--- Generate general footer..
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");

            // Common header
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "#include <dsfr.h>");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");

            //--- Configuration extern reference
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
            // The generated source refers to the controller object only through this extern
            // declaration.
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "extern dsflexrayCtrl* " + ctrl_name + ";");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");

            // create variables & functions header for Slot enable/disable calls
            string slotEnableVariablePrefix;
            IDictionary<uint, IList<IObjectBase>> slotEnablesOfChannelB;
            IDictionary<uint, IList<IObjectBase>> slotEnablesOfChannelA;
            IDictionary<uint, IList<IObjectBase>> slotEnablesOfChannelAB;
            // This flag is passed to Helper to shape the generated enable/disable functions.
            bool bMoreThanOneChannelIsUsed = CommonDMChecker.MoreThanOneChannelIsUsed(m_KMatrixData);
            // Besides emitting the helper functions, this returns the enable-variable prefix and
            // three dictionaries of slots by channel (A, B, A and B). The buffer loop below uses
            // them.
            Helper.BuildSlotEnableDisableFunctions(m_ChiFile, CC, ctrl_name,
                                out slotEnableVariablePrefix,
                                out slotEnablesOfChannelA,
                                out slotEnablesOfChannelB,
                                out slotEnablesOfChannelAB,
                                bMoreThanOneChannelIsUsed,
                                GenerateSingleBufferEnable, GenerateSingleBufferDisable,
                                m_BusCfgData, m_accessorObj);

            // begin function
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "void Cfg_" + cc_sh_name + CommonDMChecker.GetConfigIdAsVariablePostfix(m_BusCfgData) + "(void)");
            // Opens the Cfg_ function. Everything up to the closing brace below runs inside it in
            // the generated code.
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "{");

            // Reset CC
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t/* Reset CC */");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tdsflexray_ctrl_reset(" + ctrl_name + ");");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");

            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t/* Check CC Version */");
            // The version check value is the CREL register's current value in the virtual
            // controller, formatted as eight hex digits.
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tdsflexray_chi_version_check(" + ctrl_name + ", " + string.Format("0x{0:X8}", m_VirtualCC.GetRegister("CREL").Read()) + ");");
            // The controller registers are emitted in a fixed order between config_begin and
            // buffer_config_begin: SUCC1-3, NEMC, PRTC1-2, MHDC, GTUC1-11, then MRC. Reordering
            // these calls reorders the writes in the generated C.
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");

            // Configuration begin/end
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tdsflexray_config_begin(" + ctrl_name + ");");

            // SUC1-3
            WriteRegister(ctrl_name, "SUCC1", 1);
            WriteRegister(ctrl_name, "SUCC2", 1);
            WriteRegister(ctrl_name, "SUCC3", 1);

            // NEMC
            WriteRegister(ctrl_name, "NEMC", 1);
            // PRTC1-PRTC2
            WriteRegister(ctrl_name, "PRTC1", 1);
            WriteRegister(ctrl_name, "PRTC2", 1);
            // MHD
            WriteRegister(ctrl_name, "MHDC", 1);

            // GTUC1-11
            WriteRegister(ctrl_name, "GTUC1", 1);
            WriteRegister(ctrl_name, "GTUC2", 1);
            WriteRegister(ctrl_name, "GTUC3", 1);
            WriteRegister(ctrl_name, "GTUC4", 1);
            WriteRegister(ctrl_name, "GTUC5", 1);
            WriteRegister(ctrl_name, "GTUC6", 1);
            WriteRegister(ctrl_name, "GTUC7", 1);
            WriteRegister(ctrl_name, "GTUC8", 1);
            WriteRegister(ctrl_name, "GTUC9", 1);
            WriteRegister(ctrl_name, "GTUC10", 1);
            WriteRegister(ctrl_name, "GTUC11", 1);

            // MRC
            WriteRegister(ctrl_name, "MRC", 1);

            // Buffer blocks follow the controller registers inside the same configuration section.
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");

            // Buffer begin
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tdsflexray_buffer_config_begin(" + ctrl_name + ");");

            // Count() is evaluated on every iteration, and the loop visits positions 0 to Count-1.
            for (int nCurBufferIndex = 0; nCurBufferIndex < buffers.Count(); ++nCurBufferIndex)
            {
                reg = m_VirtualCC.GetRegister("HWRHS1" + nCurBufferIndex);
                // Buffers whose stored header has neither channel set are skipped entirely, with
                // no register writes and no rx/tx registration.
                if (Convert.ToBoolean(reg.GetFieldValue("CHA")) || Convert.ToBoolean(reg.GetFieldValue("CHB")))
                {
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t/* Buffer " + nCurBufferIndex + " Configuration */");
                    // Wait till CC is in normal state
                    reg = m_VirtualCC.GetRegister("IBCR");
                    // Same IBCR wait as in the single-buffer methods, emitted before each buffer's
                    // header writes.
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tdsflexray_ctrl_wait_till_clr32(" + ctrl_name + ", " + "0x" + String.Format("{0:X4}", reg.GetAddress()) + ", 0x00008000);");

                    // HWRHS1  
                    reg = m_VirtualCC.GetRegister("HWRHS1" + nCurBufferIndex);
                    // Each stored header is copied into the matching WRHS register of virtual
                    // memory, because WriteRegister emits what it reads from there.
                    m_VirtualCC.MemoryWrite("WRHS1", reg.Read());
                    WriteRegister(ctrl_name, "WRHS1", 1);

                    // CFG is kept to choose between rx and tx registration after the header
                    // writes.
                    uint ebCFG = reg.GetFieldValue("CFG");

                    // HWRHS2
                    reg = m_VirtualCC.GetRegister("HWRHS2" + nCurBufferIndex);
                    m_VirtualCC.MemoryWrite("WRHS2", reg.Read());
                    WriteRegister(ctrl_name, "WRHS2", 1);

                    uint ebPLC = reg.GetFieldValue("PLC");
                    // The payload length passed to the register calls is PLC doubled, e.g. PLC 16
                    // gives 32.
                    uint ebPL = ebPLC * 2;

                    // HWRHS3
                    reg = m_VirtualCC.GetRegister("HWRHS3" + nCurBufferIndex);
                    m_VirtualCC.MemoryWrite("WRHS3", reg.Read());
                    WriteRegister(ctrl_name, "WRHS3", 1);

                    WriteRegister(ctrl_name, "IBCM", 1);

                    reg = m_VirtualCC.GetRegister("IBCR");
                    // IBRH is set to the loop index so the emitted IBCR write names this buffer.
                    // The field keeps that value afterwards.
                    reg.SetFieldValue("IBRH", Convert.ToUInt32(nCurBufferIndex));
                    WriteRegister(ctrl_name, "IBCR", 1);

                    // Only TX buffers can get the extra dsflexray_eray_buffer_config call, and
                    // only when their first frame's IsTXPayloadLengthManipulable flag has a value
                    // and is true. A missing value skips the call.
                    if (this.m_accessorObj.BusCfgCcBufferIfc.Data.BufferDirection.GetValue(buffers.ElementAt(nCurBufferIndex)).Value == EBufferDirection.TX)
                    {
                        uint value1;
                        uint value2;
                        uint value3;

                        // First() throws if the TX buffer has no child frame.
                        IObjectBase Frame = this.m_accessorObj.BusCfgCcBufferIfc.Relations.IsParentOfBusCfgFrame.Children(buffers.ElementAt(nCurBufferIndex)).First();

                        if (this.m_accessorObj.BusCfgFrameIfc.Data.IsTXPayloadLengthManipulable.GetValue(Frame).HasValue)
                            if (this.m_accessorObj.BusCfgFrameIfc.Data.IsTXPayloadLengthManipulable.GetValue(Frame).Value)
                            {
                                value1 = 0;
                                value2 = 0;
                                value3 = 0;
                                // Reads back the three header values just written, so the extra
                                // call carries exactly what the WRHS write lines emitted.
                                m_VirtualCC.MemoryRead("WRHS1", ref value1);
                                m_VirtualCC.MemoryRead("WRHS2", ref value2);
                                m_VirtualCC.MemoryRead("WRHS3", ref value3);

                                string strParameters = ctrl_name + ", " +
                                    Convert.ToUInt32(nCurBufferIndex) + ", " +
                                    String.Format("0x{0:X8}", value1) + ", " +
                                    String.Format("0x{0:X8}", value2) + ", " +
                                    String.Format("0x{0:X8}", value3);
                                this.m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tdsflexray_eray_buffer_config( " + strParameters + " );");
                            }
                    }

                    // CFG 0 registers the buffer as receive and any non-zero value as transmit,
                    // both with the doubled payload length.
                    if (ebCFG == 0)
                    {
                        //These are half-words and not Words...
                        m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tdsflexray_rxbuffer_register(" + ctrl_name + ", " + nCurBufferIndex + ", " + ebPL + ");");

                    }
                    else
                    {
                        m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tdsflexray_txbuffer_register(" + ctrl_name + ", " + nCurBufferIndex + ", " + ebPL + ");");

                    }

                    //--- The enablement of a buffer is connected to the enablement of a slot which is configured to be transmitted via the
                    //--- corresponding buffer. Change the corresponding dictionary (depending on the transmission channels) to make sure that
                    //--- the slot is enabled when the buffer is enabled

                    IDictionary<uint, IList<IObjectBase>> slotEnableDictFromCC = null;

                    uint _iChannelA, _iChannelB;

                    // These channel flags come from the buffer configuration, not from the HWRHS1
                    // fields tested at the top of the loop.
                    GetBufferChannels(buffers.ElementAt(nCurBufferIndex), out _iChannelA, out _iChannelB, m_accessorObj);

                    // Picks the slot dictionary that matches the buffer's channels: A only, B
                    // only, or both.
                    if (Convert.ToBoolean(_iChannelA) && !Convert.ToBoolean(_iChannelB))
                    {
                        slotEnableDictFromCC = slotEnablesOfChannelA;
                    }
                    if (!Convert.ToBoolean(_iChannelA) && Convert.ToBoolean(_iChannelB))
                    {
                        slotEnableDictFromCC = slotEnablesOfChannelB;
                    }
                    if (Convert.ToBoolean(_iChannelA) && Convert.ToBoolean(_iChannelB))
                    {
                        slotEnableDictFromCC = slotEnablesOfChannelAB;
                    }

                    reg = m_VirtualCC.GetRegister("HWRHS1" + nCurBufferIndex);

                    // The header's FID field is the dictionary key. Each slot in that list whose
                    // buffer number equals the loop index adds one "= 1" enable line, so several
                    // matching slots produce several identical lines.
                    if (slotEnableDictFromCC.Keys.Contains(reg.GetFieldValue("FID")))
                        //--- if buffer is to be enabled then also ensure that all slots of the buffer are enabled
                        foreach (IObjectBase slot in slotEnableDictFromCC[reg.GetFieldValue("FID")])
                            if (Convert.ToUInt32(this.m_accessorObj.BusCfgCcBufferIfc.Data.BufferNumber.GetValue(slot)) == nCurBufferIndex)
                                m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t" + slotEnableVariablePrefix + nCurBufferIndex + " = 1;");
                }
            }
            // Buffer end
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
            // Closes the buffer section opened before the loop, then the whole configuration
            // section.
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tdsflexray_buffer_config_end(" + ctrl_name + ");");

            // Configuration end
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
            // Ends the configuration section that config_begin opened after the version check.
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tdsflexray_config_end(" + ctrl_name + ");");

            // end function
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "}");
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Generates the CHI code from current CC.
        /// The building process is delegated from the
        /// <see cref="CHICodeGenerator" />.
        /// </summary>
        /// <param name="CC">Current CC.</param>
        public override void GenerateCode(IObjectBase CC)
        {
            // This flag tells the finally block whether to flush; it is false only when generation
            // threw.
            bool success = true;

            Exception exc = null;

            try
            {
                // Base generation runs first, and BuildCode then fills the code file with this
                // controller's code.
                base.GenerateCode(CC);
                BuildCode(CC);
            }
            catch (Exception e)
            {
                success = false;
                // On failure the partial code file is discarded and the error is rethrown wrapped.
                // The finally block then skips flushing because success is false.
                m_CodeFileCreator.DeleteCodeFile(m_ChiFile);
                throw new IncompletedCodeGenerationException(e);
            }
            finally
            {
                if (success)
                {
                    try
                    {
                        // On success the code is flushed, then a high-priority message reports the
                        // CHI file path.
                        m_CodeFileCreator.FlushCode();

                        this.m_SendMessage(
                                    MessageIDList.LS_CodeFileIntoChiFileInserted,
                                    MessagePriority.High,
                                    this,
                                    this.m_ChiFilePath);
                    }
                    catch (IncompletedCodeGenerationException e)
                    {
                        // Only IncompletedCodeGenerationException is held back here. Any other
                        // exception from the flush or the message propagates after the finally
                        // below runs.
                        exc = e;
                    }
                    finally
                    {
                        // The code file object is deleted after the flush attempt, whether it
                        // succeeded or not.
                        m_CodeFileCreator.DeleteCodeFile(m_ChiFile);
                    }

                    // The held exception is rethrown, wrapped again, only after cleanup has
                    // finished.
                    if (exc != null)
                        throw new IncompletedCodeGenerationException(exc);
                }
            }
        }

        #endregion
    }
}
