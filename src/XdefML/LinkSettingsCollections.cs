/*
 * Supplies the settings-collections base with a factory that turns a parent and root element pair
 * into a LinkSettingsCollection, so the collections it creates are link-setting collections.
 */
using System.Xml.Linq;
using IXVIVEL.XdefML;

namespace IXVIVEL.XdefML
{
    class LinkSettingsCollections : SettingsCollectionsBase<ILinkSetting>
    {
        internal LinkSettingsCollections(XElement parent, XElement collectionRoot) : base(
                                                                                        parent,
                                                                                        collectionRoot,
                                                                                        (p, r) => new LinkSettingsCollection(p, r)
                )
        { }
    }
}
