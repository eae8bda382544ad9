/*
 * Setting collection over a given root, built by XdefMLPartBuilder.BuildSetting, with a
 * SettingsCollections over the same elements.
 */
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
   internal class SettingsCollection : SettingsCollectionBase<ISetting>, IConfigurationCollection
   {
      internal SettingsCollection(XElement parent, XElement collectionRoot):base(parent, collectionRoot, XdefMLPartBuilder.BuildSetting<ISetting>, new SettingsCollections(parent, collectionRoot) )
     {

     }

   }
}
