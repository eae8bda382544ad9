/*
 * Exposes a fixed set of UI options from the applicationSettings/IXVIVEL.Tools.Properties.Settings
 * section through one lazily created instance. Each property passes a key down a chain that finds
 * the section and the setting element, takes its XML text, keeps the part before the first comma
 * and converts it with a default.
 */
#region Using Directives

using System;
using System.Configuration;

using IXVIVEL.Common.FP;

using static IXVIVEL.Common.FP.DataConverterExtensionsWithDefaults;

#endregion

namespace IXVIVEL.Common.Configuration
{
    public class OptionHelper
    {
        static OptionHelper _instance;
        public static OptionHelper Instance
        {
            // Created on first read; the setter lets another instance replace it.
            get => _instance ?? (_instance = new OptionHelper());
            set => _instance = value;
        }

        OptionHelper()
        {
        }


        public bool Settings_FIRDefault => GetBooleanSettingSelection("Settings Tab.Prefer FIR filtering by default") is Something<bool> b && b.Value;
        public bool Settings_RenameLink => GetBooleanSettingSelection("Settings Tab.Rename link") is Something<bool> b && b.Value;
        /// <summary>
        /// Unlike the other boolean options, this yields true whenever no value results, and false
        /// only when the stored value reads false.
        /// </summary>
        public bool Settings_UpdateParameterNames => GetBooleanSettingSelection("Settings Tab.Update parameter names after renaming analog links", true) is not Something<bool> b || b.Value;
        public string Settings_ColumnHeaderLeftMouseClick => GetStringSettingSelection("Settings Tab.Column header left mouse click", "Sort") is Something<string> s ? s.Value : "Sort";



        /// <summary>
        /// OnError hands any captured exception to a lambda that rethrows it, so failures reach the
        /// caller.
        /// </summary>
        Maybe<string> GetStringSettingSelection(string key, string defaultVal = "") => GetSettingSelectionString(key).Bind(s => s.ToStringOrDefault(defaultVal)).OnError(x => throw x);

        Maybe<bool> GetBooleanSettingSelection(string key, bool defaultVal = false) => GetSettingSelectionString(key).Bind(s => s.ToBoolOrDefault(defaultVal)).OnError(x => throw x);

        /// <summary>
        /// Stored text "Sort,Filter" yields "Sort".
        /// </summary>
        Maybe<string> GetSettingSelectionString(string key) =>
            GetSettingString(key)
            .Bind(s => s.Split(',') [0]);

        Maybe<string> GetSettingString(string key) =>
            GetSettingElement(key)
            .Bind(e => e.Value.ValueXml.InnerText);

        Maybe<SettingElement> GetSettingElement(string key)
        {
            Maybe<ClientSettingsSection> clientSettingsSection = ConfigurationManager.GetSection("applicationSettings/IXVIVEL.Tools.Properties.Settings") as ClientSettingsSection;
            return clientSettingsSection.Bind(x => x.Settings.Get(key));
        }
    }
}
