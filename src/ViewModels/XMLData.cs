/*
 * Keeps the high-score list for one difficulty in an isolated-storage XML file named by the
 * constructor. getxml must run first: it creates HighScore and fills it from the file when one
 * exists. AddNewItem and setxml both work on that collection, and setxml writes the whole list
 * back.
 */
using PanoramaApp2.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace PanoramaApp2.ViewModels
{
    public class XMLData
    {
        private string FileName;
        public XMLData(string fileName)
        {
            FileName = fileName;
        }
        public ObservableCollection<HighScoreModel> HighScore;

        public void getxml()
        {
            try
            {
                // Resetting to empty before reading means a missing file, or a read that throws,
                // leaves an empty list instead of old entries.
                HighScore = new ObservableCollection<HighScoreModel>();
                using (IsolatedStorageFile isolatedStorageFile = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    if (isolatedStorageFile.FileExists(FileName))
                    {
                        using (IsolatedStorageFileStream isolatedStorageFileStream = isolatedStorageFile.OpenFile(FileName, FileMode.Open))
                        {

                            XmlSerializer deserializer = new XmlSerializer(typeof(ObservableCollection<HighScoreModel>));

                            HighScore = (ObservableCollection<HighScoreModel>)deserializer.Deserialize(isolatedStorageFileStream);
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
                // FileMode.Create replaces any existing file, so it holds exactly the current
                // list.
                using (IsolatedStorageFileStream isolatedStorageFileStream = isolatedStorageFile.OpenFile(FileName, FileMode.Create))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ObservableCollection<HighScoreModel>));

                    using (XmlWriter xmlWriter = XmlWriter.Create(isolatedStorageFileStream, settings))
                    {
                        serializer.Serialize(xmlWriter, HighScore);
                    }
                }
            }
        }
        public void AddNewItem(HighScoreModel newitem)
        {
            // Keeps the list at ten: when full, the lowest score is removed before adding.
            // Example: ten entries with lowest 40; adding 70 removes the 40, leaving ten. Among
            // tied lowest scores, the later one goes.
            if (HighScore.Count < 10)
            {
                HighScore.Add(newitem);
            }
            else
            {
                HighScore.Remove(HighScore.OrderByDescending(srch => srch.Score).Last());

                HighScore.Add(newitem);
            }
        }
    }
}
