/*
 * Keeps the table of local file versions in memory and saves it as VALBENO.LocalVersion.xml, a
 * relative name resolved against the current directory. The table is loaded on first read and then
 * cached. Assigning a new table writes the whole file first and replaces the cache only if the
 * write succeeded, so after a failed save the error is logged and the old table stays in use.
 */
using System;
using System.IO;
using System.Xml;
using VALBENO.FileUpdator.BaseCopy;
using VALBENO.FileUpdator.Models;

namespace VALBENO.FileUpdator.IO
{
    internal static class LocalVersionHelper
    {
        private const string LOCAL_VERSION_FILE = "VALBENO.LocalVersion.xml";
        private static readonly Logger Logger = new Logger();
        private static FileVersionTable _localVersion;

        #region API

        public static FileVersionTable LocalVersion
        {
            get
            {
                if (_localVersion == null)
                    _localVersion = Load(LOCAL_VERSION_FILE);
                return _localVersion;
            }
            set
            {
                if (Save(LOCAL_VERSION_FILE, value))
                    _localVersion = value;
            }
        }

        #endregion

        private static FileVersionTable Load(string fileName)
        {
            // With no file yet, an empty table is returned, so every server file will show up as
            // different.
            if (!File.Exists(fileName)) return new FileVersionTable();

            FileVersionTable fileVersionTable = new FileVersionTable();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(fileName);
            var nodes = xmlDoc.SelectNodes("//FileVersion");
            if (nodes != null)
                foreach (XmlNode node in nodes)
                {
                    string filePath = node.Attributes?["FilePath"].Value;
                    // Entries whose file no longer exists on disk are dropped, so a deleted file
                    // counts as missing from the local table.
                    if (File.Exists(filePath))
                        fileVersionTable[filePath] = node.Attributes?["Version"].Value;
                }
            return fileVersionTable;
        }

        private static bool Save(string fileName, FileVersionTable fileVersionTable)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // The file holds one LocalVersion root with a FileVersion element for each table
                // entry, carrying FilePath and Version attributes.
                XmlNode nodeFileVersionTable = xmlDoc.CreateElement("LocalVersion");
                xmlDoc.AppendChild(nodeFileVersionTable);
                foreach (string filePath in fileVersionTable.Keys)
                {
                    XmlNode nodeFileVersion = xmlDoc.CreateElement("FileVersion");

                    XmlAttribute attribute = xmlDoc.CreateAttribute("FilePath");
                    attribute.Value = filePath;
                    nodeFileVersion.Attributes?.Append(attribute);

                    attribute = xmlDoc.CreateAttribute("Version");
                    attribute.Value = fileVersionTable[filePath];
                    nodeFileVersion.Attributes?.Append(attribute);

                    nodeFileVersionTable.AppendChild(nodeFileVersion);
                }
                xmlDoc.Save(fileName);
                return true;
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
                return false;
            }
        }
    }
}
