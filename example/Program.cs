// Does the host's part: loads a configuration file, runs the CHI code generator on it and prints the messages it sends.
// Usage: dotnet run --project example -- <configuration.json> <output folder> [project name]

using System;
using torneTec.Bus.Common.BusDataAccessSupporter.Interfaces.FlexRayDataModel;
using torneTec.FlexRayMM.AbstractGenerator.Interfaces;
using torneTec.FlexRayMM.MessageManager.Interfaces;

namespace torneTec.FlexRayMM.CHICodeGenerator.Example
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Two arguments are required, the configuration file and the output folder, while the
            // project name is optional; anything shorter stops with exit code 2 before any file is
            // read.
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: example <configuration.json> <output folder> [project name]");
                return 2;
            }

            BusDataConfiguration configuration = BusDataConfiguration.Load(args[0]);
            CHICodeGenerator generator = new CHICodeGenerator(PrintMessage);
            generator.GeneratorSettings.GetParameter("AbsolutePath").Value = args[1];
            // With no third argument the project name parameter becomes an empty string rather
            // than staying unset.
            generator.GeneratorSettings.GetParameter("ProjectName").Value = args.Length > 2 ? args[2] : "";
            try
            {
                generator.GenerateCode(configuration.KMatrix, configuration.BusCfg);
            }
            catch (IncompletedCodeGenerationException e)
            {
                Console.WriteLine(e.Message + " " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
                // Exit code 1 marks a generation that stopped with an error, separating it from
                // the usage error (2) and success (0).
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Handed to the generator's constructor, so every message the generator sends during
        /// GenerateCode arrives here.
        /// </summary>
        private static void PrintMessage(MessageIDList id, MessagePriority priority, object sender, params string[] args)
        {
            // The message ID prints as its number, and a null argument list prints as nothing
            // after the colon.
            Console.WriteLine(priority + " " + (int)id + ": " + string.Join(", ", args ?? new string[0]));
        }
    }
}
