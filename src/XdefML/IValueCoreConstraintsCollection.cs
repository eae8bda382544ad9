namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml value element: its core constraints and the value constraints it holds
    /// </summary>
    public interface IValueCoreConstraintsCollection : ISimpleCollection<IValueCoreConstraints>, ICoreConstraints
    {
    }
}
