namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml algorithm
    /// </summary>
    public interface IAlgorithm : IHasDescriptions
    {
        /// <summary>
        /// Gets a list of algorithm types that this algorithm is implemented by
        /// </summary>
        ISimpleCollection<string> SupportedAlgorithmTypes { get; }

        /// <summary>
        /// Gets a list of algorithm argument inputs
        /// </summary>
        ISimpleCollection<IAlgorithmArguments> Inputs { get; }

        /// <summary>
        /// Gets a list of algorithm outputs
        /// </summary>
        ISimpleCollection<IAlgorithmArguments> Outputs { get; }
    }
}
