namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the elements of a xdefml algorithm argument
    /// </summary>
    public interface IAlgorithmArguments : IOccurrences, IHasDescriptions
    {
        /// <summary>
        /// Gets or sets the argument naming strategy
        /// </summary>
        INamingStrategy ArgumentName { get; set; }

        /// <summary>
        /// Gets or sets the reference to the argument's associated parameter
        /// </summary>
        IParameterReference ParameterReference { get; set; }
    }
}
