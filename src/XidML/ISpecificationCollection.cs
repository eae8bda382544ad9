namespace IXVIVEL.XidML
{
    /// <summary>
    /// Specifications looked up by name.
    /// </summary>
    public interface ISpecificationCollection : INamedItemCollection<INaveValuePair>
    {
    }
}
