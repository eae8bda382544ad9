/*
 * Shows an unhandled exception's details in a read-only text box and ends the application when
 * dismissed. The caller fills ErrorDisplay, TitleLabel and LabelMessage before ShowDialog. The
 * details button switches the window between two fixed heights, and saving writes the text to a
 * chosen file and then closes. Any close runs FormClosed, which exits the message loop.
 */
using System;
using System.Windows.Forms;

namespace IXVIVEL.ExceptionHandling
{
	public partial class UnhandledExceptionHandlerForm : Form
	{
		/// <summary>
		/// Starts false, so the first click expands the window to 442.
		/// </summary>
		private bool IsErrorDisplyVisible = false;
		private const int CollapseErrorDisplay = 261;
		private const int ExpandErrorDisplay = 442;

		public UnhandledExceptionHandlerForm()
		{
			this.InitializeComponent();
		}


		#region Public Properties

		public TextBox ErrorDisplay
		{
			get { return this.errorDisplay; }
		}

		public Label TitleLabel
		{
			get { return this.titleLabel; }
		}

		public Label LabelMessage
		{
			get { return this.labelMessage; }
		}

		#endregion

		private void ShowReportBtn_Click(object sender, EventArgs e)
		{
			if (this.IsErrorDisplyVisible)
			{
				this.Height = UnhandledExceptionHandlerForm.CollapseErrorDisplay;
                this.ShowReportBtn.Text = Properties.Resources.btnShowDetails;
				this.IsErrorDisplyVisible = false;
			}
			else
			{
				this.Height = UnhandledExceptionHandlerForm.ExpandErrorDisplay;
                this.ShowReportBtn.Text = Properties.Resources.btnHideDetails;
				this.IsErrorDisplyVisible = true;
			}
		}

		private void SendErrRptBtn_Click(object sender, EventArgs e)
		{
			if (this.saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				// Passing false overwrites an existing file instead of appending to it.
				using (System.IO.TextWriter errorReport = new System.IO.StreamWriter(this.saveFileDialog.FileName, false))
				{
					errorReport.WriteLine(this.errorDisplay.Text);
				}

				this.Close();
			}
		}

		private void DontSendReportBtn_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void UnhandledExceptionHandlerForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			Application.Exit();
		}
	}
}
