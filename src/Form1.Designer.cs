using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WirecastCrashReporter
{
	partial class Form1
	{
		private IContainer components;
		private Label label1;
		private HelpProvider helpProvider1;
		private TextBox txtEmail;
		private Button btnSend;
		private TextBox txtFirstName;
		private Label label2;
		private ProgressBar sendProgress;
		private Panel pnlInformation;
		private Label label4;
		private TextBox txtSupportCase;
		private TextBox txtDescription;
		private Label label3;
		private TextBox txtCompany;
		private GroupBox groupBox1;
		private Label txtStatus;
		private Label label6;
		private Button btnSave;
		private RadioButton chkCreateSupportIncident;
		private RadioButton chkNoSupportIncident;
		private RadioButton chkLinkSupportIncident;
		private PictureBox imgCoBrandedLogo;
		private TextBox txtLastName;
		private Label label5;
		private Button btnResetPreferences;

#region Windows Form Designer generated code
		/// <summary>
		/// IDisposable function
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Init Component Function
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.label1 = new System.Windows.Forms.Label();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.btnSend = new System.Windows.Forms.Button();
			this.txtFirstName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.sendProgress = new System.Windows.Forms.ProgressBar();
			this.pnlInformation = new System.Windows.Forms.Panel();
			this.btnResetPreferences = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtLastName = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.imgCoBrandedLogo = new System.Windows.Forms.PictureBox();
			this.chkNoSupportIncident = new System.Windows.Forms.RadioButton();
			this.chkLinkSupportIncident = new System.Windows.Forms.RadioButton();
			this.chkCreateSupportIncident = new System.Windows.Forms.RadioButton();
			this.label6 = new System.Windows.Forms.Label();
			this.txtCompany = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtSupportCase = new System.Windows.Forms.TextBox();
			this.txtStatus = new System.Windows.Forms.Label();
			this.pnlInformation.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgCoBrandedLogo)).BeginInit();
			this.SuspendLayout();
			//
			// label1
			//
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.helpProvider1.SetHelpKeyword(this.label1, null);
			this.helpProvider1.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.label1, null);
			this.label1.Name = "label1";
			this.helpProvider1.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			//
			// helpProvider1
			//
			this.helpProvider1.HelpNamespace = null;
			//
			// txtEmail
			//
			this.txtEmail.AccessibleDescription = null;
			this.txtEmail.AccessibleName = null;
			resources.ApplyResources(this.txtEmail, "txtEmail");
			this.txtEmail.BackgroundImage = null;
			this.txtEmail.Font = null;
			this.helpProvider1.SetHelpKeyword(this.txtEmail, null);
			this.helpProvider1.SetHelpNavigator(this.txtEmail, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtEmail.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.txtEmail, null);
			this.txtEmail.Name = "txtEmail";
			this.helpProvider1.SetShowHelp(this.txtEmail, ((bool)(resources.GetObject("txtEmail.ShowHelp"))));
			//
			// btnSend
			//
			this.btnSend.AccessibleDescription = null;
			this.btnSend.AccessibleName = null;
			resources.ApplyResources(this.btnSend, "btnSend");
			this.btnSend.BackgroundImage = null;
			this.helpProvider1.SetHelpKeyword(this.btnSend, null);
			this.helpProvider1.SetHelpNavigator(this.btnSend, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnSend.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.btnSend, null);
			this.btnSend.Name = "btnSend";
			this.helpProvider1.SetShowHelp(this.btnSend, ((bool)(resources.GetObject("btnSend.ShowHelp"))));
			this.btnSend.UseVisualStyleBackColor = true;
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			//
			// txtFirstName
			//
			this.txtFirstName.AccessibleDescription = null;
			this.txtFirstName.AccessibleName = null;
			resources.ApplyResources(this.txtFirstName, "txtFirstName");
			this.txtFirstName.BackgroundImage = null;
			this.txtFirstName.Font = null;
			this.helpProvider1.SetHelpKeyword(this.txtFirstName, null);
			this.helpProvider1.SetHelpNavigator(this.txtFirstName, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtFirstName.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.txtFirstName, null);
			this.txtFirstName.Name = "txtFirstName";
			this.helpProvider1.SetShowHelp(this.txtFirstName, ((bool)(resources.GetObject("txtFirstName.ShowHelp"))));
			//
			// label2
			//
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.helpProvider1.SetHelpKeyword(this.label2, null);
			this.helpProvider1.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.label2, null);
			this.label2.Name = "label2";
			this.helpProvider1.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
			//
			// sendProgress
			//
			this.sendProgress.AccessibleDescription = null;
			this.sendProgress.AccessibleName = null;
			resources.ApplyResources(this.sendProgress, "sendProgress");
			this.sendProgress.BackgroundImage = null;
			this.sendProgress.Font = null;
			this.helpProvider1.SetHelpKeyword(this.sendProgress, null);
			this.helpProvider1.SetHelpNavigator(this.sendProgress, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("sendProgress.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.sendProgress, null);
			this.sendProgress.MarqueeAnimationSpeed = 30;
			this.sendProgress.Name = "sendProgress";
			this.helpProvider1.SetShowHelp(this.sendProgress, ((bool)(resources.GetObject("sendProgress.ShowHelp"))));
			this.sendProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			//
			// pnlInformation
			//
			this.pnlInformation.AccessibleDescription = null;
			this.pnlInformation.AccessibleName = null;
			resources.ApplyResources(this.pnlInformation, "pnlInformation");
			this.pnlInformation.BackgroundImage = null;
			this.pnlInformation.Controls.Add(this.btnResetPreferences);
			this.pnlInformation.Controls.Add(this.btnSave);
			this.pnlInformation.Controls.Add(this.btnSend);
			this.pnlInformation.Controls.Add(this.label4);
			this.pnlInformation.Controls.Add(this.txtDescription);
			this.pnlInformation.Controls.Add(this.groupBox1);
			this.pnlInformation.Font = null;
			this.helpProvider1.SetHelpKeyword(this.pnlInformation, null);
			this.helpProvider1.SetHelpNavigator(this.pnlInformation, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pnlInformation.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.pnlInformation, null);
			this.pnlInformation.Name = "pnlInformation";
			this.helpProvider1.SetShowHelp(this.pnlInformation, ((bool)(resources.GetObject("pnlInformation.ShowHelp"))));
			this.pnlInformation.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlInformation_Paint);
			//
			// btnResetPreferences
			//
			this.btnResetPreferences.AccessibleDescription = null;
			this.btnResetPreferences.AccessibleName = null;
			resources.ApplyResources(this.btnResetPreferences, "btnResetPreferences");
			this.btnResetPreferences.BackgroundImage = null;
			this.helpProvider1.SetHelpKeyword(this.btnResetPreferences, null);
			this.helpProvider1.SetHelpNavigator(this.btnResetPreferences, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnResetPreferences.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.btnResetPreferences, null);
			this.btnResetPreferences.Name = "btnResetPreferences";
			this.helpProvider1.SetShowHelp(this.btnResetPreferences, ((bool)(resources.GetObject("btnResetPreferences.ShowHelp"))));
			this.btnResetPreferences.UseVisualStyleBackColor = true;
			this.btnResetPreferences.Click += new System.EventHandler(this.btnResetPreferences_Click);
			//
			// btnSave
			//
			this.btnSave.AccessibleDescription = null;
			this.btnSave.AccessibleName = null;
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.BackgroundImage = null;
			this.helpProvider1.SetHelpKeyword(this.btnSave, null);
			this.helpProvider1.SetHelpNavigator(this.btnSave, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnSave.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.btnSave, null);
			this.btnSave.Name = "btnSave";
			this.helpProvider1.SetShowHelp(this.btnSave, ((bool)(resources.GetObject("btnSave.ShowHelp"))));
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			//
			// label4
			//
			this.label4.AccessibleDescription = null;
			this.label4.AccessibleName = null;
			resources.ApplyResources(this.label4, "label4");
			this.helpProvider1.SetHelpKeyword(this.label4, null);
			this.helpProvider1.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.label4, null);
			this.label4.Name = "label4";
			this.helpProvider1.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
			//
			// txtDescription
			//
			this.txtDescription.AccessibleDescription = null;
			this.txtDescription.AccessibleName = null;
			resources.ApplyResources(this.txtDescription, "txtDescription");
			this.txtDescription.BackgroundImage = null;
			this.helpProvider1.SetHelpKeyword(this.txtDescription, null);
			this.helpProvider1.SetHelpNavigator(this.txtDescription, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtDescription.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.txtDescription, null);
			this.txtDescription.Name = "txtDescription";
			this.helpProvider1.SetShowHelp(this.txtDescription, ((bool)(resources.GetObject("txtDescription.ShowHelp"))));
			//
			// groupBox1
			//
			this.groupBox1.AccessibleDescription = null;
			this.groupBox1.AccessibleName = null;
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.BackgroundImage = null;
			this.groupBox1.Controls.Add(this.txtLastName);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.imgCoBrandedLogo);
			this.groupBox1.Controls.Add(this.chkNoSupportIncident);
			this.groupBox1.Controls.Add(this.chkLinkSupportIncident);
			this.groupBox1.Controls.Add(this.chkCreateSupportIncident);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.txtCompany);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.txtEmail);
			this.groupBox1.Controls.Add(this.txtFirstName);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtSupportCase);
			this.helpProvider1.SetHelpKeyword(this.groupBox1, null);
			this.helpProvider1.SetHelpNavigator(this.groupBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox1.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.groupBox1, null);
			this.groupBox1.Name = "groupBox1";
			this.helpProvider1.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
			this.groupBox1.TabStop = false;
			//
			// txtLastName
			//
			this.txtLastName.AccessibleDescription = null;
			this.txtLastName.AccessibleName = null;
			resources.ApplyResources(this.txtLastName, "txtLastName");
			this.txtLastName.BackgroundImage = null;
			this.txtLastName.Font = null;
			this.helpProvider1.SetHelpKeyword(this.txtLastName, null);
			this.helpProvider1.SetHelpNavigator(this.txtLastName, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtLastName.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.txtLastName, null);
			this.txtLastName.Name = "txtLastName";
			this.helpProvider1.SetShowHelp(this.txtLastName, ((bool)(resources.GetObject("txtLastName.ShowHelp"))));
			//
			// label5
			//
			this.label5.AccessibleDescription = null;
			this.label5.AccessibleName = null;
			resources.ApplyResources(this.label5, "label5");
			this.helpProvider1.SetHelpKeyword(this.label5, null);
			this.helpProvider1.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.label5, null);
			this.label5.Name = "label5";
			this.helpProvider1.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
			//
			// imgCoBrandedLogo
			//
			this.imgCoBrandedLogo.AccessibleDescription = null;
			this.imgCoBrandedLogo.AccessibleName = null;
			resources.ApplyResources(this.imgCoBrandedLogo, "imgCoBrandedLogo");
			this.imgCoBrandedLogo.BackgroundImage = null;
			this.imgCoBrandedLogo.Font = null;
			this.helpProvider1.SetHelpKeyword(this.imgCoBrandedLogo, null);
			this.helpProvider1.SetHelpNavigator(this.imgCoBrandedLogo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("imgCoBrandedLogo.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.imgCoBrandedLogo, null);
			this.imgCoBrandedLogo.Image = global::WirecastCrashReporter.Properties.Resources.UStreamSupportAssistantLogo;
			this.imgCoBrandedLogo.ImageLocation = null;
			this.imgCoBrandedLogo.Name = "imgCoBrandedLogo";
			this.helpProvider1.SetShowHelp(this.imgCoBrandedLogo, ((bool)(resources.GetObject("imgCoBrandedLogo.ShowHelp"))));
			this.imgCoBrandedLogo.TabStop = false;
			//
			// chkNoSupportIncident
			//
			this.chkNoSupportIncident.AccessibleDescription = null;
			this.chkNoSupportIncident.AccessibleName = null;
			resources.ApplyResources(this.chkNoSupportIncident, "chkNoSupportIncident");
			this.chkNoSupportIncident.BackgroundImage = null;
			this.chkNoSupportIncident.Checked = true;
			this.chkNoSupportIncident.Font = null;
			this.helpProvider1.SetHelpKeyword(this.chkNoSupportIncident, null);
			this.helpProvider1.SetHelpNavigator(this.chkNoSupportIncident, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chkNoSupportIncident.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.chkNoSupportIncident, null);
			this.chkNoSupportIncident.Name = "chkNoSupportIncident";
			this.helpProvider1.SetShowHelp(this.chkNoSupportIncident, ((bool)(resources.GetObject("chkNoSupportIncident.ShowHelp"))));
			this.chkNoSupportIncident.TabStop = true;
			this.chkNoSupportIncident.UseVisualStyleBackColor = true;
			this.chkNoSupportIncident.CheckedChanged += new System.EventHandler(this.chkNoSupportIncident_CheckedChanged);
			//
			// chkLinkSupportIncident
			//
			this.chkLinkSupportIncident.AccessibleDescription = null;
			this.chkLinkSupportIncident.AccessibleName = null;
			resources.ApplyResources(this.chkLinkSupportIncident, "chkLinkSupportIncident");
			this.chkLinkSupportIncident.BackgroundImage = null;
			this.chkLinkSupportIncident.Font = null;
			this.helpProvider1.SetHelpKeyword(this.chkLinkSupportIncident, null);
			this.helpProvider1.SetHelpNavigator(this.chkLinkSupportIncident, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chkLinkSupportIncident.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.chkLinkSupportIncident, null);
			this.chkLinkSupportIncident.Name = "chkLinkSupportIncident";
			this.helpProvider1.SetShowHelp(this.chkLinkSupportIncident, ((bool)(resources.GetObject("chkLinkSupportIncident.ShowHelp"))));
			this.chkLinkSupportIncident.TabStop = true;
			this.chkLinkSupportIncident.UseVisualStyleBackColor = true;
			//
			// chkCreateSupportIncident
			//
			this.chkCreateSupportIncident.AccessibleDescription = null;
			this.chkCreateSupportIncident.AccessibleName = null;
			resources.ApplyResources(this.chkCreateSupportIncident, "chkCreateSupportIncident");
			this.chkCreateSupportIncident.BackgroundImage = null;
			this.chkCreateSupportIncident.Font = null;
			this.helpProvider1.SetHelpKeyword(this.chkCreateSupportIncident, null);
			this.helpProvider1.SetHelpNavigator(this.chkCreateSupportIncident, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chkCreateSupportIncident.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.chkCreateSupportIncident, null);
			this.chkCreateSupportIncident.Name = "chkCreateSupportIncident";
			this.helpProvider1.SetShowHelp(this.chkCreateSupportIncident, ((bool)(resources.GetObject("chkCreateSupportIncident.ShowHelp"))));
			this.chkCreateSupportIncident.TabStop = true;
			this.chkCreateSupportIncident.Tag = "";
			this.chkCreateSupportIncident.UseVisualStyleBackColor = true;
			this.chkCreateSupportIncident.CheckedChanged += new System.EventHandler(this.chkCreateSupportIncident_CheckedChanged);
			//
			// label6
			//
			this.label6.AccessibleDescription = null;
			this.label6.AccessibleName = null;
			resources.ApplyResources(this.label6, "label6");
			this.label6.Font = null;
			this.helpProvider1.SetHelpKeyword(this.label6, null);
			this.helpProvider1.SetHelpNavigator(this.label6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label6.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.label6, null);
			this.label6.Name = "label6";
			this.helpProvider1.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
			//
			// txtCompany
			//
			this.txtCompany.AccessibleDescription = null;
			this.txtCompany.AccessibleName = null;
			resources.ApplyResources(this.txtCompany, "txtCompany");
			this.txtCompany.BackgroundImage = null;
			this.txtCompany.Font = null;
			this.helpProvider1.SetHelpKeyword(this.txtCompany, null);
			this.helpProvider1.SetHelpNavigator(this.txtCompany, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtCompany.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.txtCompany, null);
			this.txtCompany.Name = "txtCompany";
			this.helpProvider1.SetShowHelp(this.txtCompany, ((bool)(resources.GetObject("txtCompany.ShowHelp"))));
			//
			// label3
			//
			this.label3.AccessibleDescription = null;
			this.label3.AccessibleName = null;
			resources.ApplyResources(this.label3, "label3");
			this.helpProvider1.SetHelpKeyword(this.label3, null);
			this.helpProvider1.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.label3, null);
			this.label3.Name = "label3";
			this.helpProvider1.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
			//
			// txtSupportCase
			//
			this.txtSupportCase.AccessibleDescription = null;
			this.txtSupportCase.AccessibleName = null;
			resources.ApplyResources(this.txtSupportCase, "txtSupportCase");
			this.txtSupportCase.BackgroundImage = null;
			this.txtSupportCase.Font = null;
			this.helpProvider1.SetHelpKeyword(this.txtSupportCase, null);
			this.helpProvider1.SetHelpNavigator(this.txtSupportCase, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtSupportCase.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.txtSupportCase, null);
			this.txtSupportCase.Name = "txtSupportCase";
			this.helpProvider1.SetShowHelp(this.txtSupportCase, ((bool)(resources.GetObject("txtSupportCase.ShowHelp"))));
			//
			// txtStatus
			//
			this.txtStatus.AccessibleDescription = null;
			this.txtStatus.AccessibleName = null;
			resources.ApplyResources(this.txtStatus, "txtStatus");
			this.helpProvider1.SetHelpKeyword(this.txtStatus, null);
			this.helpProvider1.SetHelpNavigator(this.txtStatus, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtStatus.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.txtStatus, null);
			this.txtStatus.Name = "txtStatus";
			this.helpProvider1.SetShowHelp(this.txtStatus, ((bool)(resources.GetObject("txtStatus.ShowHelp"))));
			//
			// Form1
			//
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this.BackgroundImage = null;
			this.Controls.Add(this.sendProgress);
			this.Controls.Add(this.txtStatus);
			this.Controls.Add(this.pnlInformation);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.helpProvider1.SetHelpKeyword(this, null);
			this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this, null);
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.Form1_Load);
			this.pnlInformation.ResumeLayout(false);
			this.pnlInformation.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgCoBrandedLogo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

	}
}
