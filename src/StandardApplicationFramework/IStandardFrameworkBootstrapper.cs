namespace IXVIVEL.StandardApplicationFramework
{
    /// <summary>
    /// A bootstrapper of the standard application framework; Shutdown ends the application.
    /// </summary>
    public interface IStandardFrameworkBootstrapper
    {
        int Shutdown();
    }
}
