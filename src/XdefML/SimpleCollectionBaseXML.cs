/*
 * Binds a collection to item elements under a root element below a parent element. The root can be
 * given directly or found by name, and it may be absent. The first insert into an empty list finds
 * or creates the root, and an emptied non-standalone collection detaches it, keeping its
 * attributes for the next time it is created. CollectionBuilder loads items through either a
 * per-element builder or one that also receives the root, and subclasses supply the XML edits for
 * insert and remove.
 */
namespace IXVIVEL.XdefML
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Xml.Linq;

   public abstract class SimpleCollectionBaseXML<T> : SimpleCollectionBase<T>
   {
      #region private member variables

      /// <summary>
      /// Null while the root is absent; set on load, on first insert or by a constructor, and reset
      /// to null when an emptied root is detached.
      /// </summary>
      protected XElement collectionRoot;
	   protected readonly XElement parentElement;
      protected readonly XName itemName;
      protected readonly Func<XElement, T> itemBuilder;
      /// <summary>
      /// When set, this is used instead of itemBuilder and receives the root as well as the item
      /// element.
      /// </summary>
      protected readonly Func<XElement, XElement, T> collectionBuilder;
      private readonly XName collectionRootName;
      private bool _standalone;

      /// <summary>
      /// Root attributes saved so that a root recreated on insert gets them back.
      /// </summary>
      private List<XAttribute> preservedAttributes = new List<XAttribute>();
      #endregion
      #region constructors

      protected SimpleCollectionBaseXML(XElement parentElement, XName collectionRootName, XName itemName, Func<XElement, T> itemBuilder)
         : this(parentElement, collectionRootName, itemName, itemBuilder, false)
      {

      }

      protected SimpleCollectionBaseXML(XElement parentElement, XName collectionRootName, XName itemName, Func<XElement, T> itemBuilder, bool standalone)
         : base()
      {
         this.parentElement = parentElement;
         this.collectionRootName = collectionRootName;
         this.itemName = itemName;
         this.itemBuilder = itemBuilder;
         _standalone = standalone;

         // Runs before collectionRoot is set, so loading reads the first root-named child of the
         // parent and throws if there are several.
         BuildUpCollection();

         if (parentElement.Elements(collectionRootName).Any())
         {
            if (collectionRoot == null)
               collectionRoot = parentElement.Element(collectionRootName);
            preservedAttributes = collectionRoot.Attributes().ToList();
         }
         else if (standalone)
         {
            // A standalone collection gets an empty root appended now; otherwise the root stays
            // null until the first insert.
            collectionRoot = new XElement(collectionRootName);
            parentElement.Add(collectionRoot);
         }
      }

      protected SimpleCollectionBaseXML(XElement parentElement, XElement collectionRoot, XName itemName, Func<XElement,T> itemBuilder)
      {
         this.parentElement = parentElement;
         this.itemBuilder = itemBuilder;
         this.collectionRoot = collectionRoot;
         this.itemName = itemName;
         collectionRootName = collectionRoot.Name;
         // A root given directly is never detached when the collection empties.
         _standalone = true;
         BuildUpCollection();
      }

      protected SimpleCollectionBaseXML(XElement parentElement, XElement collectionRoot, XName itemName, Func<XElement,XElement,T> collectionBuilder,bool standalone)
      {
         this.parentElement = parentElement;
         this.collectionBuilder = collectionBuilder;
         this.collectionRoot = collectionRoot;
         this.itemName = itemName;
         collectionRootName = collectionRoot.Name;
         _standalone = standalone;
         BuildUpCollection();
      }

      #endregion
      #region private methods

      protected override void InsertItem(int index, T item)
      {
         // On the first item the root is found or created with the preserved attributes and placed
         // first under the parent, and any item elements already in it are removed so the XML
         // matches the empty list.
         if (Count == 0)
         {
            if (collectionRoot == null)
            {
               if (parentElement.Elements(collectionRootName).Any())
                  collectionRoot = parentElement.Element(collectionRootName);
               else
               {
                  collectionRoot = new XElement(collectionRootName);
                  if (preservedAttributes.Any())
                     collectionRoot.Add(preservedAttributes);
                   parentElement.AddFirst(collectionRoot);
               }
            }
            collectionRoot.Elements(itemName).Remove();
         }
         base.InsertItem(index, item);
      }

      protected override void CollectionBuilder(Action<T> updateCollection)
      {
         // Nothing loads unless a root-named element sits directly under the parent, even when
         // collectionRoot was given.
         if (parentElement.Elements(collectionRootName).Any())
         {
            // With two root-named children and no known root, it is unclear which one holds the
            // items, so loading throws.
            if (parentElement.Elements(collectionRootName).Count() > 1 && collectionRoot == null)
            {
               throw new XmlCollectionRootAmbiguityException(
                  string.Format(@"More than one XML element matches the collection root XName {0}.  
                                            This indicates nested collections.  The constructor overload taking a collectionRoot argument and a collectionBuilder argument
                                            should be used when a collection may contain nested collections",
                     collectionRootName));
            }

            if (collectionRoot != null)
            {
               if (collectionBuilder == null)
               {
                  foreach (var element in collectionRoot.Elements(itemName))
                  {
                     updateCollection(itemBuilder(element));
                  }
               }
               else
               {
                  foreach (var element in collectionRoot.Elements(itemName))
                  {
                     updateCollection(collectionBuilder(collectionRoot, element));
                  }
               }
            }
            else
            {
               // With no root yet, the single root-named child found above supplies the items.
               foreach (var element in parentElement.Element(collectionRootName).Elements(itemName))
               {
                  updateCollection(itemBuilder(element));
               }
            }
         }
      }

      protected override void RemoveItem(int index)
      {
         base.RemoveItem(index);
         // ClearItems also ends up here, so clearing a non-standalone collection detaches a root
         // that is otherwise empty.
         if (Count == 0)
            if (parentElement.Elements(collectionRootName).Any())
               // only do anything with the collection empty if this is not a standalone collection not needing clean up
               if (!_standalone && !collectionRoot.Elements().Any(i => i.Name != itemName))
               {
                  // Only this collection's own root goes, not other roots of the same name.
                  preservedAttributes = collectionRoot.Attributes().ToList();
                  collectionRoot.Remove();
                  collectionRoot = null;
               }
      }

      public override bool RemoveItem(T item)
      {
         // Only a successful removal can trigger the root cleanup below.
         var result = base.RemoveItem(item);
         if (result)
            if (Count == 0)
               if (parentElement.Elements(collectionRootName).Any())
                  // only do anything with the collection empty if this is not a standalone collection not needing clean up
                  if (!_standalone && !collectionRoot.Elements().Any(i => i.Name != itemName))
                  {
                     preservedAttributes = collectionRoot.Attributes().ToList();
                     collectionRoot.Remove();
                     collectionRoot = null;
                  }
         return result;
      }
      #endregion

   }
}
