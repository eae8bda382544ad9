using System.IO;

namespace IXVIVEL.Logging
{
    /// <summary>
    /// Formats messages for a listener.
    /// </summary>
    public interface ILayout
    {
        string Header { get; set; }

        string Footer { get; set; }

        void Format(TextWriter writer, IMessageDescriptor message);
    }
}
