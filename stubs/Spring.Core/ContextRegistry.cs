// Stands in for Spring.NET's Spring.Context.Support.ContextRegistry (Spring.Core), which NuGet does
// not serve. The application's context is the objects file named in its configuration file by
// <configuration><spring><context><resource uri="..."/></context></spring></configuration>; a relative
// uri is taken from the configuration file's folder.

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using Spring.Context;

namespace Spring.Context.Support
{
    /// <summary>
    /// Holds the application contexts by name.
    /// </summary>
    public static class ContextRegistry
    {
        /// <summary>
        /// The name the context declared by the application configuration is held under.
        /// </summary>
        private const string RootContextName = "root";

        private static readonly Dictionary<string, IApplicationContext> contexts = new Dictionary<string, IApplicationContext>();

        /// <summary>
        /// The context declared by the application configuration, loaded on first call.
        /// </summary>
        /// <exception cref="ApplicationContextException">
        /// thrown if the application configuration declares no context.
        /// </exception>
        public static IApplicationContext GetContext()
        {
            lock (contexts)
            {
                if (!contexts.ContainsKey(RootContextName))
                {
                    string configurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
                    XmlElement resource = null;
                    if (File.Exists(configurationFile))
                    {
                        var document = new XmlDocument();
                        document.Load(configurationFile);
                        resource = document.SelectSingleNode("/configuration/spring/context/resource") as XmlElement;
                    }

                    if (resource == null)
                    {
                        throw new ApplicationContextException("No Spring context is declared in " + configurationFile + ".");
                    }

                    contexts.Add(RootContextName, new XmlApplicationContext(new Uri(new Uri(configurationFile), resource.GetAttribute("uri")).AbsoluteUri));
                }

                return contexts[RootContextName];
            }
        }

        /// <summary>
        /// True when a context is held under this name.
        /// </summary>
        public static bool IsContextRegistered(string name)
        {
            lock (contexts)
            {
                return contexts.ContainsKey(name);
            }
        }
    }
}
