/*
 * Mirrors the Channel elements held under an xidML Channels root as a collection of channel
 * objects, treating the naming strategy under Channel.VendorName as each channel's identity.
 * Insertion refuses a null item, an item without a vendor name, and an item whose vendor name
 * equals one already stored. It then appends the item's XML and hands back an object built over
 * that stored element. Removal by position first fetches the channel at that index and then, like
 * removal by item, deletes every stored Channel element whose vendor naming strategy matches. A
 * channel-group collection over the same parent element is exposed alongside.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using IXVIVEL.XdefML;

namespace IXVIVEL.XdefML
{
    internal class ChannelCollection : SimpleCollectionBaseXML<IChannel>, IChannelCollection
    {
        /// <summary>
        /// Created once in the constructor over the same parent element as the channels, so both
        /// collections edit one XML tree.
        /// </summary>
        private ISimpleCollection<IChannelGroup> channelGroups;

        private XNamespace xidns = NamespaceManager.xidMLNamespace;
        private XNamespace dns = NamespaceManager.defaultNamespace;

        internal ChannelCollection(XElement parentElement) : base(parentElement, NamespaceManager.xidMLNamespace + "Channels", NamespaceManager.xidMLNamespace + "Channel", XdefMLPartBuilder.BuildChannel)
        {
            channelGroups = new ChannelGroupCollection(parentElement);
        }


        protected override IChannel InsertItem(IChannel item)
        {
            if (item is null) throw new ArgumentNullException(nameof(item));

            if (!(item.VendorName is null))
            {

                // Duplicate check: for each stored Channel that has a vendor naming strategy, that
                // strategy is rebuilt from its NamingStrategy element and compared with the new
                // item's vendor name, and any match aborts before the tree is changed.
                if (collectionRoot.Elements(this.itemName)
                    .Where(c => c.HasNamingStrategyDefined("Channel.VendorName"))
                    .Select(c => new { c, n = c.Element(dns + "Channel.VendorName").Element(dns + "NamingStrategy") })
                    .Where(a => XdefMLPartBuilder.BuildNamingStrategy(a.n).IsEqualTo(item.VendorName))
                    .Select(a => a.c).Any())
                    throw new ArgumentException("This channel definition already exists");

                var c = item.CreateXElement();
                collectionRoot.Add(c);
                // The caller gets a fresh object built over the element now in the tree, so later
                // edits through it change the stored XML rather than the item passed in.
                return this.itemBuilder(c);

            }
            else
            {
                throw new ArgumentException("A Channel Vendor Name definition must be specified");
            }

        }

        protected override void RemoveItemAt(int index)
        {
            var co = this[index];
            collectionRoot.Elements(this.itemName)
                .Where(c => c.HasNamingStrategyDefined("Channel.VendorName"))
                .Where(c => XdefMLPartBuilder.BuildNamingStrategy(c.Element(dns + "Channel.VendorName").Elements().Single()).IsEqualTo(co.VendorName)).Remove();


        }

        protected override bool RemoveAnItem(IChannel item)
        {
            var elements = collectionRoot.Elements(this.itemName)
                .Where(c => c.HasNamingStrategyDefined("Channel.VendorName"))
                .Where(c => XdefMLPartBuilder.BuildNamingStrategy(c.Element(dns + "Channel.VendorName").Elements().Single()).IsEqualTo(item.VendorName))
                .ToList();

            if (elements.Any())
            {
                elements.Remove();
                return true;
            }
            else return false;
        }

        public ISimpleCollection<IChannelGroup> ChannelGroups => channelGroups;
    }
}
