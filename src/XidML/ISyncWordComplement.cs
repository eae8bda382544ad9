using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining a strategy for mapping synchronization word post complement within an IRIG 106 Chapter 4 package.
    /// </summary>
    public interface ISyncWordComplement
    {
        /// <summary>
        /// Gets the SynchWordComplementType of the sync word complement strategy.
        /// </summary>
        SynchWordComplementTypes SynchWordComplementType { get; }

        /// <summary>
        /// Gets the SyncWordComplementStrategy of the sync word complement strategy.
        /// </summary>
        ISyncWordComplementStrategy SyncWordComplementStrategy { get; set; }
    }
}
