namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for describing the Properties of an IRIG 106 Chapter 4 Package.
    /// </summary>
    public interface IIRIG106Ch4PackageProperties : IPackageProperties
    {
        #region Frame Format Identifier

        /// <summary>
        /// Gets/Sets the Frame Format Identifier for the Package.
        /// </summary>
        IFrameFormatIdentifier FrameFormatIdentifier { get; set; }

        /// <summary>
        /// Determines if the Frame Format Identifier exists.
        /// </summary>
        bool HasFrameFormatIdentifier { get; }

        /// <summary>
        /// Adds a Frame Format Identifier associated with this package.
        /// </summary>
        /// <returns></returns>
        IFrameFormatIdentifier AddFrameFormatIdentifier();

        #endregion

        #region Major Frame Properties

        /// <summary>
        /// Gets the Major Frame Properties for the Package.
        /// </summary>
        IMajorFrameProperties MajorFrameProperties { get; }

        /// <summary>
        /// Gets the Synchronization Strategy for the Major Frame.
        /// </summary>
        ISynchronizationStrategy SynchronizationStrategy { get; }

        #endregion
    }
}
