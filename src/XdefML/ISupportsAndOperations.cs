namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Marks a xdefml value condition that can be combined with an and operation
    /// </summary>
    public interface ISupportsAndOperations
    {
    }
}
