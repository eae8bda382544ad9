using System;
using System.Threading;
using System.Windows.Forms;
using System.Security.Permissions;

namespace IXVIVEL.ExceptionHandling
{
	#region UnhandledExceptionHandler Class
	/// <summary>
	/// Constructing an instance subscribes it to Application.ThreadException and
	/// AppDomain.UnhandledException; each further instance adds another subscription.
	/// </summary>
	public class UnhandledExceptionHandler
	{
		private IACRAExceptionHandler mExceptionHandler;

		public event GracefulShutdownEventHandler GracefulShutdownEvent;

		/// <summary>
		/// The constructor for the Unhandled Exception Handler
		/// </summary>
		/// <param name="handler"></param>
		public UnhandledExceptionHandler(IACRAExceptionHandler handler)
		{
			this.mExceptionHandler = handler;
			this.InitializeExceptionEventHandlers();
		}

		/// <summary>
		/// The constructor for the Unhandled Exception Handler for the use by
		/// non-IXVIVEL applications
		/// </summary>
		[UIPermission(SecurityAction.Demand, Window = UIPermissionWindow.AllWindows)]
		public UnhandledExceptionHandler()
		{
			this.mExceptionHandler = new DefaultIXVIVELExceptionHandler();
			this.InitializeExceptionEventHandlers();
		}

		private void ThreadExceptionFunction(object sender, ThreadExceptionEventArgs e)
		{
			// Make sure the exception is an IXVIVEL exception or wrap it in one.
			IXVIVELException ex = DetermineExceptionType(e.Exception);

			// Call the appropriate handler.
			this.CallExceptionHandler(ex);
		}


		private static void WPFRethrower(IXVIVELException e)
		{
			throw e;
		}

		private void UnhandledExceptionFunction(object sender, UnhandledExceptionEventArgs args)
		{
			// Make sure the exception is an IXVIVEL exception or wrap it in one.
			IXVIVELException ex = DetermineExceptionType(((Exception)(args.ExceptionObject)));

			this.CallExceptionHandler(ex);
		}

		private void OnGracefulShutdown(IXVIVELException e)
		{
			GracefulShutdownEventHandler handler = this.GracefulShutdownEvent;
			if (handler != null)
			{
				GracefulShutdownEventArgs args = new GracefulShutdownEventArgs();
				args.Exception = e;
				handler(this, args);
			}
		}

		/// <summary>
		/// Raises the graceful shutdown event and invokes the exception handler.
		/// </summary>
		/// <param name="e"></param>
		protected void CallExceptionHandler(IXVIVELException e)
		{
			// Subscribers run first, because the default handler's dialog ends the application
			// when it closes.
			this.OnGracefulShutdown(e);
			this.mExceptionHandler.HandleException(e);
		}

		/// <summary>
		/// The argument must not be null, since its Message is read. Example: an IOException with
		/// message "disk full" becomes a wrapper whose message is the wrapped prefix plus "disk
		/// full" and whose InnerException is that IOException.
		/// </summary>
		protected static IXVIVELException DetermineExceptionType(Exception unhandledException)
		{
			// Is the exception already a concatenated exception? If so, just carry on.
			if (unhandledException is IXVIVELException)
			{
				return (IXVIVELException)unhandledException;
			}
			// If IXVIVEL isn't the wrapper on exception, then create an IXVIVEL exception and return it.
			else
			{
				IXVIVELException ex = new IXVIVELException(Properties.Resources.strIXVIVELWrapped + unhandledException.Message, unhandledException);
				return ex;
			}
		}

		/// <summary>
		/// Must run before the application creates its first window, because
		/// SetUnhandledExceptionMode throws InvalidOperationException after that.
		/// </summary>
		protected virtual void InitializeExceptionEventHandlers()
		{
			// Add the event handler for handling UI thread exceptions to the event.
			Application.ThreadException += new ThreadExceptionEventHandler(this.ThreadExceptionFunction);

			// Route UI thread exceptions to the ThreadException handler.
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

			// Add the event handler for handling non-UI thread exceptions to the event.
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(this.UnhandledExceptionFunction);
		}
	}
	#endregion
}
