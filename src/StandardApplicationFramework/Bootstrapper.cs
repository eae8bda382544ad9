using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;



// **Bootstrapper** :Responsible for bootstrapping the application. Initializes logging and
// exception handling. Once initialized, it creates, initializes the shell **Builder** and 
// invokes it. The result is a compostion type and inheritance pattern with two base
// classes providing the underlying glue rather than forcing the developer to follow
// an end to end custom implmentation approach.
// 
// At a miniumum, the developer would provide most common:
// 
// 1.  CmdMLCommandLine derived from CmdMLLogicController.
// 2.  CmdMLCommandLine derived from CmdMLLogicController
//     based on a highly customized CmdML XSD and CmdMLSchemaLogicController
// 2.  A resource derived from MessagesResourceManagerCollection containing resource
//     strings used in a userial interface
// 3.  A visual application framework for the application specific type of UI interface.
//     - StandardConsoleBuilder (we provide this)
//     - StandardFormBuilder (we provide this)
//         - StandardShell (We provide this)
//     - An application builder (based on BootStrapper, working with a given type of
//       shell)
// 4.  The application itself which usually is very thin and references
//     substatial logic contained elsewhere, tests are a good example, for retrieving
//     stored testing knowledge.
// 5.  "Logic" library supporting the application being built

namespace IXVIVEL.StandardApplicationFramework
{    
    /// <summary>
    /// The BootStrapper is the core application launcher. It must be inherited
    /// based on the visual interface 
    /// </summary>       
    public abstract class Bootstrapper : IStandardFrameworkBootstrapper, BaseApplicationFramework.IBootstrapper
    {
        #region Fields       

        /// <summary>
        /// The UIBuilder used to create the shell.
        /// </summary>
        BaseApplicationFramework.IUIBuilder UIBuilder;

        /// <summary>
        /// The standard CmdML logic controller.
        /// </summary>
        protected CmdMLController.ICmdMLLogicController m_CmdMLController;

        /// <summary>
        /// An IShell interface.
        /// </summary>
        protected BaseApplicationFramework.IShell Shell;

        /// <summary>
        /// An UnhandledExceptionHandler 
        /// </summary>
        protected ExceptionHandling.UnhandledExceptionHandler UnhandledExceptionHandler;

        #endregion

        #region Constructors       

        /// <summary>
        /// The default constructor.
        /// </summary>
        protected Bootstrapper()
        {
            // Grab public (e.g. can be substituted if warranted) members.
            UnhandledExceptionHandler = DependencyInjection.DependencyInjectionContainer.Instance.Resolve<ExceptionHandling.UnhandledExceptionHandler>("UnHandledExceptionHandler");

            // Both the controller and the exception handler are looked up by name, so the
            // container must already hold registrations under these exact keys before any derived
            // bootstrapper is constructed.
            m_CmdMLController = DependencyInjection.DependencyInjectionContainer.Instance.Resolve<CmdMLController.ICmdMLLogicController>("ApplicationCmdMLLogicController");         

            // The logger is resolved and then registered again as the IMessageLogger instance, so
            // later unnamed Resolve calls, including the one in Shutdown, get this same object.
            CreateAndRegisterLogger();
        }

        protected Bootstrapper(BootstrapperArguments bootstrapperArguments)
        {
            // All three checks report the same parameter name, so the message alone does not say
            // which member was null; only the logger is optional.
            if ( bootstrapperArguments == null ) throw new ArgumentNullException("bootstrapperArguments");
            if ( bootstrapperArguments.CmdMLController == null ) throw new ArgumentNullException("bootstrapperArguments");
            if ( bootstrapperArguments.ExceptionHandler == null ) throw new ArgumentNullException("bootstrapperArguments");
                      
            m_CmdMLController = bootstrapperArguments.CmdMLController;
            UnhandledExceptionHandler = bootstrapperArguments.ExceptionHandler;

            // With no logger supplied, nothing is registered here, and Shutdown then disposes only
            // whatever IMessageLogger the container already holds, if any.
            if ( bootstrapperArguments.Logger != null )
            {
                DependencyInjection.DependencyInjectionContainer.Instance.RegisterInstance<Logging.IMessageLogger>(bootstrapperArguments.Logger);
            }
        }

    

        #endregion

        #region Virtual Methods




        /// <summary>
        /// Override; invoked prior to initializing the dependancy injection 
        /// container
        /// </summary>
        public virtual void ConfigureDependencyInjectionContainer() { }

        #endregion

        #region Methods
        /// <summary>
        /// Creates an ILogger logger and registers it in the dependency
        /// injection container.
        /// </summary>
        private void CreateAndRegisterLogger()
        {
            Logging.IMessageLogger logger = CreateStandardLogger();

            DependencyInjection.DependencyInjectionContainer.Instance.RegisterInstance<Logging.IMessageLogger>(logger);
        }

