namespace IXVIVEL.XdefML.Factories
{
    /// <summary>
    /// Represents an interface for creating Xdefml Domain related objects.
    /// </summary>
    public interface IXdefMLDomainFactory
    {
        /// <summary>
        /// Gets the Xdefml file manager.
        /// </summary>
        IXdefMLFileManager XdefMLFileManager { get; }

        /// <summary>
        /// Gets the XdefML component factory.
        /// </summary>
        IXdefMLComponentFactory XdefMLComponentFactory { get; }

        /// <summary>
        /// Gets the XdefML services.
        /// </summary>
        IXdefMLServices XdefMLServices { get; }
    }
}
