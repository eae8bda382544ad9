/*
 * Binds the generic settings collection to link settings by handing the base a builder for
 * ILinkSetting and a LinkSettingsCollections over the same parent and root.
 */
using System.Xml.Linq;
using IXVIVEL.XdefML;

namespace IXVIVEL.XdefML
{
    class LinkSettingsCollection : SettingsCollectionBase<ILinkSetting>
    {
        /// <summary>
        /// Each instance creates its own LinkSettingsCollections, whose factory in turn constructs
        /// further LinkSettingsCollection instances.
        /// </summary>
        internal LinkSettingsCollection(XElement parent, XElement collectionRoot) : base(
                                                                                        parent,
                                                                                        collectionRoot,
                                                                                        XdefMLPartBuilder.BuildSetting<ILinkSetting>,
                                                                                        new LinkSettingsCollections(parent, collectionRoot)
            )
        { }
    }
}
