namespace com.calbevia.instantanews.process.winform {

	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	using com.calbevia.instantanews.process.ie;

	/// <summary>
	/// Asks which profile receives a channel added from the browser, when the registry holds more
	/// than one. No Configuration exists yet, so the texts are chosen by the language given.
	/// </summary>
	public class frmIE : System.Windows.Forms.Form {
		private System.Windows.Forms.Label lbProfiles;
		private System.Windows.Forms.ListBox lstProfiles;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private ArrayList _Profiles;
		private string _Language;
		private string _Profile = "";

		/// <summary>
		/// The chosen profile's id (its registry key name), set by OK.
		/// </summary>
		public string Profile {
			get { return _Profile; }
		}

		public frmIE(ArrayList aProfiles, string aLanguage) {
			this._Profiles = aProfiles;
			this._Language = aLanguage;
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
			this.lbProfiles = new System.Windows.Forms.Label();
			this.lstProfiles = new System.Windows.Forms.ListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbProfiles
			// 
			this.lbProfiles.Location = new System.Drawing.Point(16, 16);
			this.lbProfiles.Name = "lbProfiles";
			this.lbProfiles.Size = new System.Drawing.Size(312, 32);
			this.lbProfiles.TabIndex = 0;
			this.lbProfiles.Text = "Escolha o perfil do InstantaNews que receberá o Canal:";
			// 
			// lstProfiles
			// 
			this.lstProfiles.Location = new System.Drawing.Point(16, 56);
			this.lstProfiles.Name = "lstProfiles";
			this.lstProfiles.Size = new System.Drawing.Size(312, 108);
			this.lstProfiles.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(144, 176);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.btnCancel.Location = new System.Drawing.Point(240, 176);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "&Cancelar";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmIE
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(344, 214);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lstProfiles);
			this.Controls.Add(this.lbProfiles);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmIE";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "InstantaNews";
			this.Load += new System.EventHandler(this.frmIE_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Attributes
		private System.ComponentModel.Container components = null;
		#endregion

		#region Methods
		private void loadStrings() {
			if (_Language == "pt-br") {
				this.lbProfiles.Text	= "Existe mais de um perfil do InstantaNews. Escolha o perfil que receberá o Canal:";
				this.btnOK.Text			= "OK";
				this.btnCancel.Text		= "Cancelar";
			} else {
				this.lbProfiles.Text	= "There is more than one InstantaNews profile. Choose the profile that will receive the channel:";
				this.btnOK.Text			= "OK";
				this.btnCancel.Text		= "Cancel";
			}
		}
		#endregion

		#region EventHandlers
		private void frmIE_Load(object sender, System.EventArgs e) {
			loadStrings();

			for (int i = 0; i < _Profiles.Count; i++)
				lstProfiles.Items.Add(((UserProfile)_Profiles[i]).name);

			lstProfiles.SelectedIndex = 0;
		}

		private void btnOK_Click(object sender, System.EventArgs e) {
			// The list holds the profiles in the order of _Profiles.
			_Profile = ((UserProfile)_Profiles[lstProfiles.SelectedIndex]).id;
			this.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Abort is what the caller reads as "stop".
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e) {
			this.DialogResult = DialogResult.Abort;
			Close();
		}
		#endregion
	}
}
