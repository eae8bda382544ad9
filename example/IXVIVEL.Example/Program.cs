using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
using IXVIVEL.BaseApplicationFramework;
using IXVIVEL.CmdMLApi;
using IXVIVEL.CmdMLController;
using IXVIVEL.DependencyInjection;
using IXVIVEL.ExceptionHandling;
using IXVIVEL.Logging;
using IXVIVEL.Messages;
using IXVIVEL.StandardApplicationFramework;
using IXVIVEL.XidML;
using IXVIVEL.XidML.Builder;
using IXVIVEL.XidML.Instrumentation;
using IXVIVEL.XidML.Utilities;

namespace IXVIVEL.Example
{
    /// <summary>
    /// An application built on the standard application framework: it registers what the
    /// Bootstrapper resolves, runs the shell and shuts down. Its MsgML log is written to
    /// IXVIVEL.Example/MsgML/IXVIVEL.Example_MsgML.xml beside the executable.
    /// </summary>
    public static class Program
    {
        private const string ApplicationName = "IXVIVEL.Example";

        public static int Main(string[] args)
        {
            Assembly assembly = typeof(Program).Assembly;
            string applicationPath = Path.GetDirectoryName(assembly.Location);

            MessageStore store = new MessageStore();
            store.AddResourceManager(new ResourceManager("IXVIVEL.Example.Messages", assembly));
            IMessageIdToLevelMap map = new XmlDefinedMessageIdToLevelMap(assembly, "IXVIVEL.Example.MessageLevels.xml");

            DependencyInjectionContainer.Instance.RegisterInstance(new UnhandledExceptionHandler(), "UnHandledExceptionHandler");
            DependencyInjectionContainer.Instance.RegisterInstance<ICmdMLLogicController>(new CmdMLLogicController(applicationPath, ApplicationName), "ApplicationCmdMLLogicController");
            DependencyInjectionContainer.Instance.RegisterInstance<IMessageLogger>(new StandardLoggerAdapter(ApplicationName, applicationPath, store, map), "Logger");

            ExampleBootstrapper bootstrapper = new ExampleBootstrapper();
            bootstrapper.Run(args);
            return bootstrapper.Shutdown();
        }
    }

    /// <summary>
    /// Takes its collaborators from the container and builds its shell with ExampleUIBuilder.
    /// </summary>
    public class ExampleBootstrapper : Bootstrapper
    {
        public ExampleBootstrapper()
        {
            AssignUIBuilder = new ExampleUIBuilder();
        }
    }

    public class ExampleUIBuilder : UIBuilder
    {
        public override IShell CreateShell()
        {
            return new ExampleShell();
        }
    }

    /// <summary>
    /// Logs each CmdML option (message 1) and prints it. When the Task option names an XdefML
    /// file, instantiates it and writes the XidML file beside it.
    /// </summary>
    public class ExampleShell : IShell
    {
        private const int OptionMessageId = 1;

        public void Run()
        {
            ICmdML cmdML = DependencyInjectionContainer.Instance.Resolve<ICmdML>();
            IMessageLogger logger = DependencyInjectionContainer.Instance.Resolve<IMessageLogger>();

            foreach (KeyValuePair<string, string> option in cmdML.GetOptions())
            {
                logger.Log(OptionMessageId, new object[] { option.Key, option.Value });
                Console.WriteLine(option.Key + " = " + option.Value);
            }

            string task;
            if (cmdML.GetOptions().TryGetValue("Task", out task) && task.EndsWith(".xdefml", StringComparison.OrdinalIgnoreCase))
            {
                IXidMLFile file = XidmlUtilitiesFactory.Instance.XidmlInstantiatorUtility.InstantiateFile(task, true, true);
                new XidMLFileWriterFactory().Create().WriteFile(file, Path.ChangeExtension(task, ".xidml"));
                IInstrument instrument = file.Instruments[0];
                Console.WriteLine(instrument.Name + ": " + file.Parameters.Count + " parameters, " + instrument.Channels.Count + " channels, "
                    + file.Links.Count + " links, " + file.Packages.Count + " packages");
            }
        }
    }
}
