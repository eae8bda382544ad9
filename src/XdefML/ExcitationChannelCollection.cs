using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Excitation channels are keyed by ExcitationChannelType; a second channel of the same type is
    /// rejected.
    /// </summary>
    class ExcitationChannelCollection<T> : SimpleCollectionBaseXML<T> where T : IExcitationChannel
    {
        XNamespace dns = NamespaceManager.defaultNamespace;
        public ExcitationChannelCollection(XElement parentElement)
            : base(parentElement, NamespaceManager.defaultNamespace + "ExcitationChannels", NamespaceManager.defaultNamespace + "ExcitationChannel",
            XdefMLPartBuilder.BuildExcitationChannel<T>)
        {
        }

        protected override T InsertItem(T item)
        {
            if(this.Any(r=>r.ExcitationChannelType==item.ExcitationChannelType))
            {
                throw new ArgumentException("An excitation channel for: " + item.ExcitationChannelType + " already exists");
            }
            XElement newItem = MakeExcitationChannelElement(item);
            collectionRoot.Add(newItem);
            return itemBuilder(newItem);
        }
        private XElement MakeExcitationChannelElement(T excitationChannel)
        {
            // Booleans are written as "True"/"False", which bool.Parse in ExcitationChannel reads
            // back. The numbers use the invariant culture, as the getters parse them.
            XElement newItem = new XElement(dns + "ExcitationChannel",
                    new XAttribute("ExcitationChannelType", excitationChannel.ExcitationChannelType),
                    new XAttribute("ExcitationChannelCount", excitationChannel.ExcitationChannelCount.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("PositiveSevenVolts", excitationChannel.PositiveSevenVolts.ToString()),
                    new XAttribute("NegativeSevenVolts", excitationChannel.NegativeSevenVolts.ToString()),
                    new XAttribute("PositiveTwelveVolts", excitationChannel.PositiveTwelveVolts.ToString()),
                    new XAttribute("NegativeTwelveVolts", excitationChannel.NegativeTwelveVolts.ToString()),
                    new XAttribute("FifteenVolts", excitationChannel.FifteenVolts.ToString()),
                    new XAttribute("ExcitationEfficiency", excitationChannel.ExcitationEfficiency.ToString("g", CultureInfo.InvariantCulture)),
                    new XAttribute("ExcitationMaximumCurrent", excitationChannel.ExcitationMaximumCurrent.ToString("g", CultureInfo.InvariantCulture)));
            return newItem;
        }

        protected override bool RemoveAnItem(T item)
        {
            // An element is removed only when every value read from it equals the item's, so an
            // element that differs in any field is left in place and the method returns false.
            var removed = (from v in collectionRoot.Elements(itemName) 
                        where v.GetAttributeValue("ExcitationChannelType") == item.ExcitationChannelType.ToString() 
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

            // ExcitationChannelType is compared again here even though the query above has already
            // filtered on it. The other values are read through the element's own item, so
            // "true" and "True" count as the same.
            T stored = itemBuilder(element);
            if (element.GetAttributeValue("ExcitationChannelType") == item.ExcitationChannelType.ToString()
                && stored.ExcitationChannelCount == item.ExcitationChannelCount
                && stored.PositiveSevenVolts == item.PositiveSevenVolts
                && stored.NegativeSevenVolts == item.NegativeSevenVolts
                && stored.PositiveTwelveVolts == item.PositiveTwelveVolts
                && stored.NegativeTwelveVolts == item.NegativeTwelveVolts
                && stored.FifteenVolts == item.FifteenVolts
                && stored.ExcitationEfficiency == item.ExcitationEfficiency
                && stored.ExcitationMaximumCurrent == item.ExcitationMaximumCurrent
                ) return true;
            return false;
        }


        /// <summary>
        /// Removes by value, so every element equal to the item at that index is removed.
        /// </summary>
        protected override void RemoveItemAt(int index)
        {
            RemoveAnItem(this[index]);
        }
    }
}
