/*
 * Keeps channel groups as ChannelGroup elements under a Channels root. The name in
 * ChannelGroup.Name/Value is the identity used for duplicate checks and removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
	class ChannelGroupCollection : SimpleCollectionBaseXML<IChannelGroup>
    {
        XNamespace xidns = NamespaceManager.xidMLNamespace;
        XNamespace dns = NamespaceManager.defaultNamespace;

        internal ChannelGroupCollection(XElement parentElement)
			: base(parentElement, NamespaceManager.xidMLNamespace+"Channels", NamespaceManager.xidMLNamespace+"ChannelGroup",
            delegate(XElement e) { return new ChannelGroup(e); })
		{

		}

		protected override IChannelGroup InsertItem(IChannelGroup item)
		{
            if (item == null)
                throw new ArgumentNullException("item");
            // Names must be unique: with "Alpha" already present, inserting another group named
            // "Alpha" throws ArgumentException.
            if (collectionRoot.Elements(itemName).Any(i => i.GetElementsAttributeValue(dns + "ChannelGroup.Name", "Value") == item.Name))
                throw new ArgumentException(string.Format("The Channel Group named {0} already exists", item.Name));
            XElement toAdd = HelperFunctions.CreateXElement(item);
            collectionRoot.Add(toAdd);
			// The caller receives a new wrapper over the added element, not the item passed in.
			return this.itemBuilder(toAdd);
		}

		protected override void RemoveItemAt(int index)
		{
			this.collectionRoot.Elements(itemName).Where(c => c.GetElementsAttributeValue(dns + "ChannelGroup.Name", "Value") == this[index].Name).Remove();
		}

		protected override bool RemoveAnItem(IChannelGroup item)
		{
            // Every element whose name matches is removed, and the method returns true when at
            // least one matched.
            List<XElement> channelGroupsToRemove = this.collectionRoot.Elements(itemName).Where(c => c.GetElementsAttributeValue(dns + "ChannelGroup.Name", "Value") == item.Name).ToList();
            if (channelGroupsToRemove.Any())
            {
                channelGroupsToRemove.Remove();
                return true;
            }
            else
                return false;
		}
	}
}
