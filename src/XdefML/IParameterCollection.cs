namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml parameter collection
    /// </summary>
    public interface IParameterCollection : ISimpleCollection<IParameter>
    {
    }
}
