namespace IXVIVEL.BaseApplicationFramework
{
    /// <summary>
    /// Launches an application: runs the shell that the assigned UIBuilder creates.
    /// </summary>
    public interface IBootstrapper
    {
        IUIBuilder AssignUIBuilder { get; set; }

        void Run(string[] args);
    }
}
