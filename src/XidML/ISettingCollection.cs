namespace IXVIVEL.XidML
{
    /// <summary>
    /// Settings looked up by name.
    /// </summary>
    public interface ISettingCollection : INamedItemCollection<INaveValuePair>
    {
    }
}
