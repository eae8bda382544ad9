namespace IXVIVEL.BaseApplicationFramework
{
    /// <summary>
    /// Creates the shell of an application.
    /// </summary>
    public interface IUIBuilder
    {
        IShell CreateShell();
    }
}
