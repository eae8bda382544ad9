namespace IXVIVEL.XidML
{
    /// <summary>
    /// A named setting whose value can differ per mode.
    /// </summary>
    public interface ISetting : INaveValuePair, IModeAwareValue<string>
    {
    }
}
