using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.XPath;
using IXVIVEL.XidML.Common;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// A Group element inside an XidMLGroup. Its child Group elements are its sub groups, and its
    /// child elements whose names end in 'Reference' each hold the name of a referenced
    /// component. The navigator points into the XidMLGroup's XML, so adds and removes change that
    /// XML, and the XidMLGroup then writes itself back to the file.
    /// </summary>
    internal class SubGroup : FtiComponent, ISubGroup
    {
        private const string GroupElementName = "Group";
        private const string ReferenceElementName = "Reference";

        private readonly XidMLGroup mXidMLGroup;
        private readonly GroupList mGroups = new GroupList();
        private readonly ReferenceList mReferences = new ReferenceList();
        private readonly Dictionary<string, string> mRenamedSubGroups = new Dictionary<string, string>();

        /// <summary>
        /// Builds a sub group with no XML; the owner stores the navigator of the element it
        /// stands for, or ReadSubGroup does.
        /// </summary>
        internal SubGroup(XidMLGroup group)
            : base(group.XidMLVersion)
        {
            mXidMLGroup = group;
        }

        /// <summary>
        /// Builds a new, empty Group element with the given name.
        /// </summary>
        internal SubGroup(XidMLGroup group, string name)
            : base(GroupElementName, name, group.XidMLVersion)
        {
            mXidMLGroup = group;
        }

        #region ISubGroup Members

        public IXidMLGroup XidMLGroup
        {
            get { return mXidMLGroup; }
        }

        public IReferenceList References
        {
            get { return mReferences; }
        }

        public IGroupList Groups
        {
            get { return mGroups; }
        }

        public Dictionary<string, string> RenamedSubGroups
        {
            get { return mRenamedSubGroups; }
        }

        /// <summary>
        /// The copy keeps the Group element and its attributes, but not its sub groups or
        /// references.
        /// </summary>
        ISubGroup ISubGroup.ShallowClone()
        {
            XmlNode clonedNode = ((IHasXmlNode)GetXPathNavigator()).GetNode().CloneNode(false);
            SubGroup subGroup = new SubGroup(mXidMLGroup);
            subGroup.StoreRootNode(clonedNode);
            return subGroup;
        }

        /// <summary>
        /// The copy holds a detached copy of the Group element, with its sub groups and references
        /// read from it.
        /// </summary>
        public override IFtiComponent Clone()
        {
            XmlNode clonedNode = ((IHasXmlNode)GetXPathNavigator()).GetNode().Clone();
            SubGroup subGroup = new SubGroup(mXidMLGroup);
            subGroup.StoreRootNode(clonedNode);
            subGroup.ReadContent();
            return subGroup;
        }

        public bool TryRenameSubGroup(string oldName, string newName)
        {
            bool renamed = true;
            try
            {
                RenameSubGroup(oldName, newName);
            }
            catch (Exception)
            {
                renamed = false;
            }
            return renamed;
        }

        public bool TryRenameReference(string oldName, string newName)
        {
            bool renamed = true;
            try
            {
                RenameReference(oldName, newName);
            }
            catch (Exception)
            {
                renamed = false;
            }
            return renamed;
        }

        /// <summary>
        /// Throws when oldName is not a sub group or newName already is one.
        /// </summary>
        public void RenameSubGroup(string oldName, string newName)
        {
            if (newName == null)
            {
                throw new ArgumentNullException("newName");
            }

            if (mGroups.ContainsKey(newName))
            {
                throw new DuplicateComponentNameException(string.Format(CultureInfo.InstalledUICulture, newName));
            }

            ISubGroup subGroup = mGroups[oldName];
            subGroup.Name = newName;
            mGroups.RenameItem(oldName, newName);
        }

        /// <summary>
        /// Throws when oldName is not referenced or newName already is.
        /// </summary>
        public void RenameReference(string oldName, string newName)
        {
            if (newName == null)
            {
                throw new ArgumentNullException("newName");
            }

            if (mReferences.Contains(newName))
            {
                throw new DuplicateComponentNameException(string.Format(CultureInfo.InstalledUICulture, newName));
            }

            XPathNavigator referenceNavigator = GetReferenceNavigator(oldName);
            if (referenceNavigator == null)
            {
                throw new NonExistingComponentException(string.Format(CultureInfo.InstalledUICulture, oldName));
            }

            referenceNavigator.SetValue(newName);
            mReferences.RenameItem(oldName, newName);
        }

        /// <summary>
        /// The name is walked from this sub group: every part before the last '.' names a sub
        /// group of the one before, and the last part a reference in the final one. The component
        /// is then looked up by that name in the XidMLGroup's file, among the kind of component
        /// the group holds.
        /// </summary>
        public void GetComponentFromReference(string componentName, out IFtiComponent xidMLComponent)
        {
            if (componentName == null)
            {
                throw new ArgumentNullException("componentName");
            }

            string[] names = componentName.Split('.');
            ISubGroup subGroup = this;
            for (int i = 0; i < names.Length - 1; i++)
            {
                subGroup = subGroup.Groups[names[i]];
            }

            string reference = names[names.Length - 1];
            if (!subGroup.References.Contains(reference))
            {
                throw new NonExistingComponentException(string.Format(CultureInfo.InstalledUICulture, componentName));
            }

            IXidMLFile file = mXidMLGroup.GetParentXidMLFile();
            if (file == null)
            {
                throw new NonExistingComponentException(string.Format(CultureInfo.InstalledUICulture, componentName));
            }

            string componentType = XidMLConstants.ComponentGroupTypeToComponentType(XidMLComponentInfo.GetComponentTypeForComponent(mXidMLGroup));
            xidMLComponent = file.GetNamedComponent(reference, componentType);
        }

        /// <summary>
        /// Throws when there is no sub group of that name.
        /// </summary>
        public void RemoveGroup(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (!mGroups.ContainsKey(name))
            {
                throw new NonExistingComponentException(string.Format(CultureInfo.InstalledUICulture, name));
            }

            XPathNavigator groupNavigator = GetGroupNavigator(name);
            if (groupNavigator != null)
            {
                groupNavigator.DeleteSelf();
            }
            mGroups.Remove(name);
        }

        /// <summary>
        /// Throws when the name is already referenced here.
        /// </summary>
        public void AddNewReference(string componentName)
        {
            if (componentName == null)
            {
                throw new ArgumentNullException("componentName");
            }

            if (mReferences.Contains(componentName))
            {
                throw new DuplicateComponentNameException(string.Format(CultureInfo.InstalledUICulture, componentName));
            }

            GetXPathNavigator().AppendChildElement(null, ReferenceElementName, null, componentName);
            mReferences.Add(componentName);
        }

        /// <summary>
        /// Throws when the name is not referenced here.
        /// </summary>
        public void RemoveReference(string reference)
        {
            if (reference == null)
            {
                throw new ArgumentNullException("reference");
            }

            XPathNavigator referenceNavigator = GetReferenceNavigator(reference);
            if (referenceNavigator == null)
            {
                throw new NonExistingComponentException(string.Format(CultureInfo.InstalledUICulture, reference));
            }

            referenceNavigator.DeleteSelf();
            mReferences.Remove(reference);
        }

        /// <summary>
        /// Appends the sub group's element to this Group element and lists it under its name.
        /// Throws when a sub group of that name is already listed.
        /// </summary>
        public void AddNewGroup(ISubGroup group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            mGroups.Add(group.Name, group);
            GetXPathNavigator().AppendChild(group.GetXPathNavigator());
        }

        /// <summary>
        /// The navigator stands on the first child of the element this sub group stands for, as
        /// XidMLGroup hands it over. That element becomes this sub group's, and its children are
        /// read as sub groups and references. The navigator passed in is not moved.
        /// </summary>
        public void ReadSubGroup(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            XPathNavigator groupNavigator = navigator.Clone();
            groupNavigator.MoveToParent();
            StoreXPathNavigator(groupNavigator);
            ReadContent();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Fills the group and reference lists from the child elements of this Group element.
        /// </summary>
        private void ReadContent()
        {
            mGroups.Clear();
            mReferences.Clear();

            XPathNodeIterator childIterator = GetXPathNavigator().SelectChildren(XPathNodeType.Element);
            while (childIterator.MoveNext())
            {
                XPathNavigator childNavigator = childIterator.Current;
                if (childNavigator.LocalName == GroupElementName)
                {
                    SubGroup subGroup = new SubGroup(mXidMLGroup);
                    subGroup.StoreXPathNavigator(childNavigator.Clone());
                    subGroup.ReadContent();
                    mGroups.Add(subGroup.Name, subGroup);
                }
                else if (childNavigator.LocalName.EndsWith(ReferenceElementName, StringComparison.Ordinal))
                {
                    mReferences.Add(childNavigator.Value);
                }
            }
        }

        /// <returns>A navigator on the child Group element with the name, or null</returns>
        private XPathNavigator GetGroupNavigator(string name)
        {
            XPathNodeIterator childIterator = GetXPathNavigator().SelectChildren(GroupElementName, "");
            while (childIterator.MoveNext())
            {
                if (childIterator.Current.GetAttribute("Name", "") == name)
                {
                    return childIterator.Current.Clone();
                }
            }
            return null;
        }

        /// <returns>A navigator on the reference element holding the name, or null</returns>
        private XPathNavigator GetReferenceNavigator(string reference)
        {
            XPathNodeIterator childIterator = GetXPathNavigator().SelectChildren(XPathNodeType.Element);
            while (childIterator.MoveNext())
            {
                XPathNavigator childNavigator = childIterator.Current;
                if (childNavigator.LocalName.EndsWith(ReferenceElementName, StringComparison.Ordinal) && childNavigator.Value == reference)
                {
                    return childNavigator.Clone();
                }
            }
            return null;
        }

        #endregion
    }
}
