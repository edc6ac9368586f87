#region Using directives for release or debug version - automatically modified









using TorneTec.Hbc.Data;
using torneTec.FlexRayMM.AbstractGenerator.Interfaces;
using torneTec.FlexRayMM.MessageManager.Interfaces;






using torneTec.Bus.Common.BusDataAccessSupporter.Interfaces.FlexRayDataModel;

#endregion

// ReSharper restore RedundantUsingDirective

namespace torneTec.FlexRayMM.CHICodeGenerator.CodeBuilder
{
    // BDAS-COMMENT-LEVEL 1


    /// <summary>
    /// Abstract Class for concrete cc configurators
    /// </summary>
    // BDAS-COMMENTS-END
    // BDAS-COMMENT-START
    /// <summary>Generic configurator base class for CCs</summary>
    // BDAS-COMMENT-END
    internal abstract class CCConfigurator
    {
        /// <summary>
        /// Send message
        /// </summary>
        protected SendMessage m_SendMessage;

        /// <summary>
        /// Generator settings
        /// </summary>
        protected IGeneratorSettings m_GeneratorSettings;

        /// <summary>
        /// Bdas accessors object
        /// </summary>
        protected BDASAccessors m_accessorObj;

        /// <summary>
        /// Kmatrix data
        /// </summary>
        protected IKMatrixData m_KMatrixData;

        /// <summary>
        /// Bus configuration data
        /// </summary>
        protected IBusCfgData m_BusCfgData;

        /// <summary>
        /// Creates a new cc configurator instace
        /// </summary>
        public CCConfigurator(IKMatrixData kMatrixData
                              ,IBusCfgData busCfgData
                              ,IGeneratorSettings generatorSettings
                              , SendMessage sendMessage)
        {
            // initialize member variables
            m_SendMessage = sendMessage;
            // The references are stored exactly as passed, with no null checks, so a null argument
            // only shows up when a derived configurator first uses that field.
            m_GeneratorSettings = generatorSettings;
            // Derived constructors must pass the arguments in signature order: KMatrix data, bus
            // configuration, settings, then the send message.
            m_KMatrixData = kMatrixData;
            // These fields are protected and not readonly, so derived configurators can read them
            // in ConfigureCCRegisters and also reassign them after construction.
            m_BusCfgData = busCfgData;
        }

        /// <summary>
        /// Configure the cc registers
        /// </summary>
        // BDAS-COMMENT-START
        /// <summary>Configures the CC registers</summary>
        // BDAS-COMMENT-END
        public abstract void ConfigureCCRegisters(IObjectBase CC);
    }
}
