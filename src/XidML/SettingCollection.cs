/*
 * Holds settings by name, adding only a constructor to NamedItemCollection.
 */
namespace IXVIVEL.XidML
{

    internal class SettingCollection : NamedItemCollection<INaveValuePair>, ISettingCollection
    {
        public SettingCollection()
        {
        }
    }
}
