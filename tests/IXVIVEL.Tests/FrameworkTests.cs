using System;
using System.IO;
using System.Resources;
using System.Xml.Linq;
using IXVIVEL.BaseApplicationFramework;
using IXVIVEL.CmdMLApi;
using IXVIVEL.CmdMLController;
using IXVIVEL.DependencyInjection;
using IXVIVEL.ExceptionHandling;
using IXVIVEL.Logging;
using IXVIVEL.Messages;
using IXVIVEL.StandardApplicationFramework;
using Xunit;

namespace IXVIVEL.Tests
{
    // The container is a singleton and StandardLogger is static: every test class that uses either
    // belongs in this collection.
    [Collection("Static state")]
    public class FrameworkTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder, so the resource and MsgML files of one test
        /// never meet those of another.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public FrameworkTests()
        {
            Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// The container and StandardLogger outlive the test instance, so both are reset here. The
        /// folder is deleted last, after the logger that writes into it is disposed.
        /// </summary>
        public void Dispose()
        {
            DependencyInjectionContainer.Instance.UnregisterAll();
            StandardLogger.Dispose();
            Directory.Delete(dir, true);
        }

        // Subscribes to no application events, so no exception dialog can come from other tests.
        private class QuietHandler : UnhandledExceptionHandler
        {
            protected override void InitializeExceptionEventHandlers() { }
        }

        private class Shell : IShell
        {
            public int Runs;
            public ICmdML CmdML;

            public void Run()
            {
                Runs++;
                CmdML = DependencyInjectionContainer.Instance.Resolve<ICmdML>();
            }
        }

        private class Builder : UIBuilder
        {
            public readonly Shell Shell = new Shell();

            /// <summary>
            /// Always hands back the same Shell, so the test can read how often it ran and what it
            /// resolved.
            /// </summary>
            public override IShell CreateShell() => Shell;
        }

        private class TestBootstrapper : Bootstrapper
        {
            public TestBootstrapper() { }

            public TestBootstrapper(BootstrapperArguments arguments) : base(arguments) { }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void BootstrapperRunsTheShellOnceWithTheParsedCmdMLAndShutdownClearsAll(bool fromContainer)
        {
            var container = DependencyInjectionContainer.Instance;
            var controller = new CmdMLLogicController(dir, "Tool");
            var handler = new QuietHandler();
            IMessageLogger logger = Adapter();
            TestBootstrapper bootstrapper;
            if (fromContainer)
            {
                // The parameterless constructor takes its parts from the container under these
                // names.
                container.RegisterInstance<UnhandledExceptionHandler>(handler, "UnHandledExceptionHandler");
                container.RegisterInstance<ICmdMLLogicController>(controller, "ApplicationCmdMLLogicController");
                container.RegisterInstance(logger, "Logger");
                bootstrapper = new TestBootstrapper();
            }
            else
            {
                // Arguments without a CmdML controller are rejected.
                Assert.Throws<ArgumentNullException>(() => new TestBootstrapper(new BootstrapperArguments { ExceptionHandler = handler, Logger = logger }));
                bootstrapper = new TestBootstrapper(new BootstrapperArguments { CmdMLController = controller, ExceptionHandler = handler, Logger = logger });
            }
            var builder = new Builder();
            bootstrapper.AssignUIBuilder = builder;
            // In both branches the logger can be resolved by type once the bootstrapper exists.
            Assert.Same(logger, container.Resolve<IMessageLogger>());

            // "-V:L" and "-T:task.xml" parse to Verbosity "Low" and Task "task.xml".
            bootstrapper.Run(new[] { "-V:L", "-T:task.xml" });

            Assert.Equal(1, builder.Shell.Runs);
            // The shell resolves the very ICmdML the bootstrapper parsed, so that object is
            // registered before the shell runs.
            Assert.Same(bootstrapper.CmdMLFile, builder.Shell.CmdML);
            Assert.Equal("Low", builder.Shell.CmdML.GetOptionValue("Verbosity"));
            Assert.Equal("task.xml", builder.Shell.CmdML.GetOptionValue("Task"));

            // Shutdown returns 0, clears the logger's maximum level and removes the CmdML, the
            // logger and the controller from the container.
            Assert.Equal(0, bootstrapper.Shutdown());
            Assert.Null(logger.MaximumLevel);
            Assert.False(container.IsRegistered<ICmdML>());
            Assert.False(container.IsRegistered<IMessageLogger>());
            Assert.False(container.IsRegistered<ICmdMLLogicController>("ApplicationCmdMLLogicController"));
        }

        [Fact]
        public void StandardLoggerAdapterLogsTheStoreTextToMsgMLAndControlsTheControllableListener()
        {
            var logger = Adapter();
            logger.StartControlledLog("run");
            logger.Log(1, new object[] { "x" });
            logger.Log(99);

            // Both calls are kept in the controlled log, including the one with the unknown id 99.
            Assert.Equal(2, logger.ControlledLogsSnapShot()["run"].Count);
            logger.Dispose();

            // An id the store does not hold is reported as the logging failure 100005.
            string text = File.ReadAllText(Path.Combine(dir, "App", "MsgML", "App_MsgML.xml"));
            Assert.Contains("<Text>Text one x</Text>", text);
            Assert.Contains("<Msg number=\"100005\">", text);
        }

        /// <summary>
        /// Writes one resource entry, key "00000001" mapped to Information, and returns an adapter
        /// that logs as "App" into the test folder.
        /// </summary>
        private StandardLoggerAdapter Adapter()
        {
            string resources = Path.Combine(dir, "Resources");
            Directory.CreateDirectory(resources);
            using (var writer = new ResourceWriter(Path.Combine(resources, "Messages.resources")))
            {
                // Id 1 finds this eight-digit key, so Log(1, "x") gives "Text one x".
                writer.AddResource("00000001", "Text one {0}");
            }
            var store = new MessageStore();
            store.AddResourceManager(ResourceManager.CreateFileBasedResourceManager("Messages", resources, null));
            var map = new XmlDefinedMessageIdToLevelMap(XDocument.Parse(
                "<Levels><MessageLevel MessageCode='00000001'>" + Level.Information.Value + "</MessageLevel></Levels>"));
            return new StandardLoggerAdapter("App", dir, store, map);
        }
    }
}
