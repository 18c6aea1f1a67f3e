/*
 * Keeps application settings as an XmlDocument and a DataSet, along with the path and file name of
 * the XML file.
 */
using System.Data;
using System.Xml;

namespace MibReader
{
    /// <summary>
    /// Stores the application settings in an xml file.
    /// </summary>
    public class XMLSettings
    {
        internal XmlDocument SettingsDocument;
        internal DataSet SettingsData;
        internal string SettingsPath;
        internal string SettingsFileName;

        /// <summary>Loads the settings file into the static Settings fields; defaults if there is none.</summary>
        internal void Load()
        {
        }

        /// <summary>Saves the static Settings fields and the users to the settings file.</summary>
        internal void Save()
        {
        }
    }
}
