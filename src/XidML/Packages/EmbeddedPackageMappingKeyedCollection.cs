using System;
using System.Linq;
using System.Collections.ObjectModel;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML.Packages
{
    /// <summary>
    /// Keyed collection of embedded package mappings, keyed by name.
    /// </summary>
    /// <seealso cref="System.Collections.ObjectModel.KeyedCollection&lt;System.String, IXVIVEL.XidML.IEmbeddedPackageMapping&gt;" />
    public class EmbeddedPackageMappingKeyedCollection : KeyedCollection<string, IEmbeddedPackageMapping>
    {
        /// <summary>
        /// When implemented in a derived class, extracts the key from the specified element.
        /// </summary>
        /// <param name="item">The element from which to extract the key.</param>
        /// <returns></returns>
        protected override string GetKeyForItem(IEmbeddedPackageMapping item)
        {
            // The name is the key, so two mappings with the same name cannot both be added, and
            // renaming an item already in the collection leaves its old key in place.
            return item.Name;
        }
    }
}
