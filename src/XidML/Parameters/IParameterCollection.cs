namespace IXVIVEL.XidML.Parameters
{
    /// <summary>
    /// Parameters looked up by name.
    /// </summary>
    public interface IParameterCollection : INamedItemCollection<IParameter>
    {
    }
}
