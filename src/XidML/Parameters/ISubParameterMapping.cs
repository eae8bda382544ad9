/*
 * Places a named parameter inside another parameter at an offset, and tells whether the mapping is
 * a reference.
 */
namespace IXVIVEL.XidML.Parameters
{
    public interface ISubParameterMapping
    {
        string Name { get; }
        IParameter Parameter { get; }

        int Offset { get; set; }
        bool IsReference { get; }
    }
}
