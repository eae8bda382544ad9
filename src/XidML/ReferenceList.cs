using System;
using System.Collections.Generic;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Simple implementation of a list of references
    /// </summary>
    internal class ReferenceList : List<string>, IReferenceList
    {
        /// <summary>
        /// Allows a user to rename an item within the internal list (replaces the item at the position of the old reference
        /// with the new reference specified); nothing happens if the old reference is not in the list
        /// </summary>
        /// <param name="OldReference"></param>
        /// <param name="NewReference"></param>
        public void RenameItem( string OldReference, string NewReference )
        {
            int index = this.IndexOf( OldReference );
            // A missing reference is ignored. Only the first occurrence is replaced, and its
            // position in the list is kept.
            if( -1 < index )
            {
                this.RemoveAt( index );
                this.Insert( index, NewReference );
            }
        }

        /// <summary>
        /// Allows a user to try and rename an item within the internal list (replaces the item at the position of the old
        /// name with the new name specified)
        /// </summary>
        /// <param name="OldName"></param>
        /// <param name="NewName"></param>
        /// <returns>Returns true if no exceptions occurred.</returns>
        public bool TryRenameItem(string OldName, string NewName)
        {
            bool retVal = true;
            try
            {
                // RenameItem does not throw for a missing reference, so a missing name still
                // returns true.
                this.RenameItem( OldName, NewName );
            }
            catch (Exception)
            {
                retVal = false;
            }
            return retVal;
        }
    }
}
