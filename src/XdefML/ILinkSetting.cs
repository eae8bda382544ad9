namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Interface that exposes link setting members.
    /// </summary>
    public interface ILinkSetting : ISettingBase, IElementConstraint
    {
        /// <summary>
        /// Gets or sets a value indicating whether the setting is a link wide setting.
        /// </summary>
        bool? LinkWide { get; set; }
    }
}
