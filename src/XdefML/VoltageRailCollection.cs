/*
 * Keeps voltage rails as VoltageRail elements under a VoltageRails element, with T choosing
 * consumption or supply rails. Insertion refuses a second rail with the same polarity and voltage,
 * then writes a fresh element from the item's values and returns an item built over that element.
 * Removal finds elements by their attribute text and then checks the power attributes for the rail
 * kind.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
    class VoltageRailCollection<T> : SimpleCollectionBaseXML<T> where T:IVoltageRailBase
    {
        XNamespace dns = NamespaceManager.defaultNamespace;
        public VoltageRailCollection(XElement parentElement)
            : base(parentElement, NamespaceManager.defaultNamespace + "VoltageRails", NamespaceManager.defaultNamespace + "VoltageRail",
            XdefMLPartBuilder.BuildVoltageRail<T>)
        {
        }

        protected override T InsertItem(T item)
        {

            // Duplicates are decided by polarity and voltage together, so a 5 V rail of each
            // polarity may coexist but a second rail with the same polarity and 5 V is refused
            // whatever its power values.
            if(this.Any(r=>r.Polarity==item.Polarity && r.Voltage==item.Voltage))
            {
                throw new ArgumentException("A voltage rail for polarity: " + item.Polarity.ToString("g") + " and voltage: " + item.Voltage + " already exists");
            }
            XElement newItem = MakeVoltageRailElement(item);
            collectionRoot.Add(newItem);
            // The returned item wraps the stored element, so later sets on it change the document,
            // while sets on the item passed in do not reach the new element.
            return itemBuilder(newItem);
        }
        private XElement MakeVoltageRailElement(T rail)
        {
            XElement newItem = new XElement(dns + "VoltageRail",
                    new XAttribute("Voltage", rail.Voltage),
                    new XAttribute("Polarity", rail.Polarity.ToString("g")));
            
            // The two checks are independent, so a type implementing both interfaces gets all
            // three power attributes.
            if (rail is ISupplyVoltageRail)
            {
                ISupplyVoltageRail supplyRail = rail as ISupplyVoltageRail;
                newItem.Add( new XAttribute("PowerAvailableInWatts", supplyRail.PowerAvailableInWatts));
            }
            if (rail is IVoltageRail) // Power Consumption Voltage
            {
                IVoltageRail voltageRail = rail as IVoltageRail;
                newItem.Add(new XAttribute("MaximumPowerConsumedInWatts", voltageRail.MaximumPowerConsumedInWatts));
                newItem.Add(new XAttribute("MinimumPowerConsumedInWatts", voltageRail.MinimumPowerConsumedInWatts));
            }
            return newItem;
        }

        protected override void RemoveItemAt(int index)
        {
            // Removes by value, so every element matching the indexed rail's attributes is
            // removed, not only the one at index.
            RemoveAnItem(this[index]);
        }

        private bool IsSupplyRail()
        {
            return HelperFunctions.IsDerivedFrom<T, ISupplyVoltageRail>();
        }
        protected override bool RemoveAnItem(T item)
        {
            // Matching formats the values with the invariant culture, as the attribute text is
            // written, so "3.3" matches whatever the current culture.
            var removed = (from v in collectionRoot.Elements(itemName) 
                        where v.GetAttributeValue("Voltage") == item.Voltage.ToString(CultureInfo.InvariantCulture) 
                        && v.GetAttributeValue("Polarity") == item.Polarity.ToString("g")
                        && AreEqual(item, v)
                        
                        select v).ToList();
            if (removed.Any())
            {
                removed.Remove();
                return true;
            }
            return false;
        }
        private bool AreEqual(T item, XElement element)
        {
            // Supply rails are tested first, so an item implementing both interfaces is compared
            // only on PowerAvailableInWatts; an item of neither kind never matches and cannot be
            // removed.
            if(item is ISupplyVoltageRail) return  element.GetAttributeValue("PowerAvailableInWatts") == (item as ISupplyVoltageRail).PowerAvailableInWatts.ToString(CultureInfo.InvariantCulture);
            if (item is IVoltageRail) 
                return element.GetAttributeValue("MinimumPowerConsumedInWatts") == (item as IVoltageRail).MinimumPowerConsumedInWatts.ToString(CultureInfo.InvariantCulture)
                && element.GetAttributeValue("MaximumPowerConsumedInWatts") == (item as IVoltageRail).MaximumPowerConsumedInWatts.ToString(CultureInfo.InvariantCulture);
            return false;
        }


    }
}
