namespace IXVIVEL.CmdMLApi
{
    /// <summary>
    /// Reads a CmdML file or the shared in-memory document.
    /// </summary>
    public interface ICmdMLFileReader
    {
        ICmdML ReadFile(string fileName, string toolName);

        ICmdML ReadSingleton(string toolName);
    }
}
