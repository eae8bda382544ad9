namespace IXVIVEL.XidML
{
    /// <summary>
    /// Parameter references looked up by name.
    /// </summary>
    public interface IParameterReferenceCollection : INamedItemCollection<IParameterReference>
    {
    }
}
