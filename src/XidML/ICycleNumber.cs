namespace IXVIVEL.XidML
{
    /// <summary>
    /// The cycle number of a MIL-STD-1553 end point.
    /// </summary>
    public interface ICycleNumber
    {
    }
}
