/*
 * Builds ICmdML objects over an XML document whose root is IXVIVEL with a CmdML child, creating
 * either element when it is absent. ReadFile loads the document from disk. ReadSingleton starts
 * from an empty in-memory document and also publishes it through CmdMlFileSingleton.
 */
using System.IO;
using System.Xml;
using IXVIVEL.CmdMLApi;

namespace IXVIVEL.CmdMLApi
{
    internal class CmdMLFileReader : ICmdMLFileReader
    {
        #region ICmdMLFileManager Members

        /// <summary>
        /// A missing file throws; an empty file is treated as a new document and gets the IXVIVEL
        /// and CmdML elements added.
        /// </summary>
        public ICmdML ReadFile(string fileName, string toolName)
        {
            FileInfo cmdMLFileInfo = new FileInfo(fileName);
            if (!cmdMLFileInfo.Exists)
            {
                throw new FileNotFoundException(fileName);
            }

            XmlDocument cmdMLDocument = new XmlDocument();
            // A zero-length file is not parsed, since XmlDocument.Load would fail on it; the
            // document stays empty and gets its elements below.
            if (cmdMLFileInfo.Length > 0)
            {
                cmdMLDocument.Load(fileName);
            }

            // A file with any other root element is rejected, but a missing root is accepted and
            // filled in.
            XmlElement root = cmdMLDocument.DocumentElement;
            if (root != null)
            {
                if (root.Name != "IXVIVEL")
                {
                    throw new InvalidCmdMLFileException();
                }
            }

            XmlNode ixvivelNode = cmdMLDocument.SelectSingleNode("IXVIVEL");
            if (ixvivelNode == null)
            {
                ixvivelNode = cmdMLDocument.CreateNode(XmlNodeType.Element, "IXVIVEL", "");
                cmdMLDocument.AppendChild(ixvivelNode);
                // Selecting again returns the appended element; CmdML is then looked up, or
                // created as its child.
                ixvivelNode = cmdMLDocument.SelectSingleNode("IXVIVEL");
            }

            XmlNode cmdMLNode = ixvivelNode.SelectSingleNode("CmdML");
            if (cmdMLNode == null)
            {
                cmdMLNode = cmdMLDocument.CreateNode(XmlNodeType.Element, "CmdML", "");
                ixvivelNode.AppendChild(cmdMLNode);
            }

            ICmdML result = null;
            // Load sets BaseURI to the file's URI, which CmdML uses as its file name. An unloaded
            // empty file has no BaseURI, so the full path from FileInfo is passed instead.
            if (!string.IsNullOrEmpty(cmdMLDocument.BaseURI))
            {
                result = new CmdML(toolName, cmdMLDocument, cmdMLNode.CreateNavigator());
            }
            else
            {
                result = new CmdML(toolName, cmdMLDocument, cmdMLFileInfo.FullName, cmdMLNode.CreateNavigator());
            }

            return result;
        }

        /// <summary>
        /// The new document carries no file URI, so the returned object has none until FileName is
        /// assigned, for example by SaveAs.
        /// </summary>
        public ICmdML ReadSingleton(string toolName)
        {
            XmlDocument cmdMLDocument = new XmlDocument();

            XmlElement root = cmdMLDocument.DocumentElement;
            if (root != null)
            {
                if (root.Name != "IXVIVEL")
                {
                    throw new InvalidCmdMLFileException();
                }
            }

            XmlNode ixvivelNode = cmdMLDocument.SelectSingleNode("IXVIVEL");
            if (ixvivelNode == null)
            {
                ixvivelNode = cmdMLDocument.CreateNode(XmlNodeType.Element, "IXVIVEL", "");
                cmdMLDocument.AppendChild(ixvivelNode);
                ixvivelNode = cmdMLDocument.SelectSingleNode("IXVIVEL");
            }

            XmlNode cmdMLNode = ixvivelNode.SelectSingleNode("CmdML");
            if (cmdMLNode == null)
            {
                cmdMLNode = cmdMLDocument.CreateNode(XmlNodeType.Element, "CmdML", "");
                ixvivelNode.AppendChild(cmdMLNode);
            }

            ICmdML result = new CmdML(toolName, cmdMLDocument, cmdMLNode.CreateNavigator());
            // Each call replaces the document held by the singleton with this freshly built one.
            CmdMlFileSingleton.Instance.XMLDoc = cmdMLDocument;
            return result;
        }
        #endregion
    }
}
