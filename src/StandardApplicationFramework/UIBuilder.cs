using System.Linq;
using System.Diagnostics.CodeAnalysis;



namespace IXVIVEL.StandardApplicationFramework
{
    /// <summary>
    /// UIBuilder, responsible for creating shell(s) given a session
    /// session. A session may expose, for example, console, and emacs,
    /// based on runtime controls.
    /// </summary>
    public abstract class UIBuilder : BaseApplicationFramework.IUIBuilder
    {        
        /// <summary>
        /// Derived classes supply the concrete shell; Bootstrapper.Run calls CreateShell once and
        /// then runs whatever it returns.
        /// </summary>
        protected UIBuilder()
        {}

        #region IUIBuilder Members

        /// <summary>
        /// Responsible for creating a Shell.
        /// Derived classes should return any shell instance
        /// derived from IShell or construct a derived class.
        /// Note that a flavor of IShell may be a session. 
        /// for example, supporting multiple views. For example,
        /// in One interface, the ShellStart () may write the command prompt,
        /// in another it may be a 'pull'.
        /// </summary>
        public abstract BaseApplicationFramework.IShell CreateShell();

        #endregion
    }
}
