namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines a xdefml conditional range
    /// </summary>
    public interface IConditionalRange
    {
    }
}
