namespace IXVIVEL.XidML.Common
{
    /// <summary>
    /// Provides component enumerations IXVIVEL.PMGS.
    /// </summary>
    public enum XidMLComponentTypes
    {
        /// <summary>
        /// A defined instrument.
        /// </summary>
        Instrument,

        /// <summary>
        /// A group of instruments.
        /// </summary>
        InstrumentGroup,

        /// <summary>
        /// A defined package.
        /// </summary>
        Package,

        /// <summary>
        /// A group of packages.
        /// </summary>
        PackageGroup,

        /// <summary>
        /// A defined parameter.
        /// </summary>
        Parameter,

        /// <summary>
        /// A defined parameter unit.
        /// </summary>
        ParameterUnit,

        /// <summary>
        /// A group of parameters.
        /// </summary>
        ParameterGroup,

        /// <summary>
        /// A defined parameter type.
        /// </summary>
        ParameterType,

        /// <summary>
        /// A defined algorithm.
        /// </summary>
        Algorithm,

        /// <summary>
        /// A group of algorithms.
        /// </summary>
        AlgorithmGroup,

        /// <summary>
        /// A defined data link.
        /// </summary>
        Link,

        /// <summary>
        /// A group of data links.
        /// </summary>
        LinkGroup
    }

}
