/*
 * Reads client settings sections and a "spring/objects" XML section to fill a settings object,
 * build a product and version string, and read single boolean options. LoadConfig opens the config
 * file beside the assembly that declares the settings type and copies each stored value into the
 * settings object. GetBuildString scans the object list for an entry named ApplicationInformation.
 * GetBooleanSetting reads from the running application's own configuration. The methods share no
 * state and can be called in any order.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Reflection;
using System.Xml;

#pragma warning disable CS0219, CS1591
namespace IXVIVEL.Common.Configuration
{
    public class ConfigHelper
    {
        public enum SettingsType { application, user };
        /// <summary>
        /// Each position matches a SettingsType value, so application maps to index 0 and user to
        /// index 1; a new enum member needs a matching prefix here, or LoadConfig would index past
        /// the end of the array.
        /// </summary>
        static readonly string[] sectionHeaders = { "applicationSettings/", "userSettings/" };

        /// <summary>
        /// Overwrites values in defaultSettings with those saved in the config file beside the
        /// assembly that declares the settings type, not the running executable's config. It throws
        /// when the section is absent, while a failure on a single setting is only logged.
        /// </summary>
        public static void LoadConfig(SettingsType sectionType, ApplicationSettingsBase defaultSettings)
        {
            //global settings
            Type T = defaultSettings.GetType();
            // For an assembly at C:\app\Tool.dll this gives C:\app\Tool.dll.config.
            String configFilePath = T.Assembly.Location + ".config";

            //load current config
            ExeConfigurationFileMap configMap = new ExeConfigurationFileMap();
            configMap.ExeConfigFilename = configFilePath;
            System.Configuration.Configuration config =
                ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);

            // Checked before sectionHeaders is indexed, because an integer cast to SettingsType
            // that is outside the enum would otherwise index past the array.
            if (!Enum.IsDefined(typeof(SettingsType), sectionType))
                throw new Exception("Unsupported settings type encountered in ConfigLoader");

            // Get the desired section from the configuration
            String sectionName = sectionHeaders[(int)sectionType] + T.FullName;
            // With application and a settings class My.Props.Settings, the section name is
            // applicationSettings/My.Props.Settings. The as cast yields null for a section of
            // another type, which the next line reports the same way as a missing section.
            ClientSettingsSection section = (config.GetSection(sectionName) as ClientSettingsSection);
            if (section == null) throw new Exception(String.Format("Could not find section {0} in config file {1}", sectionName, configFilePath));

            // Get the desired properties from this section
            foreach (SettingElement sectionElement in section.Settings)
            {
                // Each setting is applied in its own try, so an unknown name or a text that won't
                // convert skips only that setting and the loop goes on.
                try
                {
                    Type settingType = defaultSettings[sectionElement.Name].GetType();
                    // The target type comes from the value currently held, so the saved text is
                    // converted to match it; for example, "15" becomes an int when the current
                    // value is an int.
                    defaultSettings[sectionElement.Name] = Convert.ChangeType(sectionElement.Value.ValueXml.InnerText, settingType);
                }
                catch (Exception ex)
                {
                    Debug.WriteLine("Failed to apply setting " + sectionElement.Name + ", exception: " + ex.Message);
                }
            }
        }


        /// <summary>
        /// Returns, for example, "Product Name=Foo,Version=1.2," when a Version property is
        /// present, and otherwise "Product Name=Foo 2,Version=2.1.5," built from the major, minor
        /// and revision parts. Parts with no property stay empty.
        /// </summary>
        public static string GetBuildString()
        {
            string SHORTDESCRIPTION = string.Empty;
            string MAJORVERSION = string.Empty;
            string MINORVERSION = string.Empty;
            string REVISIONVERSION = string.Empty;
            string VERSION = string.Empty;
            // check to see if there is an object named 'ApplicationInformation' in 'spring/objects'
            XmlElement section = ConfigurationManager.GetSection("spring/objects") as XmlElement;

            // Without the section, built-in name and version parts are used.
            if (section == null)
            {
                SHORTDESCRIPTION = "DAS Studio";
                MAJORVERSION = "3";
                MINORVERSION = "4";
                REVISIONVERSION = "22";
            }
            else
            {
                //parse: spring/object[]
                XmlNodeList nodes = section.GetElementsByTagName("object");
                // GetElementsByTagName searches all descendants, so when several objects match,
                // properties read later overwrite earlier ones.
                foreach (XmlElement node in nodes)
                {
                    if (node.Attributes.GetNamedItem("name")?.Value?.Equals("ApplicationInformation") == true)
                    {
                        XmlNodeList xp = node.GetElementsByTagName("property");
                        foreach (XmlElement element in xp)
                        {
                            string propName = element.GetAttribute("name");
                            string propVal = element.GetAttribute("value");
                            switch (propName)
                            {
                                // Recognised but left out of the result.
                                case "ApplicationName":
                                    break;
                                case "ShortDescription":
                                    SHORTDESCRIPTION = propVal;
                                    break;
                                case "MajorVersion":
                                    MAJORVERSION = propVal;
                                    break;
                                case "MinorVersion":
                                    MINORVERSION = propVal;
                                    break;
                                case "RevisionVersion":
                                    REVISIONVERSION = propVal;
                                    break;
                                case "Version":
                                    VERSION = propVal;
                                    break;
                            }
                        }
                    }
                }
            }

            // A non-empty Version takes precedence over the three separate parts.
            bool usesNewVersionString = !string.IsNullOrEmpty(VERSION);
            if (usesNewVersionString)
                return "Product Name=" + SHORTDESCRIPTION + ",Version=" + VERSION + ",";
            else
                return "Product Name=" + SHORTDESCRIPTION + " " + MAJORVERSION + ",Version=" + MAJORVERSION + "." + MINORVERSION + "." + REVISIONVERSION + ",";
        }

      
        public static bool GetBooleanSetting(string optionGrouping, string specificOption, bool defaultValue)
        {
            bool booleanSetting = defaultValue;
            ClientSettingsSection section = (ConfigurationManager.GetSection("applicationSettings/" + optionGrouping) as ClientSettingsSection);
            if (section != null)
            {
                SettingElement preferFIRByDefaultSetting = section.Settings.Get(specificOption);
                if (preferFIRByDefaultSetting != null)
                {
                    // Only the text before the first comma is parsed, so "True,extra" reads as
                    // true.
                    bool.TryParse(preferFIRByDefaultSetting.Value.ValueXml.InnerText.Split(',')[0], out booleanSetting);
                }
            }
            else
            {
                // A missing option group keeps defaultValue, as does a missing option inside an
                // existing group.
                booleanSetting = defaultValue;
            }
            return booleanSetting;
        }
    }
}
