using System;
using System.Collections;

using IXVIVEL.XML;

namespace IXVIVEL.XML
{
    /// <summary>
    /// List of XML files.
    /// </summary>
    public class XMLFileList : IXMLFileList
    {
        /// <summary>
        /// The container for the xml files.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, IXMLFile> XMLFiles;

        /// <summary>
        /// Class constructor
        /// </summary>
        public XMLFileList()
        {
            this.XMLFiles = new System.Collections.Generic.Dictionary<string, IXMLFile>();
        }

        #region IXMLFileList Members

        /// <summary>
        /// Get the enumerator
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IEnumerator<IXMLFile> GetEnumerator()
        {
            // Files come back in the dictionary's key order, which is not guaranteed to match
            // insertion order.
            System.Collections.Generic.Dictionary<string, IXMLFile>.KeyCollection Keys = this.XMLFiles.Keys;
            foreach (string FileName in Keys)
            {
                // Modifying the list while this enumeration runs makes the key enumeration throw
                // on the next step.
                yield return (this.XMLFiles[FileName]);
            }
        }

        /// <summary>
        /// Get an XML file from the container. If the file doesnt exist, a NonExistingFileException is thrown
        /// </summary>
        public IXMLFile this[string fileName]
        {
            set
            {
                // The setter only replaces an existing entry and never adds one; new names must go
                // through AddFile or TryAddFile.
                if (!XMLFiles.ContainsKey(fileName))
                    throw new IXVIVEL.Base.NonExistingFileException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, fileName));
                XMLFiles[fileName] = value;
            }

            get
            {
                IXMLFile f = null;
                // The name is compared as an exact, case-sensitive key, so two spellings of the
                // same path count as different files.
                if (!this.XMLFiles.TryGetValue(fileName, out f))
                    throw new IXVIVEL.Base.NonExistingFileException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, fileName));
                return f;
            }
        }

        /// <summary>
        /// Removes all the files.
        /// </summary>
        public void Clear()
        {
            this.XMLFiles.Clear();
        }

        /// <summary>
        /// Determines if the named file is contained in the list.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>true if the file is contained in the list</returns>
        public bool HasNamedFile(string fileName)
        {
            return this.XMLFiles.ContainsKey(fileName);
        }

        /// <summary>
        /// Determines if the file is contained in the list.
        /// </summary>
        /// <param name="file"></param>
        /// <returns>true if the file is contained in the list</returns>
        public bool ContainsFile(IXMLFile file)
        {
            // This is a linear scan over all values, compared by the file type's equality.
            return this.XMLFiles.ContainsValue(file);
        }

        /// <summary>
        /// Adds an XML file to the container. If the file already exists, an exception is thrown.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="file"></param>
        public void AddFile(string fileName, IXMLFile file)
        {
            // Dictionary.Add throws ArgumentException on a duplicate name and
            // ArgumentNullException on a null name.
            this.XMLFiles.Add(fileName, file);
        }

        /// <summary>
        /// Try to adds an XML file to the container.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="file"></param>
        /// <returns>false if the file or the file name is missing</returns>
        public bool TryAddFile(string fileName, IXMLFile file)
        {
            // Null or empty input returns false, but a duplicate name still throws from Add
            // instead of returning false.
            if (file == null || fileName == null || fileName.Length == 0)
                return false;

            this.XMLFiles.Add(fileName, file);
            return true;
        }

        /// <summary>
        /// Adds an XML file to the container. If the file already exists, an exception is thrown. If the file doesnt have a valid
        /// path name, an exception is thrown.
        /// </summary>
        /// <param name="file"></param>
        public void AddFile(IXMLFile file)
        {
            System.Xml.XmlDocument xmlDocument = null;
            // Uses the interface's GetDocumentObject to reach the document; a file with no
            // document yields null and fails on the next line.
            file.GetDocumentObject(ref xmlDocument);
            string s = xmlDocument.BaseURI;
            // The key is the local path of the document's BaseURI, so the same file gets the same
            // key as FileName returns, for example a file URI maps to its local path.
            Uri u = new Uri(xmlDocument.BaseURI);
            s = u.LocalPath;
            // An empty BaseURI already makes the Uri constructor throw, so this check only covers
            // a URI whose local path is empty.
            if (s.Length == 0)
                throw new IXVIVEL.Base.InvalidFileNameException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, "No zero-length strings"));
            this.XMLFiles.Add(s, file);
        }

        /// <summary>
        /// Removes the file with the specified name from the list.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>false if the file is not contained in the list</returns>
        public bool RemoveFile(string fileName)
        {
            return this.XMLFiles.Remove(fileName);
        }

        /// <summary>
        /// Returns the file with a specified name. If the file doesnt exist in the container, an exception is thrown.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="file"></param>
        public void GetFile(string fileName, out IXMLFile file)
        {
            // An unknown name throws KeyNotFoundException here, not the NonExistingFileException
            // used by the indexer.
            file = this.XMLFiles[fileName];
        }

        /// <summary>
        /// tries to returns the file with a specified name.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="file"></param>
        public bool TryGetFile(string fileName, out IXMLFile file)
        {
            return this.XMLFiles.TryGetValue(fileName, out file);
        }

        /// <summary>
        /// Returns the number of file currently stored in the container.
        /// </summary>
        public int Count
        {
            get { return this.XMLFiles.Count; }
        }

        /// <summary>
        /// Returns an array of the names of the file currently stored in the container. If there are no
        /// files in the container, and empty array is returned.
        /// </summary>
        public string[] FileNames
        {
            get
            {
                // The array is sized from Count before the loop; the same order as enumeration is
                // used.
                string[] FileNames = new string[this.XMLFiles.Count];
                System.Collections.Generic.Dictionary<string, IXMLFile>.KeyCollection Keys = this.XMLFiles.Keys;
                int i = 0;
                foreach (string FileName in Keys)
                {
                    FileNames[i] = FileName;
                    i++;
                }
                return FileNames;
            }
        }

        /// <summary>
        /// Returns an array of the all XML files currently stored in the container. If there are no
        /// files in the container, and empty array is returned.
        /// </summary>
        public IXMLFile[] Files
        {
            get
            {
                IXMLFile[] Files = new IXMLFile[this.XMLFiles.Count];

                System.Collections.Generic.Dictionary<string, IXMLFile>.KeyCollection Keys = this.XMLFiles.Keys;
                int i = 0;
                foreach (string FileName in Keys)
                {
                    Files[i] = this.XMLFiles[FileName];
                    i++;
                }
                return Files;
            }
        }

        #endregion

    }
}
