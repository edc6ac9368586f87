/*
 * Produces the C configuration routine for one MFR4200 controller. The constructor pairs a virtual
 * controller with a configurator that receives the same instance, and the builder reads register
 * values back from that virtual memory. GenerateCode runs the base step and then BuildCode.
 * BuildCode opens the code file and emits a Cfg_ function that resets the controller, checks its
 * version, writes a fixed list of registers and configures every buffer assigned to a channel,
 * bracketing each buffer with lock and unlock calls. On success the code is flushed and a message
 * carries the file path; on failure the code file is deleted and the error is wrapped.
 */
using System;
using TorneTec.Hbc.Data;
using torneTec.Bus.Common.BusDataAccessSupporter.Interfaces.FlexRayDataModel;
using torneTec.FlexRayMM.AbstractGenerator;
using torneTec.FlexRayMM.AbstractGenerator.CommonHelpers;
using torneTec.FlexRayMM.AbstractGenerator.Interfaces;
using torneTec.FlexRayMM.CHICodeGenerator.CodeBuilder;
using torneTec.FlexRayMM.CHICodeGenerator.VirtualCC;
using torneTec.FlexRayMM.MessageManager.Interfaces;

namespace torneTec.FlexRayMM.CHICodeGenerator.MFR4200Package
{
    internal class MFR4200CodeBuilder : CodeBuilder.CodeBuilder
    {
        private IObjectBase             m_CC;
        /// <summary>
        /// Register image of the controller. WriteRegister emits whatever value this image holds at
        /// a register's address, so the generated code reflects the image's state at the moment
        /// BuildCode runs.
        /// </summary>
        private MFR4200CC               m_VirtualCC;

        public MFR4200CodeBuilder(IKMatrixData kMatrixData, IBusCfgData busCfgData, IGeneratorSettings generatorSettings, ICodeFileCreator codeFileCreator, SendMessage sendMessage, BDASAccessors accessorObj) 
        : base(kMatrixData, busCfgData, generatorSettings, codeFileCreator, sendMessage, accessorObj)  
        {
            m_VirtualCC             = new MFR4200CC(m_SendMessage);
            // The virtual CC is created before the configurator because the configurator is given
            // the same instance, so both work on one register image.
            m_CCConfigurator        = new MFR4200Configurator(kMatrixData, busCfgData, m_GeneratorSettings, m_VirtualCC, sendMessage, accessorObj);
            m_accessorObj           = accessorObj;
        }

        /// <summary>
        /// Looks the register up by name, reads its current 16-bit value from virtual memory at the
        /// register's address, and appends one write call. Both numbers are printed as four
        /// uppercase hex digits, so address 0x1A holding 3 gives "dsflexray_ctrl_write16(ctrl,
        /// 0x001A, 0x0003);" followed by a tab and the register name as a C comment.
        /// </summary>
        private void WriteRegister(string ctrlName, string regName)
        {
            Register<UInt16> reg    = m_VirtualCC.GetRegister(regName);
            uint regOffset          = reg.GetAddress();
            string regOffsetValue;
            UInt16 regData          = 0;
            string regDataValue;
            string regDescription   = reg.GetName();


            m_VirtualCC.MemoryRead(regOffset, ref regData);

            regOffsetValue  = string.Format("0x{0:X4}", regOffset);
            regDataValue    = string.Format("0x{0:X4}", regData);

            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tdsflexray_ctrl_write16(" + ctrlName + ", " + regOffsetValue + ", " + regDataValue + ");" + "\t/*" + regDescription + "*/");

        }

        /// <summary>
        /// Uses the same lookup and memory read as WriteRegister, but returns the value widened to
        /// uint instead of emitting it.
        /// </summary>
        private uint ReadRegister(string regName)
        {
            Register<UInt16>  reg   = m_VirtualCC.GetRegister(regName);
            uint regOffset          = reg.GetAddress();
            UInt16 regData          = 0;

            m_VirtualCC.MemoryRead(regOffset, ref regData);

            return Convert.ToUInt32(regData);
        }