        #endregion

        #region BaseApplicationFramework::IBootstrapper Implementation
        /// <summary>
        /// A reference to a UIBuilder interface.
        /// </summary>
        public BaseApplicationFramework.IUIBuilder AssignUIBuilder
        {
            get
            {
                // Null until a derived class or caller assigns a builder; Run uses this value
                // without checking it.
                return UIBuilder;
            }

            set
            {
                // Null is rejected here so that a builder, once assigned, can never be cleared
                // back to null.
                if ( value == null ) throw new ArgumentNullException("value");

                UIBuilder = value;
            }
        }

        #endregion

        #region IBootstrapper Implementation
        /// <summary>
        /// Responsible for running the UIBuilder; which returns a
        /// IShell associated with the UI produced by the builder.
        /// 
        /// Note that when developing the application which uses the bootstrapper, 
        /// following this model will allow the developer the ability to test
        /// the bootstrapper after derivation.
        /// </summary>
        public void Run(String[] args)
        {
            // With null args no parsing happens and CmdMLFile keeps its earlier value, which is
            // null on a first run, and that value is still registered below.
            if ( args != null )
            {
                // Set the command line arguments.
                CmdMLFile = ParseCommandLineArguments(args);                
            }

            // Register the CmdMLApi as an instance
            DependencyInjection.DependencyInjectionContainer.Instance.RegisterInstance<CmdMLApi.ICmdML>(CmdMLFile);

            // Create the shell.
            Shell = UIBuilder.CreateShell();

            // Run the application.
            Shell.Run();
        }        

        #endregion

        #region Virtual methods

        /// <summary>
        /// Response for creating a standard logger.
        /// </summary>
        private static Logging.IMessageLogger CreateStandardLogger()
        {
            Logging.IMessageLogger logger = DependencyInjection.DependencyInjectionContainer.Instance.Resolve<IXVIVEL.Logging.IMessageLogger>("Logger");

            return logger;
        }

        /// <summary>
        /// Overridable; responsible for parsing the command line arguments.
        /// The results of the parse are stored in CmdMLFile.
        /// </summary>        
        protected virtual CmdMLApi.ICmdML ParseCommandLineArguments(string[] args)
        {
            // Derived classes may override this to change parsing; whatever it returns becomes
            // CmdMLFile and is registered in the container.
            return m_CmdMLController.GetCmdML(args);
        }        

        #endregion

        #region Command Line Methods
        /// <summary>
        /// Access helper to allow adding arguments.
        /// </summary>        
        public void AddCmdMLCommandLineArgumentSettings(CmdMLController.ICommandArgumentSettings commandArguments)
        {
            // Settings must be added before Run, because Run is where the controller parses the
            // arguments.
            if ( commandArguments == null ) throw new ArgumentNullException("commandArguments");

            m_CmdMLController.AddCommandArgumentSettings(commandArguments);
        }
        #endregion

        #region Properties

        /// <summary>
        /// A reference to the parsed CmdML command line.
        /// </summary>
        public CmdMLApi.ICmdML CmdMLFile { get; private set; }

        #endregion

        #region Methods
        /// <summary>
        /// Responsible for disposing the logger and unregistering all
        /// instances from the container.
        /// </summary>
        public virtual int Shutdown()
        {
            // Dispose of logger
            if ( DependencyInjection.DependencyInjectionContainer.Instance.IsRegistered<Logging.IMessageLogger>() )
            {
                // The registered logger is cast to IDisposable without a check, so any
                // IMessageLogger registered in the container must also implement IDisposable, or
                // this cast throws.
                Logging.IMessageLogger logger = DependencyInjection.DependencyInjectionContainer.Instance.Resolve<Logging.IMessageLogger>();
                ((IDisposable)logger).Dispose();
            }

            // Unregister all instances from the container.
            DependencyInjection.DependencyInjectionContainer.Instance.UnregisterAll();
            // Always returns 0, and this happens only after the whole container has been cleared,
            // so nothing resolved earlier can be resolved again afterwards.
            return 0;
        }
        #endregion       
    }
    /// <summary>
    /// Used with the argument-taking constructor: CmdMLController and ExceptionHandler are
    /// required, and Logger may be left null.
    /// </summary>
    public class BootstrapperArguments
    {
        #region Properties

        public CmdMLController.ICmdMLLogicController CmdMLController { get; set; }

        public Logging.IMessageLogger Logger { get; set; }

        public ExceptionHandling.UnhandledExceptionHandler ExceptionHandler { get; set; }

        #endregion
    }
}
