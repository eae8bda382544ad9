namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml location collection
    /// </summary>
    public interface ILocationCollection : ISimpleCollection<ILocation>
    {
    }
}
