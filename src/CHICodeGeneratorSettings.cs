/*
 * Adds a string ProjectName parameter to the generator settings. Both the normal constructor and
 * the deserialization constructor register it, so the parameter exists however the object was
 * created.
 */
using System;
using System.Runtime.Serialization;
using torneTec.FlexRayMM.AbstractGenerator;
using torneTec.FlexRayMM.AbstractGenerator.Interfaces;
using torneTec.FlexRayMM.MessageManager.Interfaces;

namespace torneTec.FlexRayMM.CHICodeGenerator
{
    [Serializable]
    class CHICodeGeneratorSettings : GeneratorSettings, ISerializable
    {
        protected IGeneratorParameter m_ProjectName;

        public CHICodeGeneratorSettings(SendMessage sendMessage) : base(sendMessage)
        {
            CreateParameters();
        }

        public CHICodeGeneratorSettings(SerializationInfo info, StreamingContext context) : base(info,context)
        {
            CreateParameters();
        }

        protected void CreateParameters()
        {
            // The parameter starts as an empty string and is keyed by its Id in the shared
            // parameter collection, which is what lets GetParameter("ProjectName") find it.
            m_ProjectName = new GeneratorParameter("ProjectName", typeof(string), "", true, m_SendMessage);

            m_GeneratorParametersCollection.Add(m_ProjectName.Id, m_ProjectName);
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
