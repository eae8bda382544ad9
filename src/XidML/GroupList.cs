using IXVIVEL.XidML.Builder;
using System;
using System.Collections;
using System.Collections.Generic;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// A dictionary of sub groups keyed by their names
    /// </summary>
    public class GroupList : Dictionary<string, ISubGroup>, IXVIVEL.XidML.IGroupList
    {
        /// <summary>
        /// This hides the dictionary enumerator so that foreach yields the groups instead of
        /// key/value pairs.
        /// </summary>
        public new IEnumerator<ISubGroup> GetEnumerator()
        {
            Dictionary<string, ISubGroup>.KeyCollection ComponentNames = this.Keys;
            foreach (string ComponentName in ComponentNames)
            {
                yield return this[ComponentName];
            }
        }

        /// <summary>
        /// Allows a user to rename an item within the internal hash table (copies the item to a new location in the hash table
        /// with the new name specified, and then deletes the underlying item in the hash table that has the old name specified
        /// </summary>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">Throws exceptions when items don't exist in the internal collection</exception>
        /// <param name="OldName"></param>
        /// <param name="NewName"></param>
        public void RenameItem(string OldName, string NewName)
        {
            // The lookup throws KeyNotFoundException before anything is removed, so a missing
            // OldName leaves the collection unchanged.
            ISubGroup item = this[OldName];
            this.Remove( OldName );
            // If NewName already exists, Add throws after OldName has already been removed, so
            // the item is put back under OldName before the exception propagates.
            try
            {
                this.Add( NewName, item );
            }
            catch (Exception)
            {
                this.Add( OldName, item );
                throw;
            }
        }

        /// <summary>
        /// Allows a user to try and rename an item within the internal hash table (copies the item to a new location in the hash table with
        /// the new name specified, and then deletes the underlying item in the hash table that has the old name specified
        /// </summary>
        /// <param name="OldName"></param>
        /// <param name="NewName"></param>
        /// <returns>Returns true if no exceptions occurred, otherwise false.</returns>
        public bool TryRenameItem(string OldName, string NewName)
        {
            bool retVal = true;
            try
            {
                this.RenameItem( OldName, NewName );
            }
            catch (Exception)
            {
                // Every failure, including a duplicate or missing key, is reported only as false.
                retVal = false;
            }
            return retVal;
        }
    }
}
