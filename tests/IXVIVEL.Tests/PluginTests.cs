using System;
using System.IO;
using IXVIVEL.PluginApi;
using Xunit;

namespace IXVIVEL.Tests
{
    public interface IGreeterPlugin
    {
        string Greet();
    }

    public class GreeterPlugin : IGreeterPlugin
    {
        public string Greet() { return "hello"; }
    }

    public class GreeterPluginPoint : PluginPointBase
    {
        public GreeterPluginPoint()
        {
            // Plugins are matched by the full name of this interface.
            Interfaces.Add(typeof(IGreeterPlugin).FullName);
        }

        /// <summary>
        /// Makes the protected Plugins visible to the test.
        /// </summary>
        public IPluginDictionary Found { get { return Plugins; } }
    }

    public class PluginTests
    {
        [Fact]
        public void PluginPointDiscoversPluginsOfItsInterfaceFromAFolderAndCreatesOne()
        {
            var point = PluginPointFactory.Create<GreeterPluginPoint>();
            // Scans the test assembly's own folder, where GreeterPlugin is the only
            // implementation.
            point.DiscoverPluginsFromFolder(Path.GetDirectoryName(typeof(PluginTests).Assembly.Location));

            Assert.Equal(new[] { typeof(GreeterPlugin).FullName }, point.Found.Keys);
            var instance = (IGreeterPlugin)point.Found[typeof(GreeterPlugin).FullName].CreateInstance();
            Assert.Equal("hello", instance.Greet());
        }

        [Fact]
        public void AnAssemblyThatFailsToLoadIsReportedWithItsName()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            try
            {
                string bad = Path.Combine(folder, "bad.dll");
                // Begins like an executable but is no assembly, so loading it fails.
                File.WriteAllText(bad, "MZ not an assembly");
                // With throwing off, the failure is raised as the AssemblyLoadError event and the
                // folder yields no plugins.
                var discover = new PluginDiscover { ThrowAssemblyExceptions = false };
                Exception reported = null;
                discover.AssemblyLoadError += (s, e) => reported = e.Exception;

                Assert.Empty(discover.GetPluginsFromFolder(new string[0], folder));
                var ex = Assert.IsType<DiscoverAssemblyLoadException>(reported);
                // AssemblyName holds the full path of the failed file.
                Assert.Equal(bad, ex.AssemblyName);

                discover.ThrowAssemblyExceptions = true;
                Assert.Throws<DiscoverAssemblyLoadException>(() => discover.GetPluginsFromFolder(new string[0], folder));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
