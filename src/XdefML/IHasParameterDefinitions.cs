namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Interface that exposes parameter definition members of objects that have parameter definitions.
    /// </summary>
    public interface IHasParameterDefinitions
    {
        /// <summary>
        /// Gets the collection of parameters defined in this object.
        /// </summary>
        IParameterCollection Parameters { get; }
    }
}
