/*
 * Checks FR_MFR4200.c as generated for the sample configuration reduced to the CC with id cc1. The
 * tests cover timing register writes, how transmit and receive buffers are programmed, the header
 * CRC values, and the error path for a bad buffer. Each test reads either the output file or the
 * messages the generator reported through the callback that GeneratorRun records.
 */
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using torneTec.FlexRayMM.AbstractGenerator.Interfaces;
using torneTec.FlexRayMM.MessageManager.Interfaces;
using Xunit;

namespace torneTec.FlexRayMM.CHICodeGenerator.Tests
{
    public class MFR4200Tests
    {
        /// <summary>
        /// Builds a 16-bit write on the FR_MFR4200 controller, always at one tab indent.
        /// </summary>
        private static string Write(string address, string value, string register)
        {
            return GeneratorRun.RegisterWrite("\tdsflexray_ctrl_write16", "FR_MFR4200", address, value, register);
        }

        [Fact]
        public void TransmitBuffersAreSetUpThroughTheActiveTransmitBufferAndReceiveBuffersThroughTheActiveReceiveBuffer()
        {
            JsonNode configuration = GeneratorRun.OnlyCCs(GeneratorRun.Sample(), "cc1");
            // These two values reappear unchanged as DCAR 0x0007 and NMLR 0x0032, since 50 is
            // 0x32.
            GeneratorRun.BusCfgObject(configuration, "cc1")["PDelayCompensationA"] = 7;
            GeneratorRun.BusCfgObject(configuration, "cc1")["PMicroPerMacroNom"] = 50;
            using (GeneratorRun run = new GeneratorRun().Generate(configuration))
            {
                string[] lines = run.Lines("FR_MFR4200.c");

                Assert.Contains("void Cfg_FR_MFR4200(void)", lines);
                Assert.Contains(Write("00D0", "0007", "DCAR"), lines);
                Assert.Contains(Write("00AC", "0032", "NMLR"), lines);
                Assert.Contains(Write("00DA", "007F", "MOCR"), lines);
                Assert.Contains(Write("00DC", "0259", "MRCR"), lines);

                // The block runs from the buffer 0 comment to the first unlock after it. Its 24
                // lines are the comment, a BUFCS0R write, one further line, the lock, 17 ATB
                // writes from 0x0180 to 0x01A4, and the unlock.
                string[] transmit = GeneratorRun.Block(lines, "\t/* Buffer 0 Configuration */", "\tdsflexray_buffer_unlock");
                Assert.Equal(24, transmit.Length);
                Assert.Equal(Write("0200", "0201", "BUFCS0R"), transmit[1]);
                Assert.Equal("\tdsflexray_buffer_lock(rtiflexrayconfigCtrlFR_MFR4200, 0);", transmit[3]);
                Assert.Equal(Write("0180", "0005", "ATBFRID"), transmit[4]);
                Assert.Equal(Write("0182", "0010", "ATBCCPLR"), transmit[5]);
                // Only the CRC register address is fixed here; the value itself is checked in the
                // next test.
                Assert.StartsWith("\tdsflexray_ctrl_write16(rtiflexrayconfigCtrlFR_MFR4200, 0x0184, ", transmit[6]);
                Assert.Equal(Write("01A4", "0000", "ATBDATA15R"), transmit[22]);

                string[] receive = GeneratorRun.Block(lines, "\t/* Buffer 2 Configuration */", "\tdsflexray_buffer_unlock");
                Assert.Equal(Write("0208", "0200", "BUFCS2R"), receive[1]);
                Assert.Equal(Write("0140", "000A", "ARBFRID"), receive[4]);
                // A receive buffer is programmed through the ARB registers, so no ATB write may
                // appear in its block.
                Assert.DoesNotContain(receive, l => l.Contains("ATB"));

                // A successful run reports exactly one message, naming the written file.
                // GetFullPath normalises the reported path before the comparison.
                Assert.Equal(MessageIDList.LS_CodeFileIntoChiFileInserted, run.Messages.Single().Item1);
                Assert.Equal(run.FilePath("FR_MFR4200.c"), Path.GetFullPath(run.Messages.Single().Item3[0]));
            }
        }

        [Fact]
        public void HeaderCrcCoversSyncAndStartupBitsOnlyInTheKeySlot()
        {
            // Worked out bit by bit from the FlexRay header CRC (polynomial 0x385, initial value 0x1A) over
            // sync, startup, the 11-bit frame id and the 7-bit payload length.
            using (GeneratorRun run = new GeneratorRun().Generate(GeneratorRun.OnlyCCs(GeneratorRun.Sample(), "cc1")))
            {
                string[] lines = run.Lines("FR_MFR4200.c");

                // Buffer 0's CRC 0x0726 matches the SYNCHR value, while buffer 1 gets 0x0206
                // because its header has neither the sync nor the startup bit.
                Assert.Equal(Write("0184", "0726", "ATBCRCR"), GeneratorRun.Block(lines, "\t/* Buffer 0 Configuration */", "\tdsflexray_buffer_unlock")[6]);
                Assert.Equal(Write("0184", "0206", "ATBCRCR"), GeneratorRun.Block(lines, "\t/* Buffer 1 Configuration */", "\tdsflexray_buffer_unlock")[6]);
                Assert.Contains(Write("0096", "0726", "SYNCHR"), lines);
            }
        }

        /// <summary>
        /// Buffer number 59 and channel C each make generation throw, report exactly one message at
        /// error priority, and leave no FR_MFR4200.c behind.
        /// </summary>
        [Theory]
        [InlineData("BufferNumber", "59", MessageIDList.ERR_BUFFERNUM)]
        [InlineData("Channel", "\"C\"", MessageIDList.ERR_CHANGEACCESS)]
        public void BufferPastTheLastBufferOrOffTheCCChannelIsReportedAndLeavesNoFile(string attribute, string value, MessageIDList message)
        {
            JsonNode configuration = GeneratorRun.OnlyCCs(GeneratorRun.Sample(), "cc1");
            // JsonNode.Parse lets one theory set either a number or a quoted string.
            GeneratorRun.BusCfgObject(configuration, "b1_2")[attribute] = JsonNode.Parse(value);
            using (GeneratorRun run = new GeneratorRun())
            {
                Assert.Throws<IncompletedCodeGenerationException>(() => run.Generate(configuration));

                Assert.Equal(message, run.Messages.Single().Item1);
                Assert.Equal(MessagePriority.Error, run.Messages.Single().Item2);
                Assert.False(File.Exists(run.FilePath("FR_MFR4200.c")));
            }
        }
    }
}
