using System;
using System.Linq;
using torneTec.FlexRayMM.AbstractGenerator.Interfaces;
using torneTec.FlexRayMM.MessageManager.Interfaces;
using torneTec.Bus.Common.BusDataAccessSupporter.Interfaces.FlexRayDataModel;
using TorneTec.Hbc.Data;
using torneTec.FlexRayMM.AbstractGenerator;
using torneTec.FlexRayMM.AbstractGenerator.CommonHelpers;
using System.IO;
using System.Threading;

namespace torneTec.FlexRayMM.CHICodeGenerator.CodeBuilder
{
    /// <summary>
    /// Code Buider class for generating CHI code.
    /// </summary>
    internal abstract class CodeBuilder
    {
        /// <summary>
        /// Code file creator to create and build default CHI code.
        /// </summary>
        protected ICodeFileCreator m_CodeFileCreator;
        /// <summary>
        /// Generator settings to access parameters.
        /// </summary>
        protected IGeneratorSettings m_GeneratorSettings;
        /// <summary>
        /// CC Configurator to configure CC registers.
        /// </summary>
        protected CCConfigurator m_CCConfigurator;
        /// <summary>
        /// The message sending component.
        /// </summary>
        protected SendMessage m_SendMessage;
        /// <summary>
        /// CHI code file to generate CC config code.
        /// </summary>
        protected ICodeFile m_ChiFile;
        /// <summary>
        /// Complete path of CHI code file to generate.
        /// </summary>
        protected string m_ChiFilePath;
        /// <summary>
        /// Reference K-Matrix data.
        /// </summary>
        protected IKMatrixData m_KMatrixData;
        /// <summary>
        /// Reference busconfig data.
        /// </summary>
        protected IBusCfgData m_BusCfgData;
        /// <summary>
        /// Reference to MD/CFT data
        /// </summary>
        protected BDASAccessors m_accessorObj;

		/// <summary>
		/// Construtor for CHI code builder.
		/// </summary>
		/// <param name="kMatrixData">K matrix</param>
		/// <param name="busCfgData">Busconfig data</param>
		/// <param name="generatorSettings">Generator settings</param>
		/// <param name="codeFileCreator">Code file creator</param>
		/// <param name="sendMessage">Message sending component.</param>
		/// <param name="accessorObj">Reference to MD/CFT data</param>
		public CodeBuilder( IKMatrixData kMatrixData, 
							IBusCfgData busCfgData, IGeneratorSettings generatorSettings, 
							ICodeFileCreator codeFileCreator, SendMessage sendMessage, BDASAccessors accessorObj)
		{
			// Only the passed references are stored here; m_CCConfigurator, m_ChiFile and
			// m_ChiFilePath are assigned later.
			m_SendMessage = sendMessage;
			m_CodeFileCreator = codeFileCreator;
			m_GeneratorSettings = generatorSettings;
			m_KMatrixData = kMatrixData;
			m_BusCfgData = busCfgData;
			m_accessorObj = accessorObj;
		}

