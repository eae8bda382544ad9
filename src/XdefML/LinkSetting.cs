/*
 * Extends the XML-backed setting with a nullable LinkWide flag kept as a default-namespace
 * attribute on the setting element.
 */
using System.Xml.Linq;
using IXVIVEL.XdefML;

namespace IXVIVEL.XdefML
{
    class LinkSetting : Setting, ILinkSetting
    {
        internal LinkSetting(XElement settingElement) : base(settingElement)
        { }

        internal LinkSetting() : base()
        { }

        /// <summary>
        /// Assigning null removes the attribute; true or false are written as lowercase text that
        /// bool.Parse reads back.
        /// </summary>
        public bool? LinkWide 
        {
            get
            {
                return settingElement.GetAttributeValue(dns + "LinkWide").ToNullableVersion(bool.Parse);
            }
            set
            {
                settingElement.SetAttributeValue(dns + "LinkWide", value);
            }
        }
    }
}
