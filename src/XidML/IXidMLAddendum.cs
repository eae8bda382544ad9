namespace IXVIVEL.XidML
{
    /// <summary>Interface for an Addendum element, the XidML extension that holds one vendor's namespace</summary>
    public interface IXidMLAddendum : IXidMLExtension
    {
    }
}
