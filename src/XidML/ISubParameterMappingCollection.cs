using IXVIVEL.XidML.Parameters;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Sub-parameter mappings looked up by name.
    /// </summary>
    public interface ISubParameterMappingCollection : INamedItemCollection<ISubParameterMapping>
    {
    }
}
