/*
 * Checks FR_MFR4300.c for the sample configuration reduced to the CC with id cc2, centred on the
 * generated C functions that enable and disable a transmit slot at run time. SlotEnableFunction
 * rebuilds a whole expected enable function, so a test can compare a Block of the output line by
 * line. Other tests check function names, the start of the configuration function and the MCR
 * value, which depends on CC type and cluster speed. Edits to the JSON keep the CC, buffer and
 * KMatrix channels in step before Generate runs.
 */
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

namespace torneTec.FlexRayMM.CHICodeGenerator.Tests
{
    public class MFR4300Tests
    {
        private static string Write(string address, string value, string register)
        {
            return GeneratorRun.RegisterWrite("\tdsflexray_ctrl_write16", "FR_MFR4300", address, value, register);
        }

        /// <summary>
        /// Expected text of an enable function whose condition tests only its own buffer's flag.
        /// While the flag is 0, it writes 0x1400 to the buffer's MBCCSR, reads the register back,
        /// and sets the flag to 1 only if bit 0x0004 is set. It returns OK exactly when the flag is
        /// 1. The buffer number names both the flag and the register tag, and the address is passed
        /// separately.
        /// </summary>
        private static string[] SlotEnableFunction(string name, uint buffer, string mbccsrAddress)
        {
            string variable = "dsfrchi_enable_buffer_FR_MFR4300_" + buffer;
            return new[]
            {
                "UInt32 " + name + "( void )",
                "{",
                "\tUInt32 SlotEnableStatus = DSFRCHI_SLOT_ENABLE_NOK;",
                "\tif( " + variable + " == 0 )",
                "\t{",
                "\t\tUInt16 nData;",
                "\t\t//Buffer " + buffer,
                "\t\tdsflexray_ctrl_write16(rtiflexrayconfigCtrlFR_MFR4300, 0x" + mbccsrAddress + ", 0x1400);\t/*MBCCSR" + buffer + "*/",
                "\t\tdsflexray_ctrl_read16(rtiflexrayconfigCtrlFR_MFR4300, 0x" + mbccsrAddress + ", &nData);\t/*MBCCSR" + buffer + "*/",
                "\t\tif( ( nData & 0x0004 ) == 0x0004)",
                "\t\t{",
                "\t\t\t" + variable + " = 1;",
                "\t\t}",
                "\t}",
                "",
                "\tif( " + variable + " == 1 )",
                "\t{",
                "\t\tSlotEnableStatus = DSFRCHI_SLOT_ENABLE_OK;",
                "\t}",
                "",
                "\treturn SlotEnableStatus;",
                "}"
            };
        }

