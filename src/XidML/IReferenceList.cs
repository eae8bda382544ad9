using System.Collections.Generic;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining a List of xpath values
    /// </summary>
    public interface IReferenceList : IList<string>
    {
        /// <summary>
        /// Rename an item in the list, throws an exception if the new name is already in use, or if the item does not exist
        /// </summary>
        void RenameItem(string OldReference, string NewReference);

        /// <summary>
        /// Rename an item in the list, returns false if the new name is already in use or if the item does not exist
        /// </summary>
        bool TryRenameItem(string OldName, string NewName);
    }
}
