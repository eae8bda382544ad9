/*
 * Validates arguments, then forwards reading to a new CmdMLFileReader and saving to a new
 * CmdMLFileWriter, each created through its factory on every call. Save writes to the path held by
 * the ICmdML itself; SaveAs writes to a new path.
 */
using IXVIVEL.CmdMLApi;
using System;

namespace IXVIVEL.CmdMLApi
{
    internal class CmdMLFileManager : ICmdMLFileManager
    {
        public CmdMLFileManager()
        {
        }

        #region ICmdMLFileManager Members

        public ICmdML ReadFile(string fileName, string toolName)
        {
            if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");
            if (string.IsNullOrEmpty(toolName)) throw new ArgumentNullException("toolName");

            ICmdMLFileReader reader = CmdMLFileReaderFactory.Create();
            ICmdML result = reader.ReadFile(fileName, toolName);

            return result;
        }

        public ICmdML ReadSingleton(string toolName)
        {
            if (string.IsNullOrEmpty(toolName)) throw new ArgumentNullException("toolName");

            ICmdMLFileReader reader = CmdMLFileReaderFactory.Create();
            ICmdML result = reader.ReadSingleton(toolName);

            return result;
        }

        public void Save(ICmdML cmdMLFile)
        {
            if (cmdMLFile == null) throw new ArgumentNullException("cmdMLFile");

            ICmdMLFileWriter writer = CmdMLFileWriterFactory.Create();
            writer.WriteFile(cmdMLFile, cmdMLFile.FileName);
        }

        public void SaveAs(string fileName, ICmdML cmdMLFile)
        {
            if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");

            ICmdMLFileWriter writer = CmdMLFileWriterFactory.Create();
            writer.WriteFile(cmdMLFile, fileName);
            // Set only after the write returns, so a failed write leaves the previous file name in
            // place.
            cmdMLFile.FileName = fileName;
        }

        #endregion
    }
}
