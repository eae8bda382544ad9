namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines a reference to a xdefml parameter
    /// </summary>
    public interface IParameterReference
    {
    }
}
