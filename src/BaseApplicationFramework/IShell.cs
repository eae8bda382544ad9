namespace IXVIVEL.BaseApplicationFramework
{
    /// <summary>
    /// The user interface of an application; Run starts it.
    /// </summary>
    public interface IShell
    {
        void Run();
    }
}
