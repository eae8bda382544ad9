namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Marks a xdefml value condition that can be combined with an or operation
    /// </summary>
    public interface ISupportsOrOperations
    {
    }
}
