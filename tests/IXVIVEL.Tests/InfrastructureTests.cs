using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Resources;
using IXVIVEL.Common.Configuration;
using IXVIVEL.DependencyInjection;
using IXVIVEL.LicenseManagerAPI;
using IXVIVEL.Messages;
using Xunit;

namespace IXVIVEL.Tests
{
    /// <summary>
    /// Creates the container, whose context App.config names by a relative uri, from another working
    /// folder before any test of the collection runs.
    /// </summary>
    public class StaticStateFixture
    {
        public StaticStateFixture()
        {
            // The working folder is restored in finally, so later tests start in the folder they
            // expect even if the container fails to build.
            string folder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.GetTempPath();
            try
            {
                Assert.NotNull(DependencyInjectionContainer.Instance);
            }
            finally
            {
                Environment.CurrentDirectory = folder;
            }
        }
    }

    /// <summary>
    /// The name must match the Collection attribute of every class that uses the container or
    /// StandardLogger. xUnit runs the tests of one collection one after another.
    /// </summary>
    [CollectionDefinition("Static state")]
    public class StaticStateCollection : ICollectionFixture<StaticStateFixture>
    {
    }

    /// <summary>
    /// Its section in App.config (the test assembly's .dll.config) sets Count to 5.
    /// </summary>
    public class InfrastructureSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// The test sets 0 before loading and expects 5, so a pass shows the value came from the
        /// config file and not from this default.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("1")]
        public int Count { get { return (int)this["Count"]; } }
    }

    /// <summary>
    /// No section in App.config.
    /// </summary>
    public class UnconfiguredSettings : ApplicationSettingsBase
    {
    }

    /// <summary>
    /// An empty type that serves only as the registration key.
    /// </summary>
    public class InfrastructureSample
    {
    }

    [Collection("Static state")]
    public class InfrastructureTests
    {
        [Fact]
        public void ContainerResolvesByTypeAndNameUnregistersAndResolvesObjectsOfAConfigurationFile()
        {
            var container = DependencyInjectionContainer.Instance;
            var byType = new InfrastructureSample();
            var byName = new InfrastructureSample();
            container.RegisterInstance(byType);
            container.RegisterInstance(byName, "named");
            Assert.Same(byType, container.Resolve<InfrastructureSample>());
            Assert.Same(byName, container.Resolve<InfrastructureSample>("named"));
            // Returns true when an entry was removed.
            Assert.True(container.Unregister<InfrastructureSample>("named"));
            Assert.Throws<InstanceTypeNotRegisteredException>(() => container.Resolve<InfrastructureSample>("named"));
            // This drops the test's own registrations, yet "ConfiguredSample" still resolves
            // because it comes from the configured context.
            container.UnregisterAll();
            Assert.Throws<InstanceTypeNotRegisteredException>(() => container.Resolve<InfrastructureSample>());
            Assert.IsType<InfrastructureSample>(container.Resolve<InfrastructureSample>("ConfiguredSample"));

            string dir = NewFolder();
            try
            {
                // A fresh id on each run, since the container is one instance for the whole test
                // run.
                string id = "InfrastructureTests." + Guid.NewGuid();
                string file = Path.Combine(dir, "objects.xml");
                // The type is assembly-qualified so the container can find it in the test
                // assembly.
                File.WriteAllText(file, "<objects><object id='" + id + "' type='" + typeof(InfrastructureSample).AssemblyQualifiedName + "'/></objects>");
                container.RegisterConfiguration(file);

                Assert.IsType<InfrastructureSample>(container.Resolve<InfrastructureSample>(id));
                Assert.Contains(id, container.RegisteredNames);
                // A name the configuration defines is kept from own registrations.
                Assert.Throws<ArgumentException>(() => container.RegisterInstance(new object(), id));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ConfigurationIsReadFromTheDllConfigAndTheApplicationSettings()
        {
            var settings = new InfrastructureSettings();
            // Cleared first, so only LoadConfig can bring back 5.
            settings["Count"] = 0;
            ConfigHelper.LoadConfig(ConfigHelper.SettingsType.application, settings);
            Assert.Equal(5, settings.Count);

            // The whole string is compared, trailing comma included.
            Assert.Equal("Product Name=Tool,Version=1.2,", ConfigHelper.GetBuildString());
            Assert.True(ConfigHelper.GetBooleanSetting("IXVIVEL.Tools.Properties.Settings", "Settings Tab.Prefer FIR filtering by default", false));
            Assert.False(ConfigHelper.GetBooleanSetting("IXVIVEL.Tools.Properties.Settings", "Settings Tab.Rename link", false));
            // A missing section gives the default passed in.
            Assert.False(ConfigHelper.GetBooleanSetting("IXVIVEL.Tools.Properties.Missing", "Settings Tab.Rename link", false));

            OptionHelper options = OptionHelper.Instance;
            Assert.True(options.Settings_FIRDefault);
            Assert.False(options.Settings_RenameLink);
            Assert.False(options.Settings_UpdateParameterNames);
            Assert.Equal("Filter", options.Settings_ColumnHeaderLeftMouseClick);
        }

        [Fact]
        public void TheNullLicenseManagerAuthorises()
        {
            ILicenseManager manager = LicenseManagerFactory.Create();
            // A null argument is accepted.
            manager.BeginInitializeLicensing(null);
            // Even default(Modules) is authorised.
            Assert.True(manager.RequestLicense().IsProductAuthorized(default(Modules)));
        }

        [Fact]
        public void MessageStoreGivesTextsByKeyAndCultureAndAKeyInTwoManagersThrows()
        {
            string dir = NewFolder();
            try
            {
                WriteResources(dir, "First", "00000042", "Hello");
                // The file-based manager falls back from fr-FR to this "fr" file.
                WriteResources(dir, "First.fr", "00000042", "Bonjour");
                WriteResources(dir, "Second", "Shared", "a");
                WriteResources(dir, "Third", "Shared", "b");
                var store = new MessageStore();
                foreach (string name in new[] { "First", "Second", "Third" })
                    store.AddResourceManager(ResourceManager.CreateFileBasedResourceManager(name, dir, null));

                // The int id 42 is padded to the eight-digit key "00000042".
                Assert.Equal("Bonjour", store.GetMessage(42, new CultureInfo("fr-FR")));
                Assert.Equal("Hello", store.GetMessage("00000042", CultureInfo.InvariantCulture));
                var ex = Assert.Throws<DuplicateKeyException>(() => store.GetMessage("Shared", CultureInfo.InvariantCulture));
                // "iv" is the name the invariant culture gives here.
                Assert.Equal("The key 'Shared' is held by both message stores 'Second' and 'Third' for the culture 'iv'.", ex.Message);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void MissingEntriesAndBadArgumentsAreRejected()
        {
            var container = DependencyInjectionContainer.Instance;
            // An empty string is reported as ArgumentNullException, not as ArgumentException.
            Assert.Throws<ArgumentNullException>(() => container.RegisterConfiguration(""));
            Assert.Throws<ArgumentNullException>(() => container.Resolve<InfrastructureSample>(""));
            container.RegisterInstance(new InfrastructureSample(), "twice");
            Assert.Throws<ArgumentException>(() => container.RegisterInstance(new InfrastructureSample(), "twice"));
            // Removed again because the container is shared with the other tests of the
            // collection.
            Assert.True(container.Unregister<InfrastructureSample>("twice"));

            // A plain Exception whose message names the section after the settings type's full
            // name.
            var e = Assert.Throws<Exception>(() => ConfigHelper.LoadConfig(ConfigHelper.SettingsType.application, new UnconfiguredSettings()));
            Assert.StartsWith("Could not find section applicationSettings/IXVIVEL.Tests.UnconfiguredSettings", e.Message);

            // A store with no resource managers finds no key.
            Assert.Throws<KeyNotFoundException>(() => new MessageStore().GetMessage(1));
        }

        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static void WriteResources(string dir, string name, string key, string text)
        {
            // ResourceWriter writes the file when it is disposed.
            using (var writer = new ResourceWriter(Path.Combine(dir, name + ".resources")))
                writer.AddResource(key, text);
        }
    }
}