        [Fact]
        public void SingleChannelCCGetsSlotFunctionsWithoutChannelSuffixForHardwareDisableableFramesOnly()
        {
            JsonNode configuration = GeneratorRun.OnlyCCs(GeneratorRun.Sample(), "cc2");
            GeneratorRun.BusCfgObject(configuration, "cc2")["IsChildOfBusCfgChannel"] = new JsonArray("chA");
            GeneratorRun.BusCfgObject(configuration, "b2_1")["Channel"] = "A";
            GeneratorRun.BusCfgObject(configuration, "b2_3")["Channel"] = "A";
            GeneratorRun.BusCfgObject(configuration, "f_speed")["IsHWDisableable"] = false;
            configuration["KMatrix"]["Channel"] = new JsonArray(new JsonObject { ["Id"] = "A", ["ShortName"] = "A" });
            using (GeneratorRun run = new GeneratorRun().Generate(configuration))
            {
                string[] lines = run.Lines("FR_MFR4300.c");

                // Block stops at the first line that starts with a closing brace. Inner braces are
                // indented, so that line is the function's own last line.
                Assert.Equal(SlotEnableFunction("dsfrchi_tx_slot_enable_6", 0, "0100"), GeneratorRun.Block(lines, "UInt32 dsfrchi_tx_slot_enable_6(", "}"));
                Assert.Contains("UInt32 dsfrchi_tx_slot_disable_6( void )", lines);
                Assert.Contains("static UInt32 dsfrchi_enable_buffer_FR_MFR4300_0;", lines);
                // Only buffer 0 gets an enable flag, and no slot 8 functions appear once f_speed
                // is made non-disableable.
                Assert.DoesNotContain("static UInt32 dsfrchi_enable_buffer_FR_MFR4300_1;", lines);
                Assert.DoesNotContain(lines, l => l.Contains("slot_enable_8"));

                // MCR: single channel mode on channel A; buffer 0 transmits slot 6 on channel A
                Assert.Equal(new[]
                {
                    "void Cfg_FR_MFR4300(void)",
                    "{",
                    "\t/* Reset CC */",
                    "\tdsflexray_ctrl_reset(rtiflexrayconfigCtrlFR_MFR4300);",
                    "",
                    "\t/* Check CC Version */",
                    "\tdsflexray_chi_version_check(rtiflexrayconfigCtrlFR_MFR4300, 0x3535);",
                    "",
                    "\t/* CC Configuration */",
                    Write("0002", "2800", "MCR")
                }, GeneratorRun.Block(lines, "void Cfg_", "\tdsflexray_ctrl_write16"));
                // Setup programs buffer 0 with four plain writes from 0x0100 to 0x0106. At setup
                // MBCCSR0 gets 0x1000, while the enable function writes 0x1400 to the same
                // register.
                Assert.Equal(new[]
                {
                    "\t/* Buffer 0 Configuration */",
                    Write("0100", "1000", "MBCCSR0"),
                    Write("0102", "4000", "MBCCFR0"),
                    Write("0104", "0006", "MBFIDR0"),
                    Write("0106", "0000", "MBIDXR0")
                }, lines.SkipWhile(l => l != "\t/* Buffer 0 Configuration */").Take(5));
                Assert.Contains("\tdsfrchi_enable_buffer_FR_MFR4300_0 = 1;", lines);
                // The file must end with a closing brace, so nothing is generated after the last
                // function.
                Assert.Equal("}", lines.Last());
            }
        }

        [Fact]
        public void DualChannelCCGetsSlotFunctionsPerChannelAndForBothChannels()
        {
            using (GeneratorRun run = new GeneratorRun().Generate(GeneratorRun.OnlyCCs(GeneratorRun.Sample(), "cc2")))
            {
                string[] lines = run.Lines("FR_MFR4300.c");

                // buffer 0 sends slot 6 on channel A, buffer 1 slot 8 on both channels; no buffer on channel B alone
                Assert.Equal(new[]
                {
                    "UInt32 dsfrchi_tx_slot_enable_6_chA( void )",
                    "UInt32 dsfrchi_tx_slot_disable_6_chA( void )",
                    "UInt32 dsfrchi_tx_slot_enable_8_chA( void )",
                    "UInt32 dsfrchi_tx_slot_disable_8_chA( void )",
                    "UInt32 dsfrchi_tx_slot_enable_6_chAB( void )",
                    "UInt32 dsfrchi_tx_slot_disable_6_chAB( void )",
                    "UInt32 dsfrchi_tx_slot_enable_8_chAB( void )",
                    "UInt32 dsfrchi_tx_slot_disable_8_chAB( void )"
                }, lines.Where(l => l.StartsWith("UInt32 dsfrchi_tx_slot_")));
                // The _chA and _chAB functions of slot 8 have identical bodies and differ only in
                // their names.
                Assert.Equal(SlotEnableFunction("dsfrchi_tx_slot_enable_8_chA", 1, "0108"), GeneratorRun.Block(lines, "UInt32 dsfrchi_tx_slot_enable_8_chA(", "}"));
                Assert.Equal(SlotEnableFunction("dsfrchi_tx_slot_enable_8_chAB", 1, "0108"), GeneratorRun.Block(lines, "UInt32 dsfrchi_tx_slot_enable_8_chAB(", "}"));
            }
        }