        /// <summary>
        /// Emits a lock call for the buffer, with the buffer number printed in decimal.
        /// </summary>
        private void BufferLock(string ctrlName, uint bufferNo)
        {
            string bufferNoValue        = string.Format("{0}", bufferNo);

            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tdsflexray_buffer_lock(" + ctrlName + ", " + bufferNoValue + ");");
        }

        /// <summary>
        /// Counterpart of BufferLock. BuildCode emits it after a buffer's writes, so those writes
        /// sit between the two calls.
        /// </summary>
        private void BufferUnlock(string ctrlName, uint bufferNo)
        {
            string bufferNoValue        = string.Format("{0}", bufferNo);

            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tdsflexray_buffer_unlock(" + ctrlName + ", " + bufferNoValue + ");");
        }

        /// <summary>
        /// Emits the whole Cfg_ routine for the given controller. The controller variable name
        /// joins a fixed prefix, the short name and the configuration-id postfix; a short name of
        /// CC1 yields rtiflexrayconfigCtrlCC1 followed by that postfix. The function name uses the
        /// same postfix, so the routine and its controller variable stay paired.
        /// </summary>
        private void BuildCode(IObjectBase CC)
        {
            string shortname    = m_accessorObj.BusCfgShortNameAccessor.GetValue(CC);
            string ctrlName     = "rtiflexrayconfigCtrl" + shortname + CommonDMChecker.GetConfigIdAsVariablePostfix(m_BusCfgData);

            // m_ChiFile is used only after this call.
            InstantiateCodeFileAndGenerateFileHeader(CC);

            m_CC                = CC;






            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "#include <dsfr.h>");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "void Cfg_" + shortname + CommonDMChecker.GetConfigIdAsVariablePostfix(m_BusCfgData) + "(void)");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "{");
            // The controller pointer is declared extern inside the routine, so the generated code
            // needs it to be defined elsewhere.
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\textern dsflexrayCtrl* " + ctrlName + ";");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t/* Reset CC */");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tdsflexray_ctrl_reset(" + ctrlName + ");");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t/* Check CC Version */");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\tdsflexray_chi_version_check(" + ctrlName + ", 0x9042);");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t/* CC Configuration */");

            // The register writes are emitted in exactly this order. Moving a line changes the
            // order in which the generated routine writes to the controller.
            this.WriteRegister(ctrlName, "MCR0");
            this.WriteRegister(ctrlName, "MCR1");
            this.WriteRegister(ctrlName, "IER0");
            this.WriteRegister(ctrlName, "SIER");
            this.WriteRegister(ctrlName, "FSIZR");
            this.WriteRegister(ctrlName, "FAFCHR");
            this.WriteRegister(ctrlName, "FAFMIDVR");
            this.WriteRegister(ctrlName, "FAFMIDMR");
            this.WriteRegister(ctrlName, "FRFFIDVR");
            this.WriteRegister(ctrlName, "FRFFIDMR");
            this.WriteRegister(ctrlName, "SSCIR");
            this.WriteRegister(ctrlName, "SSCIMR");
            this.WriteRegister(ctrlName, "TICR0CS");
            this.WriteRegister(ctrlName, "TICR0MO");
            this.WriteRegister(ctrlName, "TICR1CS");
            this.WriteRegister(ctrlName, "TICR1MO");
            this.WriteRegister(ctrlName, "NMVLR");
            this.WriteRegister(ctrlName, "SSCC0R");
            this.WriteRegister(ctrlName, "SSCC1R");
            this.WriteRegister(ctrlName, "SSCC2R");
            this.WriteRegister(ctrlName, "SSCC3R");
            this.WriteRegister(ctrlName, "SSCC4R");
            this.WriteRegister(ctrlName, "SSCC5R");
            this.WriteRegister(ctrlName, "SSCC6R");
            this.WriteRegister(ctrlName, "SSCC7R");
            this.WriteRegister(ctrlName, "SSS0R");
            this.WriteRegister(ctrlName, "SSS1R");
            this.WriteRegister(ctrlName, "SSS2R");
            this.WriteRegister(ctrlName, "SSS3R");
            this.WriteRegister(ctrlName, "SWCTRLR");
            this.WriteRegister(ctrlName, "NSSR");
            this.WriteRegister(ctrlName, "SPLR");
            this.WriteRegister(ctrlName, "MPLDR");
            this.WriteRegister(ctrlName, "SYNCFR");
            this.WriteRegister(ctrlName, "SYNCHR");
            this.WriteRegister(ctrlName, "BDR");
            this.WriteRegister(ctrlName, "IDLR");
            this.WriteRegister(ctrlName, "NMLR");
            this.WriteRegister(ctrlName, "BGTR");
            this.WriteRegister(ctrlName, "SSLR");
            this.WriteRegister(ctrlName, "CLR");
            this.WriteRegister(ctrlName, "MPCLR");
            this.WriteRegister(ctrlName, "MPCHR");
            this.WriteRegister(ctrlName, "MCLDAR");
            this.WriteRegister(ctrlName, "TSSLR");
            this.WriteRegister(ctrlName, "SWCR");
            this.WriteRegister(ctrlName, "NITCR");
            this.WriteRegister(ctrlName, "CSMR");
            this.WriteRegister(ctrlName, "MSFR");
            this.WriteRegister(ctrlName, "LDTSR");
            this.WriteRegister(ctrlName, "MSLR");
            this.WriteRegister(ctrlName, "MSAPOR");
            this.WriteRegister(ctrlName, "SSAPOR");
            this.WriteRegister(ctrlName, "MOCWCFR");
            this.WriteRegister(ctrlName, "DCAR");
            this.WriteRegister(ctrlName, "DCBR");
            this.WriteRegister(ctrlName, "LNLR");
            this.WriteRegister(ctrlName, "MOCWCPR");
            this.WriteRegister(ctrlName, "MOCR");
            this.WriteRegister(ctrlName, "MRCR");
            this.WriteRegister(ctrlName, "CDDR");
            this.WriteRegister(ctrlName, "SOCCTR");
            this.WriteRegister(ctrlName, "WUSTXIR");
            this.WriteRegister(ctrlName, "WUSTXLR");
            this.WriteRegister(ctrlName, "EOCR");
            this.WriteRegister(ctrlName, "ERCR");
            this.WriteRegister(ctrlName, "ECCR");

            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");

            // A buffer whose BUFCS register has neither CHA nor CHB set produces no output.
            // Convert.ToBoolean treats any nonzero field value as set.
            for (uint bufferNo = 0; bufferNo < m_VirtualCC.NumberOfBuffers; bufferNo++)
            {
                Register<UInt16>  regBUFCSxR   = m_VirtualCC.GetRegister("BUFCS" + bufferNo + "R");

                if ((Convert.ToBoolean(regBUFCSxR.GetFieldValue("CHA"))) || (Convert.ToBoolean(regBUFCSxR.GetFieldValue("CHB"))))
                {
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "");
                    m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "\t/* Buffer " + bufferNo + " Configuration */");

                    // The buffer's BUFCS and CCF registers are written before the lock, and all
                    // remaining writes for this buffer happen while it is locked.
                    this.WriteRegister(ctrlName, "BUFCS" + bufferNo + "R");
                    this.WriteRegister(ctrlName, "CCF" + bufferNo + "R");
                    BufferLock(ctrlName, bufferNo);
                    // With CFG set, three header values are copied from the buffer's HB registers
                    // into the ATB registers, followed by 16 zeroed data registers. Otherwise only
                    // the frame id is copied into ARBFRID, followed by 16 zeroed ARB data
                    // registers.
                    if (Convert.ToBoolean(regBUFCSxR.GetFieldValue("CFG")))
                    {
                        UInt16 regValue = 0;

                        // Each value is copied into the target register of the virtual CC before
                        // WriteRegister runs, because WriteRegister emits what virtual memory
                        // holds. Without the MemoryWrite, the ATB register's previous content
                        // would be emitted.
                        m_VirtualCC.MemoryRead("HBFRID" + bufferNo + "R", ref regValue);
                        m_VirtualCC.MemoryWrite("ATBFRID", regValue);
                        this.WriteRegister(ctrlName, "ATBFRID");
                        m_VirtualCC.MemoryRead("HBCCPL" + bufferNo + "R", ref regValue);
                        m_VirtualCC.MemoryWrite("ATBCCPLR", regValue);
                        this.WriteRegister(ctrlName, "ATBCCPLR");
                        m_VirtualCC.MemoryRead("HBCRC" + bufferNo + "R", ref regValue);
                        m_VirtualCC.MemoryWrite("ATBCRCR", regValue);
                        this.WriteRegister(ctrlName, "ATBCRCR");

                        // i runs from 0 to 15 inclusive, so sixteen data registers, ATBDATA0R to
                        // ATBDATA15R, are each set to zero and emitted.
                        for (int i = 0; i <= 15; i++)
                        {
                            // Cleared on every pass, because on the first pass regValue still
                            // holds the copied HBCRC value.
                            regValue = 0;
                            m_VirtualCC.MemoryWrite("ATBDATA" + i + "R", regValue);
                            this.WriteRegister(ctrlName, "ATBDATA" + i + "R");
                        }
                    }
                    else
                    {
                        UInt16 regValue = 0;

                        m_VirtualCC.MemoryRead("HBFRID" + bufferNo + "R", ref regValue);
                        m_VirtualCC.MemoryWrite("ARBFRID", regValue);
                        this.WriteRegister(ctrlName, "ARBFRID");
                        for (int i = 0; i <= 15; i++)
                        {
                            // Cleared before each write for the same reason as in the CFG branch:
                            // otherwise the copied frame id would go into the first data register.
                            regValue = 0;
                            m_VirtualCC.MemoryWrite("ARBDATA" + i + "R", regValue);
                            this.WriteRegister(ctrlName, "ARBDATA" + i + "R");
                        }
                    }
                    BufferUnlock(ctrlName, bufferNo);
                }
            }
            // Closes the Cfg_ routine after all buffers have been handled.
            m_ChiFile.AddCodeLine(ECodeSection.SourceFileData, "}");
        }

        /// <summary>
        /// Runs the base step and BuildCode inside one try. Any exception deletes the code file and
        /// is rethrown in a new IncompletedCodeGenerationException built from it, so the flush
        /// below is reached only after building completes.
        /// </summary>
        public override void GenerateCode(IObjectBase CC)
        {
            bool success = true;

            try
            {
                base.GenerateCode(CC);
                BuildCode(CC);
            }
            catch (Exception ex)
            {
                success = false;
                m_CodeFileCreator.DeleteCodeFile(m_ChiFile);
                throw new IncompletedCodeGenerationException(ex);
            }
            if (success)
            {
                // A successful flush is reported with the file path. An
                // IncompletedCodeGenerationException from the flush is wrapped once more and other
                // exceptions pass through unchanged, while the finally block deletes the code file
                // from the creator in every case.
                try
                {
                    m_CodeFileCreator.FlushCode();
                    m_SendMessage(MessageIDList.LS_CodeFileIntoChiFileInserted, MessagePriority.Default, this, m_ChiFilePath);
                }
                catch (IncompletedCodeGenerationException ex)
                {
                    throw new IncompletedCodeGenerationException(ex);
                }
                finally
                {
                    m_CodeFileCreator.DeleteCodeFile(m_ChiFile);
                }
            }
        }

    }
}
