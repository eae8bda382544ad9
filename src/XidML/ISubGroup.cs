using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining a Sub Group object
    /// </summary>
    public interface ISubGroup : IFtiComponent
    {
        /// <summary>
        /// Gets the XidMLGroup of the SubGroup
        /// </summary>
        IXidMLGroup XidMLGroup { get; }

        /// <summary>
        /// Gets a shallow clone of the current subgroup.
        /// </summary>
        ISubGroup ShallowClone();

        /// <summary>
        /// Attempts to renames the subgroup item if a refence doesn't already exist.
        /// </summary>
        bool TryRenameSubGroup(string oldName, string newName);

        /// <summary>
        /// Attempts to rename the reference if a reference already doesn't exist.
        /// </summary>
        bool TryRenameReference(string oldName, string newName);

        /// <summary>
        /// Renames the subgroup item if a refence doesn't already exist.
        /// Throws an exception if the oldName doesn't exist or newName exists.
        /// </summary>
        void RenameSubGroup(string oldName, string newName);

        /// <summary>
        /// Renames the subgroup item if a refence doesn't already exist.
        /// Throws an exception if the oldName doesn't exist or newName exists.
        /// </summary>
        void RenameReference(string oldName, string newName);

        /// <summary>
        /// Gets a component from a given xml component name. componentName is in the form of 
        /// groupName.contentName or subgroupName.groupName.contentName. All subgroup or group
        /// components must exist to retrieve the component from the group.
        /// </summary>
        /// <param name="componentName">The fully qualified name of the component to lookup.</param>
        /// <param name="xidMLComponent">The ref of the component to return.</param>
        void GetComponentFromReference(string componentName, out IFtiComponent xidMLComponent);

        /// <summary>
        /// Removes a group object from the subgroup list.
        /// </summary>
        void RemoveGroup(string name);

        /// <summary>
        /// Adds a new reference to the subgroup.
        /// </summary>
        /// <param name="componentName">The name of the component to reference.</param>
        void AddNewReference(string componentName);

        /// <summary>
        /// Removes a references within a subgroup
        /// </summary>
        void RemoveReference(string reference);

        /// <summary>
        /// Adds a new group to the subgroup list.
        /// </summary>
        void AddNewGroup(ISubGroup group);

        /// <summary>
        /// Reads the XML from an XPath navigator and sets the subgroup appropriately.
        /// </summary>
        void ReadSubGroup(XPathNavigator navigator);

        /// <summary>
        /// Gets the list of xml references in the group.
        /// </summary>
        IReferenceList References { get; }

        /// <summary>
        /// Gets the list of groups in the subgroup.
        /// </summary>
        IGroupList Groups { get; }

        /// <summary>
        /// A mapping of originals names to current names, for renamed sub groups.
        /// </summary>
        Dictionary<string, string> RenamedSubGroups { get; }
    }
}
