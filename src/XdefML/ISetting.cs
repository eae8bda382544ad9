namespace IXVIVEL.XdefML
{
    /// <summary>
    /// An interface that exposes setting members of a setting.
    /// </summary>
    public interface ISetting : ISettingBase
    {
    }
}
