namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the base of a xdefml value condition
    /// </summary>
    public interface IValueConditionBase
    {
    }
}
