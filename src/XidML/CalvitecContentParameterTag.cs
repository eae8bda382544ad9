using System;
using System.Linq;
using System.Xml.XPath;

using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Represents a Calvitec package content parameter location tag.
    /// </summary>
    /// <seealso cref="IXVIVEL.XidML.PackageCoordinate" />
    /// <seealso cref="IXVIVEL.XidML.ICalvitecPackageContentParameterTag" />
    internal class CalvitecContentParameterTag : PackageCoordinate, ICalvitecPackageContentParameterTag
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalvitecContentParameterTag"/> class.
        /// </summary>
        public CalvitecContentParameterTag()
            : base()
        {
            // A bare Tag element is the minimum XML; its content is filled in later through the
            // coordinate value.
            var XML = @"<Tag/>";

            InitialiseWithXML(XML);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalvitecContentParameterTag"/> class.
        /// </summary>
        /// <param name="XML">The XML.</param>
        public CalvitecContentParameterTag(string XML)
        {
            InitialiseWithXML(XML);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalvitecContentParameterTag"/> class.
        /// </summary>
        /// <param name="navigator">The navigator.</param>
        /// <exception cref="System.ArgumentNullException">navigator</exception>
        /// <exception cref="XidMLProcessingException"></exception>
        public CalvitecContentParameterTag(XPathNavigator navigator)
        {
            #region CODE GUARDS
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            #endregion

            var helper = new XMLNavigatorHelper();
            // The navigator's position is saved and restored so the caller's navigator is left
            // unchanged.
            helper.SaveState(navigator);

            var It = navigator.Select(".");

            // Check if we're positioned correctly
            if (It.Count == 0 || It.Current.Name != "Tag")
            {
                throw new XidMLProcessingException();
            }

            helper.ResetState(navigator);
            // The tag keeps its own copy of the outer XML; edits to it do not change the source
            // document directly.
            InitialiseWithXML(navigator.OuterXml);
            helper.ResetState(navigator);
        }
    }
}
