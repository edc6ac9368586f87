using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.Json.Nodes;
using torneTec.FlexRayMM.AbstractGenerator.Interfaces;
using torneTec.FlexRayMM.MessageManager.Interfaces;
using Xunit;

namespace torneTec.FlexRayMM.CHICodeGenerator.Tests
{
    public class GeneratorTests
    {
        [Fact]
        public void EachCCGetsItsOwnFileAndFunctionCarryingTheConfigId()
        {
            JsonNode configuration = GeneratorRun.Sample();
            // A ConfigId of "V2" adds "_V2" to every file name and generated symbol.
            GeneratorRun.BusCfgObject(configuration, "settings")["ConfigId"] = "V2";
            using (GeneratorRun run = new GeneratorRun())
            {
                // ProjectName is a parameter of this generator, not one of the four base
                // parameters. It must be set before Generate.
                run.Generator.GeneratorSettings.GetParameter("ProjectName").Value = "Powertrain";
                run.Generate(configuration);

                // Directory.GetFiles does not promise an order, so the names are sorted.
                Assert.Equal(new[] { "FR_ERAY_V2.c", "FR_MFR4200_V2.c", "FR_MFR4300_V2.c" },
                             Directory.GetFiles(Path.Combine(run.OutputFolder, "flexraycom")).Select(Path.GetFileName).OrderBy(f => f));
                // One message per file, in CC order cc1, cc2, cc3. The first argument is the
                // written file's path.
                Assert.Equal(new[] { "FR_MFR4200_V2.c", "FR_MFR4300_V2.c", "FR_ERAY_V2.c" },
                             run.Messages.Select(m => Path.GetFileName(m.Item3[0])));
                Assert.All(run.Messages, m => Assert.Equal(MessageIDList.LS_CodeFileIntoChiFileInserted, m.Item1));
                foreach (string cc in new[] { "FR_MFR4200", "FR_MFR4300", "FR_ERAY" })
                {
                    string[] lines = run.Lines(cc + "_V2.c");
                    Assert.Contains("void Cfg_" + cc + "_V2(void)", lines);
                    Assert.Contains("*       Project Name  : Powertrain", lines);
                }
                Assert.Contains("UInt32 dsfrchi_tx_slot_enable_6_chA_V2( void )", run.Lines("FR_MFR4300_V2.c"));
                Assert.Contains("extern dsflexrayCtrl* rtiflexrayconfigCtrlFR_ERAY_V2;", run.Lines("FR_ERAY_V2.c"));
            }
        }

        [Fact]
        public void NoCCIsReportedAndNothingIsWritten()
        {
            JsonNode configuration = GeneratorRun.Sample();
            configuration["BusCfg"].AsObject().Remove("CommunicationController");
            using (GeneratorRun run = new GeneratorRun().Generate(configuration))
            {
                // Message 500 has no name in the enum, so it is compared by number.
                Assert.Equal(Tuple.Create((MessageIDList)500, MessagePriority.Error), run.Messages.Select(m => Tuple.Create(m.Item1, m.Item2)).Single());
                // With no CC, not even the output folder is created.
                Assert.False(Directory.Exists(run.OutputFolder));
            }
        }

        [Fact]
        public void UnsupportedCCTypeIsReportedAndTheOtherCCsAreGenerated()
        {
            JsonNode configuration = GeneratorRun.Sample();
            GeneratorRun.BusCfgObject(configuration, "cc2")["CCType"] = 99;
            using (GeneratorRun run = new GeneratorRun().Generate(configuration))
            {
                // The 501 error sits between the two file messages. An unsupported CC is skipped,
                // and the CCs after it are still generated.
                Assert.Equal(new[] { (MessageIDList)700, (MessageIDList)501, (MessageIDList)700 }, run.Messages.Select(m => m.Item1));
                Assert.Equal(MessagePriority.Error, run.Messages[1].Item2);
                Assert.True(File.Exists(run.FilePath("FR_MFR4200.c")));
                Assert.False(File.Exists(run.FilePath("FR_MFR4300.c")));
                Assert.True(File.Exists(run.FilePath("FR_ERAY.c")));
            }
        }

        [Fact]
        public void ConfiguratorErrorStopsGenerationAndLeavesNoFileForThatCC()
        {
            JsonNode configuration = GeneratorRun.Sample();
            // b2_2 belongs to cc2. cc1's file is already on disk when cc2 fails, and cc3 is never
            // reached.
            GeneratorRun.BusCfgObject(configuration, "b2_2").Remove("BufferDirection");
            using (GeneratorRun run = new GeneratorRun())
            {
                IncompletedCodeGenerationException e = Assert.Throws<IncompletedCodeGenerationException>(() => run.Generate(configuration));

                // The configurator's own exception is kept as the inner exception.
                Assert.IsType<InvalidOperationException>(e.InnerException);
                Assert.True(File.Exists(run.FilePath("FR_MFR4200.c")));
                Assert.False(File.Exists(run.FilePath("FR_MFR4300.c")));
                Assert.False(File.Exists(run.FilePath("FR_ERAY.c")));
            }
        }

        [Fact]
        public void ClearDataStructureResetsTheSettings()
        {
            CHICodeGenerator generator = new CHICodeGenerator((id, priority, sender, args) => { });
            Assert.Equal("CHICodeGenerator", generator.GeneratorSettings.GetParameter("Id").Value);
            Assert.Equal("1.0", generator.GeneratorSettings.GetParameter("Version").Value);
            generator.GeneratorSettings.GetParameter("ProjectName").Value = "Powertrain";

            generator.ClearDataStructure();

            Assert.Equal("CHICodeGenerator", generator.GeneratorSettings.GetParameter("Id").Value);
            Assert.Equal("1.0", generator.GeneratorSettings.GetParameter("Version").Value);
            // ClearDataStructure restores the defaults, including a relative path built with the
            // platform's separator. Values set before the call are lost.
            Assert.Equal("." + Path.DirectorySeparatorChar + "flexraycom", generator.GeneratorSettings.GetParameter("RelativePath").Value);
            Assert.Equal("", generator.GeneratorSettings.GetParameter("ProjectName").Value);
        }

#pragma warning disable SYSLIB0050 // the host saves a generator's settings through ISerializable
        [Fact]
        public void SettingsAreRestoredFromTheirSerializedForm()
        {
            CHICodeGenerator generator = new CHICodeGenerator((id, priority, sender, args) => { });
            IGeneratorSettings settings = generator.GeneratorSettings;
            settings.GetParameter("AbsolutePath").Value = "/projects/powertrain";
            settings.GetParameter("ProjectName").Value = "Powertrain";
            StreamingContext context = new StreamingContext(StreamingContextStates.Persistence);
            // The SerializationInfo constructor requires a converter.
            SerializationInfo info = new SerializationInfo(settings.GetType(), new FormatterConverter());

            ((ISerializable)settings).GetObjectData(info, context);
            // The deserialization constructor is not public, so NonPublic binding is needed.
            // GetType() picks the generator's own settings type, not the base class.
            IGeneratorSettings restored = (IGeneratorSettings)Activator.CreateInstance(settings.GetType(), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { info, context }, null);

            foreach (string id in new[] { "Id", "Version", "RelativePath", "AbsolutePath" })
            {
                Assert.Equal(settings.GetParameter(id).Value, restored.GetParameter(id).Value);
            }
            // Only the four base parameters are serialized. ProjectName comes back at its default,
            // even though it was set before saving.
            Assert.Equal("", restored.GetParameter("ProjectName").Value);
        }
#pragma warning restore SYSLIB0050
    }
}
