namespace IXVIVEL.XidML
{
    /// <summary>
    /// Algorithm details looked up by name.
    /// </summary>
    public interface IAlgorithmDetailsCollection : INamedItemCollection<IAlgorithmDetails>
    {
    }
}
