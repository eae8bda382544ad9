using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining the Remote Terminal To All Remote Terminals Mode properties of a MILSTD1553 Package.
    /// </summary>
    public interface IRemoteTerminalToAllRemoteTerminalsProperties : IMILSTD1553PackageProperties
    {
        #region Methods

        /// <summary>
        /// Gets/Sets the NumberOfDataWords property the Remote Terminal To All Remote Terminals Package.
        /// </summary>
        MILSTD1553NumberOfDataWordsValues NumberOfDataWords { get; set; }

        #endregion
    }
}
