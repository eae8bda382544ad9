namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml enumeration collection
    /// </summary>
    public interface IEnumerationCollection : ISimpleCollection<IEnumeration>
    {
    }
}
