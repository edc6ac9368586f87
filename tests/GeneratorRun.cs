using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using torneTec.Bus.Common.BusDataAccessSupporter.Interfaces.FlexRayDataModel;
using torneTec.FlexRayMM.MessageManager.Interfaces;
using Xunit;

namespace torneTec.FlexRayMM.CHICodeGenerator.Tests
{
    /// <summary>
    /// Runs the generator as the host does, on example/sample.json changed by the test, into a folder of its own.
    /// </summary>
    internal class GeneratorRun : IDisposable
    {
        /// <summary>
        /// Messages are kept in the order they arrive, with the sender dropped. Tests compare both
        /// order and count.
        /// </summary>
        public List<Tuple<MessageIDList, MessagePriority, string[]>> Messages { get; } = new List<Tuple<MessageIDList, MessagePriority, string[]>>();

        /// <summary>
        /// A fresh folder per run keeps tests from reading each other's output when they run in
        /// parallel.
        /// </summary>
        public string OutputFolder { get; } = Path.Combine(Path.GetTempPath(), "chi-" + Guid.NewGuid().ToString("N"));

        public CHICodeGenerator Generator { get; }

        public GeneratorRun()
        {
            Generator = new CHICodeGenerator((id, priority, sender, args) => Messages.Add(Tuple.Create(id, priority, args)));
            // Output goes under this folder, in the "flexraycom" subfolder that FilePath expects.
            Generator.GeneratorSettings.GetParameter("AbsolutePath").Value = OutputFolder;
        }

        public void Dispose()
        {
            // When generation writes nothing, the folder is never created. Directory.Delete would
            // throw on a missing folder.
            if (Directory.Exists(OutputFolder))
            {
                Directory.Delete(OutputFolder, true);
            }
        }

        public static JsonNode Sample()
        {
            // Each call parses the file anew, so one test's changes never reach another. The file
            // is read from the working directory.
            return JsonNode.Parse(File.ReadAllText("sample.json"));
        }

        /// <summary>
        /// The BusCfg object of the given id.
        /// </summary>
        public static JsonObject BusCfgObject(JsonNode configuration, string id)
        {
            // Searches every BusCfg entity, each of which must be an array. Single throws if the
            // id is missing or appears twice, even across entities.
            return configuration["BusCfg"].AsObject().SelectMany(entity => entity.Value.AsArray()).Single(o => (string)o["Id"] == id).AsObject();
        }

        /// <summary>
        /// Keeps only the CCs of the given ids.
        /// </summary>
        public static JsonNode OnlyCCs(JsonNode configuration, params string[] ids)
        {
            JsonArray ccs = configuration["BusCfg"]["CommunicationController"].AsArray();
            // ToList snapshots the CCs to drop, because removing from the JsonArray while
            // enumerating it would break the enumeration.
            foreach (JsonNode cc in ccs.Where(c => !ids.Contains((string)c["Id"])).ToList())
            {
                ccs.Remove(cc);
            }
            return configuration;
        }

        public GeneratorRun Generate(JsonNode configuration)
        {
            BusDataConfiguration data = BusDataConfiguration.Parse(configuration.ToJsonString());
            Generator.GenerateCode(data.KMatrix, data.BusCfg);
            // Returns the same run, so it can be created and generated inside one using statement.
            return this;
        }

        public string FilePath(string fileName)
        {
            return Path.Combine(OutputFolder, "flexraycom", fileName);
        }

        public string[] Lines(string fileName)
        {
            // Throws if the generator did not write the file, so a missing file fails the test
            // here.
            return File.ReadAllLines(FilePath(fileName));
        }

        /// <summary>
        /// A register write as the builders generate it: <paramref name="call"/> on the CC's controller, its address, value and register name.
        /// </summary>
        public static string RegisterWrite(string call, string cc, string address, string value, string register)
        {
            return call + "(rtiflexrayconfigCtrl" + cc + ", 0x" + address + ", 0x" + value + ");\t/*" + register + "*/";
        }

        /// <summary>
        /// The lines from the first that starts with <paramref name="first"/> up to the next that starts with <paramref name="last"/>.
        /// </summary>
        public static string[] Block(string[] lines, string first, string last)
        {
            int start = Array.FindIndex(lines, l => l.StartsWith(first));
            Assert.True(start >= 0, "no line starts with " + first);
            // If no later line matches, end is -1 and Take gets a negative count. The result is
            // then an empty array, not an assertion failure.
            int end = Array.FindIndex(lines, start + 1, l => l.StartsWith(last));
            // Both the first and the last line are included.
            return lines.Skip(start).Take(end - start + 1).ToArray();
        }
    }
}
