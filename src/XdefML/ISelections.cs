namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml selections constraint
    /// </summary>
    public interface ISelections : ISimpleCollection<ISelection>, IValueCoreConstraints
    {
    }
}
