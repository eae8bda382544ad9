namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml sub-parameter collection
    /// </summary>
    public interface ISubParameterCollection : ISimpleCollection<ISubParameter>
    {
    }
}
