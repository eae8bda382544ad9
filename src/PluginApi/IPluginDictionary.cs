using System.Collections.Generic;

namespace IXVIVEL.PluginApi
{
    /// <summary>
    /// A collection of <see cref="IPlugin"/> objects keyed by plugin name.
    /// </summary>
    public interface IPluginDictionary : IDictionary<string, IPlugin>
    {
    }
}
