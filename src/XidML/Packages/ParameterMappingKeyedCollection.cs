using System.Collections.ObjectModel;

using IXVIVEL.XidML.SchemaDefaults;

namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// A keyed collection of package parameter mappings
	/// </summary>
	public class ParameterMappingKeyedCollection : KeyedCollection<string, IPackageParameterMapping>
	{
		/// <summary>
		/// Keys come from the Name property. A mapping without a parameter and without a fill value
		/// fails on this.
		/// </summary>
		protected override string GetKeyForItem(IPackageParameterMapping item)
		{
			return item.Name;
		}
	}
}
