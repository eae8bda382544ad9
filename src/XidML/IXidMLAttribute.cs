namespace IXVIVEL.XidML
{
    /// <summary>
    /// A XidML node that stands for an attribute.
    /// </summary>
    public interface IXidMLAttribute : IXidMLNode
    {
    }
}
