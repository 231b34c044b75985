/*
 * Loads and saves one SettingsModel in the fixed isolated-storage file Settings.xml. getxml must
 * run before Settings is used, since it creates the object and replaces it with the stored one
 * when the file exists. setxml rewrites the file from the current object.
 */
using PanoramaApp2.Model;
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml;
using System.Xml.Serialization;

namespace PanoramaApp2.ViewModels
{
    public class XMLDataSettings
    {
        public SettingsModel Settings;
        private string FileName;
        public XMLDataSettings()
        {
            FileName = "Settings.xml";
        }
        public void getxml()
        {
            try
            {
                // Starting from a new SettingsModel means a missing file, or a read that throws,
                // leaves sound and vibration at their default of on.
                Settings = new SettingsModel();
                using (IsolatedStorageFile isolatedStorageFile = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    if (isolatedStorageFile.FileExists(FileName))
                    {
                        using (IsolatedStorageFileStream isolatedStorageFileStream = isolatedStorageFile.OpenFile(FileName, FileMode.Open))
                        {

                            XmlSerializer deserializer = new XmlSerializer(typeof(SettingsModel));
                            
                            Settings = (SettingsModel)deserializer.Deserialize(isolatedStorageFileStream);
                          
                        }
                    }
                }
            }
            catch (Exception e) { }
        }

        public void setxml()
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (IsolatedStorageFile isolatedStorageFile = IsolatedStorageFile.GetUserStoreForApplication())
            {
                // FileMode.Create overwrites the previous file, so each save stores the whole
                // object rather than a change.
                using (IsolatedStorageFileStream isolatedStorageFileStream = isolatedStorageFile.OpenFile(FileName, FileMode.Create))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(SettingsModel));

                    using (XmlWriter xmlWriter = XmlWriter.Create(isolatedStorageFileStream, settings))
                    {
                        serializer.Serialize(xmlWriter, Settings);
                    }
                }
            }
        }
    }
}
