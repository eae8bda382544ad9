namespace IXVIVEL.XidML
{
    /// <summary>
    /// A XidML node that stands for an element.
    /// </summary>
    public interface IXidMLElement : IXidMLNode
    {
    }
}
