/*
 * Static helpers that add, find, list, replace and remove Setting elements inside the Settings
 * child of a given root, matching settings by their Name text. New settings are built as
 * standalone Setting objects whose XML is then copied into the document as text. GetSettings
 * likewise builds each Setting from a copy of its XML. Changes made on a returned Setting
 * therefore stay off the document until UpdateSetting writes its node back over the matching
 * element.
 */
namespace IXVIVEL.XidML
{
    using IXVIVEL.Base;
    using IXVIVEL.Localization;
    using System;
    using System.Globalization;
    using System.Xml.XPath;

    internal class SettingsHelper
    {
        /// <summary>
        /// Rejects a null root, an empty name or a name already in use. It then fills a new Setting
        /// built from default XML and appends a copy of it under Settings, creating Settings first
        /// when absent. The value goes through LocalNumConverters as a string type.
        /// </summary>
        internal static ISetting AddSetting(IXidMLNode rootNode, string settingName, string settingValue)
        {
            if (rootNode == null)
            {
                throw new ArgumentNullException("rootNode");
            }

            if (string.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("settingName");
            }

            if (GetSettingNodeUsingName(rootNode, settingName) != null)
            {
                throw new DuplicateSettingNameException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Setting '{0}' already exists",
                        settingName));
            }

            // Name is set before Value, and both setters call Update, but no UpdateDelegate is set
            // yet, so nothing is notified.
            Setting setting = new Setting
            {
                Name = settingName,
                Value = LocalNumConverters.GetInvariantFromLocalString(settingValue, typeof(string))
            };

            IXidMLNode settingsNode = GetSettingsNode(rootNode);

            // The returned object is not this appended copy, so later edits to it need
            // UpdateSetting.
            settingsNode.AppendXMLTree(setting.RootXidMLNode.OuterXml);

            return setting;
        }

        /// <summary>
        /// Takes the same steps as the overload above, except that LocalNumConverters converts the
        /// value using settingType.
        /// </summary>
        internal static ISetting AddSetting(IXidMLNode rootNode, string settingName, string settingValue, Type settingType)
        {
            if (rootNode == null)
            {
                throw new ArgumentNullException("rootNode");
            }

            if (string.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("settingName");
            }

            if (GetSettingNodeUsingName(rootNode, settingName) != null)
            {
                throw new DuplicateSettingNameException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Setting '{0}' already exists",
                        settingName));
            }

            Setting setting = new Setting
            {
                Name = settingName,
                Value = LocalNumConverters.GetInvariantFromLocalString(settingValue, settingType)
            };

            IXidMLNode settingsNode = GetSettingsNode(rootNode);

            settingsNode.AppendXMLTree(setting.RootXidMLNode.OuterXml);

            return setting;
        }

        /// <summary>
        /// Deletes the Setting element whose Name matches; a missing one throws
        /// NonExistentSettingException.
        /// </summary>
        internal static void RemoveSetting(IXidMLNode rootNode, string settingName)
        {
            if (rootNode == null)
            {
                throw new ArgumentNullException("rootNode");
            }

            if (string.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("settingName");
            }

            IXidMLNode node = GetSettingNodeUsingName(rootNode, settingName);

            if (node != null)
            {
                node.DeleteSelf();
            }
            else
            {
                throw new NonExistentSettingException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Nonexistent setting '{0}'",
                        settingName));
            }
        }

        /// <summary>
        /// Validates its arguments like the other helpers, then reports whether a Setting with this
        /// Name exists.
        /// </summary>
        internal static bool SettingExists(IXidMLNode rootNode, string settingName)
        {
            if (rootNode == null)
            {
                throw new ArgumentNullException("rootNode");
            }

            if (string.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("settingName");
            }

            return GetSettingNodeUsingName(rootNode, settingName) != null;
        }


        /// <summary>
        /// Builds a detached Setting from the XML of each Settings/Setting element and adds it to
        /// the collection under its Name.
        /// </summary>
        internal static ISettingCollection GetSettings(IXidMLNode rootNode)
        {
            if (rootNode == null)
            {
                throw new ArgumentNullException("rootNode");
            }

            SettingCollection settings = new SettingCollection();

            XPathNavigator tempNavigator = (rootNode as XidMLNode).RootNavigator;
            IXVIVEL.XML.XMLNavigatorHelper xmlNavigatorHelper = new IXVIVEL.XML.XMLNavigatorHelper();

            // The root navigator is shared, so its position is saved here and restored after the
            // loop.
            xmlNavigatorHelper.SaveState(tempNavigator);
            string xPath = "./Settings/Setting";
            XPathNodeIterator nodes = tempNavigator.Select(xPath);

            while (nodes.MoveNext())
            {
                Setting setting = new Setting(nodes.Current.OuterXml);
                settings.Add(setting.Name, setting);
            }

            xmlNavigatorHelper.ResetState(tempNavigator);

            return settings;
        }

        /// <summary>
        /// Finds the document's Setting element with the same Name and replaces it with this
        /// setting's own root node. The argument must be a Setting, because it is cast to reach
        /// that node. When no match exists, the XPath itself becomes the exception message.
        /// </summary>
        internal static void UpdateSetting(IXidMLNode rootNode, ISetting setting)
        {
            if (rootNode == null)
            {
                throw new ArgumentNullException("rootNode");
            }

            if (setting == null)
            {
                throw new ArgumentNullException("setting");
            }

            IXidMLNode settingNode = (setting as Setting).GetRootXidMLNode();

            string xPathForSetting = string.Format(
                "./Settings/Setting[Name[.=\"{0}\"]]",
                setting.Name);

            IXidMLNode nodeToReplace = rootNode.SelectSingleNode(xPathForSetting);

            if (nodeToReplace != null)
            {
                nodeToReplace.ReplaceSelf(settingNode);
            }
            else
            {
                throw new XidMLProcessingException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        xPathForSetting));
            }
        }

        /// <summary>
        /// Example: name "Rate" gives ./Settings/Setting[Name="Rate"], which matches a Setting
        /// whose Name child text is Rate; the lookup gives null when none match.
        /// </summary>
        internal static IXidMLNode GetSettingNodeUsingName(IXidMLNode rootNode, string settingName)
        {
            return rootNode.SelectSingleNode(string.Format("./Settings/Setting[Name=\"{0}\"]", settingName));
        }

        /// <summary>
        /// Returns the Settings child, appending an empty one when it is absent.
        /// </summary>
        public static IXidMLNode GetSettingsNode(IXidMLNode rootNode)
        {
            return GetOrCreateNode(rootNode, "Settings");
        }

        /// <summary>
        /// Looks up a direct child by name and appends an empty one when it is missing; a failed
        /// append throws instead of returning null.
        /// </summary>
        internal static IXidMLNode GetOrCreateNode(IXidMLNode rootNode, string nodeName)
        {
            IXidMLNode outNode = rootNode.SelectSingleNode(string.Format("./{0}", nodeName));

            if (outNode == null)
            {
                outNode = rootNode.AppendChild(nodeName);

                if (outNode == null)
                {
                    throw new XidMLProcessingException(
                        string.Format(CultureInfo.InvariantCulture, "Error processing XidML"));
                }
            }

            return outNode;
        }
    }
}
