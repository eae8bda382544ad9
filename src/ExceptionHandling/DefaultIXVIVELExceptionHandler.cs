using System;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using IXVIVEL.Diagnostics;
using IXVIVEL.ExceptionHandling.Properties;

namespace IXVIVEL.ExceptionHandling
{
	#region DefaultIXVIVELExceptionHandler Class

	/// <summary>
	/// Provide Default implementation to handle unhandled exceptions, this class
	/// can be used by non-IXVIVEL application to trap exceptions.
	/// </summary>
	internal class DefaultIXVIVELExceptionHandler : IACRAExceptionHandler
	{
		#region Public Method
		/// <summary>
		/// Method to show the details of the IXVIVEL exception in the unhandled
		/// exception dialog.
		/// </summary>
		/// <param name="exception"></param>
		public void HandleException(IXVIVELException exception)
		{
			// Blocks until the modal dialog closes; closing it also calls Application.Exit.
			ShowUnhandledExceptionDlg(exception);
		}
		#endregion

		#region Private Methods
		private static void ShowUnhandledExceptionDlg(IXVIVELException e)
		{
			UnhandledExceptionHandlerForm form = new UnhandledExceptionHandlerForm();
			
			try
			{
				string appDomainName = e.EnvironmentSnapshot.ApplicationDomainName;
				form.Text = appDomainName;
				// The designer texts act as format strings with the domain name as {0}; a stray
				// brace in them makes string.Format throw.
				form.TitleLabel.Text = string.Format(form.TitleLabel.Text, appDomainName);
				form.LabelMessage.Text = string.Format(form.LabelMessage.Text, appDomainName);
				string errorNumber = null;
				// Zero means no error number was set and is shown as the not-applicable text.
				if (e.ErrorNumber == 0)
					errorNumber = Resources.NotApplicable;
				else
					errorNumber = e.ErrorNumber.ToString();

				WriteThisOutToErrorDisplay(form, Resources.strDateAndTime, e.EnvironmentSnapshot.Date.ToString());
				WriteThisOutToErrorDisplay(form, Resources.strMachineName, e.EnvironmentSnapshot.MachineName);
				WriteThisOutToErrorDisplay(form, Resources.strErrorNumber, errorNumber);

				// Try to decipher the real exception if it is a wrapped exception.
				if (e.InnerException != null )
				{
					StringBuilder sbHistory = new StringBuilder();
					StringBuilder sbStackTrace = new StringBuilder();
					sbHistory.AppendLine(e.GetType().ToString());
					sbStackTrace.AppendLine(e.StackTrace);

					Exception subEx = e.InnerException;
					Exception realEx = e;
					if( subEx != null )
						realEx = subEx;

					// Chip away at the inner exceptions until we hit bottom. Record our trip in the stringbuilder variables.
					while (subEx != null)
					{
						// Each inner type is prepended, so the innermost type comes first.
						// Example: a wrapper around an IOException around a SocketException lists
						// SocketException, IOException, then the wrapper type.
						sbHistory.Insert(0, Environment.NewLine);
						sbHistory.Insert(0, subEx.GetType().ToString());
						sbStackTrace.Insert(0, subEx.StackTrace);

						if( subEx.InnerException != null )
							realEx = subEx.InnerException;

						subEx = subEx.InnerException;
					}

					// Now fill in the screen.
					WriteThisOutToErrorDisplay(form, Resources.strTypeHistory, sbHistory.ToString());
					// realEx ends as the innermost exception, so type, source and message describe
					// the root cause rather than the wrapper.
					WriteThisOutToErrorDisplay(form, Resources.strType, realEx.GetType().ToString());
					WriteThisOutToErrorDisplay(form, Resources.strStackTrace, sbStackTrace.ToString());
					WriteThisOutToErrorDisplay(form, Resources.strSource, realEx.Source);
					WriteThisOutToErrorDisplay(form, Resources.strErrorMsg, realEx.Message);
				}
				else
				{
					// Just fill in on the exception passed.
					WriteThisOutToErrorDisplay(form, Resources.strType, e.GetType().ToString());
					WriteThisOutToErrorDisplay(form, Resources.strStackTrace, e.StackTrace);
					WriteThisOutToErrorDisplay(form, Resources.strSource, e.Source);
					WriteThisOutToErrorDisplay(form, Resources.strErrorMsg, e.Message);
				}

				WriteThisOutToErrorDisplay(form, Resources.strApplicationDomainName, e.EnvironmentSnapshot.ApplicationDomainName);
				WriteThisOutToErrorDisplay(form, Resources.strThreadId, e.EnvironmentSnapshot.ThreadId);
				WriteThisOutToErrorDisplay(form, Resources.strThreadUser, e.EnvironmentSnapshot.ThreadUser);
				WriteThisOutToErrorDisplay(form, Resources.strCallStack, e.EnvironmentSnapshot.CallStack);

				// dump the entire raw exception
				WriteThisOutToErrorDisplay(form, Resources.strRawException, e.ToString());

				form.ShowDialog();
			}
			finally
			{
				// Runs even if building the report throws, so the form is always disposed.
				form.Dispose();
			}
		}

		private static void WriteThisOutToErrorDisplay(UnhandledExceptionHandlerForm exDlgForm, string Heading, string Message)
		{
			StringBuilder buf = new StringBuilder();

			buf.AppendLine(Heading);
			// Each section is the heading, a 16-character '=' underline, the text and a blank
			// line; a null text gives an empty section.
			buf.Append('=', 16);
			buf.AppendLine();
			buf.AppendLine(Message); 
			buf.AppendLine();

			exDlgForm.ErrorDisplay.AppendText(buf.ToString());
		}
		#endregion
	}
	#endregion
}
