using System.Collections.Generic;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Defines the interface for a Group List
    /// </summary>
    public interface IGroupList : IDictionary<string, ISubGroup>
    {
        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        new IEnumerator<ISubGroup> GetEnumerator();

        /// <summary>
        /// Rename an item in the group list. Throws an exception if the group list doesn't not exist or if the new name is already in use.
        /// </summary>
        void RenameItem(string OldName, string NewName);

        /// <summary>
        /// Rename an item in the group list. Returns false if the group list doesn't not exist or if the new name is already in use.
        /// </summary>
        bool TryRenameItem(string OldName, string NewName);
    }
}
