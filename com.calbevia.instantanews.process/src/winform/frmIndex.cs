/*
 * Main menu window that leads to the channel list, an immediate news check and the configuration
 * dialog. All three share the one Configuration passed in. The designer texts are placeholders;
 * the real texts are read from the configuration's resource manager on Load, and again after the
 * configuration dialog returns OK. Each child dialog is created per click, shown modally and
 * disposed afterwards.
 */
namespace com.calbevia.instantanews.process.winform {

	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using com.calbevia.instantanews.core.model;
	using com.calbevia.instantanews.process.check;

	/// <summary>
	/// Main window of the add-in, opened by the InstantaNews button. The controller keeps one
	/// instance and shows it again on every click.
	/// </summary>
	public class frmIndex : System.Windows.Forms.Form {
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lbHeader;
		private System.Windows.Forms.Label lbHeaderDescription;
		private System.Windows.Forms.Label lbVersion;
		private System.Windows.Forms.Button btnChannels;
		private System.Windows.Forms.Button btnCheck;
		private System.Windows.Forms.Button btnConfiguration;
		private System.Windows.Forms.Button btnClose;

		/// <summary>
		/// The same object is handed to frmChannels, CheckNews and frmConfiguration, so changes
		/// they make show up in later reads here.
		/// </summary>
		private Configuration _Configuration;

		public frmIndex(Configuration aConfiguration) {
			// The configuration must be set before Load, where loadStrings reads its resource manager.
			this._Configuration = aConfiguration;
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing )
				if( components != null )
					components.Dispose();

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.lbHeader = new System.Windows.Forms.Label();
			this.lbHeaderDescription = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnChannels = new System.Windows.Forms.Button();
			this.btnCheck = new System.Windows.Forms.Button();
			this.btnConfiguration = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lbVersion = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbHeader
			// 
			this.lbHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbHeader.Location = new System.Drawing.Point(16, 8);
			this.lbHeader.Name = "lbHeader";
			this.lbHeader.Size = new System.Drawing.Size(280, 24);
			this.lbHeader.TabIndex = 0;
			this.lbHeader.Text = "InstantaNews";
			// 
			// lbHeaderDescription
			// 
			this.lbHeaderDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.lbHeaderDescription.Location = new System.Drawing.Point(40, 26);
			this.lbHeaderDescription.Name = "lbHeaderDescription";
			this.lbHeaderDescription.Size = new System.Drawing.Size(300, 16);
			this.lbHeaderDescription.TabIndex = 0;
			this.lbHeaderDescription.Text = "Escolha o que deseja fazer.";
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(8, 43);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(344, 3);
			this.groupBox2.TabIndex = 9;
			this.groupBox2.TabStop = false;
			// 
			// btnChannels
			// 
			this.btnChannels.Location = new System.Drawing.Point(80, 64);
			this.btnChannels.Name = "btnChannels";
			this.btnChannels.Size = new System.Drawing.Size(200, 24);
			this.btnChannels.TabIndex = 1;
			this.btnChannels.Text = "&Canais...";
			this.btnChannels.Click += new System.EventHandler(this.btnChannels_Click);
			// 
			// btnCheck
			// 
			this.btnCheck.Location = new System.Drawing.Point(80, 96);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(200, 24);
			this.btnCheck.TabIndex = 2;
			this.btnCheck.Text = "&Verificar agora";
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// btnConfiguration
			// 
			this.btnConfiguration.Location = new System.Drawing.Point(80, 128);
			this.btnConfiguration.Name = "btnConfiguration";
			this.btnConfiguration.Size = new System.Drawing.Size(200, 24);
			this.btnConfiguration.TabIndex = 3;
			this.btnConfiguration.Text = "C&onfigurações...";
			this.btnConfiguration.Click += new System.EventHandler(this.btnConfiguration_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(8, 168);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(344, 3);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			// 
			// lbVersion
			// 
			this.lbVersion.Location = new System.Drawing.Point(16, 184);
			this.lbVersion.Name = "lbVersion";
			this.lbVersion.Size = new System.Drawing.Size(200, 16);
			this.lbVersion.TabIndex = 0;
			this.lbVersion.Text = "Versão";
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(248, 180);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(104, 24);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "&Fechar";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmIndex
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(362, 214);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lbVersion);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnConfiguration);
			this.Controls.Add(this.btnCheck);
			this.Controls.Add(this.btnChannels);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.lbHeaderDescription);
			this.Controls.Add(this.lbHeader);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmIndex";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "InstantaNews";
			this.Load += new System.EventHandler(this.frmIndex_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Attributes
		private System.ComponentModel.Container components = null;
		#endregion

		#region Methods
		private void loadStrings() {
			this.Text						= this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmIndex_Title");
			this.lbHeader.Text				= this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmIndex_Header");
			this.lbHeaderDescription.Text	= this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmIndex_HeaderDescription");
			// The localized word and the configuration's version id are joined with a space.
			this.lbVersion.Text				= this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmIndex_Version") + " " + this._Configuration.InstantaNewsVersionId;

			this.btnChannels.Text		= this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmIndex_Channels") + "...";
			this.btnCheck.Text			= this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmIndex_Check");
			this.btnConfiguration.Text	= this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmIndex_Configuration") + "...";
			// "btnClose" is a resource key shared with other forms, unlike the form-specific keys
			// above.
			this.btnClose.Text			= this._Configuration.ApplicationResourceManager.GetString("btnClose");
		}
		#endregion

		#region EventHandlers
		private void frmIndex_Load(object sender, System.EventArgs e) {
			loadStrings();
		}

		private void btnChannels_Click(object sender, System.EventArgs e) {
			// The wait cursor covers building frmChannels and stays in place until its modal
			// dialog returns.
			this.Cursor = Cursors.WaitCursor;

			frmChannels aFrm = new frmChannels(this._Configuration);
			aFrm.ShowDialog();
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			aFrm.Dispose();

			this.Cursor = Cursors.Default;
		}

		private void btnCheck_Click(object sender, System.EventArgs e) {
			// Shows the status window modally; it starts the check itself when loaded.
			CheckNews aCheckNews = new CheckNews(this._Configuration);
			aCheckNews.startCheck(true, true);
		}

		private void btnConfiguration_Click(object sender, System.EventArgs e) {
			frmConfiguration aFrm = new frmConfiguration(this._Configuration);
			// The language may have changed, and Load runs only once for this kept window.
			if (aFrm.ShowDialog() == DialogResult.OK)
				loadStrings();
			// The dialog is disposed whatever result it returned.
			aFrm.Dispose();
		}

		private void btnClose_Click(object sender, System.EventArgs e) {
			// The form is closed explicitly because the button's DialogResult only closes a form
			// shown modally. Enter and Escape reach this handler too, since btnClose is both the
			// accept and the cancel button.
			Close();
		}
		#endregion
	}
}
