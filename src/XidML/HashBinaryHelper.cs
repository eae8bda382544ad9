/*
 * Static operations for the HashBinary children of a given XML node. Each child is identified by
 * the text of its Name element, which is matched through an XPath string literal built by
 * ToXPathLiteral. Add, get, remove and exists all locate entries through
 * GetHashBinaryNodeUsingName. GetHashBinaries walks every HashBinary child and restores the
 * navigator position afterwards.
 */
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;
using System;
using System.Globalization;
using System.Linq;

namespace IXVIVEL.XidML
{
    internal class HashBinaryHelper
    {
        #region [ Hash Binaries ]

        internal static IHashBinary AddHashBinary(IXidMLNode rootNode, string name, string value)
        {
            // Do some checks...
            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            // The duplicate check runs before anything is created, so a repeated name leaves the
            // XML unchanged.
            if (GetHashBinaryNodeUsingName(rootNode, name) != null)
            {
                throw new DuplicateHashBinaryNameException(String.Format(CultureInfo.InvariantCulture, "A hash binary with the name '{0}' already exists", name));
            }

            // Create a new reference
            HashBinary hashBinary = new HashBinary();
            hashBinary.Name = name;
            // The value is not checked, so null or empty values pass through to the HashBinary
            // setter.
            hashBinary.Value = value;

            // Copy its XML into our own
            rootNode.AppendXMLTree(hashBinary.RootXidMLNode.OuterXml);

            // The XML added to rootNode is built from the OuterXml string of this object. Callers
            // attach an update callback so later edits to the returned object can be written back.
            return (hashBinary);
        }

        internal static IHashBinary GetHashBinary(IXidMLNode rootNode, string name)
        {
            // Do some checks
            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            IXidMLNode referenceNode = GetHashBinaryNodeUsingName(rootNode, name);
            if (referenceNode == null)
            {
                throw new NonExistentHashBinaryException(String.Format(CultureInfo.InvariantCulture, "Nonexistent hash binary entry '{0}'", name));
            }

            // Wraps the matched node. Only the first HashBinary with that Name is used.
            return new HashBinary(referenceNode);
        }

        internal static void RemoveHashBinary(IXidMLNode rootNode, string name)
        {
            // Do some checks...
            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            IXidMLNode referenceNode = GetHashBinaryNodeUsingName(rootNode, name);
            if (referenceNode != null)
            {
                // Deletes only the first match. Any further entries with the same Name stay in
                // place.
                referenceNode.DeleteSelf();
            }
            else
            {
                throw new NonExistentHashBinaryException(String.Format(CultureInfo.InvariantCulture, "Nonexistent hash binary entry '{0}'", name));
            }
        }

        internal static bool HashBinaryExists(IXidMLNode rootNode, string name)
        {
            // Do some checks...
            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            return (GetHashBinaryNodeUsingName(rootNode, name) != null);
        }

        /// <summary>
        /// Get the HashBinary collection.
        /// </summary>
        /// <returns></returns>
        internal static IHashBinaryCollection GetHashBinaries(IXidMLNode rootNode)
        {
            HashBinaryCollection hashBinaries = new HashBinaryCollection();

            // Wrap our nodes root navigator in a prefabbed xpath query for '<HashBinary>'
            System.Xml.XPath.XPathNavigator navigator = (rootNode as XidMLNode).RootNavigator;
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            // The navigator's position is saved so the caller's navigator can be restored after
            // the select.
            navigatorHelper.SaveState(navigator);
            System.Xml.XPath.XPathExpression xpath = System.Xml.XPath.XPathExpression.Compile("./HashBinary");

            // Build a new object for each matching location
            System.Xml.XPath.XPathNodeIterator matches = navigator.Select(xpath);
            while (matches.MoveNext())
            {
                HashBinary hashBinary = new HashBinary(matches.Current);
                // Entries are keyed by their Name, in document order.
                hashBinaries.Add(hashBinary.Name, hashBinary);
            }
            navigatorHelper.ResetState(navigator);
            return (hashBinaries);
        }

        internal static IXidMLNode GetHashBinaryNodeUsingName(IXidMLNode rootNode, string name)
        {
            // For example, the name ab gives ./HashBinary[Name="ab"].
            return (rootNode.SelectSingleNode(String.Format("./HashBinary[Name={0}]", ToXPathLiteral(name))));
        }

        /// <summary>
        /// Quote a value as an XPath string literal.
        /// </summary>
        internal static string ToXPathLiteral(string value)
        {
            if (value == null)
            {
                // Null is treated as an empty name.
                return ("\"\"");
            }
            // Double quotes are preferred. For example, it's becomes "it's", and 6"x falls through
            // to become '6"x'.
            if (!value.Contains("\""))
            {
                return ("\"" + value + "\"");
            }
            if (!value.Contains("'"))
            {
                return ("'" + value + "'");
            }
            // XPath literals cannot escape quotes, so a value with both kinds is split. For
            // example, a"b'c becomes concat("a", '"', "b'c").
            return ("concat(\"" + value.Replace("\"", "\", '\"', \"") + "\")");
        }

        #endregion
    }
}
