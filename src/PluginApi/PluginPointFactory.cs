using System;
using System.Security.Policy;

namespace IXVIVEL.PluginApi
{
    /// <summary>
    /// Creates and unloads plugin points in a saftey, easy manner.
    /// </summary>
    public static class PluginPointFactory
    {
        /// <summary>
        /// Create a plugin point in the current application domain.
        /// </summary>
        /// <typeparam name="TPluginPoint">Object implementing the PluginPoint.</typeparam>
        /// <returns>A PluginPoint object ready to dicover plugins.</returns>
        /// <remarks>For this to work, both the type of the PluginPoint and the assembly where it is stored must be serializable.</remarks>
        public static TPluginPoint Create<TPluginPoint>() where TPluginPoint: PluginPointBase, new()
        {
            return new TPluginPoint();
        }

        /// <summary>
        ///  Create a plugin point in a separate application domain.
        /// </summary>
        /// <typeparam name="TPluginPoint">Object implementing the PluginPoint.</typeparam>
        /// <returns>A PluginPoint object ready to dicover plugins.</returns>
        /// <remarks>The object state cannot be exchanged between both application domains.</remarks>
        /// <remarks>The assembly where the type of the PluginPoint is defined must be serializable.</remarks>
        public static TPluginPoint CreateInAppDomain<TPluginPoint>() where TPluginPoint : PluginPointBase, new()
        {
            // The new domain copies the caller's evidence and base directory, so it probes
            // assemblies the same way.
            Evidence adEvidence = new  Evidence(AppDomain.CurrentDomain.Evidence);
            var baseFolder = AppDomain.CurrentDomain.BaseDirectory;

            AppDomainSetup adSetup = new AppDomainSetup();
            adSetup.ApplicationBase = baseFolder;

            return CreateInAppDomain<TPluginPoint>(adEvidence, adSetup);
        }

        /// <summary>
        /// Creates a plugin point in a separate application domain.
        /// </summary>
        /// <typeparam name="TPluginPoint">Object implementing the PluginPoint.</typeparam>
        /// <param name="adEvidence">The evidence for the new application domain.</param>
        /// <param name="adSetup">The setup parameters for the new application domain.</param>
        /// <returns>A PluginPoint object ready to dicover plugins.</returns>
        /// <remarks>The object state cannot be exchanged between both application domains.</remarks>
        /// <remarks>The assembly where the type of the PluginPoint is defined must be serializable.</remarks>
        private static TPluginPoint CreateInAppDomain<TPluginPoint>(Evidence adEvidence, AppDomainSetup adSetup) where TPluginPoint : PluginPointBase, new()
        {
            Type type = typeof(TPluginPoint);
            // The domain name has a GUID appended so that repeated calls do not clash.
            AppDomain domain = AppDomain.CreateDomain(type.Name + Guid.NewGuid(), adEvidence, adSetup);
            return CreateInAppDomain<TPluginPoint>(domain);
        }

        /// <summary>
        /// Creates a plugin point in a separate application domain.
        /// </summary>
        /// <typeparam name="TPluginPoint">Object implementing the PluginPoint.</typeparam>
        /// <param name="domain">The domain where the plugin point should be created.</param>
        /// <returns>A PluginPoint object ready to dicover plugins.</returns>
        /// <remarks>The object state cannot be exchanged between both application domains.</remarks>
        /// <remarks>The assembly where the type of the PluginPoint is defined must be serializable.</remarks>
        public static TPluginPoint CreateInAppDomain<TPluginPoint>(AppDomain domain) where TPluginPoint : PluginPointBase, new()
        {
            Type type = typeof(TPluginPoint);
            // The assembly is loaded by its file path in the target domain; the result is a proxy,
            // since plugin points are marshal-by-reference.
            return (TPluginPoint)domain.CreateInstanceFromAndUnwrap(AssemblyHelpers.GetAssemblyPath(type), type.FullName);
        }

        /// <summary>
        /// Unloads a plugin point.
        /// </summary>
        /// <typeparam name="T">Object implementing the PluginPoint.</typeparam>
        /// <param name="pluginPoint">The plugin point all resources are to be released for.</param>
        public static void UnloadPluginPoint<T>(T pluginPoint) where T : PluginPointBase, new()
        {
            // Domain is read through the proxy and so reports the domain the point lives in; the
            // current domain is never unloaded.
            if (pluginPoint.Domain != AppDomain.CurrentDomain)
                AppDomain.Unload(pluginPoint.Domain);
        }
    }
}
