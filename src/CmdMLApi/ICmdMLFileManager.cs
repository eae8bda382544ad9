namespace IXVIVEL.CmdMLApi
{
    /// <summary>
    /// Reads and saves CmdML files.
    /// </summary>
    public interface ICmdMLFileManager
    {
        ICmdML ReadFile(string fileName, string toolName);

        ICmdML ReadSingleton(string toolName);

        void Save(ICmdML cmdMLFile);

        void SaveAs(string fileName, ICmdML cmdMLFile);
    }
}
