/*
 * Turns a FlexRay bus configuration into controller initialization code by choosing a code builder
 * for each communication controller. The constructor and ClearDataStructure both fill a new
 * settings object with the same Id, Version and RelativePath values, so clearing drops parameter
 * values set during an earlier run. GenerateCode first runs the base generator. It then walks the
 * top-level controller nodes, reads each node's controller type and hands the node to a new
 * MFR4200, MFR4300 or ERay builder. Each builder gets the same matrix data, bus data, settings,
 * file creator, message callback and accessor object, and unknown types or a missing controller
 * collection are reported through the message callback.
 */
using System;
using System.IO;
using torneTec.FlexRayMM.AbstractGenerator;
using torneTec.FlexRayMM.AbstractGenerator.Interfaces;
using torneTec.FlexRayMM.CHICodeGenerator.CodeBuilder;
using torneTec.FlexRayMM.CHICodeGenerator.ERayPackage;
using torneTec.FlexRayMM.CHICodeGenerator.MFR4200Package;
using torneTec.FlexRayMM.CHICodeGenerator.MFR4300Package;
using torneTec.FlexRayMM.CHICodeGenerator.VirtualCC;
using torneTec.FlexRayMM.FlexRayDataModel.Interfaces;
using torneTec.FlexRayMM.MessageManager.Interfaces;
using TorneTec.Hbc.Data;

namespace torneTec.FlexRayMM.CHICodeGenerator
{
    public class CHICodeGenerator : Generator
    {
        /// <summary>
        /// Holds the builder for the controller being processed. Each matching loop iteration in
        /// GenerateCode replaces it, so after the call it refers to the last supported controller's
        /// builder.
        /// </summary>
        private CodeBuilder.CodeBuilder m_CodeBuilder;

        public CHICodeGenerator(SendMessage sendMessage) : base(sendMessage)
        {
            m_GeneratorSettings = new CHICodeGeneratorSettings(sendMessage);

            IGeneratorParameter generatorParameter;
            generatorParameter               = m_GeneratorSettings.GetParameter("Id");
            generatorParameter.Value         = "CHICodeGenerator";
            generatorParameter               = m_GeneratorSettings.GetParameter("Version");
            generatorParameter.Value         = "1.0";
            generatorParameter               = m_GeneratorSettings.GetParameter("RelativePath");
            // The path is built with the platform's separator, giving "./flexraycom" on Unix-like
            // systems and ".\flexraycom" on Windows.
            generatorParameter.Value         = "." + Path.DirectorySeparatorChar + "flexraycom";
        }

        public override void GenerateCode(torneTec.Bus.Common.BusDataAccessSupporter.Interfaces.FlexRayDataModel.IKMatrixData kMatrixData, torneTec.Bus.Common.BusDataAccessSupporter.Interfaces.FlexRayDataModel.IBusCfgData busCfgData)
        {
            // One accessor object is created per call and shared by every builder in the loop, so
            // all controllers are read through the same bus and matrix views.
            BDASAccessors accessorObj = new BDASAccessors(busCfgData, kMatrixData);

            base.GenerateCode(kMatrixData, busCfgData);

            var ccColl = busCfgData.Entities.CommunicationController.TopNodes;

            // Without a controller collection nothing can be generated, so message 500 is raised
            // as an error and the method returns before any builder runs.
            if (ccColl == null)
            {
                m_SendMessage((MessageIDList)500, MessagePriority.Error, this, null);
                return;
            }

            foreach (var cc in ccColl)
            {

                var ccType = accessorObj.BusCfgDataCcIfc.Data.CCType.GetValue(cc);

                // MFR4300, MFR4310 and MFR4300GCM all use the MFR4300 builder, and ERAY and ERAY3
                // both use the ERay builder. Exceptions from a builder are not caught here, so
                // they end the loop and skip the remaining controllers.
                switch (ccType.Value)
                {
                    case ESupportedCCType.MFR4200:
                        m_CodeBuilder = new MFR4200CodeBuilder(kMatrixData, busCfgData, m_GeneratorSettings, m_CodeFileCreator, m_SendMessage, accessorObj);
                        m_CodeBuilder.GenerateCode(cc);
                        break;
                    case ESupportedCCType.MFR4300:
                        m_CodeBuilder = new MFR4300CodeBuilder(kMatrixData, busCfgData, m_GeneratorSettings, m_CodeFileCreator, m_SendMessage, accessorObj);
                        m_CodeBuilder.GenerateCode(cc);
                        break;
                    case ESupportedCCType.MFR4310:
                        m_CodeBuilder = new MFR4300CodeBuilder(kMatrixData, busCfgData, m_GeneratorSettings, m_CodeFileCreator, m_SendMessage, accessorObj);
                        m_CodeBuilder.GenerateCode(cc);
                        break;
                    case ESupportedCCType.ERAY:
                        m_CodeBuilder = new ERayCodeBuilder(kMatrixData, busCfgData, m_GeneratorSettings, m_CodeFileCreator, m_SendMessage, accessorObj);
                        m_CodeBuilder.GenerateCode(cc);
                        break;
                    case ESupportedCCType.ERAY3:
                        m_CodeBuilder = new ERayCodeBuilder(kMatrixData, busCfgData, m_GeneratorSettings, m_CodeFileCreator, m_SendMessage, accessorObj);
                        m_CodeBuilder.GenerateCode(cc);
                        break;
                    case ESupportedCCType.MFR4300GCM:
                        m_CodeBuilder = new MFR4300CodeBuilder(kMatrixData, busCfgData, m_GeneratorSettings, m_CodeFileCreator, m_SendMessage, accessorObj);
                        m_CodeBuilder.GenerateCode(cc);
                        break;
                    // An unsupported type only raises message 501 as an error, and the loop
                    // continues with the next controller.
                    default:
                        m_SendMessage((MessageIDList)501, MessagePriority.Error, this, null);
                        break;
                }
            }
        }

        /// <summary>
        /// Replaces the settings with a new instance, so values such as ProjectName go back to
        /// their defaults, and then repeats the constructor's three assignments. Keep both blocks
        /// in step when changing either one.
        /// </summary>
        public override void ClearDataStructure()
        {
            m_GeneratorSettings = new CHICodeGeneratorSettings(m_SendMessage);

            IGeneratorParameter generatorParameter;
            generatorParameter               = m_GeneratorSettings.GetParameter("Id");
            generatorParameter.Value         = "CHICodeGenerator";
            generatorParameter               = m_GeneratorSettings.GetParameter("Version");
            generatorParameter.Value         = "1.0";
            generatorParameter               = m_GeneratorSettings.GetParameter("RelativePath");
            generatorParameter.Value         = "." + Path.DirectorySeparatorChar + "flexraycom";
        }
    }
}
