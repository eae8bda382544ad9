// Stands in for Spring.NET's Spring.Context.Support.XmlApplicationContext (Spring.Core), which NuGet
// does not serve. It reads <objects><object id="..." type="Type, Assembly"/></objects> (any XML
// namespace) and creates each object once, by reflection, with its public parameterless constructor.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using Spring.Context;

namespace Spring.Context.Support
{
    /// <summary>
    /// An application context whose objects are defined in an XML objects file.
    /// </summary>
    public class XmlApplicationContext : IApplicationContext
    {
        /// <summary>
        /// The objects by id, in file order.
        /// </summary>
        private readonly Dictionary<string, object> objects = new Dictionary<string, object>();

        /// <summary>
        /// Loads the objects file at <paramref name="location"/> (a path or a file URI).
        /// </summary>
        public XmlApplicationContext(string location)
        {
            var document = new XmlDocument();
            document.Load(location);

            foreach (XmlElement element in document.DocumentElement.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "object"))
            {
                Type type = Type.GetType(element.GetAttribute("type"), true);
                this.objects.Add(element.GetAttribute("id"), Activator.CreateInstance(type));
            }
        }

        public bool ContainsObject(string name)
        {
            return this.objects.ContainsKey(name);
        }

        public object GetObject(string name)
        {
            return this.objects[name];
        }

        public string[] GetObjectDefinitionNames()
        {
            return this.objects.Keys.ToArray();
        }

        public Type GetType(string name)
        {
            return this.objects[name].GetType();
        }
    }
}
