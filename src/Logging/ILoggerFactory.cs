namespace IXVIVEL.Logging
{
    /// <summary>
    /// Creates loggers.
    /// </summary>
    public interface ILoggerFactory
    {
        ILogger CreateLogger(string name);
    }
}