		/// <summary>
		/// Instantiates empty code file for CHI code and generates comment header.
		/// </summary>
		/// <param name="CC">
		/// CC whoose register content to configure.
		/// </param>
		protected void InstantiateCodeFileAndGenerateFileHeader( IObjectBase CC )
		{
			// Create datetime string
			System.Globalization.CultureInfo currentCulture = System.Globalization.CultureInfo.CurrentCulture;
			// Switch the thread to the en-GB culture so the long date and time in the file header
			// have the same format on every machine.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo( "en-GB", false );
			DateTime currentTime = DateTime.Now;
			string dateTimeString = currentTime.ToLongDateString() + " " + currentTime.ToLongTimeString();
			// Restore the caller's culture so later formatting on this thread is unaffected.
			System.Threading.Thread.CurrentThread.CurrentCulture = currentCulture;

			// The CC short name is used both as the start of the file name and in the header.
			string ccName = m_accessorObj.BusCfgShortNameAccessor.GetValue( CC );
			
			// Create CHI file

			// Path to create CHI code under
			string codeFilePath = Path.Combine( m_GeneratorSettings.GetParameter( "AbsolutePath" ).Value.ToString(), m_GeneratorSettings.GetParameter( "RelativePath" ).Value.ToString() );
			// Create filename
			string chiFileName = ccName + CommonDMChecker.GetConfigIdAsVariablePostfix( m_BusCfgData ) + ".c";
			// Name and version of this generator assembly, written into the header so each
			// generated file shows what produced it.
			string generatorName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name.ToString();
			string generatorVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
			// Uses the Description text of the CC type enum member when it has one, otherwise the
			// member name.
			string moduleType = EnumToString( m_accessorObj.BusCfgDataCcIfc.Data.CCType.GetValue( CC ).Value );
			// Append file name to path
			codeFilePath = Path.Combine( codeFilePath, chiFileName );
			// Store the path in the corresponding field
			m_ChiFilePath = codeFilePath;
			// Create the file and store in the corresponding field
			m_ChiFile = m_CodeFileCreator.InstantiateCodeFile( EFileType.CHI, codeFilePath );

			// Generate file comment header
			m_ChiFile.AddCodeLine( ECodeSection.Start, "/*******************************************************************\\" );
			// Header lines go to the Start section in the order they are added.
			m_ChiFile.AddCodeLine( ECodeSection.Start, "* File                : " + chiFileName + " Date: " + dateTimeString );
			m_ChiFile.AddCodeLine( ECodeSection.Start, "* Description         : CC Configuration File" );
			m_ChiFile.AddCodeLine( ECodeSection.Start, "*" );
			m_ChiFile.AddCodeLine( ECodeSection.Start, "*                 CC  : " + ccName );
			m_ChiFile.AddCodeLine( ECodeSection.Start, "*     IP Module Type  : " + moduleType );
			m_ChiFile.AddCodeLine( ECodeSection.Start, "*       Project Name  : " + m_GeneratorSettings.GetParameter( "ProjectName" ).Value.ToString() );
			m_ChiFile.AddCodeLine( ECodeSection.Start, "*" );
			m_ChiFile.AddCodeLine( ECodeSection.Start, "* Generated by torneTec Code-Generation Tools." );
			m_ChiFile.AddCodeLine( ECodeSection.Start, "*" );
			m_ChiFile.AddCodeLine( ECodeSection.Start, "* " + generatorName + " " + generatorVersion );
			m_ChiFile.AddCodeLine( ECodeSection.Start, "* Copyright (c) 2012 by torneTec GmbH, GERMANY" );
			m_ChiFile.AddCodeLine( ECodeSection.Start, "\\*******************************************************************/" );
		}

		/// <summary>
		/// Interface used from a CodeBuilder to generate code for the given CC.
		/// </summary>
		/// <param name="CC">
		/// CC to generate code for.
		/// </param>
		public virtual void GenerateCode( IObjectBase CC )
		{
			// This class's constructor never sets m_CCConfigurator, so a derived class has to
			// assign it before GenerateCode runs.
			m_CCConfigurator.ConfigureCCRegisters( CC );
		}

        /// <summary>
        /// Get enumeration description from Enumeration.
        /// </summary>
        /// <param name="e">Enumeration value</param>
        /// <returns>Enumeration description</returns>
		private string EnumToString ( object e )
		{
			// The field is looked up by the value's name, so e must be an enum value that matches
			// one declared member.
			var member = e.GetType().GetField( e.ToString() );
			var attributes = (System.ComponentModel.DescriptionAttribute[])member.GetCustomAttributes( typeof( System.ComponentModel.DescriptionAttribute ), false );
			// Only the first DescriptionAttribute is used; without one the plain member name is
			// returned.
			if ( attributes.Length > 0 )
			{
				return attributes[ 0 ].Description;
			}
			return e.ToString();
		}
	}
}
