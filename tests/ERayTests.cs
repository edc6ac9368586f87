/*
 * Checks the C source the generator writes for an E-Ray controller. Each test reduces the sample
 * configuration to the CC with id cc3, edits the JSON, runs the generator in its own temporary
 * folder and compares lines of FR_ERAY.c. The file is read inside the using block because
 * disposing the run deletes the folder. The local Write helper builds the exact register-write
 * line, so an expected line names the controller, hex address, hex value and register tag in one
 * place.
 */
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

namespace torneTec.FlexRayMM.CHICodeGenerator.Tests
{
    public class ERayTests
    {
        /// <summary>
        /// Builds a 32-bit register write on the FR_ERAY controller. The default single tab matches
        /// top-level statements, and callers pass two tabs for writes inside an if block of a slot
        /// function.
        /// </summary>
        private static string Write(string address, string value, string register, string indent = "\t")
        {
            return GeneratorRun.RegisterWrite(indent + "dsflexray_ctrl_write32", "FR_ERAY", address, value, register);
        }

        [Fact]
        public void BuffersAreConfiguredThroughTheInputBufferAndRegistered()
        {
            using (GeneratorRun run = new GeneratorRun().Generate(GeneratorRun.OnlyCCs(GeneratorRun.Sample(), "cc3")))
            {
                string[] lines = run.Lines("FR_ERAY.c");

                Assert.Contains("#include <dsfr.h>", lines);
                Assert.Contains("extern dsflexrayCtrl* rtiflexrayconfigCtrlFR_ERAY;", lines);
                Assert.Contains("\tdsflexray_chi_version_check(rtiflexrayconfigCtrlFR_ERAY, 0x10060519);", lines);
                // both channels used, sync and startup in the key slot
                Assert.Contains(Write("0080", "0F804381", "SUCC1"), lines);
                Assert.Contains(Write("00A0", "00030D40", "GTUC1"), lines);

                // key slot 9 on both channels, transmitted continuously; header CRC worked out independently
                // for sync, startup, frame id 9 and the static payload length 16
                Assert.Equal(new[]
                {
                    "\t/* Buffer 0 Configuration */",
                    "\tdsflexray_ctrl_wait_till_clr32(rtiflexrayconfigCtrlFR_ERAY, 0x0514, 0x00008000);",
                    Write("0500", "07000009", "WRHS1"),
                    Write("0504", "001004DF", "WRHS2"),
                    Write("0508", "00000010", "WRHS3"),
                    Write("0510", "00000001", "IBCM"),
                    Write("0514", "00000000", "IBCR"),
                    "\tdsflexray_txbuffer_register(rtiflexrayconfigCtrlFR_ERAY, 0, 32);",
                    "\tdsfrchi_enable_buffer_FR_ERAY_0 = 1;"
                }, lines.SkipWhile(l => l != "\t/* Buffer 0 Configuration */").Take(9));

                // buffer 1's frame may have its payload length changed at run time
                Assert.Equal("\tdsflexray_eray_buffer_config( rtiflexrayconfigCtrlFR_ERAY, 1, 0x0500000B, 0x00040016, 0x00000018 );",
                             lines.SkipWhile(l => l != "\t/* Buffer 1 Configuration */").ElementAt(7));
                // Single fails both when no buffer gets the buffer_config call and when a second
                // buffer gets it as well.
                Assert.Single(lines, l => l.Contains("dsflexray_eray_buffer_config"));

                // buffer 3 receives slot 6 on channel B in every fourth cycle from cycle 1
                Assert.Equal(Write("0500", "02050006", "WRHS1"), lines.SkipWhile(l => l != "\t/* Buffer 3 Configuration */").ElementAt(2));
                Assert.Contains("\tdsflexray_rxbuffer_register(rtiflexrayconfigCtrlFR_ERAY, 3, 32);", lines);
            }
        }

