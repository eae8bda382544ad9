namespace IXVIVEL.Logging
{
    /// <summary>
    /// Receives the messages of the loggers it is registered with. Listener plug-ins are public
    /// classes implementing this interface.
    /// </summary>
    public interface IListener
    {
        string Name { get; }

        void DoLog(IMessageDescriptor message);

        void Close();
    }
}
