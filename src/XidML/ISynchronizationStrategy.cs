namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining a strategy for mapping strategy within an IRIG 106 Chapter 4 package.
    /// </summary>
    public interface ISynchronizationStrategy
    {
        /// <summary>
        /// Gets/Sets the SFID strategy for the synchronization strategy.
        /// </summary>
        ISFID SFID { get; set; }

        /// <summary>
        /// Determines if a value for the SFID attribute exists.
        /// </summary>
        bool UsesSFID { get; }

        /// <summary>
        /// Gets/Sets the URC strategy for the synchronization strategy.
        /// </summary>
        IURC URC { get; set; }

        /// <summary>
        /// Determines if a value for the URC attribute exists.
        /// </summary>
        bool UsesURC { get; }

        /// <summary>
        /// Gets/Sets the SyncWordComplement strategy for the synchronization strategy.
        /// </summary>
        ISyncWordComplement SyncWordComplement { get; set; }

        /// <summary>
        /// Determines if a value for the SyncWordComplement attribute exists.
        /// </summary>
        bool UsesSyncWordComplement { get; }

        /// <summary>
        /// Gets/Sets the SyncWord strategy for the synchronization strategy.
        /// </summary>
        string SyncWord { get; set; }
    }
}
