/*
 * Observable collection whose contents mirror a backing store supplied by subclasses. Inserts go
 * through the subclass's InsertItem(T), and each removal edits the store and then rebuilds the
 * whole list via CollectionBuilder.
 */
using System;
using System.Collections.ObjectModel;

namespace IXVIVEL.XdefML
{
   public abstract class SimpleCollectionBase<T> : ObservableCollection<T>, ISimpleCollection<T>
   {
      protected abstract T InsertItem(T item);
      protected abstract void RemoveItemAt(int index);
      protected abstract void CollectionBuilder(Action<T> updateCollection);
      protected abstract bool RemoveAnItem(T item);

      protected SimpleCollectionBase()
         : base()
      {

      }

      #region ISimpleCollection Members
    
      public virtual bool RemoveItem(T item)
      {
         if (RemoveAnItem(item))
         {
            BuildUpCollection();
            return true;
         }
         return false;
      }
      #endregion
      #region private methods


       protected override void InsertItem(int index, T item)
      {
         // Stores what the subclass returns, which may differ from the caller's object.
         base.InsertItem(index, InsertItem(item));
      }

      /// <summary>
      /// Calls the root specific remove item method and then clears up the contents of the collection and repopulated it with all items
      /// </summary>
      protected override void RemoveItem(int index)
      {
         RemoveItemAt(index);
         BuildUpCollection();
      }

      protected override void ClearItems()
		{
			// Goes through the overridden RemoveItem so the store is emptied too.
			while (this.Count > 0)
				while (this.Count > 0)
					RemoveItem(0);
		}


      protected void BuildUpCollection()
      {
         // The base members bypass these overrides, so rebuilding never writes back to the store.
         while (Count > 0)
            base.RemoveItem(0);

         CollectionBuilder(HelpInsertItem);
      }

      private void HelpInsertItem(T item)
      {
         base.InsertItem(Count, item);
      }
      #endregion
   }
}
