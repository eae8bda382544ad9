using System;
using System.Linq;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for a generic name/value pair object.
    /// </summary>
    public interface ISettings
    {
        /// <summary>
        /// Gets the settings associated with the IXidMLObject
        /// </summary>
        ISettingCollection Settings { get; }

        /// <summary>
        /// Adds a setting of n-v pairs to a Link.
        /// </summary>
        /// <param name="settingName"></param>
        /// <param name="settingValue"></param>
        ISetting AddSetting(string settingName, string settingValue);

        /// <summary>
        /// Adds a setting of n-v pairs (with settingType set) to a Link.
        /// </summary>
        /// <param name="settingName"></param>
        /// <param name="settingValue"></param>
        /// <param name="settingType">The type of setting</param>
        ISetting AddSetting(string settingName, string settingValue, System.Type settingType);

        /// <summary>
        /// Removes a setting from a Link
        /// </summary>
        /// <param name="settingName"></param>
        void RemoveSetting(string settingName);

        /// <summary>
        /// Determines if a Setting exists.
        /// </summary>
        bool SettingExists(string settingName);
    }
}
