/*
 * Keeps an observable list of ISelection in step with the Selection child elements of one
 * constraint element. Adding writes a new element and stores a Selection wrapping it. Removing
 * deletes matching elements by value and then rebuilds the whole list from the XML, so the XML
 * decides the contents. The conditional-setting properties pass through to a
 * ValueCoreConstraintsBase built over the same element.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
   internal class Selections : ObservableCollection<ISelection>, ISelections
   {
 #region private member variables

      private ObservableCollection<string> selectionItems = new ObservableCollection<string>();
      private readonly XElement constraintElement;
      private readonly IValueCoreConstraints valueCoreConstraints;

      private readonly XNamespace dns = NamespaceManager.defaultNamespace;

      #endregion

      /// <summary>
      /// This constructor is for the ValueCoreConstraints constructor
      /// </summary>
      internal Selections() : this(new XElement(NamespaceManager.defaultNamespace + "Selections"))
      {
      }

      /// <summary>
      /// This constructor is for the schema value.Core.Constraints.(type) elements
      /// </summary>
      internal Selections(XElement constraintElement)
      {
         this.constraintElement = constraintElement;
         valueCoreConstraints = new ValueCoreConstraintsBase(constraintElement);
         CreateSelectionItems();
      }

      protected override void InsertItem(int index, ISelection item)
      {
         // The new element is appended at the end of the constraint element whatever the index, so
         // after a later rebuild the list follows document order.
         XElement newElement = item.CreateElement(s => new XElement(dns + "Selection", s.Value));
         constraintElement.Add(newElement);
         base.InsertItem(index, new Selection(newElement));
      }

      protected override void ClearItems()
      {
         // Clearing goes through RemoveItem so the XML elements are deleted too, not only the list
         // entries.
         while (Count > 0)
         {
            while (Count > 0)
               RemoveItem(0);
         }
      }

      protected override void RemoveItem(int index)
      {
         // Matches by value, so every Selection with the same text goes: removing "A" from A, B, A
         // leaves just B after the rebuild.
         constraintElement.Elements(dns + "Selection").Where(i => i.Value == base[index].Value).Remove();
         CreateSelectionItems();
      }

      private void CreateSelectionItems()
      {
         // Uses the base members so rebuilding does not edit the XML through the overrides.
         while (Count > 0)
            base.RemoveItem(0);

         foreach (XElement item in constraintElement.Elements(dns + "Selection"))
         {
            base.InsertItem(Count, new Selection(item));
         }
      }

      #region ISelections Members

      public bool RemoveItem(ISelection item)
      {
         if (constraintElement.Elements(dns + "Selection").Any(i => i.Value == item.Value))
         {
            constraintElement.Elements(dns + "Selection").Where(i => i.Value == item.Value).Remove();
            CreateSelectionItems();
            return true;
         }
         return false;
      }

      #endregion

      #region IConditionalSetting Members

      public string ConditionalSettingName
      {
         get
         {
            return valueCoreConstraints.ConditionalSettingName;
         }
         set
         {
                valueCoreConstraints.ConditionalSettingName = value;
         }
      }

      public string ConditionalSettingValue
      {
         get
         {
            return valueCoreConstraints.ConditionalSettingValue;
         }
         set
         {
                valueCoreConstraints.ConditionalSettingValue = value;
         }
      }


      #endregion
   }
}
