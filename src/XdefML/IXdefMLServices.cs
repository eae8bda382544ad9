namespace IXVIVEL.XdefML
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents the interface for the XdefML data model services.
    /// </summary>
    public interface IXdefMLServices
    {
        /// <summary>
        /// Get a list of vendor names for a given parameter, based on the naming strategy for this parameter.
        /// </summary>
        /// <typeparam name="T">The owner of the IParameter.</typeparam>
        /// <param name="owner">The owner of the parameter</param>
        /// <param name="parameter">The parameter</param>
        /// <returns>A list of vendor names for the parameter.</returns>
        IEnumerable<string> ResolveParameterVendorNames<T>(T owner, IParameter parameter) where T : IHasParameterDefinitions;

        /// <summary>
        /// Generates a naming range
        /// </summary>
        /// <param name="namingStrategy">The naming strategy</param>
        /// <param name="numberOfOccurrences">The number of Occurrences</param>
        /// <returns>A string representing a naming range</returns>
        string GenerateNamingRange(INamingStrategy namingStrategy, int?numberOfOccurrences);

        /// <summary>
        /// Generates a naming range
        /// </summary>
        /// <param name="namingStrategy">The naming strategy</param>
        /// <param name="numberOfOccurrences">The number of Occurrences</param>
        /// <param name="rangeIndicator">The string to used to indicate a range</param>
        /// <returns>A string representing a naming range</returns>
        string GenerateNamingRange(INamingStrategy namingStrategy, int? numberOfOccurrences, string rangeIndicator);

        /// <summary>
        /// Generates a naming range
        /// </summary>
        /// <param name="namingStrategy">The naming strategy</param>
        /// <param name="numberOfOccurrences">The number of Occurrences</param>
        /// <param name="rangeIndicator">The string to used to indicate a range</param>
        /// <param name="formatRangeRightToLeft">Flag to indicate how to format the naming range.  If true the smallest number occurs to the right of the range, other wise it occurs to the left.
        /// This results in a name range like Parameter[1-10] or Parameter[10-1].</param>
        /// <returns>A string representing a naming range</returns>
        string GenerateNamingRange(INamingStrategy namingStrategy, int? numberOfOccurrences, string rangeIndicator, bool formatRangeRightToLeft);

        /// <summary>
        /// Generates naming vendor names a naming strategy and occurrences
        /// </summary>
        /// <param name="ns">The naming strategy.</param>
        /// <param name="occurrences">The occurrences.</param>
        /// <param name="ownerOccurrences">The owner occurrences.</param>
        /// <returns>A list of vendor names</returns>
        IEnumerable<string> GenerateVendorNames(INamingStrategy ns, int? occurrences, int? ownerOccurrences);

        /// <summary>
        /// Generates naming vendor names a naming strategy and occurrences
        /// </summary>
        /// <param name="ns">The naming strategy.</param>
        /// <param name="occurrences">The occurrences.</param>
        /// <returns>A list of vendor name parts</returns>
        IEnumerable<INamingStrategyInstance> GenerateVendorNameParts(INamingStrategy ns, int? occurrences);

        /// <summary>
        /// Constructs the vendor name.
        /// </summary>
        /// <param name="namingStrategyInstance">The naming strategy instance.</param>
        /// <returns>A constructed vendor name</returns>
        string ConstructVendorName(INamingStrategyInstance namingStrategyInstance);

        /// <summary>
        /// Constructs the vendor name.
        /// </summary>
        /// <param name="namingStrategyBase">The naming strategy.</param>
        /// <param name="instanceIndex">The instance index.</param>
        /// <returns>A constructed vendor name</returns>
        string ConstructVendorName(INamingStrategyBase namingStrategyBase, int instanceIndex);
    }
}
