namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml value constraint (fixed, range, selections, derived, reference, variable string)
    /// </summary>
    public interface IValueCoreConstraints : IConditionalSetting
    {
    }
}
