/*
 * Saves an ICmdML's underlying XmlDocument to a file, or hands it to CmdMlFileSingleton without
 * touching disk.
 */
using System;
using System.Xml;

namespace IXVIVEL.CmdMLApi
{
    internal class CmdMLFileWriter : ICmdMLFileWriter
    {
        #region ICmdMLFileWriter Members

        public void WriteFile(ICmdML cmdMLFile, string fileName)
        {
            if (cmdMLFile == null) throw new ArgumentNullException("cmdMLFile");
            if (string.IsNullOrEmpty(fileName)) throw new InvalidFileNameException(fileName);

            Uri cmdMLFileUri = new Uri(fileName, UriKind.RelativeOrAbsolute);

            // Needs the concrete CmdML to reach its XmlDocument through DocumentObject.
            CmdML fileObject = cmdMLFile as CmdML;

            XmlDocument cmdMLDocument = fileObject.DocumentObject;
            // OriginalString is the file name exactly as passed, so XmlDocument.Save resolves a
            // relative name against the current directory.
            cmdMLDocument.Save(cmdMLFileUri.OriginalString);
        }

        public void WriteSingleton(ICmdML cmdMLFile)
        {
            if (cmdMLFile == null)
            {
                throw new ArgumentNullException("cmdMLFile");
            }

            CmdML cmdMLFileobj = cmdMLFile as CmdML;

            CmdMlFileSingleton.Instance.XMLDoc = cmdMLFileobj.DocumentObject;
        }
        #endregion
    }
}