        /// <summary>
        /// Only the cluster speed varies between cases, and the expected PRTC1 values differ only
        /// in their third hex digit: 0 for 10, 4 for 5 and 8 for 2.5.
        /// </summary>
        [Theory]
        [InlineData(10, "852D0579")]
        [InlineData(5, "852D4579")]
        [InlineData(2.5, "852D8579")]
        public void ClusterSpeedSetsTheBaudRatePrescaler(double speed, string prtc1)
        {
            JsonNode configuration = GeneratorRun.OnlyCCs(GeneratorRun.Sample(), "cc3");
            // Speed is set on the cluster object, not on cc3, so the edit reaches the CC through
            // the cluster.
            GeneratorRun.BusCfgObject(configuration, "cluster")["Speed"] = speed;
            using (GeneratorRun run = new GeneratorRun().Generate(configuration))
            {
                Assert.Contains(Write("0090", prtc1, "PRTC1"), run.Lines("FR_ERAY.c"));
            }
        }

        [Theory]
        [InlineData("ES5_27BMR_E")]
        [InlineData("7")]
        public void BoardTypeSelectsHowASlotIsEnabledAndDisabled(string boardType)
        {
            JsonNode configuration = GeneratorRun.OnlyCCs(GeneratorRun.Sample(), "cc3");
            // Moves cc3 to channel B alone by changing four things together: its CC type, its
            // channel link, buffer b3_0's channel and the KMatrix channel list. This keeps the CC,
            // its buffer and the matrix on the same channel.
            GeneratorRun.BusCfgObject(configuration, "cc3")["CCType"] = "ERAY3";
            GeneratorRun.BusCfgObject(configuration, "cc3")["IsChildOfBusCfgChannel"] = new JsonArray("chB");
            GeneratorRun.BusCfgObject(configuration, "b3_0")["Channel"] = "B";
            GeneratorRun.BusCfgObject(configuration, "ecu")["BoardType"] = boardType;
            configuration["KMatrix"]["Channel"] = new JsonArray(new JsonObject { ["Id"] = "B", ["ShortName"] = "B" });
            using (GeneratorRun run = new GeneratorRun().Generate(configuration))
            {
                string[] lines = run.Lines("FR_ERAY.c");
                // Skip(3) drops the signature, the opening brace and the status declaration, so
                // each array starts at the if that tests buffer 0's enable flag. Block stops at
                // the first later line that starts with a tab and a closing brace.
                string[] enable = GeneratorRun.Block(lines, "UInt32 dsfrchi_tx_slot_enable_9(", "\t}").Skip(3).ToArray();
                string[] disable = GeneratorRun.Block(lines, "UInt32 dsfrchi_tx_slot_disable_9(", "\t}").Skip(3).ToArray();

                // With board type "7", enabling and disabling call the library's txbuffer
                // functions. With the other board type, the buffer header is rewritten through the
                // input buffer: WRHS1 is 06000009 on enable and 04000009 on disable, while WRHS2
                // and WRHS3 keep the values of the first test.
                if (boardType == "7")
                {
                    Assert.Equal(new[]
                    {
                        "\tif( dsfrchi_enable_buffer_FR_ERAY_0 == 0 )",
                        "\t{",
                        "\t\tdsflexray_txbuffer_enable(rtiflexrayconfigCtrlFR_ERAY, 0, 0, 1);",
                        "\t\tdsfrchi_enable_buffer_FR_ERAY_0 = 1;",
                        "\t}"
                    }, enable);
                    Assert.Equal("\t\tdsflexray_txbuffer_disable(rtiflexrayconfigCtrlFR_ERAY, 0, 0, 1);", disable[2]);
                }
                else
                {
                    Assert.Equal(new[]
                    {
                        "\tif( dsfrchi_enable_buffer_FR_ERAY_0 == 0 )",
                        "\t{",
                        "\t\tdsflexray_ctrl_wait_till_clr32(rtiflexrayconfigCtrlFR_ERAY, 0x0514, 0x00008000);",
                        Write("0500", "06000009", "WRHS1", "\t\t"),
                        Write("0504", "001004DF", "WRHS2", "\t\t"),
                        Write("0508", "00000010", "WRHS3", "\t\t"),
                        Write("0510", "00000001", "IBCM", "\t\t"),
                        Write("0514", "00000000", "IBCR", "\t\t"),
                        "\t\tdsfrchi_enable_buffer_FR_ERAY_0 = 1;",
                        "\t}"
                    }, enable);
                    // The WRHS1 write comes fourth in the disable block, after the if line, its
                    // brace and the wait on IBCR.
                    Assert.Equal(Write("0500", "04000009", "WRHS1", "\t\t"), disable[3]);
                }
            }
        }
    }
}
