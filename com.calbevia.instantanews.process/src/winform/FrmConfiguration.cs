/*
 * Provides a settings dialog that edits the Configuration object handed to its constructor: the
 * interface language, periodic auto-check options, the profile name, the Outlook folder and the
 * proxy settings. The Load handler copies the current values into the controls. Each change only
 * alters the controls until OK passes its profile and folder checks, which then writes every value
 * back, starts an AutoRun and closes with DialogResult.OK. Cancel closes without writing anything.
 * The proxy test button checks the proxy fields, sets a process-wide proxy and reads an XML
 * document through it to report success or failure.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using com.calbevia.instantanews.core.model;
using com.calbevia.instantanews.process.outlook;
using com.calbevia.instantanews.process.check;
using System.Net;
using System.Xml;

namespace  com.calbevia.instantanews.process.winform
{
	/// <summary>
	/// Summary description for frmConfiguration.
	/// </summary>
	public class frmConfiguration : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set once by the constructor. It is read throughout the form for stored values and
		/// resource strings, and is written to only by btnOk_Click.
		/// </summary>
		private Configuration _Configuration;

		/// <summary>
		/// The configuration is stored before InitializeComponent, and the Load handler and
		/// loadStrings rely on it being set.
		/// </summary>
		public frmConfiguration(Configuration aConfiguration)
		{
			//
			// Required for Windows Form Designer support
			//
			_Configuration = aConfiguration;
			InitializeComponent();
		}

		/// <summary>
		/// components is never assigned in InitializeComponent, so the null check is what stops
		/// this from throwing.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmConfiguration));
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.cmbMulti = new System.Windows.Forms.ComboBox();
			this.lblMulti = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tbLanguage = new System.Windows.Forms.TabPage();
			this.tbVerify = new System.Windows.Forms.TabPage();
			this.ckbCheckStatus = new System.Windows.Forms.CheckBox();
			this.nudTime = new System.Windows.Forms.NumericUpDown();
			this.ckbCheck = new System.Windows.Forms.CheckBox();
			this.lbAutoVerifyDescription = new System.Windows.Forms.Label();
			this.tbPerson = new System.Windows.Forms.TabPage();
			this.lblFolder = new System.Windows.Forms.Label();
			this.txtProfile = new System.Windows.Forms.TextBox();
			this.lblProfile = new System.Windows.Forms.Label();
			this.btnChangeFolder = new System.Windows.Forms.Button();
			this.txtFolder = new System.Windows.Forms.TextBox();
			this.tbProxy = new System.Windows.Forms.TabPage();
			this.btnVerify = new System.Windows.Forms.Button();
			this.lblConfirmPassword = new System.Windows.Forms.Label();
			this.txtConfirmPassword = new System.Windows.Forms.TextBox();
			this.ckbProxy = new System.Windows.Forms.CheckBox();
			this.lblAut = new System.Windows.Forms.Label();
			this.cmbAut = new System.Windows.Forms.ComboBox();
			this.lblPort = new System.Windows.Forms.Label();
			this.lblServer = new System.Windows.Forms.Label();
			this.lblDomain = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPort = new System.Windows.Forms.TextBox();
			this.txtServer = new System.Windows.Forms.TextBox();
			this.txtDomain = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.txtLogin = new System.Windows.Forms.TextBox();
			this.lblLogin = new System.Windows.Forms.Label();
			this.errProxy = new System.Windows.Forms.ErrorProvider();
			this.errLogin = new System.Windows.Forms.ErrorProvider();
			this.errPassword = new System.Windows.Forms.ErrorProvider();
			this.errConfirmPassword = new System.Windows.Forms.ErrorProvider();
			this.errServer = new System.Windows.Forms.ErrorProvider();
			this.errPort = new System.Windows.Forms.ErrorProvider();
			this.tabControl1.SuspendLayout();
			this.tbLanguage.SuspendLayout();
			this.tbVerify.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudTime)).BeginInit();
			this.tbPerson.SuspendLayout();
			this.tbProxy.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnOk.Location = new System.Drawing.Point(240, 296);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 23);
			this.btnOk.TabIndex = 5;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(336, 296);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// cmbMulti
			// 
			this.cmbMulti.Location = new System.Drawing.Point(240, 40);
			this.cmbMulti.Name = "cmbMulti";
			this.cmbMulti.Size = new System.Drawing.Size(168, 21);
			this.cmbMulti.TabIndex = 4;
			// 
			// lblMulti
			// 
			this.lblMulti.Location = new System.Drawing.Point(8, 40);
			this.lblMulti.Name = "lblMulti";
			this.lblMulti.Size = new System.Drawing.Size(224, 24);
			this.lblMulti.TabIndex = 0;
			this.lblMulti.Text = "Selecione o idioma de sua preferência";
			this.lblMulti.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.tabControl1.Controls.Add(this.tbLanguage);
			this.tabControl1.Controls.Add(this.tbVerify);
			this.tabControl1.Controls.Add(this.tbPerson);
			this.tabControl1.Controls.Add(this.tbProxy);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(432, 288);
			this.tabControl1.TabIndex = 8;
			// 
			// tbLanguage
			// 
			this.tbLanguage.Controls.Add(this.cmbMulti);
			this.tbLanguage.Controls.Add(this.lblMulti);
			this.tbLanguage.Location = new System.Drawing.Point(4, 22);
			this.tbLanguage.Name = "tbLanguage";
			this.tbLanguage.Size = new System.Drawing.Size(424, 262);
			this.tbLanguage.TabIndex = 1;
			this.tbLanguage.Text = "Idioma";
			// 
			// tbVerify
			// 
			this.tbVerify.Controls.Add(this.ckbCheckStatus);
			this.tbVerify.Controls.Add(this.nudTime);
			this.tbVerify.Controls.Add(this.ckbCheck);
			this.tbVerify.Controls.Add(this.lbAutoVerifyDescription);
			this.tbVerify.Location = new System.Drawing.Point(4, 22);
			this.tbVerify.Name = "tbVerify";
			this.tbVerify.Size = new System.Drawing.Size(424, 262);
			this.tbVerify.TabIndex = 0;
			this.tbVerify.Text = "Verificação";
			// 
			// ckbCheckStatus
			// 
			this.ckbCheckStatus.Location = new System.Drawing.Point(24, 104);
			this.ckbCheckStatus.Name = "ckbCheckStatus";
			this.ckbCheckStatus.Size = new System.Drawing.Size(368, 16);
			this.ckbCheckStatus.TabIndex = 7;
			this.ckbCheckStatus.Text = "Ativar janela de status, durante a verificação automática.";
			// 
			// nudTime
			// 
			this.nudTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.nudTime.Increment = new System.Decimal(new int[] {
																	  15,
																	  0,
																	  0,
																	  0});
			this.nudTime.Location = new System.Drawing.Point(237, 80);
			this.nudTime.Maximum = new System.Decimal(new int[] {
																	9000,
																	0,
																	0,
																	0});
			this.nudTime.Minimum = new System.Decimal(new int[] {
																	15,
																	0,
																	0,
																	0});
			this.nudTime.Name = "nudTime";
			this.nudTime.Size = new System.Drawing.Size(48, 18);
			this.nudTime.TabIndex = 6;
			this.nudTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nudTime.Value = new System.Decimal(new int[] {
																  15,
																  0,
																  0,
																  0});
			this.nudTime.ValueChanged += new System.EventHandler(this.nudTime_ValueChanged);
			// 
			// ckbCheck
			// 
			this.ckbCheck.Location = new System.Drawing.Point(24, 80);
			this.ckbCheck.Name = "ckbCheck";
			this.ckbCheck.Size = new System.Drawing.Size(376, 16);
			this.ckbCheck.TabIndex = 5;
			this.ckbCheck.Text = "Ativar Verificação Automâtica, a cada                          minuto(s).";
			this.ckbCheck.Click += new System.EventHandler(this.ckbCheck_CheckedChanged);
			// 
			// lbAutoVerifyDescription
			// 
			this.lbAutoVerifyDescription.Location = new System.Drawing.Point(20, 24);
			this.lbAutoVerifyDescription.Name = "lbAutoVerifyDescription";
			this.lbAutoVerifyDescription.Size = new System.Drawing.Size(384, 48);
			this.lbAutoVerifyDescription.TabIndex = 4;
			this.lbAutoVerifyDescription.Text = "O InstantaNews pode realizar periódicamente verificações de novidades nos Canais." +
				" Esse serviço deve ser ativado e configurado.";
			// 
			// tbPerson
			// 
			this.tbPerson.Controls.Add(this.lblFolder);
			this.tbPerson.Controls.Add(this.txtProfile);
			this.tbPerson.Controls.Add(this.lblProfile);
			this.tbPerson.Controls.Add(this.btnChangeFolder);
			this.tbPerson.Controls.Add(this.txtFolder);
			this.tbPerson.Location = new System.Drawing.Point(4, 22);
			this.tbPerson.Name = "tbPerson";
			this.tbPerson.Size = new System.Drawing.Size(424, 262);
			this.tbPerson.TabIndex = 3;
			this.tbPerson.Text = "Pessoal";
			// 
			// lblFolder
			// 
			this.lblFolder.Location = new System.Drawing.Point(8, 88);
			this.lblFolder.Name = "lblFolder";
			this.lblFolder.Size = new System.Drawing.Size(40, 16);
			this.lblFolder.TabIndex = 117;
			this.lblFolder.Text = "Pasta";
			// 
			// txtProfile
			// 
			this.txtProfile.Location = new System.Drawing.Point(48, 40);
			this.txtProfile.Name = "txtProfile";
			this.txtProfile.Size = new System.Drawing.Size(360, 20);
			this.txtProfile.TabIndex = 116;
			this.txtProfile.Text = "";
			// 
			// lblProfile
			// 
			this.lblProfile.Location = new System.Drawing.Point(8, 40);
			this.lblProfile.Name = "lblProfile";
			this.lblProfile.Size = new System.Drawing.Size(48, 16);
			this.lblProfile.TabIndex = 115;
			this.lblProfile.Text = "Perfil";
			// 
			// btnChangeFolder
			// 
			this.btnChangeFolder.Image = ((System.Drawing.Image)(resources.GetObject("btnChangeFolder.Image")));
			this.btnChangeFolder.Location = new System.Drawing.Point(376, 88);
			this.btnChangeFolder.Name = "btnChangeFolder";
			this.btnChangeFolder.Size = new System.Drawing.Size(32, 21);
			this.btnChangeFolder.TabIndex = 114;
			this.btnChangeFolder.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.btnChangeFolder.Click += new System.EventHandler(this.btnChangeFolder_Click);
			// 
			// txtFolder
			// 
			this.txtFolder.Location = new System.Drawing.Point(48, 88);
			this.txtFolder.Name = "txtFolder";
			this.txtFolder.ReadOnly = true;
			this.txtFolder.Size = new System.Drawing.Size(320, 20);
			this.txtFolder.TabIndex = 113;
			this.txtFolder.Text = "";
			// 
			// tbProxy
			// 
			this.tbProxy.Controls.Add(this.btnVerify);
			this.tbProxy.Controls.Add(this.lblConfirmPassword);
			this.tbProxy.Controls.Add(this.txtConfirmPassword);
			this.tbProxy.Controls.Add(this.ckbProxy);
			this.tbProxy.Controls.Add(this.lblAut);
			this.tbProxy.Controls.Add(this.cmbAut);
			this.tbProxy.Controls.Add(this.lblPort);
			this.tbProxy.Controls.Add(this.lblServer);
			this.tbProxy.Controls.Add(this.lblDomain);
			this.tbProxy.Controls.Add(this.lblPassword);
			this.tbProxy.Controls.Add(this.txtPort);
			this.tbProxy.Controls.Add(this.txtServer);
			this.tbProxy.Controls.Add(this.txtDomain);
			this.tbProxy.Controls.Add(this.txtPassword);
			this.tbProxy.Controls.Add(this.txtLogin);
			this.tbProxy.Controls.Add(this.lblLogin);
			this.tbProxy.Location = new System.Drawing.Point(4, 22);
			this.tbProxy.Name = "tbProxy";
			this.tbProxy.Size = new System.Drawing.Size(424, 262);
			this.tbProxy.TabIndex = 2;
			this.tbProxy.Text = "Proxy";
			// 
			// btnVerify
			// 
			this.btnVerify.Enabled = false;
			this.btnVerify.Location = new System.Drawing.Point(136, 232);
			this.btnVerify.Name = "btnVerify";
			this.btnVerify.Size = new System.Drawing.Size(256, 23);
			this.btnVerify.TabIndex = 28;
			this.btnVerify.Text = "Verificar Configurações do Proxy";
			this.btnVerify.Click += new System.EventHandler(this.btnVerify_Click);
			// 
			// lblConfirmPassword
			// 
			this.lblConfirmPassword.Location = new System.Drawing.Point(24, 104);
			this.lblConfirmPassword.Name = "lblConfirmPassword";
			this.lblConfirmPassword.Size = new System.Drawing.Size(112, 16);
			this.lblConfirmPassword.TabIndex = 27;
			this.lblConfirmPassword.Text = "Confirmar Senha";
			this.lblConfirmPassword.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// txtConfirmPassword
			// 
			this.txtConfirmPassword.Location = new System.Drawing.Point(136, 104);
			this.txtConfirmPassword.Name = "txtConfirmPassword";
			this.txtConfirmPassword.PasswordChar = '*';
			this.txtConfirmPassword.Size = new System.Drawing.Size(256, 20);
			this.txtConfirmPassword.TabIndex = 15;
			this.txtConfirmPassword.Text = "";
			// 
			// ckbProxy
			// 
			this.ckbProxy.Location = new System.Drawing.Point(24, 24);
			this.ckbProxy.Name = "ckbProxy";
			this.ckbProxy.Size = new System.Drawing.Size(368, 16);
			this.ckbProxy.TabIndex = 25;
			this.ckbProxy.Text = "Usar um servidor proxy para conexão com a Internet";
			this.ckbProxy.CheckedChanged += new System.EventHandler(this.ckbProxy_CheckedChanged);
			// 
			// lblAut
			// 
			this.lblAut.Location = new System.Drawing.Point(24, 200);
			this.lblAut.Name = "lblAut";
			this.lblAut.Size = new System.Drawing.Size(72, 16);
			this.lblAut.TabIndex = 24;
			this.lblAut.Text = "Autenticação";
			this.lblAut.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// cmbAut
			// 
			this.cmbAut.Items.AddRange(new object[] {
														"Basic",
														"Digest",
														"NTLM",
														"Kerberos",
														"Negotiate"});
			this.cmbAut.Location = new System.Drawing.Point(136, 200);
			this.cmbAut.Name = "cmbAut";
			this.cmbAut.Size = new System.Drawing.Size(256, 21);
			this.cmbAut.TabIndex = 19;
			// 
			// lblPort
			// 
			this.lblPort.Location = new System.Drawing.Point(24, 176);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(64, 16);
			this.lblPort.TabIndex = 22;
			this.lblPort.Text = "Porta";
			this.lblPort.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblServer
			// 
			this.lblServer.Location = new System.Drawing.Point(24, 152);
			this.lblServer.Name = "lblServer";
			this.lblServer.Size = new System.Drawing.Size(80, 16);
			this.lblServer.TabIndex = 21;
			this.lblServer.Text = "Servidor Proxy";
			this.lblServer.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblDomain
			// 
			this.lblDomain.Location = new System.Drawing.Point(24, 128);
			this.lblDomain.Name = "lblDomain";
			this.lblDomain.Size = new System.Drawing.Size(64, 16);
			this.lblDomain.TabIndex = 20;
			this.lblDomain.Text = "Domínio";
			this.lblDomain.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(24, 80);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(64, 16);
			this.lblPassword.TabIndex = 19;
			this.lblPassword.Text = "Senha";
			this.lblPassword.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// txtPort
			// 
			this.txtPort.Location = new System.Drawing.Point(136, 176);
			this.txtPort.Name = "txtPort";
			this.txtPort.Size = new System.Drawing.Size(256, 20);
			this.txtPort.TabIndex = 18;
			this.txtPort.Text = "";
			// 
			// txtServer
			// 
			this.txtServer.Location = new System.Drawing.Point(136, 152);
			this.txtServer.Name = "txtServer";
			this.txtServer.Size = new System.Drawing.Size(256, 20);
			this.txtServer.TabIndex = 17;
			this.txtServer.Text = "";
			// 
			// txtDomain
			// 
			this.txtDomain.Location = new System.Drawing.Point(136, 128);
			this.txtDomain.Name = "txtDomain";
			this.txtDomain.Size = new System.Drawing.Size(256, 20);
			this.txtDomain.TabIndex = 16;
			this.txtDomain.Text = "";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(136, 80);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(256, 20);
			this.txtPassword.TabIndex = 14;
			this.txtPassword.Text = "";
			// 
			// txtLogin
			// 
			this.txtLogin.Location = new System.Drawing.Point(136, 56);
			this.txtLogin.Name = "txtLogin";
			this.txtLogin.Size = new System.Drawing.Size(256, 20);
			this.txtLogin.TabIndex = 13;
			this.txtLogin.Text = "";
			// 
			// lblLogin
			// 
			this.lblLogin.Location = new System.Drawing.Point(24, 56);
			this.lblLogin.Name = "lblLogin";
			this.lblLogin.Size = new System.Drawing.Size(64, 16);
			this.lblLogin.TabIndex = 18;
			this.lblLogin.Text = "Login";
			this.lblLogin.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// errProxy
			// 
			this.errProxy.ContainerControl = this;
			// 
			// errLogin
			// 
			this.errLogin.ContainerControl = this;
			// 
			// errPassword
			// 
			this.errPassword.ContainerControl = this;
			// 
			// errConfirmPassword
			// 
			this.errConfirmPassword.ContainerControl = this;
			// 
			// errServer
			// 
			this.errServer.ContainerControl = this;
			// 
			// errPort
			// 
			this.errPort.ContainerControl = this;
			// 
			// frmConfiguration
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(426, 328);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmConfiguration";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.frmConfiguration_Load);
			this.tabControl1.ResumeLayout(false);
			this.tbLanguage.ResumeLayout(false);
			this.tbVerify.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudTime)).EndInit();
			this.tbPerson.ResumeLayout(false);
			this.tbProxy.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblMulti;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tbVerify;
		private System.Windows.Forms.TabPage tbLanguage;
		private System.Windows.Forms.TabPage tbProxy;
		private System.Windows.Forms.TabPage tbPerson;
		private System.Windows.Forms.CheckBox ckbProxy;
		private System.Windows.Forms.ComboBox cmbAut;
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.Label lblServer;
		private System.Windows.Forms.Label lblDomain;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPort;
		private System.Windows.Forms.TextBox txtServer;
		private System.Windows.Forms.TextBox txtDomain;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.TextBox txtLogin;
		private System.Windows.Forms.Label lblLogin;
		private System.Windows.Forms.CheckBox ckbCheckStatus;
		private System.Windows.Forms.NumericUpDown nudTime;
		private System.Windows.Forms.CheckBox ckbCheck;
		private System.Windows.Forms.Label lbAutoVerifyDescription;
		private System.Windows.Forms.Label lblAut;
		private System.Windows.Forms.Label lblFolder;
		private System.Windows.Forms.TextBox txtProfile;
		private System.Windows.Forms.Label lblProfile;
		private System.Windows.Forms.Button btnChangeFolder;
		private System.Windows.Forms.TextBox txtFolder;
		private System.Windows.Forms.Label lblConfirmPassword;
		private System.Windows.Forms.TextBox txtConfirmPassword;
		private System.Windows.Forms.ErrorProvider errProxy;
		private System.Windows.Forms.Button btnVerify;
		private System.Windows.Forms.ErrorProvider errLogin;
		private System.Windows.Forms.ErrorProvider errPassword;
		private System.Windows.Forms.ErrorProvider errConfirmPassword;
		private System.Windows.Forms.ErrorProvider errServer;
		private System.Windows.Forms.ErrorProvider errPort;
		/// <summary>
		/// Stays null because the designer code never creates it. Dispose checks for null before
		/// using it.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ComboBox cmbMulti;
		#region Eventos

		private void frmConfiguration_Load(object sender, System.EventArgs e)
		{
			loadStrings();
			// Setting ckbCheck.Checked from code does not run ckbCheck_CheckedChanged, which is
			// wired to Click. The enabled states are therefore synced by hand further down.
			ckbCheck.Checked = _Configuration.AutoCheckIsActivated;
			ckbCheckStatus.Checked = _Configuration.AutoCheckFormStatusIsActivated;
			// The stored interval must lie within the designer range of 15 to 9000, because
			// NumericUpDown.Value throws outside Minimum and Maximum. A change here also fires
			// nudTime_ValueChanged.
			nudTime.Value = _Configuration.AutoCheckTimeInterval;

			// This relies on loadStrings having run first. The combo text uses the same resource
			// strings as its items. A language other than these three leaves the combo empty.
			if (_Configuration.ApplicationLanguage == Languages.pt_BR)
				cmbMulti.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_AutoVerifycmbMulti1");
			else if (Languages.en_US == _Configuration.ApplicationLanguage)
				cmbMulti.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_AutoVerifycmbMulti2");
			else if (Languages.de_DE == _Configuration.ApplicationLanguage)
				cmbMulti.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_AutoVerifycmbMulti3");

			// Both dependent controls follow the auto-check box, so they are greyed out while
			// auto-check is off.
			ckbCheckStatus.Enabled = ckbCheck.Checked;
			nudTime.Enabled = ckbCheck.Checked;
			
			//proxy        
			txtLogin.Text = _Configuration.ProxyLogin;
			txtDomain.Text   = _Configuration.ProxyDomain;
			txtServer.Text  = _Configuration.ProxyServer;
			txtPort.Text   = _Configuration.ProxyPort;
			// An empty stored scheme falls back to the first item, "Basic".
			if (_Configuration.ProxyAut.Length>0)
				cmbAut.Text  = _Configuration.ProxyAut;
			else
				cmbAut.SelectedIndex =0;
			// CheckedChanged fires only when the value actually changes. The explicit block below
			// sets the enabled states in every case.
			ckbProxy.Checked  = _Configuration.ProxyCheck;
			if(ckbProxy.Checked)
			{
				txtDomain.Enabled = true;
				txtLogin.Enabled = true;
				txtPassword.Enabled = true;
				txtConfirmPassword.Enabled = true;
				txtPort.Enabled = true;
				txtServer.Enabled = true;
				cmbAut.Enabled = true;
				btnVerify.Enabled = true;
			}
			else
			{
				txtDomain.Enabled = false;
				txtLogin.Enabled = false;
				txtPassword.Enabled = false;
				txtConfirmPassword.Enabled = false;
				txtPort.Enabled = false;
				txtServer.Enabled = false;
				cmbAut.Enabled = false;
				btnVerify.Enabled = false;
			}

			//Pessoal

			txtProfile.Text = _Configuration.Profile;
			// Both boxes receive the same value so that they already match when btnVerify_Click
			// compares them.
			txtPassword.Text = _Configuration.DecryptingProxyPassword("");
			txtConfirmPassword.Text = _Configuration.DecryptingProxyPassword("");

			// txtFolder is read-only, so this Load step and btnChangeFolder_Click are the only
			// places that set it.
			FolderInstantaNews folderInstantaNews = new FolderInstantaNews(_Configuration);
			txtFolder.Text = FolderOutlook.getMAPIPath(folderInstantaNews.InstantaNewsFolder);
			
			// Snaps the loaded interval to a multiple of 15 before the dialog is shown.
			convertTimer();
		}

		/// <summary>
		/// Replaces the designer's fixed texts with resource strings. It also adds the three
		/// language items, so calling it a second time would duplicate them in cmbMulti.
		/// </summary>
		private void loadStrings()
		{
			this.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_Title");
			lblProfile.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmWelcome_Profile");
			lblFolder.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmWelcome_Folder");
			lbAutoVerifyDescription.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_AutoVerifyDescription");
			ckbCheck.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_AutoVerifyCheck");
			ckbCheckStatus.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_AutoVerifyStatus");
			btnCancel.Text = _Configuration.ApplicationResourceManager.GetString("btnCancel");
			btnOk.Text = _Configuration.ApplicationResourceManager.GetString("btnOK");
			lblMulti.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_AutoVerifylblMulti");
			cmbMulti.Items.Add(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_AutoVerifycmbMulti1"));
			cmbMulti.Items.Add(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_AutoVerifycmbMulti2"));
			cmbMulti.Items.Add(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_AutoVerifycmbMulti3"));

			lblLogin.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_ProxyLogin");
			lblPassword.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_ProxyPassword");
			lblDomain.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_ProxyDomain");
			lblPort.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_ProxyPort");
			lblServer.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_ProxyServer");
			lblConfirmPassword.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_ProxyConfirmPassword");
			ckbProxy.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_ProxyCheck");
			btnVerify.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_ProxyVerify");
			
			tbLanguage.Text =_Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_AutoVerifygrpMulti");
			tbProxy.Text=_Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_Proxy");
			tbVerify.Text= _Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_AutoVerify");
			tbPerson.Text= _Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_TBPerson");
		}

		/// <summary>
		/// Runs on Click, so only user toggles reach it. By the time Click fires, the box has
		/// already flipped Checked.
		/// </summary>
		private void ckbCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			ckbCheckStatus.Enabled = ckbCheck.Checked;			
			nudTime.Enabled = ckbCheck.Checked;			
		}

		/// <summary>
		/// If the profile or folder is empty, a message is shown and nothing is saved; the dialog
		/// stays open.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			convertTimer();
			
			if (txtProfile.Text == "")
				MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_NoProfile") );
			else if (txtFolder.Text == "")
				MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_NoFolder"));
			else
			{
				// The chosen text is mapped back by comparing it with the same three resource
				// strings. Text matching none of them leaves ApplicationLanguage unchanged.
				if (cmbMulti.Text == _Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_AutoVerifycmbMulti1"))
					_Configuration.ApplicationLanguage = Languages.pt_BR;
				else if (cmbMulti.Text == _Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_AutoVerifycmbMulti2"))
					_Configuration.ApplicationLanguage = Languages.en_US;
				else if (cmbMulti.Text == _Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_AutoVerifycmbMulti3"))
					_Configuration.ApplicationLanguage = Languages.de_DE;


				_Configuration.Profile = txtProfile.Text;
			
				_Configuration.AutoCheckIsActivated = ckbCheck.Checked;
				_Configuration.AutoCheckFormStatusIsActivated = ckbCheckStatus.Checked;
				// The cast cannot lose data because convertTimer has already made the value a
				// whole multiple of 15 between 15 and 9000.
				_Configuration.AutoCheckTimeInterval = (int)nudTime.Value;

				// Constructed after the three auto-check values are stored and before any proxy
				// value is written.
				AutoRun autoRun = new AutoRun(_Configuration);
				autoRun.start();

				//proxy
				_Configuration.ProxyLogin = txtLogin.Text;
				_Configuration.ProxyDomain = txtDomain.Text;
				_Configuration.ProxyServer = txtServer.Text;
				_Configuration.ProxyPort = txtPort.Text;
				_Configuration.ProxyAut = cmbAut.Text;
				_Configuration.ProxyCheck = ckbProxy.Checked;
				// The confirmation box is compared only in btnVerify_Click, not on this path.
				_Configuration.ProxyPassword = txtPassword.Text;

				// Setting DialogResult before Close tells a ShowDialog caller that the settings
				// were accepted.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// btnCancel also carries DialogResult.Cancel from the designer. Nothing is written to
			// _Configuration on this path.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void nudTime_ValueChanged(object sender, System.EventArgs e)
		{
			convertTimer();
		}

		/// <summary>
		/// Rounds the interval to the nearest multiple of 15. For example, 40 / 15 ≈ 2.67 rounds to
		/// 3, giving 45, while 37 / 15 ≈ 2.47 rounds to 2, giving 30. Reassigning Value fires
		/// ValueChanged again, but the second pass finds a multiple of 15, leaves Value as it is,
		/// and raises no further event. Since 9000 is 15 × 600, a result can never exceed Maximum.
		/// </summary>
		private void convertTimer()
		{
			if (nudTime.Value < 15)
				nudTime.Value = 15;
			else
			{
				decimal rule = nudTime.Value / 15;
				  int truncate =(int) System.Math.Round(rule,0);				
				nudTime.Value = Convert.ToDecimal(15*truncate);
			}
		}

		/// <summary>
		/// Enables or disables every proxy input together with the test button. When they are
		/// enabled, focus moves to the login box for typing.
		/// </summary>
		private void ckbProxy_CheckedChanged(object sender, System.EventArgs e)
		{
			if(ckbProxy.Checked)
			{
				txtDomain.Enabled = true;
				txtLogin.Enabled = true;
				txtPassword.Enabled = true;
				txtConfirmPassword.Enabled = true;
				txtPort.Enabled = true;
				txtServer.Enabled = true;
				cmbAut.Enabled = true;
				btnVerify.Enabled = true;
				txtLogin.Focus();
			}
			else
			{
				txtDomain.Enabled = false;
				txtLogin.Enabled = false;
				txtPassword.Enabled = false;
				txtConfirmPassword.Enabled = false;
				txtPort.Enabled = false;
				txtServer.Enabled = false;
				cmbAut.Enabled = false;
				btnVerify.Enabled = false;
			}
		}

		/// <summary>
		/// Any result other than the literal "-x-" is taken as a chosen folder and shown in
		/// txtFolder.
		/// </summary>
		private void btnChangeFolder_Click(object sender, System.EventArgs e)
		{
			FolderInstantaNews folderInstantaNews = new FolderInstantaNews(_Configuration);
			string strFolder = folderInstantaNews.selectInstantaNewsFolder();
			if (strFolder != "-x-")
			{

				if (txtProfile.Text.Length != 0)
					btnOk.Enabled = true;
				txtFolder.Text = strFolder; 
			}
			
		}
        
		#endregion

		/// <summary>
		/// Every check either sets or clears its ErrorProvider, so marks from an earlier run
		/// disappear once a field is corrected. All four checks always run, so every problem is
		/// marked at once.
		/// </summary>
		private void btnVerify_Click(object sender, System.EventArgs e)
		{
			bool blnErrorsOn = false;

			if (txtLogin.Text.Equals(""))
			{
				blnErrorsOn = true;
				errLogin.SetError(txtLogin,_Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_ProxyErrProxyLogin"));
			}
			else
				errLogin.SetError(txtLogin,"");
			// If both boxes are empty they count as equal, so the else branch marks both as
			// missing. A mismatch marks only the password box, through errProxy.
			if (txtPassword.Text.Equals("") || txtConfirmPassword.Text.Equals("") || 
				!txtPassword.Text.Equals(txtConfirmPassword.Text))
			{
				blnErrorsOn = true;
				if(!txtPassword.Text.Equals(txtConfirmPassword.Text))
				{
					errProxy.SetError(txtPassword,_Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_ErroPasswword"));
					errConfirmPassword.SetError(txtConfirmPassword,"");
				}
				else
				{
					errPassword.SetError(txtPassword,_Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_ProxyErrProxyPassword"));		
					errConfirmPassword.SetError(txtConfirmPassword,_Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_ProxyErrProxyConfirmPassword"));
				}
			}
			else
			{
				errProxy.SetError(txtPassword,"");
				errPassword.SetError(txtPassword,"");
				errConfirmPassword.SetError(txtConfirmPassword,"");
			}
			if (txtServer.Text.Equals(""))
			{
				blnErrorsOn = true;
				errServer.SetError(txtServer,_Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_ProxyErrProxyValidation"));
			}
			else
				errServer.SetError(txtServer,"");
			if (txtPort.Text.Equals(""))
			{
				blnErrorsOn = true;
				errPort.SetError(txtPort,_Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_ProxyErrProxyPort"));
			}
			else
				errPort.SetError(txtPort,"");			
			
			// When any field failed, the error marks are the only feedback and no connection is
			// tried.
			if (blnErrorsOn == true)
			{
			}
			else
			{
				XmlTextReader doc = null;
				try
				{

     
					WebProxy proxy = null;
					// A non-numeric or overflowing port makes Convert.ToInt32 throw. The catch
					// below turns that into the generic failure message.
					proxy =  new WebProxy(txtServer.Text,Convert.ToInt32(txtPort.Text));
					CredentialCache credCache = new CredentialCache();
					// The credential is stored under the resource URI and the scheme named in
					// cmbAut. It is then read back with the same key and set on the proxy.
					credCache.Add(new Uri(_Configuration.ApplicationResourceManager.GetString("DirCalbevia")), 
						cmbAut.Text,
						new NetworkCredential(txtLogin.Text,
						txtPassword.Text,txtDomain.Text
						)
						);

					proxy.Credentials = credCache.GetCredential(new Uri(_Configuration.ApplicationResourceManager.GetString("DirCalbevia")), cmbAut.Text); 
					// This sets the process-wide default proxy. It stays in effect whether the
					// test succeeds or fails and even if the dialog is later cancelled.
					GlobalProxySelection.Select = proxy;
					// Reading the whole document forces a real request through the proxy, and any
					// network or parse error lands in the catch. DTDs are ignored rather than
					// processed.
					doc = new XmlTextReader(_Configuration.ApplicationResourceManager.GetString("DirCalbevia"));
					doc.DtdProcessing = DtdProcessing.Ignore;
					while (doc.Read()){}
				
					MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_ProxyOkTest"));		

				}
				catch(Exception)
				{
					MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_ProxyErrTest"));		
				}
				finally
				{
					// The reader is closed on both the success path and the failure path.
					if (doc != null)
						doc.Close();
				}
			}
		}
	}
}
