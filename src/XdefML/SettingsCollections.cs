using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using IXVIVEL;

namespace IXVIVEL.XdefML
{
	#region interface implementations

	/// <summary>
	/// Collection of settings (and their setting groups)
	/// </summary>
	/// <remarks>
	/// There can exist multiple groups of settings e.g. A collection of groups where one group for IP stuff, one for hardware settings and one for reset values.
	/// </remarks>
	internal class SettingsCollections : SettingsCollectionsBase<ISetting>
	{
		/// <summary>
		/// Each child group element is wrapped by a SettingsCollection built from the parent and
		/// the group's own element.
		/// </summary>
		internal SettingsCollections(XElement parent, XElement collectionRoot)
			: base(parent, collectionRoot, (p, r) => new SettingsCollection(p, r))
		{
		}
	}
	#endregion interface implementations

	/// <summary>
	/// Collection of settings (and their setting groups)
	/// </summary>
	/// <remarks>
	/// There can exist multiple groups of settings e.g. A collection of groups where one group for IP stuff, one for hardware settings and one for reset values.
	/// </remarks>
	internal abstract class SettingsCollectionsBase<T> : SimpleCollectionBaseXML<ISettingsCollection<T>> 
		where T : ISettingBase 
	{
		XNamespace xidns = NamespaceManager.xidMLNamespace;
		XNamespace dns = NamespaceManager.defaultNamespace;

		internal SettingsCollectionsBase(XElement parent, XElement collectionRoot, Func<XElement, XElement, ISettingsCollection<T>> itemBuilder)
			: base(parent, collectionRoot, NamespaceManager.xidMLNamespace + "Settings", itemBuilder, true)
		{
		}

		/// <summary>
		/// Do not use setting collections with the same group name
		/// </summary>
		protected override ISettingsCollection<T> InsertItem(ISettingsCollection<T> item)
		{
			// An empty or null group name is rejected before the duplicate check, so the duplicate
			// test never compares against a missing name.
			if (string.IsNullOrEmpty(item.GroupName))
				throw new ArgumentNullException("A GroupName must be specified for the setting collection");

			// Group names are compared exactly, so names differing only in case count as distinct
			// groups.
			if(this.Any(s => s.GroupName == item.GroupName))
				throw new ArgumentException(string.Format("A setting collection with the GroupName \"{0}\" already exists", item.GroupName));
			
			// The XML element is appended first and the returned wrapper is built over it, so the
			// caller must use the returned object rather than the one passed in.
			XElement element = HelperFunctions.CreateXElement(item);
			collectionRoot.Add(element);
			return collectionBuilder(collectionRoot, element);
		}

		/// <summary>
		/// Do not use setting with same name if they are in the same map
		/// </summary>
		protected override void RemoveItemAt(int index)
		{
			// Every group element whose GroupName matches is removed, not only the one at the
			// index; a group element without a GroupName attribute makes this throw.
			collectionRoot.Elements(itemName).Where(set => set.Attribute(dns + "GroupName").Value == this[index].GroupName).Remove();
		}

		protected override bool RemoveAnItem(ISettingsCollection<T> item)
		{
			// Materialized to a list so the elements can be removed while the query is no longer
			// being enumerated.
			List<XElement> settingCollectionToRemove = collectionRoot.Elements(itemName).Where(s => s.Attribute(dns + "GroupName").Value == item.GroupName).ToList();
			if(settingCollectionToRemove.Any())
			{
				// This removes each matching element from the tree, so duplicates left by direct
				// XML edits all go together.
				settingCollectionToRemove.Remove();
				return true;
			}

			return false;
		}
	}
}
