/*
 * Exposes a NamingStrategy element's attributes as typed properties and holds no cached state:
 * every getter reads the attribute from the element, and every setter writes it back at once. One
 * constructor wraps an element already in a tree. The other makes a detached NamingStrategy
 * element in the default namespace. A plain string converts implicitly into a new detached
 * strategy whose base name is that string.
 */
using System;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.XPath;

namespace IXVIVEL.XdefML
{
    class NamingStrategy : INamingStrategy
    {
        private readonly XElement namingStrategyElement;
        XNamespace dns = NamespaceManager.defaultNamespace;

        internal NamingStrategy(XElement namingStrategyElement) { this.namingStrategyElement = namingStrategyElement; }
        internal NamingStrategy()
        {
            namingStrategyElement = new XElement(dns + "NamingStrategy");
        }

        /// <summary>
        /// Lets a string be used wherever a NamingStrategy is expected, with all other attributes
        /// left unset.
        /// </summary>
        public static implicit operator NamingStrategy(string name)
        {
            return new NamingStrategy() { BaseName = name };
        }

        

        #region INamingStrategy Members

        public string BaseName
        {
            get
            {
                return namingStrategyElement.GetAttributeValue("BaseName");
            }
            set
            {
                namingStrategyElement.SetAttributeValue("BaseName", value);
            }
        }

        public int? StartIndex
        {
            get
            {
                // Int32.Parse throws FormatException when the attribute text is not a whole
                // number, so a hand-edited value such as 1.5 fails on read.
                return namingStrategyElement.GetAttributeValue("StartIndex").ToNullableVersion(s=>Int32.Parse(s));
            }
            set
            {
                // Writing null passes null to SetAttributeValue, which removes the attribute.
                namingStrategyElement.SetAttributeValue("StartIndex", value);
            }
        }

        public string StartDelimiter
        {
            get
            {
                return namingStrategyElement.GetAttributeValue("StartDelimiter");
            }
            set
            {
                namingStrategyElement.SetAttributeValue("StartDelimiter", value);
            }
        }

        public string EndDelimiter
        {
            get
            {
                return namingStrategyElement.GetAttributeValue("EndDelimiter");
            }
            set
            {
                namingStrategyElement.SetAttributeValue("EndDelimiter", value);
            }
        }

        public int? Increment
        {
            get
            {
                return namingStrategyElement.GetAttributeValue("Increment").ToNullableVersion(s=>Int32.Parse(s));
            }
            set
            {
                namingStrategyElement.SetAttributeValue("Increment", value);
            }
        }

        #endregion
    }
}
