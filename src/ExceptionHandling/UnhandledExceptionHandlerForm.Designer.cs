namespace IXVIVEL.ExceptionHandling
{
	partial class UnhandledExceptionHandlerForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UnhandledExceptionHandlerForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.titleLabel = new System.Windows.Forms.Label();
            this.SendErrRptBtn = new System.Windows.Forms.Button();
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelCaption = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.errorDisplay = new System.Windows.Forms.TextBox();
            this.DontSendReportBtn = new System.Windows.Forms.Button();
            this.ShowReportBtn = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.titleLabel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.AutoEllipsis = true;
            this.titleLabel.Name = "titleLabel";
            // 
            // SendErrRptBtn
            // 
            resources.ApplyResources(this.SendErrRptBtn, "SendErrRptBtn");
            this.SendErrRptBtn.Name = "SendErrRptBtn";
            this.SendErrRptBtn.UseVisualStyleBackColor = true;
            this.SendErrRptBtn.Click += new System.EventHandler(this.SendErrRptBtn_Click);
            // 
            // labelMessage
            // 
            resources.ApplyResources(this.labelMessage, "labelMessage");
            this.labelMessage.AutoEllipsis = true;
            this.labelMessage.Name = "labelMessage";
            // 
            // labelCaption
            // 
            resources.ApplyResources(this.labelCaption, "labelCaption");
            this.labelCaption.Name = "labelCaption";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.AutoEllipsis = true;
            this.label1.Name = "label1";
            // 
            // errorDisplay
            // 
            resources.ApplyResources(this.errorDisplay, "errorDisplay");
            this.errorDisplay.Name = "errorDisplay";
            this.errorDisplay.ReadOnly = true;
            // 
            // DontSendReportBtn
            // 
            resources.ApplyResources(this.DontSendReportBtn, "DontSendReportBtn");
            this.DontSendReportBtn.Name = "DontSendReportBtn";
            this.DontSendReportBtn.UseVisualStyleBackColor = true;
            this.DontSendReportBtn.Click += new System.EventHandler(this.DontSendReportBtn_Click);
            // 
            // ShowReportBtn
            // 
            resources.ApplyResources(this.ShowReportBtn, "ShowReportBtn");
            this.ShowReportBtn.Name = "ShowReportBtn";
            this.ShowReportBtn.UseVisualStyleBackColor = true;
            this.ShowReportBtn.Click += new System.EventHandler(this.ShowReportBtn_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "txt";
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // UnhandledExceptionHandlerForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ShowReportBtn);
            this.Controls.Add(this.DontSendReportBtn);
            this.Controls.Add(this.errorDisplay);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelCaption);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.SendErrRptBtn);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UnhandledExceptionHandlerForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UnhandledExceptionHandlerForm_FormClosed);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button SendErrRptBtn;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Label labelCaption;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.TextBox errorDisplay;
		private System.Windows.Forms.Button DontSendReportBtn;
		internal System.Windows.Forms.Button ShowReportBtn;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
	}
}
