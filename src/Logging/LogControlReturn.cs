namespace IXVIVEL.Logging
{
    /// <summary>
    /// The result of a log control call, and the status of a controlled log.
    /// </summary>
    public enum LogControlReturn
    {
        SUCCEEDED,
        NO_SUCH_LOG,
        STARTED,
        STOPPED
    }
}
