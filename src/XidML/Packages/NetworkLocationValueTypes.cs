/*
 * The kinds of value a network location can hold: a concrete value, any value, or a wildcard.
 */
namespace IXVIVEL.XidML.Packages
{
    public enum NetworkLocationValueTypes
    {
        Value,
        Any,
        Wildcard
    }
}
