/*
 * Adds no members of its own, so all its behaviour comes from the NamedItemCollection base, typed
 * for ISubParameterMapping items.
 */
namespace IXVIVEL.XidML.Parameters
{
    internal class SubParameterMappingCollection : NamedItemCollection<ISubParameterMapping>, ISubParameterMappingCollection
    {
    }
}