        [Fact]
        public void CommonBufferConditionClosesWhenTheBufferIsTheHighestNumberedOfItsSlotOnTheOtherChannel()
        {
            JsonNode configuration = GeneratorRun.OnlyCCs(GeneratorRun.Sample(), "cc2");
            // The edits give both buffers a cycle filter and turn buffer 3 into a transmit buffer
            // for slot 8 carrying frame f_gear, so two buffers now answer for slot 8.
            JsonObject buffer1 = GeneratorRun.BusCfgObject(configuration, "b2_1");
            buffer1["Channel"] = "B";
            buffer1["CycleFilteringEnable"] = true;
            buffer1["CycleCountMask"] = 1;
            JsonObject buffer3 = GeneratorRun.BusCfgObject(configuration, "b2_3");
            buffer3["BufferDirection"] = "TX";
            buffer3["SlotId"] = 8;
            buffer3["Channel"] = "AB";
            buffer3["CycleFilteringEnable"] = true;
            buffer3["CycleCountValue"] = 1;
            buffer3["CycleCountMask"] = 1;
            buffer3["IsParentOfBusCfgFrame"] = new JsonArray("f_gear");
            // The channel A function tests two conditions joined by && across two lines: buffer
            // 3's own flag must still be 0 and buffer 1's flag must already be 1. Block stops at
            // the opening brace of that if.
            using (GeneratorRun run = new GeneratorRun().Generate(configuration))
            {
                // buffer 3 on both channels shares slot 8 with buffer 1 on channel B
                Assert.Equal(new[]
                {
                    "UInt32 dsfrchi_tx_slot_enable_8_chA( void )",
                    "{",
                    "\tUInt32 SlotEnableStatus = DSFRCHI_SLOT_ENABLE_NOK;",
                    "\tif( dsfrchi_enable_buffer_FR_MFR4300_3 == 0 &&",
                    "\t\tdsfrchi_enable_buffer_FR_MFR4300_1 == 1 )",
                    "\t{"
                }, GeneratorRun.Block(run.Lines("FR_MFR4300.c"), "UInt32 dsfrchi_tx_slot_enable_8_chA(", "\t{"));
            }
        }

        /// <summary>
        /// MCR is 0x1800 at 10 and for every type other than MFR4310. For MFR4310 below 10, the
        /// speed selects 0x1806 for 8, 0x1802 for 5 and 0x1804 for 2.5.
        /// </summary>
        [Theory]
        [InlineData("MFR4310", 10, "1800")]
        [InlineData("MFR4310", 8, "1806")]
        [InlineData("MFR4310", 5, "1802")]
        [InlineData("MFR4310", 2.5, "1804")]
        [InlineData("MFR4300", 5, "1800")]
        [InlineData("MFR4300GCM", 5, "1800")]
        public void BitrateIsSetOnlyForMFR4310AndBelowTenMbitChecksThePartId(string ccType, double speed, string mcr)
        {
            JsonNode configuration = GeneratorRun.OnlyCCs(GeneratorRun.Sample(), "cc2");
            GeneratorRun.BusCfgObject(configuration, "cc2")["CCType"] = ccType;
            GeneratorRun.BusCfgObject(configuration, "cluster")["Speed"] = speed;
            using (GeneratorRun run = new GeneratorRun().Generate(configuration))
            {
                string[] configurationStart = GeneratorRun.Block(run.Lines("FR_MFR4300.c"), "\t/* CC Configuration */", "\tdsflexray_config_begin");

                // Below 10, an MFR4310 configuration reads PIDR into nPDIR. It writes the
                // speed-specific MCR only when the part id is not 0x4300; a part reading 0x4300
                // gets 0x1800, the value used at 10.
                if (ccType == "MFR4310" && speed != 10)
                {
                    Assert.Equal(new[]
                    {
                        "\t/* CC Configuration */",
                        "\tdsflexray_ctrl_read16(rtiflexrayconfigCtrlFR_MFR4300, 0x00F0, &nPDIR);\t/*PIDR*/",
                        "\tif( nPDIR != 0x4300 )",
                        "\t{",
                        "\t" + Write("0002", mcr, "MCR"),
                        "\t}",
                        "\telse",
                        "\t{",
                        "\t" + Write("0002", "1800", "MCR"),
                        "\t}",
                        "\tdsflexray_config_begin(rtiflexrayconfigCtrlFR_MFR4300);"
                    }, configurationStart);
                }
                else
                {
                    // Otherwise a single MCR write sits directly between the comment and
                    // config_begin, with no PIDR read.
                    Assert.Equal(new[] { "\t/* CC Configuration */", Write("0002", mcr, "MCR"), "\tdsflexray_config_begin(rtiflexrayconfigCtrlFR_MFR4300);" }, configurationStart);
                }
            }
        }
    }
}
