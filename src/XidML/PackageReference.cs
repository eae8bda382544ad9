/*
 * Wraps a PackageReference XML element whose text value is the package name, created from default
 * markup, an XML string, a node or a navigator. Reading the name returns the root node's text;
 * setting it writes the new text, then passes the previous name and this object to the delegate
 * held in UpdateDelegate when one is set.
 */
using IXVIVEL.XML;
using System;

namespace IXVIVEL.XidML
{
    internal class PackageReference : XidMLObject, IPackageReference
    {
        internal FtiComponent.PackageReferenceUpdateDelegate mPackageReferenceUpdateDelegate = null;

     
        internal PackageReference()
        {
            InitialiseWithXML("<PackageReference/>");
        }

        internal PackageReference(string xml)
        {
            InitialiseWithXML(xml);
        }

        internal PackageReference(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
                throw new ArgumentNullException("rootXidMLNode");

            // rootXidMLNode must be an XidMLNode: the as-cast gives null for any other
            // implementation, and the property read then throws.
            System.Xml.XPath.XPathNavigator rootNavigator = (rootXidMLNode as XidMLNode).RootNavigator;

            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            // The navigator position is saved before initialisation and restored afterwards, so
            // the caller's navigator ends where it started.
            navigatorHelper.SaveState(rootNavigator);

            InitialiseWithNavigator(rootNavigator, "PackageReference");

            navigatorHelper.ResetState(rootNavigator);
        }

        internal PackageReference(System.Xml.XPath.XPathNavigator rootNavigator)
        {
            if (rootNavigator == null)
                throw new ArgumentNullException("rootNavigator");

            InitialiseWithNavigator(rootNavigator);
        }

        internal FtiComponent.PackageReferenceUpdateDelegate UpdateDelegate
        {
            get
            {
                return mPackageReferenceUpdateDelegate;
            }
            set
            {
                mPackageReferenceUpdateDelegate = value;
            }
        }

        public string Name
        {
            get
            {
                return GetName();
            }
            set
            {
                SetName(value);
            }
        }


        private string GetName()
        {
            string name = null;

            // The '.' selects the root element itself, so the name is its whole text value.
            IXidMLNode temp = GetRootXidMLNode().SelectSingleNode(".");
            if (temp != null)
            {
                name = temp.Value;
            }
            return name;
        }

        private void SetName(string name)
        {
            // Empty names are rejected too, also as ArgumentNullException.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            // The old value is read first so the delegate can get it: renaming 'A' to 'B' stores
            // 'B', then calls the delegate with ('A', this).
            string oldName = GetRootXidMLNode().Value;

            GetRootXidMLNode().Value = name;
            Update(oldName);
        }

        private void Update(string packageName)
        {
            if (UpdateDelegate != null)
                UpdateDelegate(packageName, this);
        }

    }
}
