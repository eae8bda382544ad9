// Stands in for Spring.NET's Spring.Context.Support.DefaultSectionHandler (Spring.Core), which NuGet
// does not serve. An application's configuration file declares its <spring> sections with it, e.g.
// <sectionGroup name="spring"><section name="objects" type="Spring.Context.Support.DefaultSectionHandler, Spring.Core"/></sectionGroup>.

using System.Configuration;
using System.Xml;

namespace Spring.Context.Support
{
    /// <summary>
    /// Hands a configuration section on as its XmlElement.
    /// </summary>
    public class DefaultSectionHandler : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            return section;
        }
    }
}
