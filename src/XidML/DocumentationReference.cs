/*
 * Reads and writes the Alias, Location and Description child elements of a documentation Reference
 * element through an IXidMLNode wrapper. One constructor wraps an existing navigator, so edits
 * land in that navigator's document; the other builds a standalone Reference element holding an
 * empty Location. The getters report a missing element as null, except Location, which falls back
 * to a placeholder file URI. The setters ignore null, update an existing element or append a new
 * one, and then call Update on the parent documentation if StoreParentDocumentation has set one.
 */
using System;
using System.Xml;
using System.Xml.XPath;

namespace IXVIVEL.XidML
{
    internal class DocumentationReference : IDocumentationReference
    {
        private IDocumentation mParentDocumentation;
        private readonly IXidMLNode mRootXidMLNode;

        public DocumentationReference(XPathNavigator rootNavigator, IFtiComponent parentComponent)
        {
            // Wraps the given navigator directly, so every later read and write through this
            // object goes to the caller's XML.
            mRootXidMLNode          = new XidMLNode(rootNavigator);
        }

        /// <summary>
        /// Use this constructor when you are creating a new Documentation :- see parameter.AddDocumentation().
        /// </summary>
        public DocumentationReference()
        {
            // The new reference lives in its own XmlDocument and starts with an empty Location but
            // no Alias or Description, so those two getters return null until they are set.
            var defaultXmlDocumentation = new XmlDocument();
            string documentationXml = "<Reference><Location></Location></Reference>";
            defaultXmlDocumentation.LoadXml(documentationXml);
            XmlNode newDefaultDocumentationxmlNode = defaultXmlDocumentation.DocumentElement;
            XPathNavigator docNavigator = newDefaultDocumentationxmlNode.CreateNavigator();

            mRootXidMLNode = new XidMLNode(docNavigator);
        }

        public IXidMLNode GetRootXidMLNode()
        {
            return mRootXidMLNode;
        }

        public string Alias
        {
            get
            {
                string alias;
                if (!GetAlias(out alias))
                {
                    alias = null;
                }
                return alias;
            }
            set { SetAlias(value); }
        }

        public Uri Location
        {
            get
            {
                string location;
                if (!GetLocation(out location))
                {
                    // Only a missing Location element triggers this fallback; an existing empty
                    // element yields its empty text instead.
                    location = "file://NoFile.html";
                }
                return new Uri(location, UriKind.RelativeOrAbsolute);
            }
            // Stores OriginalString, so a relative Uri is written exactly as it was given and is
            // not resolved.
            set { SetLocation(value.OriginalString); }
        }

        public string Description
        {
            get
            {
                string description;
                if (!GetDescription(out description))
                {
                    description = null;
                }
                return description;
            }
            set { SetDescription(value); }
        }

        internal void StoreParentDocumentation(IDocumentation documentation)
        {
            // Once this is set, each Set call below that writes a value ends by calling Update on
            // this parent, cast to XidMLDocumentation.
            mParentDocumentation = documentation;
        }

        protected bool GetAlias(out string alias)
        {
            bool success = false;
            IXidMLNode xidMLNode = mRootXidMLNode;
            // Only direct children of the root Reference element are searched; GetDescription and
            // GetLocation follow the same pattern for their elements.
            IXidMLNode aliasNode = xidMLNode.SelectSingleNode("./Alias");
            if (aliasNode != null)
            {
                alias = aliasNode.Value;
                success = true;
            }
            else
            {
                alias = null;
            }
            return success;
        }

        protected void SetAlias(string alias)
        {
            // A null alias leaves the XML untouched and skips the parent update; an empty string
            // is still written.
            if (alias == null)
            {
                return;
            }

            IXidMLNode xidMLNode = mRootXidMLNode;
            IXidMLNode aliasNode = xidMLNode.SelectSingleNode("./Alias");
            // An existing element takes the raw text through SetValue, but a new element gets its
            // text escaped with SecurityElement.Escape first, so "A&B" is passed to AppendChild as
            // "A&amp;B".
            if (aliasNode != null)
            {
                aliasNode.SetValue(alias);
            }
            else
            {
                xidMLNode.AppendChild("Alias", System.Security.SecurityElement.Escape(alias));
            }

            // Update runs only after the change, so the parent sees the new value.
            if (mParentDocumentation != null)
            {
                (mParentDocumentation as XidMLDocumentation).Update();
            }
        }

        protected bool GetDescription(out string description)
        {
            bool success = false;

            IXidMLNode xidMLNode = mRootXidMLNode;
            IXidMLNode descriptionNode = xidMLNode.SelectSingleNode("./Description");
            if (descriptionNode != null)
            {
                description = descriptionNode.Value;
                success = true;
            }
            else
            {
                description = null;
            }

            return success;
        }

        protected void SetDescription(string description)
        {
            // Same null rule and update-or-append order as SetAlias, applied to the Description
            // element.
            if (description == null)
            {
                return;
            }

            IXidMLNode xidMLNode = mRootXidMLNode;
            IXidMLNode descriptionNode = xidMLNode.SelectSingleNode("./Description");
            if (descriptionNode != null)
            {
                descriptionNode.SetValue(description);
            }
            else
            {
                xidMLNode.AppendChild("Description", System.Security.SecurityElement.Escape(description));
            }

            if (mParentDocumentation != null)
            {
                (mParentDocumentation as XidMLDocumentation).Update();
            }
        }

        protected bool GetLocation(out string location)
        {
            bool success = false;

            IXidMLNode xidMLNode = mRootXidMLNode;
            IXidMLNode locationNode = xidMLNode.SelectSingleNode("./Location");
            if (locationNode != null)
            {
                location = locationNode.Value;
                success = true;
            }
            else
            {
                location = null;
            }

            return success;
        }

        protected void SetLocation(string location)
        {
            // Same null rule and update-or-append order as SetAlias, applied to the Location
            // element.
            if (location == null)
            {
                return;
            }

            IXidMLNode xidMLNode = mRootXidMLNode;
            IXidMLNode locationNode = xidMLNode.SelectSingleNode("./Location");
            if (locationNode != null)
            {
                locationNode.SetValue(location);
            }
            else
            {
                xidMLNode.AppendChild("Location", System.Security.SecurityElement.Escape(location));
            }

            if (mParentDocumentation != null)
            {
                (mParentDocumentation as XidMLDocumentation).Update();
            }
        }
    }
}
