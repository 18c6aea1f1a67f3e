/*
 * Keeps application settings as an XmlDocument and a DataSet, along with the path and file name of
 * the XML file.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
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
            Settings.intVersion = 1;
            Settings.intPort = "161";
            Settings.strIP = "127.0.0.1";
            Settings.strCommunity = "public";
            Settings.intTimeOut = 5;
            Settings.intReTry = 1;
            Settings.intMaxRepetitions = 10;
            DataRow row = Read();
            foreach (FieldInfo field in Fields)
            {
                if (!row.IsNull(field.Name))
                {
                    field.SetValue(null, Convert.ChangeType(row[field.Name], field.FieldType));
                }
            }
        }

        /// <summary>Saves the static Settings fields and the users to the settings file.</summary>
        internal void Save()
        {
            DataRow row = SettingsData == null ? Read() : SettingsData.Tables["Settings"].Rows[0];
            foreach (FieldInfo field in Fields)
            {
                row[field.Name] = field.GetValue(null) ?? DBNull.Value;
            }
            Directory.CreateDirectory(SettingsPath);
            SettingsDocument.LoadXml(SettingsData.GetXml());
            SettingsDocument.Save(Path.Combine(SettingsPath, SettingsFileName));
        }

        private static readonly FieldInfo[] Fields = typeof(Settings).GetFields(BindingFlags.Public | BindingFlags.Static);

        internal XMLSettings()
        {
            SettingsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MibReader");
            SettingsFileName = "Settings.xml";
        }

        /// <summary>Reads the file, leaving the static fields alone; returns the settings row.</summary>
        internal DataRow Read()
        {
            SettingsData = new DataSet("MibReader");
            DataTable table = SettingsData.Tables.Add("Settings");
            foreach (FieldInfo field in Fields)
            {
                table.Columns.Add(field.Name);
            }
            DataTable users = SettingsData.Tables.Add("Users");
            foreach (string name in new string[] { "UserName", "ContextName", "AuthPassword", "PrivPassword", "Access" })
            {
                users.Columns.Add(name);
            }
            users.Columns.Add("SecurityLevel", typeof(int));
            users.Columns.Add("AuthMethod", typeof(int));
            SettingsDocument = new XmlDocument();
            string file = Path.Combine(SettingsPath, SettingsFileName);
            if (File.Exists(file))
            {
                SettingsDocument.Load(file);
                SettingsData.ReadXml(new XmlNodeReader(SettingsDocument), XmlReadMode.IgnoreSchema);
            }
            if (table.Rows.Count == 0)
            {
                table.Rows.Add(table.NewRow());
            }
            return table.Rows[0];
        }

        internal DataRow GetUser(string name)
        {
            if (SettingsData == null)
            {
                Read();
            }
            foreach (DataRow row in SettingsData.Tables["Users"].Rows)
            {
                if (name.Equals(row["UserName"]))
                {
                    return row;
                }
            }
            return null;
        }
    }
}
