using System;
using System.Xml.Linq;
using System.Linq;

namespace IXVIVEL.XdefML
{
	#region interface implementations
	/// <summary>
	/// Collection of settings and their group
	/// </summary>
	/// <remarks>
	/// e.g can be a collection for IP settings
	/// </remarks>
	public abstract class SettingsCollectionBase<T> : SimpleCollectionBaseXML<T>, ISettingsCollection<T> where T : ISettingBase
	{
		XNamespace xidns = NamespaceManager.xidMLNamespace;

		XNamespace dns = NamespaceManager.defaultNamespace;

		private IDescriptionCollection descriptions;
		private ISimpleCollection<ISettingsCollection<T>> settingsCollections;


		/// <summary>
		/// The enclosing group collection is passed in so a group can reach its sibling groups.
		/// </summary>
		protected SettingsCollectionBase(XElement parent, XElement collectionRoot, Func<XElement, T> itemBuilder, ISimpleCollection<ISettingsCollection<T>> settingsCollections)
			: base(parent, collectionRoot, NamespaceManager.xidMLNamespace + "Setting", itemBuilder)
		{
			descriptions = XdefMLPartBuilder.BuildDescriptionCollection(collectionRoot);
			this.settingsCollections = settingsCollections;
		}

		/// <summary>
		/// Returns a setting in the collection with the specified name
		/// </summary>
		public T this[string settingName]
		{
			get
			{
				// First throws when no setting has this name, so the indexer never returns a
				// default value.
				return this.Where(s => s.Name == settingName).First();
			}
		}

		/// <summary>
		/// Gets the value constraints of the named setting; throws like the indexer when no setting has this name.
		/// </summary>
		public IValueCoreConstraintsCollection GetValueConstraints(string settingName)
		{
			return this[settingName].Value;
		}

		/// <summary>
		/// Validation name of this setting collection
		/// </summary>
		/// <remarks>
		/// Must be unique with other setting collection objects in an XdefML that have the same groupname (e.g. IpNonVolatileSettings)
		/// </remarks>
		public string GroupName
		{
			get
			{
				return collectionRoot.GetAttributeValue(dns + "GroupName");
			}
			set
			{
				collectionRoot.SetAttributeValue(dns + "GroupName", value);
			}
		}

		public IDescriptionCollection Descriptions
		{
			get { return descriptions; }
		}

		#region Supporting methods

		/// <summary>
		/// Do not use setting with same name if they are in the same map
		/// </summary>
		protected override T InsertItem(T item)
		{
			// Names are unique only within this group; the same setting name may appear in another
			// group. A Setting element without a Name child makes this check throw.
			if (collectionRoot.Elements(itemName).Where(set => set.Element(xidns + "Name").Value == item.Name).Any())
				throw new ArgumentException(string.Format("A setting named: {0} already exists.  Setting names must be unique", item.Name));

			return HelperFunctions.CreateAppendXElement(item, collectionRoot, itemBuilder);
		}

		/// <summary>
		/// Do not use setting with same name if they are in the same map
		/// </summary>
		protected override void RemoveItemAt(int index)
		{
			// All settings sharing the indexed item's name are removed, which matches one element
			// while names stay unique.
			collectionRoot.Elements(itemName).Where(set => set.Element(xidns + "Name").Value == this[index].Name).Remove();
		}

		protected override bool RemoveAnItem(T item)
		{
			// Materialized to a list before removal so the elements are not removed while the
			// query is being enumerated.
			var settingToRemove = collectionRoot.Elements(itemName).Where(s => s.Element(xidns + "Name").Value == item.Name).ToList();
			if(settingToRemove.Any())
			{
				settingToRemove.Remove();
				return true;
			}

			return false;
		}


		public ISimpleCollection<ISettingsCollection<T>> SettingCollections
		{
			get { return settingsCollections; }
		}


		#endregion
	}
	#endregion interface implementations
}
