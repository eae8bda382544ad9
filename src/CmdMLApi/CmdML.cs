/*
 * Wraps an XmlDocument whose CmdML element holds one child element per tool, and each tool element
 * holds one child element per option. It reads, adds, changes and removes those options for a
 * single tool. Every operation looks up the tool element under the CmdML navigator by name. Reads
 * and removals treat a missing tool element as empty or as a missing option, while AddOption
 * creates it on demand. Edits change the shared XmlDocument in place, so they reach disk only when
 * the writer saves DocumentObject.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Xml.XPath;

namespace IXVIVEL.CmdMLApi
{
    #region CmdML API

    /// <summary>
    /// Use this interface to read/write options
    /// </summary>
    internal class CmdML : ICmdML
    {
        /// <summary>
        /// Shared with the writer through DocumentObject; all edits below modify this document
        /// directly.
        /// </summary>
        private XmlDocument CmdMLDocument;
        /// <summary>
        /// Positioned on the CmdML element; tool elements are looked up and appended as its
        /// children.
        /// </summary>
        private XPathNavigator CmdMLRootNav;
        private string ThisToolName;
        /// <summary>
        /// Stays null when the three-argument constructor gets a document with an empty BaseURI,
        /// such as the in-memory one built by the reader's ReadSingleton.
        /// </summary>
        private Uri ThisFileUri;

        internal XmlDocument DocumentObject
        {
            get
            {
                return CmdMLDocument;
            }
        }

        public string FileName
        {
            get
            {
                return ThisFileUri.LocalPath;
            }
            set
            {
                // Uri needs an absolute path, so a relative name is first resolved against the
                // current directory.
                ThisFileUri = new Uri(System.IO.Path.GetFullPath(value));
            }
        }

        public string ToolName
        {
            get
            {
                return ThisToolName;
            }
        }

        /// <summary>
        /// Runs the three-argument constructor first, then replaces any URI taken from BaseURI with
        /// the given path. That path must be absolute for the Uri constructor; the reader passes
        /// FileInfo.FullName.
        /// </summary>
        internal CmdML(string toolName, XmlDocument cmdMLDocument, string cmdMLAbsolutePathFileName, XPathNavigator cmdMLRootNav)
            : this(toolName, cmdMLDocument, cmdMLRootNav)
        {
            if (string.IsNullOrEmpty(cmdMLAbsolutePathFileName)) throw new ArgumentNullException("cmdMLAbsolutePathFileName");

            ThisFileUri = new Uri(cmdMLAbsolutePathFileName);
        }

        internal CmdML(string toolName, XmlDocument cmdMLDocument, XPathNavigator cmdMLRootNav)
        {
            if (cmdMLRootNav == null) throw new ArgumentNullException("cmdMLRootNav");
            if (cmdMLDocument == null) throw new ArgumentNullException("cmdMLDocument");
            if (string.IsNullOrEmpty(toolName)) throw new ArgumentNullException("toolName");

            CmdMLRootNav = cmdMLRootNav;
            CmdMLDocument = cmdMLDocument;

            // A document loaded from a file has a file URI here; a new or unloaded document has an
            // empty BaseURI and leaves ThisFileUri unset.
            if (!string.IsNullOrEmpty(cmdMLDocument.BaseURI))
            {
                ThisFileUri = new Uri(cmdMLDocument.BaseURI);
            }

            ThisToolName = toolName;
        }

        #region ICmdML Members

        /// <summary>
        /// Returns an empty dictionary when the tool element is absent. Each child element maps its
        /// name to its trimmed text; two options with the same element name make Dictionary.Add
        /// throw ArgumentException.
        /// </summary>
        public IDictionary<string, string> GetOptions()
        {
            IDictionary<string, string> options = new Dictionary<string, string>();
            XPathNavigator toolRootNodeNav;
            if (GetToolRootNodeNav(out toolRootNodeNav))
            {
                XPathNodeIterator optionsIter = toolRootNodeNav.SelectChildren(System.Xml.XPath.XPathNodeType.Element);
                while (optionsIter.MoveNext())
                {
                    options.Add(optionsIter.Current.Name, optionsIter.Current.Value.Trim());
                }
            }

            return options;
        }

        public void AddOption(string name, string value)
        {
            XPathNavigator toolRootNav = AddToolRootNav();
            // The name is evaluated as an XPath expression relative to the tool element, as in the
            // other option methods; a plain name selects the first child element of that name.
            XPathNavigator existingNav = toolRootNav.SelectSingleNode(name);
            if (existingNav == null)
            {
                // For tool "build" and option "out" = "a.exe" this yields
                // <build><out>a.exe</out></build> under the CmdML element.
                toolRootNav.AppendChildElement(String.Empty, name, String.Empty, value);
            }
            else
            {
                throw new CmdMLOptionAlreadyExistsException();
            }
        }

        public void RemoveOption(string name)
        {

            XPathNavigator toolRootNav;
            if (GetToolRootNodeNav(out toolRootNav))
            {
                XPathNavigator newNav = toolRootNav.SelectSingleNode(name);
                if (newNav != null)
                {
                    newNav.DeleteSelf();
                    // Dropping the emptied tool element means later reads see the tool as absent
                    // rather than as present with no options.
                    if (!toolRootNav.HasChildren)
                    {
                        //remove the root if its empty
                        toolRootNav.DeleteSelf();
                    }
                }
                else
                {
                    throw new CmdMLOptionDoesNotExistException();
                }
            }
            else
            {
                throw new CmdMLOptionDoesNotExistException();
            }
        }

        public void ChangeOptionValue(string name, string newValue)
        {
            XPathNavigator toolRootNav;
            if (GetToolRootNodeNav(out toolRootNav))
            {
                XPathNavigator newNav = toolRootNav.SelectSingleNode(name);
                if (newNav != null)
                {
                    newNav.SetValue(newValue);
                }
                else
                {
                    throw new CmdMLOptionDoesNotExistException();
                }
            }
            else
            {
                throw new CmdMLOptionDoesNotExistException();
            }
        }


        public void Clear()
        {
            XPathNavigator toolRootNav;
            if (GetToolRootNodeNav(out toolRootNav))
            {
                // Removes the tool element with all its options; with no tool element this does
                // nothing.
                toolRootNav.DeleteSelf();
            }
        }

        public bool OptionExists(string name)
        {
            bool exists = false;
            XPathNavigator toolRootNodeNav;
            if (GetToolRootNodeNav(out toolRootNodeNav))
            {
                if (toolRootNodeNav.SelectSingleNode(name) != null)
                {
                    exists = true;
                }
            }

            return exists;
        }

        #endregion

        /// <summary>
        /// Creates an empty tool element when none exists and then selects it again, because
        /// AppendChildElement leaves CmdMLRootNav on the CmdML element instead of moving to the new
        /// child.
        /// </summary>
        private XPathNavigator AddToolRootNav()
        {
            XPathNavigator result = CmdMLRootNav.SelectSingleNode(ThisToolName);
            if (result == null)
            {
                CmdMLRootNav.AppendChildElement(String.Empty, ThisToolName, String.Empty, null);
                result = CmdMLRootNav.SelectSingleNode(ThisToolName);
            }

            return result;
        }


        /// <summary>
        /// Returns false and a null navigator when no tool element exists; callers use this to
        /// choose between an empty result and CmdMLOptionDoesNotExistException.
        /// </summary>
        private bool GetToolRootNodeNav(out XPathNavigator toolRootNodeNav)
        {
            bool result = false;
            toolRootNodeNav = CmdMLRootNav.SelectSingleNode(ThisToolName);
            if (toolRootNodeNav != null)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Unlike OptionExists, a missing tool element or option throws
        /// CmdMLOptionDoesNotExistException instead of signalling absence through a return value.
        /// </summary>
        public string GetOptionValue(string name)
        {
            string result = null;
            XPathNavigator toolRootNodeNav;
            if (GetToolRootNodeNav(out toolRootNodeNav))
            {
                XPathNavigator optionNav = toolRootNodeNav.SelectSingleNode(name);
                if (optionNav != null)
                {
                    result = optionNav.Value.Trim();
                }
                else
                {
                    throw new CmdMLOptionDoesNotExistException();
                }
            }
            else
            {
                throw new CmdMLOptionDoesNotExistException();
            }

            return result;
        }
        #endregion
    }
}
