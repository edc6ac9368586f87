// Stand-in for the FlexRay message-manager host: its generator base classes, settings and code-file writer.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using torneTec.Bus.Common.BusDataAccessSupporter.Interfaces.FlexRayDataModel;
using torneTec.FlexRayMM.AbstractGenerator.Interfaces;
using torneTec.FlexRayMM.MessageManager.Interfaces;

namespace torneTec.FlexRayMM.AbstractGenerator.Interfaces
{
    /// <summary>
    /// Sections of a code file. The stand-in writes a file's lines in the order they were added.
    /// </summary>
    public enum ECodeSection
    {
        Start,
        SourceFileData
    }

    /// <summary>
    /// Kinds of code file.
    /// </summary>
    public enum EFileType
    {
        CHI
    }

    /// <summary>
    /// A named parameter of a generator.
    /// </summary>
    public interface IGeneratorParameter
    {
        string Id { get; }
        object Value { get; set; }
    }

    /// <summary>
    /// The parameters of a generator.
    /// </summary>
    public interface IGeneratorSettings
    {
        IGeneratorParameter GetParameter(string id);
    }

    /// <summary>
    /// A code file being built in memory.
    /// </summary>
    public interface ICodeFile
    {
        void AddCodeLine(ECodeSection section, string line);
    }

    /// <summary>
    /// Creates code files and writes them to disk.
    /// </summary>
    public interface ICodeFileCreator
    {
        ICodeFile InstantiateCodeFile(EFileType fileType, string path);
        void FlushCode();
        void DeleteCodeFile(ICodeFile codeFile);
    }

    /// <summary>
    /// Thrown when a generator could not complete a code file.
    /// </summary>
    public class IncompletedCodeGenerationException : Exception
    {
        public IncompletedCodeGenerationException(Exception innerException)
            : base("Code generation incomplete.", innerException)
        {
        }
    }
}

namespace torneTec.FlexRayMM.AbstractGenerator
{
    /// <summary>
    /// Base of the host's code generators.
    /// </summary>
    public abstract class Generator
    {
        protected IGeneratorSettings m_GeneratorSettings;
        protected ICodeFileCreator m_CodeFileCreator;
        protected SendMessage m_SendMessage;

        protected Generator(SendMessage sendMessage)
        {
            m_SendMessage = sendMessage;
        }

        /// <summary>
        /// The settings through which the host sets the generator's parameters.
        /// </summary>
        public IGeneratorSettings GeneratorSettings
        {
            get { return m_GeneratorSettings; }
        }

        public virtual void GenerateCode(IKMatrixData kMatrixData, IBusCfgData busCfgData)
        {
            m_CodeFileCreator = new CodeFileCreator();
        }

        public abstract void ClearDataStructure();
    }

    /// <summary>
    /// A generator parameter.
    /// </summary>
    public class GeneratorParameter : IGeneratorParameter
    {
        public GeneratorParameter(string id, Type type, object defaultValue, bool editable, SendMessage sendMessage)
        {
            Id = id;
            Value = defaultValue;
        }

        public string Id { get; private set; }

        public object Value { get; set; }
    }

    /// <summary>
    /// The parameters every generator has; saved and restored through <see cref="ISerializable"/>.
    /// </summary>
    [Serializable]
    public class GeneratorSettings : IGeneratorSettings, ISerializable
    {
        private static readonly string[] s_BaseParameters = { "Id", "Version", "RelativePath", "AbsolutePath" };

        protected IDictionary<string, IGeneratorParameter> m_GeneratorParametersCollection = new Dictionary<string, IGeneratorParameter>();
        protected SendMessage m_SendMessage;

        public GeneratorSettings(SendMessage sendMessage)
        {
            m_SendMessage = sendMessage;
            foreach (string id in s_BaseParameters)
            {
                m_GeneratorParametersCollection.Add(id, new GeneratorParameter(id, typeof(string), "", false, sendMessage));
            }
        }

        protected GeneratorSettings(SerializationInfo info, StreamingContext context)
            : this((SendMessage)null)
        {
            foreach (string id in s_BaseParameters)
            {
                GetParameter(id).Value = info.GetValue(id, typeof(object));
            }
        }

        public IGeneratorParameter GetParameter(string id)
        {
            return m_GeneratorParametersCollection[id];
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            foreach (string id in s_BaseParameters)
            {
                info.AddValue(id, GetParameter(id).Value);
            }
        }
    }

    /// <summary>
    /// Keeps code files in memory until they are flushed to disk.
    /// </summary>
    internal class CodeFileCreator : ICodeFileCreator
    {
        private readonly List<CodeFile> m_CodeFiles = new List<CodeFile>();

        public ICodeFile InstantiateCodeFile(EFileType fileType, string path)
        {
            CodeFile codeFile = new CodeFile(path);
            m_CodeFiles.Add(codeFile);
            return codeFile;
        }

        public void FlushCode()
        {
            foreach (CodeFile codeFile in m_CodeFiles)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(codeFile.Path)));
                File.WriteAllLines(codeFile.Path, codeFile.Lines);
            }
        }

        public void DeleteCodeFile(ICodeFile codeFile)
        {
            m_CodeFiles.Remove(codeFile as CodeFile);
        }

        private class CodeFile : ICodeFile
        {
            public CodeFile(string path)
            {
                Path = path;
            }

            public string Path { get; private set; }

            public List<string> Lines { get; } = new List<string>();

            public void AddCodeLine(ECodeSection section, string line)
            {
                Lines.Add(line);
            }
        }
    }
}

namespace torneTec.FlexRayMM.AbstractGenerator.CommonHelpers
{
    /// <summary>
    /// Checks on the bus data that the host's generators share.
    /// </summary>
    public static class CommonDMChecker
    {
        public static string GetConfigIdAsVariablePostfix(IBusCfgData busCfgData)
        {
            IBusCfgProjectSettings projectSettings = busCfgData.Entities.ProjectSettings;
            TorneTec.Hbc.Data.IObjectBase settings = projectSettings.TopNodes == null ? null : projectSettings.TopNodes.FirstOrDefault();
            string configId = settings == null ? null : projectSettings.Data.ConfigId.GetValue(settings);
            return string.IsNullOrEmpty(configId) ? "" : "_" + configId;
        }

        public static bool MoreThanOneChannelIsUsed(IKMatrixData kMatrixData)
        {
            IEnumerable<TorneTec.Hbc.Data.IObjectBase> channels = kMatrixData.Entities.Channel.TopNodes;
            return channels != null && channels.Count() > 1;
        }

        public static bool IsChannelB_Used(IKMatrixData kMatrixData)
        {
            IEnumerable<TorneTec.Hbc.Data.IObjectBase> channels = kMatrixData.Entities.Channel.TopNodes;
            return channels != null && channels.Any(c => kMatrixData.Entities.Element.Data.ShortName.GetValue(c) == "B");
        }
    }
}
