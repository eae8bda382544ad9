namespace IXVIVEL.CmdMLApi
{
    /// <summary>
    /// Writes a CmdML document to a file or to the shared in-memory document.
    /// </summary>
    public interface ICmdMLFileWriter
    {
        void WriteFile(ICmdML cmdMLFile, string fileName);

        void WriteSingleton(ICmdML cmdMLFile);
    }
}
