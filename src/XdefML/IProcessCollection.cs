namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml process collection
    /// </summary>
    public interface IProcessCollection : ISimpleCollection<IProcess>
    {
    }
}
