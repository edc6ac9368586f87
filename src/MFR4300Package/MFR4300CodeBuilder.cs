/*
 * Turns the register image of an MFR4300-family FlexRay controller model into a C source file made
 * of dsflexray_* calls. The constructor creates an MFR4300CC register model and hands that same
 * instance to an MFR4300Configurator. The write and read helpers look each register up by name in
 * that model, take its address and current value, and append a formatted C line to m_ChiFile.
 * GenerateCode runs the base step and then BuildCode, which emits an include, an extern controller
 * pointer, the slot enable/disable functions built by Helper, and a Cfg_ function that resets,
 * checks and configures the controller register by register. Several emitters change register
 * fields in the model as they go, so later output depends on the order of calls. On failure the
 * code file is deleted; on success it is flushed, announced and then deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.FlexRayMM.CHICodeGenerator.CodeBuilder;
using torneTec.FlexRayMM.AbstractGenerator.Interfaces;
using torneTec.FlexRayMM.CHICodeGenerator.VirtualCC;
using torneTec.Bus.Common.BusDataAccessSupporter.Interfaces.FlexRayDataModel;
using TorneTec.Hbc.Data;
using torneTec.FlexRayMM.FlexRayDataModel.Interfaces;
using torneTec.FlexRayMM.CHICodeGenerator.Internal;
using torneTec.FlexRayMM.MessageManager.Interfaces;
using torneTec.FlexRayMM.FlexRayDataModel.Interfaces.Accessor;
using torneTec.FlexRayMM.AbstractGenerator.CommonHelpers;
using torneTec.Bus.Common.BusDataAccessSupporter.Interfaces;

namespace torneTec.FlexRayMM.CHICodeGenerator.MFR4300Package
{
    /// <summary>
    /// Code builder for one controller, whose register model m_VirtualCC supplies the register
    /// addresses and values that the emitted C lines carry.
    /// </summary>
    class MFR4300CodeBuilder : CodeBuilder.CodeBuilder 
    {
        /// <summary>
        /// Controller object most recently passed to BuildCode.
        /// </summary>
        IObjectBase m_CC;
        /// <summary>
        /// Register model shared with m_CCConfigurator; emitters read values from it, and some
        /// change fields in it, either temporarily or for good, before emitting.
        /// </summary>
        MFR4300CC m_VirtualCC;

        public MFR4300CodeBuilder(IKMatrixData kMatrixData, IBusCfgData busCfgData, IGeneratorSettings generatorSettings,
            ICodeFileCreator codeFileCreator, SendMessage sendMessage, BDASAccessors accessorObj)
            : base(kMatrixData, busCfgData, generatorSettings, codeFileCreator, sendMessage, accessorObj)
        {
            // Created after the base constructor has run, so m_SendMessage is already set; the
            // configurator receives this same instance, so both work against one register set.
            m_VirtualCC = new MFR4300CC(m_SendMessage);
            m_CCConfigurator = new MFR4300Configurator(kMatrixData, busCfgData, m_GeneratorSettings, m_VirtualCC, sendMessage, accessorObj);
            this.m_accessorObj = accessorObj;
        }

        /// <summary>
        /// Writes a FlexRay CC short name capable register to an C-File.
        /// </summary>
        /// <param name="ctrlName">The used controller name</param>
        /// <param name="regName">The name of the register (like "LCFGR").</param>
        /// <param name="DescriptionLevel">The target description level for the register name.</param>
        private void WriteRegister(String ctrlName, String regName, UInt32 DescriptionLevel)
        {
            String sAddr;
            UInt16 nReg = 0;
            String sReg;
            
            // The emitted value is read from the model's memory at the register's address; e.g. a
            // register at 0x0012 holding 5 yields "dsflexray_ctrl_write16(ctrl, 0x0012, 0x0005);"
            // behind a leading tab, which indents it inside the Cfg_ body.
            Register<UInt16> HReg = m_VirtualCC.GetRegister(regName);
            UInt32 nAddr  = HReg.GetAddress();
            String sDesc = HReg.GetRegDescription();
            String sName = HReg.GetName();

            m_VirtualCC.MemoryRead(nAddr, ref nReg);

            // X4 pads to at least four hex digits; an address above 0xFFFF is printed with more
            // digits rather than cut off.
            sAddr = String.Format("0x{0:X4}", nAddr);

            sReg = String.Format("0x{0:X4}", nReg);

            // Level 1 appends the short register name as a C comment and level 2 the longer
            // description; any other level, such as the 0 used for the FMFH and FMDFO registers,
            // adds no comment.
            switch (DescriptionLevel)
            {
                case 1u:
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	dsflexray_ctrl_write16(" + ctrlName + ", " + sAddr + ", " + sReg + ");	/*" + sName + "*/");
                    break;
                case 2u:
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	dsflexray_ctrl_write16(" + ctrlName + ", " + sAddr + ", " + sReg + ");	/*" + sDesc + "*/");
                    break;
                default:
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	dsflexray_ctrl_write16(" + ctrlName + ", " + sAddr + ", " + sReg + ");");
                    break;
            }
        }

        /// <summary>
        /// Writes a FlexRay CC short name capable register to an C-File.
        /// </summary>
        /// <param name="ctrlName">The used controller name</param>
        /// <param name="regName">The name of the register (like "LCFGR").</param>
        /// <param name="DescriptionLevel">The target description level for the register name.</param>
        /// <param name="szPrefix">Prefix to print for each line.</param>
        private void GenerateWriteRegister(String ctrlName, String regName, UInt32 DescriptionLevel, String szPrefix)
        {
            String sAddr;
            UInt16 nReg = 0;
            String sReg;

            // Produces the same output as WriteRegister, except that the caller supplies the
            // indentation, so the line can sit inside a generated if block or helper function.
            Register<UInt16> HReg = m_VirtualCC.GetRegister(regName);
            UInt32 nAddr = HReg.GetAddress();
            String sDesc = HReg.GetRegDescription();
            String sName = HReg.GetName();

            m_VirtualCC.MemoryRead(nAddr, ref nReg);

            sAddr = String.Format("0x{0:X4}", nAddr);

            sReg = String.Format("0x{0:X4}", nReg);

            switch (DescriptionLevel)
            {
                case 1u:
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, szPrefix + "dsflexray_ctrl_write16(" + ctrlName + ", " + sAddr + ", " + sReg + ");	/*" + sName + "*/");
                    break;
                case 2u:
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, szPrefix + "dsflexray_ctrl_write16(" + ctrlName + ", " + sAddr + ", " + sReg + ");	/*" + sDesc + "*/");
                    break;
                default:
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, szPrefix + "dsflexray_ctrl_write16(" + ctrlName + ", " + sAddr + ", " + sReg + ");");
                    break;
            }
        }

        /// <summary>
        ///  Writes a read access of a FlexRay CC short name capable register to an C-File.
        /// </summary>
        /// <param name="ctrlName">The used controller name</param>
        /// <param name="regName">The name of the register (like "LCFGR").</param>
        /// <param name="DescriptionLevel">The target description level for the register name.</param>
        /// <param name="sRegValue">Target expression receiving the read value.</param>
        /// <param name="szPrefix">Prefix to print for each line.</param>
        private void GenerateReadRegister(String ctrlName, String regName, UInt32 DescriptionLevel, String sRegValue, String szPrefix)
        {
            String sAddr;
            UInt16 nReg = 0;

            // Only the register's address appears in the output; the generated C reads the live
            // value at run time into the sRegValue expression, e.g. "&nData" or "&nPDIR".
            Register<UInt16> HReg = m_VirtualCC.GetRegister(regName);
            UInt32 nAddr = HReg.GetAddress();
            String sDesc = HReg.GetRegDescription();
            String sName = HReg.GetName();

            m_VirtualCC.MemoryRead(nAddr, ref nReg);

            sAddr = String.Format("0x{0:X4}", nAddr);

            switch (DescriptionLevel)
            {
                case 1u:
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, szPrefix + "dsflexray_ctrl_read16(" + ctrlName + ", " + sAddr + ", " + sRegValue + ");	/*" + sName + "*/");
                    break;
                case 2u:
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, szPrefix + "dsflexray_ctrl_read16(" + ctrlName + ", " + sAddr + ", " + sRegValue + ");	/*" + sDesc + "*/");
                    break;
                default:
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, szPrefix + "dsflexray_ctrl_read16(" + ctrlName + ", " + sAddr + ", " + sRegValue + ");");
                    break;
            }
        }

        /// <summary>
        /// Reads a FlexRay CC short name capable register.
        /// </summary>
        /// <param name="regName">The name of the register (like "LCFGR").</param>
        private UInt32 ReadRegister(String regName)
        {
            // Returns the model's current 16-bit value widened to 32 bits; no C code is emitted.
            Register<UInt16> HReg = m_VirtualCC.GetRegister(regName);
            UInt32 nAddr = HReg.GetAddress();
            UInt16 nReg = 0;
            m_VirtualCC.MemoryRead(nAddr, ref nReg);

            return Convert.ToUInt32(nReg);
        }

        /// <summary>
        /// Locks a buffer for concurrent access and writes the corresponding line to a code C-File.
        /// </summary>
        /// <param name="ctrlName">The used controller name</param>
        /// <param name="bufferNo">The buffer number</param>
        private void BufferLock(String ctrlName, UInt32 bufferNo)
        {
            // Emits only the lock call; pairing it with BufferUnlock for the same buffer is left
            // to the caller.
            String sBufferNo = String.Format("{0}", bufferNo);
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	dsflexray_buffer_lock(" + ctrlName + ", " + sBufferNo + ");");
        }

        /// <summary>
        /// Unlocks a buffer for concurrent access and writes the corresponding line to a code C-File.
        /// </summary>
        /// <param name="ctrlName">The used controller name</param>
        /// <param name="bufferNo">The buffer number</param>
        private void BufferUnlock(String ctrlName, UInt32 bufferNo)
        {
            // Emits only the unlock call for the given buffer number.
            String sBufferNo = String.Format("{0}", bufferNo);
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	dsflexray_buffer_unlock(" + ctrlName + ", " + sBufferNo + ");");
        }

        /// <summary>
        /// Generates the lines of code for disabling a single buffer.
        /// </summary>
        /// <param name="EnableVariablePrefix">The prefix of the enable variable.</param>
        /// <param name="szCCObjectName">The name of the CC object.</param>
        private void GenerateSingleBufferDisable(String EnableVariablePrefix, UInt32 BufferNumber, String szCCObjectName)
        {
            // Each call emits its own nData declaration, so two calls emitted into the same C
            // block would declare nData twice.
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "		UInt16 nData;");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "		//Buffer " + BufferNumber);

            Register<UInt16> HReg = m_VirtualCC.GetRegister("MBCCSR" + BufferNumber);
            
            // EDT is saved, forced to 1 for the emitted write, and then restored, so later writes
            // of this register from the model, such as those in BuildCode's buffer loop, still
            // carry the configured status value.
            UInt16 nTempVal = (HReg.GetFieldValue("EDT"));
            HReg.SetFieldValue("EDT", 1);
            GenerateWriteRegister(szCCObjectName, HReg.GetName(), 1u, "		");

            HReg.SetFieldValue("EDT", nTempVal);
            GenerateReadRegister(szCCObjectName, HReg.GetName(), 1u, "&nData", "		");

            // The generated test clears the enable variable only when bit mask 0x0004 of the value
            // read back is zero; e.g. prefix P and buffer 3 give "P3 = 0;".
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "		if( ( nData & 0x0004 ) == 0x0000)");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "		{");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "			" + EnableVariablePrefix + BufferNumber + " = 0;");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "		}");
        }

        /// <summary>
        /// Generates the lines of code for enabling a single buffer.
        /// </summary>
        /// <param name="EnableVariablePrefix">The prefix of the enable variable.</param>
        /// <param name="szCCObjectName">The name of the CC object.</param>
        private void GenerateSingleBufferEnable(String EnableVariablePrefix, UInt32 BufferNumber, String szCCObjectName)
        {
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "		UInt16 nData;");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "		//Buffer " + BufferNumber);

            Register<UInt16> HReg = m_VirtualCC.GetRegister("MBCCSR" + BufferNumber);

            // Uses the same save, force and restore of EDT as GenerateSingleBufferDisable, for the
            // same reason.
            var nTempVal = (HReg.GetFieldValue("EDT"));
            HReg.SetFieldValue("EDT", 1);
            GenerateWriteRegister(szCCObjectName, HReg.GetName(), 1u, "		");

            HReg.SetFieldValue("EDT", nTempVal);
            GenerateReadRegister(szCCObjectName, HReg.GetName(), 1u, "&nData", "		");
            
            // Mirrors the disable test: the variable is set to 1 only when bit mask 0x0004 reads
            // back as set.
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "		if( ( nData & 0x0004 ) == 0x0004)");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "		{");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "			" + EnableVariablePrefix + BufferNumber + " = 1;");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "		}");
        }
        
        /// <summary>
        /// Builds the the configuration C-Code.
        /// </summary>
        /// <param name="CC">Holds the CC.</param>
        private void BuildCode(TorneTec.Hbc.Data.IObjectBase CC)
        {
            #region Declarations
            String szCCShortName;
            Register<UInt16> HReg;
            String szCCObjectName;
            #endregion

            szCCShortName = m_accessorObj.BusCfgShortNameAccessor.GetValue(CC);
            
            // Channel and cluster are taken as the first child of each relation; First throws
            // InvalidOperationException when the controller has no channel or the channel has no
            // cluster.
            TorneTec.Hbc.Data.IObjectBase Channel = m_accessorObj.BusCfgDataCcIfc.Relations.IsChildOfBusCfgChannel.Children(CC).First();
            TorneTec.Hbc.Data.IObjectBase Cluster = m_accessorObj.BusCfgChannelIfc.Relations.IsChildOfBusCfgCluster.Children(Channel).First();

            // build pointer to CC in case of generating config for several CCs
            szCCObjectName =
                "rtiflexrayconfigCtrl" + szCCShortName + CommonDMChecker.GetConfigIdAsVariablePostfix(m_BusCfgData);

            //Instantiate the code file object and create the code file
            InstantiateCodeFileAndGenerateFileHeader(CC);

            m_CC = CC;

            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "#include <dsfr.h>");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
            // The pointer is only declared extern here, so the generated C depends on it being
            // defined in another translation unit; its name carries the config-id postfix so
            // configurations for several controllers can coexist.
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "extern dsflexrayCtrl* " + szCCObjectName + ";");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");

            bool bMoreThanOneChannelIsUsed = CommonDMChecker.MoreThanOneChannelIsUsed(m_KMatrixData);
            string enableVariablesPrefix;
            IDictionary<uint, IList<TorneTec.Hbc.Data.IObjectBase>> channelAMapping;
            IDictionary<uint, IList<TorneTec.Hbc.Data.IObjectBase>> channelBMapping;
            IDictionary<uint, IList<TorneTec.Hbc.Data.IObjectBase>> channelABMapping;
            // Emits the slot enable/disable functions ahead of Cfg_, passing the two single-buffer
            // generators as callbacks, and returns the enable-variable prefix and the per-channel
            // maps keyed by the FID values that the buffer loop looks up.
            Helper.BuildSlotEnableDisableFunctions(m_ChiFile, CC, szCCObjectName,
                                                                          out enableVariablesPrefix,
                                                                          out channelAMapping,
                                                                          out channelBMapping,
                                                                          out channelABMapping,
                                                                          bMoreThanOneChannelIsUsed,
                                                                          GenerateSingleBufferEnable,
                                                                          GenerateSingleBufferDisable,
                                                                          m_BusCfgData,
                                                                          m_accessorObj);

            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "void Cfg_" + szCCShortName +
                                                         CommonDMChecker.GetConfigIdAsVariablePostfix(m_BusCfgData) +
                                                         "(void)");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "{");

            // Some optional declarations
            int nCCType = (int)m_accessorObj.BusCfgDataCcIfc.Data.CCType.GetValue(CC).Value;
            // nPDIR is declared under the same two conditions that later emit the PIDR read into
            // it; changing one test without the other leaves the generated C with an undeclared or
            // an unused variable.
            if (nCCType == (int)ESupportedCCType.MFR4310)
            {
                if (Convert.ToDouble(m_accessorObj.BusCfgClusterIfc.Data.Speed.GetValue(Cluster).Value) != 10d)
                {
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	UInt16 nPDIR;");
                }
            }

            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	/* Reset CC */");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	dsflexray_ctrl_reset(" + szCCObjectName + ");");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");

            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	/* Check CC Version */");
            // The expected version is the model's MVR value at generation time, printed as four
            // hex digits.
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	dsflexray_chi_version_check(" + szCCObjectName + ", " + String.Format("0x{0:X4}", m_VirtualCC.GetRegister("MVR").Read()) + ");");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");

            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	/* CC Configuration */");

            // Generation of optional lines of code depending on CC type and clsuter speed
            if ((int)m_accessorObj.BusCfgDataCcIfc.Data.CCType.GetValue(CC).Value == (int)ESupportedCCType.MFR4310)
            {
                if (Convert.ToDouble(m_accessorObj.BusCfgClusterIfc.Data.Speed.GetValue(Cluster).Value) != 10d)
                {
                    // For MFR4310 at a speed other than 10, the MCR value is chosen at run time:
                    // if PIDR does not read 0x4300 the configured MCR is written, otherwise MCR is
                    // written with BITRATE cleared to 0.
                    GenerateReadRegister(szCCObjectName, "PIDR", 1u, "&nPDIR", "	");
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	if( nPDIR != 0x4300 )");
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	{");
                    GenerateWriteRegister(szCCObjectName, "MCR", 1u, "		");
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	}");
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	else");
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	{");
                    // The write in the if branch is emitted before this change, so it keeps the
                    // configured BITRATE; from here on the model's MCR holds BITRATE 0.
                    m_VirtualCC.GetRegister("MCR").SetFieldValue("BITRATE", Convert.ToUInt16(0));
                    GenerateWriteRegister(szCCObjectName, "MCR", 1u, "		");
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	}");
                }
                else 
                {
                    WriteRegister(szCCObjectName, "MCR", 1u);
                }
            }
            else
            {
                WriteRegister(szCCObjectName, "MCR", 1u);
            }            
            // MCR is written before config_begin; the remaining registers are emitted between
            // config_begin and config_end.
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	dsflexray_config_begin(" + szCCObjectName + ");");

            WriteRegister(szCCObjectName, "MBDSR", 1u);
            WriteRegister(szCCObjectName, "MBSSUTR", 1u);

            // Shadow Buffer
            UInt16 nChFlag_A = 0;
            UInt16 nChFlag_B = 0;
            UInt16 nChFlag_AB = 0;
            UInt16 nChFlag_AB2 = 0;

            IEnumerable<TorneTec.Hbc.Data.IObjectBase> Buffer = m_accessorObj.BusCfgDataCcIfc.Relations.IsParentOfBusCfgCCBuffer.Children(CC);
            HReg = m_VirtualCC.GetRegister("MBSSUTR");
            // Buffers numbered up to LAST_MB_SEG1 count as segment 1 and higher ones as segment 2.
            // Channel A gives nChFlag_A for segment 1 and nChFlag_AB for segment 2, while channel
            // B gives nChFlag_B and nChFlag_AB2. With LAST_MB_SEG1 = 15, buffer 20 on B sets
            // nChFlag_AB2, and buffer 4 on AB sets both nChFlag_A and nChFlag_B.
            UInt16 nBufferNoOfLastShadow = HReg.GetFieldValue("LAST_MB_SEG1");

            foreach (TorneTec.Hbc.Data.IObjectBase Buf in Buffer)
            {
                var Number = m_accessorObj.BusCfgCcBufferIfc.Data.BufferNumber.GetValue(Buf);
                UInt32 nBufferNo = Convert.ToUInt32(Number.Value);
                String szChannel = Convert.ToString(m_accessorObj.BusCfgCcBufferIfc.Data.Channel.GetValue(Buf));

                // Matching ignores case; a channel string other than A, B or AB sets no flag.
                switch (szChannel.ToUpper())
                {
                    case "A":
                        if (nBufferNo <= nBufferNoOfLastShadow)
                        {
                            nChFlag_A = 1;
                        }
                        else
                        {
                            nChFlag_AB = 1;
                        }
                        break;
                    case "B":
                        if (nBufferNo <= nBufferNoOfLastShadow)
                        {
                            nChFlag_B = 1;
                        }
                        else
                        {
                            nChFlag_AB2 = 1;
                        }
                        break;
                    case "AB":
                        if (nBufferNo <= nBufferNoOfLastShadow)
                        {
                            nChFlag_A = 1;
                            nChFlag_B = 1;
                        }
                        else
                        {
                            nChFlag_AB = 1;
                            nChFlag_AB2 = 1;
                        }
                        break;
                    default:
                        break;
                }
            }

            // The one RSBIR register is reused: for each flag set, in the order A, AB, B, AB2, it
            // is loaded from the matching hidden RSBIR register and written, so the generated C
            // may write RSBIR up to four times with different values.
            HReg = m_VirtualCC.GetRegister("RSBIR");
            if (nChFlag_A == 1)
            {
                HReg.Write(m_VirtualCC.GetRegister("HiddenRSBIR1").Read());
                WriteRegister(szCCObjectName, "RSBIR", 1u);
            }

            if (nChFlag_AB == 1)
            {
                HReg.Write(m_VirtualCC.GetRegister("HiddenRSBIR2").Read());
                WriteRegister(szCCObjectName, "RSBIR", 1u);
            }

            if (nChFlag_B == 1)
            {
                HReg.Write(m_VirtualCC.GetRegister("HiddenRSBIR3").Read());
                WriteRegister(szCCObjectName, "RSBIR", 1u);
            }

            if (nChFlag_AB2 == 1)
            {
                HReg.Write(m_VirtualCC.GetRegister("HiddenRSBIR4").Read());
                WriteRegister(szCCObjectName, "RSBIR", 1u);
            }

            // PCR
            
            WriteRegister(szCCObjectName, "PCR0", 1u);
            WriteRegister(szCCObjectName, "PCR1", 1u);
            WriteRegister(szCCObjectName, "PCR2", 1u);
            WriteRegister(szCCObjectName, "PCR3", 1u);
            WriteRegister(szCCObjectName, "PCR4", 1u);
            WriteRegister(szCCObjectName, "PCR5", 1u);
            WriteRegister(szCCObjectName, "PCR6", 1u);
            WriteRegister(szCCObjectName, "PCR7", 1u);
            WriteRegister(szCCObjectName, "PCR8", 1u);
            WriteRegister(szCCObjectName, "PCR9", 1u);
            WriteRegister(szCCObjectName, "PCR10", 1u);
            WriteRegister(szCCObjectName, "PCR11", 1u);
            WriteRegister(szCCObjectName, "PCR12", 1u);
            WriteRegister(szCCObjectName, "PCR13", 1u);
            WriteRegister(szCCObjectName, "PCR14", 1u);
            WriteRegister(szCCObjectName, "PCR15", 1u);
            WriteRegister(szCCObjectName, "PCR16", 1u);
            WriteRegister(szCCObjectName, "PCR17", 1u);
            WriteRegister(szCCObjectName, "PCR18", 1u);
            WriteRegister(szCCObjectName, "PCR19", 1u);

            WriteRegister(szCCObjectName, "PCR20", 1u);
            WriteRegister(szCCObjectName, "PCR21", 1u);
            WriteRegister(szCCObjectName, "PCR22", 1u);
            WriteRegister(szCCObjectName, "PCR23", 1u);
            WriteRegister(szCCObjectName, "PCR24", 1u);
            WriteRegister(szCCObjectName, "PCR25", 1u);
            WriteRegister(szCCObjectName, "PCR26", 1u);
            WriteRegister(szCCObjectName, "PCR27", 1u);
            WriteRegister(szCCObjectName, "PCR28", 1u);
            WriteRegister(szCCObjectName, "PCR29", 1u);
            WriteRegister(szCCObjectName, "PCR30", 1u);

            // Configure every buffer that is assigned to a channel
            for (UInt32 nBufIndex = 0; nBufIndex < m_VirtualCC.NumberOfBuffers; nBufIndex++)
            {
                // Only buffers whose MBCCFR has CHA or CHB set are configured; the others produce
                // no output, and NumberOfBuffers bounds the indices used to build register names.
                HReg = m_VirtualCC.GetRegister("MBCCFR" + nBufIndex);
                if (Convert.ToBoolean(HReg.GetFieldValue("CHA")) || Convert.ToBoolean(HReg.GetFieldValue("CHB")))
                {                    
                    HReg = m_VirtualCC.GetRegister("MBIDXR" + nBufIndex); // Read Message Buffer Index
                    // MBIDX is read before any write and names this buffer's FMFH and FMDFO
                    // registers; e.g. buffer 2 with MBIDX 7 uses FMFH17, FMFH27, FMFH37 and
                    // FMDFO7.
                    UInt16 nMBIDX = HReg.GetFieldValue("MBIDX");
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	/* Buffer " + (nBufIndex) + " Configuration */");
                    WriteRegister(szCCObjectName, "MBCCSR" + nBufIndex, 1u);
                    WriteRegister(szCCObjectName, "MBCCFR" + nBufIndex, 1u);
                    WriteRegister(szCCObjectName, "MBFIDR" + nBufIndex, 1u);
                    WriteRegister(szCCObjectName, "MBIDXR" + nBufIndex, 1u);

                    HReg = m_VirtualCC.GetRegister("MBCCSR" + nBufIndex);
                    // After the first MBCCSR write with the configured value, EDT is set to 1 in
                    // the model and the register is written a second time; the model keeps EDT at
                    // 1 afterward.
                    HReg.SetFieldValue("EDT", 1);

                    WriteRegister(szCCObjectName, "MBCCSR" + nBufIndex, 1u);
                    // With MTD set, the three header registers and the data offset are emitted,
                    // otherwise only the data offset; all of them use level 0, so no comment
                    // follows them.
                    if (Convert.ToBoolean(HReg.GetFieldValue("MTD")))
                    {
                        WriteRegister(szCCObjectName, "FMFH1" + nMBIDX, 0u);
                        WriteRegister(szCCObjectName, "FMFH2" + nMBIDX, 0u);
                        WriteRegister(szCCObjectName, "FMFH3" + nMBIDX, 0u);
                        WriteRegister(szCCObjectName, "FMDFO" + nMBIDX, 0u);
                    }
                    else
                    {
                        WriteRegister(szCCObjectName, "FMDFO" + nMBIDX, 0u);
                    }
                    // The offset passed to dsflexray_bufferdoffs_set is the model's whole FMDFO
                    // value for this MBIDX.
                    String cHex = String.Format("0x{0:X4}", m_VirtualCC.GetRegister("FMDFO" + nMBIDX).Read());
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	dsflexray_bufferdoffs_set(" + szCCObjectName + ", " + nMBIDX + ", " + cHex + ");");

                    // Update Enable-Variable
                    IDictionary<uint, IList<TorneTec.Hbc.Data.IObjectBase>> mapping = null;
                    HReg = m_VirtualCC.GetRegister("MBCCFR" + nBufIndex);
                    // The outer condition guarantees CHA or CHB, so exactly one of these three
                    // tests picks a map and mapping is not null below.
                    if (Convert.ToBoolean(HReg.GetFieldValue("CHA")) && !Convert.ToBoolean(HReg.GetFieldValue("CHB")))
                    {
                        mapping = channelAMapping;
                    }

                    if (!Convert.ToBoolean(HReg.GetFieldValue("CHA")) && Convert.ToBoolean(HReg.GetFieldValue("CHB")))
                    {
                        mapping = channelBMapping;
                    }

                    if (Convert.ToBoolean(HReg.GetFieldValue("CHA")) && Convert.ToBoolean(HReg.GetFieldValue("CHB")))
                    {
                        mapping = channelABMapping;
                    }

                    HReg = m_VirtualCC.GetRegister("MBFIDR" + nBufIndex);
                    // One enable line is emitted for each mapped buffer object whose number equals
                    // this index; a FID missing from the map emits nothing, and duplicate matches
                    // emit the assignment more than once.
                    if (mapping.Keys.Contains(HReg.GetFieldValue("FID")))
                    {
                        foreach (var b in mapping[HReg.GetFieldValue("FID")])
                        {
                            if (Convert.ToUInt32(m_accessorObj.BusCfgCcBufferIfc.Data.BufferNumber.GetValue(b)) == nBufIndex)
                            {
                                m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	" + enableVariablesPrefix + nBufIndex +" = 1;");
                            }
                        }
                    }
                    
                }
            }

            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");

            // Set Shadow Data Offsets
            if (nChFlag_A == 1)
            {
                // Shadow offsets are written after all message buffers, in the same A, AB, B, AB2
                // order as the RSBIR writes; A and B use the segment 1 data size, AB and AB2 the
                // segment 2 size.
                WriteShadowBufferConfiguration(szCCObjectName, "HiddenRSBIR1", "MBSEG1DS");
            }

            if (nChFlag_AB == 1)
            {
                WriteShadowBufferConfiguration(szCCObjectName, "HiddenRSBIR2", "MBSEG2DS");
            }

            if (nChFlag_B == 1)
            {
                WriteShadowBufferConfiguration(szCCObjectName, "HiddenRSBIR3", "MBSEG1DS");
            }

            if (nChFlag_AB2 == 1)
            {
                WriteShadowBufferConfiguration(szCCObjectName, "HiddenRSBIR4", "MBSEG2DS");
            }

            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
            // config_end closes the block opened by config_begin, and the brace below ends Cfg_.
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	dsflexray_config_end(" + szCCObjectName + ");");

            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "}");           
        }
    
        /// <summary>
        /// Configures the data offset of a shadow buffer.
        /// </summary>
        /// <param name="szCCObjectName">Name of FlexRay controller object.</param>
        /// <param name="RSBIR">Name of the hidden RSBIR register holding the shadow buffer index.</param>
        /// <param name="MBSEG">Name of the MBDSR field holding the segment data size.</param>        
        private void WriteShadowBufferConfiguration(String szCCObjectName, String RSBIR, String  MBSEG)
        {
            UInt16 BufferNo;
            UInt16 DataOffset;
            Register<UInt16> HReg;

            // The shadow buffer's offset continues from the previous buffer's DFO, or from 10 for
            // buffer 0, plus twice the segment data size; e.g. RSBIDX 5, an FMDFO4 DFO of 0x40 and
            // a size of 8 give 0x40 + 16 = 0x50.
            BufferNo = m_VirtualCC.GetRegister(RSBIR).GetFieldValue("RSBIDX");

            if (BufferNo >= 1)
            {
                DataOffset = m_VirtualCC.GetRegister("FMDFO" + System.Convert.ToString(BufferNo - 1)).GetFieldValue("DFO");
            }
            else
            {
                DataOffset = 10;
            }

            // The result is stored in the model before WriteRegister so that the emitted FMDFO
            // write carries it; Convert.ToUInt16 throws OverflowException if twice the size
            // exceeds 65535.
            HReg = m_VirtualCC.GetRegister("FMDFO" + BufferNo);
            DataOffset += System.Convert.ToUInt16(m_VirtualCC.GetRegister("MBDSR").GetFieldValue(MBSEG) * 2);
            HReg.SetFieldValue("DFO", DataOffset);
            WriteRegister(szCCObjectName, "FMDFO" + BufferNo, 0u);
            // Unlike the buffer loop, this call prints only the computed DFO, not the whole FMDFO
            // register value.
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "	dsflexray_bufferdoffs_set(" + szCCObjectName + ", " + BufferNo + ", " + String.Format("0x{0:X4}", DataOffset) + ");");
        }
        
        /// <summary>
        /// Generates code
        /// </summary>
        /// <param name="CC">The CC to generate the code for.</param>
        public override void GenerateCode(IObjectBase CC)
        {
            #region Declarations
            // Stays true unless the first block throws; that block rethrows, so reaching the check
            // below means generation succeeded.
            bool bCreateCodeFileWasSuccessfull = true;
            #endregion

            try
            {
                //Call the base implementation
                base.GenerateCode(CC);

                // Runs after base.GenerateCode and fills m_ChiFile from the register model.
                BuildCode(CC);
            }
            catch (Exception ex)
            {
                //Catch any exception to set the bCreateCodeFileWasSuccessfull flag to false  
                //to avoid flushing and including the code file.           
                bCreateCodeFileWasSuccessfull = false;

                //Delete the code file.
                m_CodeFileCreator.DeleteCodeFile(m_ChiFile);
                
                // Any exception from generation is wrapped after the partial code file is deleted,
                // so callers see a single exception type.
                throw new IncompletedCodeGenerationException(ex);
            }

            if (bCreateCodeFileWasSuccessfull)
            {
                try
                {
                    //Code file created successfully. Flush and include into chi file.
                    m_CodeFileCreator.FlushCode();

                    // The inclusion is announced with m_ChiFilePath only after FlushCode returns
                    // without an exception.
                    m_SendMessage(MessageIDList.LS_CodeFileIntoChiFileInserted, MessagePriority.High, this, m_ChiFilePath);
                }
                catch (IncompletedCodeGenerationException ex)
                {
                    // Only IncompletedCodeGenerationException is wrapped again; other exceptions
                    // propagate unchanged, and in both cases the finally block deletes the code
                    // file.
                    throw new IncompletedCodeGenerationException(ex);
                }
                finally
                {
                    //Code file created and flushed will be deleted in any case after including
                    m_CodeFileCreator.DeleteCodeFile(m_ChiFile);
                }
            }
        }
    }
}
