namespace IXVIVEL.XidML
{
    /// <summary>
    /// This interface supports the application of a bit-wise, word complement sync word
    /// operation on the output of a hardware/software model component.
    /// </summary>
    public interface IFCCSyncWordComplementStrategy : ISyncWordComplementStrategy
    {
        /// <summary>
        /// Gets or sets the minor frame word at which the sync word is complemented.
        /// </summary>
        int MinorFrameWord
        {
            // The word index within each minor frame at which the sync word is complemented.
            get;
            set;
        }
    }
}
