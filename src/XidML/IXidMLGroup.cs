/*
 * Declares a group component whose content is a tree of subgroups plus reference names that point
 * at other components. Most operations come as a pair: a Try form and a plain form. Many also have
 * an overload taking an ISubGroup, so they act inside that subgroup instead of at the top level.
 * Adding a group passes a generateUniqueNames flag, with an optional OnRenamedComponentsEvent
 * handler.
 */
namespace IXVIVEL.XidML
{
    public interface IXidMLGroup : IFtiComponent, IXidMLObject
    {
        IGroupList Groups { get; }
        IReferenceList References { get; }
        /// <summary>
        /// Returns the copy typed as IFtiComponent, so callers cast it back to use the group
        /// members.
        /// </summary>
        IFtiComponent ShallowClone();

        /// <summary>
        /// Rename members take the old and the new name; the Try forms return a bool, and the plain
        /// forms return nothing.
        /// </summary>
        bool TryRenameSubGroup(string OldName, string NewName);
        bool TryRenameReference(string OldName, string NewName);
        void RenameSubGroup(string OldName, string NewName);
        void RenameReference(string OldName, string NewName);

        /// <summary>
        /// Adds a top-level subgroup by name, passing the unique-names flag and the rename handler.
        /// </summary>
        ISubGroup AddNewGroup(string SubGroupName, bool generateUniqueNames, OnRenamedComponentsEvent handler);
        ISubGroup AddNewGroup(string SubGroupName, bool generateUniqueNames);
        ISubGroup TryAddNewGroup(string SubGroupName, bool generateUniqueNames, OnRenamedComponentsEvent handler);
        ISubGroup TryAddNewGroup(string SubGroupName, bool generateUniqueNames);

        /// <summary>
        /// Same as the top-level forms, but adds beneath the given subgroup.
        /// </summary>
        ISubGroup AddNewGroup(ISubGroup Group, string SubGroupName, bool GenerateUniqueNames);
        ISubGroup AddNewGroup(ISubGroup Group, string SubGroupName, bool GenerateUniqueNames, OnRenamedComponentsEvent renameEvent);
        ISubGroup TryAddNewGroup(ISubGroup subGroup, string SubGroupName, bool GenerateUniqueNames);
        
        /// <summary>
        /// Removes a subgroup by name, either inside the given subgroup or, in the overloads below,
        /// at the top level.
        /// </summary>
        bool TryRemoveGroup(ISubGroup group, string SubGroupName);
        void RemoveGroup(ISubGroup group, string SubGroupName);
        bool TryRemoveGroup(string SubGroupName);
        void RemoveGroup(string SubGroupName);

        /// <summary>
        /// Reference members add or remove a reference name at the top level, or inside the given
        /// subgroup in the overloads that take one.
        /// </summary>
        bool TryAddReference(string Reference);
        void AddReference(string Reference);
        bool TryAddReference(ISubGroup subGroup, string Reference);
        void AddReference(ISubGroup subGroup, string Reference);
        bool TryRemoveReference(string Reference);
        void RemoveReference(string Reference);
        bool TryRemoveReference(ISubGroup subGroup,string Reference);
        void RemoveReference(ISubGroup subGroup, string Reference);

        /// <summary>
        /// Finds a subgroup by name at the top level, or beneath the given subgroup in the
        /// overloads that take one.
        /// </summary>
        ISubGroup GetGroup(string GroupName);
        ISubGroup TryGetGroup(string GroupName);
        ISubGroup GetGroup(ISubGroup subGroup, string GroupName);
        ISubGroup TryGetGroup(ISubGroup subGroup, string GroupName);

        /// <summary>
        /// Checks for a reference at the top level; the overload checks within the given subgroup.
        /// </summary>
        bool ReferenceExists(string reference);
        bool ReferenceExists(ISubGroup SubGroup, string subGroup);
    }
}
