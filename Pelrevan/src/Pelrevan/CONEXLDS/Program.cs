using System;
using System.Windows.Forms;
using LaunchAppletEXE;

namespace Pelrevan.CONEXLDS
{
    /// <summary>
    /// Configuration manager singleton
    /// </summary>
    public class ConfigurationManager
    {
        // Configuration XML file serializer
        private System.Xml.Serialization.XmlSerializer m_configSerializer;

        // Single instance of this class 
        private static ConfigurationManager m_configurationManager = null;

        // Loaded configuration
        private XSD.PelrevanCONEXLDSConfiguration m_config = null;
        /// <summary>
        /// Loaded configuration. 
        /// </summary>
        public XSD.PelrevanCONEXLDSConfiguration Config
        {
            get
            {
                return (m_config);
            }
        }
        /// <summary>
        /// Constructs a manager
        /// </summary>
        public ConfigurationManager()
        {
        }
        /// <summary>
        /// Gets the instance
        /// </summary>
        /// <returns>The static instance of configuration manager</returns>
        public static ConfigurationManager GetInstance()
        {
            if (null == m_configurationManager)
                m_configurationManager = new ConfigurationManager();

            return (m_configurationManager);
        }

        /// <summary>
        /// Load the configuration file at the path provided
        /// </summary>
        /// <param name="fileName">a full path filename</param>
        public void loadConfiguration(string fileName)
        {

            // The serializer is kept so saveConfiguration can reuse it; saving before any load
            // finds it still null.
            m_configSerializer = new System.Xml.Serialization.XmlSerializer(typeof(XSD.PelrevanCONEXLDSConfiguration));
            System.IO.TextReader textReader = new System.IO.StreamReader(fileName);
            System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
            // DTD processing is prohibited and the resolver is null, so the file cannot pull in
            // external entities or documents.
            settings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(textReader, settings);
            // A malformed file or one of a different root type throws here, leaving the previous
            // configuration in place.
            m_config = (XSD.PelrevanCONEXLDSConfiguration)m_configSerializer.Deserialize(xmlReader);
            // If Deserialize throws, these close calls are skipped and the file handle stays open.
            xmlReader.Close();
            textReader.Close();

        }

        /// <summary>
        /// Save the configuration to a file
        /// </summary>
        /// <param name="fileName">A full path filename</param>
        public void saveConfiguration(string fileName)
        {
            // The StreamWriter overwrites an existing file at this path.
            System.IO.TextWriter textWriter = new System.IO.StreamWriter(fileName);
            m_configSerializer.Serialize(textWriter, m_config);
            textWriter.Close();

        }
    }

    
}
