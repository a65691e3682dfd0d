/*
 * Provides a fixed dialog for adding a feed channel or editing an existing one for the current
 * user. The edit constructor loads the named channel from the per-user Channels instance and fills
 * the controls from it, while the add constructor starts blank with the history controls disabled.
 * The Basic tab holds the address, name, and either an Outlook delivery folder or the filter-only
 * option; the Advanced tab holds optional authentication fields. The check button parses the
 * address through the RSS parser and fills a blank name and folder from the feed title. Save
 * validates the inputs in a fixed order, then calls AddChannelWinForm or ChangeChannelWinForm,
 * stores the returned channel in _Channel, and closes with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using com.calbevia.instantanews.core.model;
using com.calbevia.instantanews.parser.rss;
using com.calbevia.instantanews.process.outlook;

namespace com.calbevia.instantanews.process.winform
{
	/// <summary>
	/// Summary description for frmChannel.
	/// </summary>
	public class frmChannel : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.GroupBox groupBox10;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lbHeader;
		private System.Windows.Forms.Label lbHeaderDescription;
		private System.Windows.Forms.GroupBox groupBox1;

		/// <summary>
		/// Supplies the resource manager for every visible string and the current user used to look
		/// up the channel list.
		/// </summary>
		private Configuration _Configuration;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.PictureBox pictureBox1;

		/// <summary>
		/// Opens the folder picker and resolves a stored folder ID and path into a FolderOutlook
		/// object.
		/// </summary>
		private FolderDelivery _FolderDelivery;
		/// <summary>
		/// Holds the folder the channel will be saved with. It is null for a new channel until a
		/// folder is picked, the filter option is cleared, or a feed test supplies a title; Save
		/// replaces null with an empty FolderOutlook.
		/// </summary>
		private FolderOutlook _FolderNew;
		/// <summary>
		/// Chooses the header strings in loadStrings and whether Save adds a channel or changes
		/// _Channel.
		/// </summary>
		private bool _IsNewChannel;
		/// <summary>
		/// Becomes true once the history reset button is pressed, and is passed to
		/// ChangeChannelWinForm on save; it is never read when adding a channel.
		/// </summary>
		private bool _CleanHashTable = false;
		private System.Windows.Forms.TextBox txtSecLogin;
		private System.Windows.Forms.TextBox txtSecPassword;
		private System.Windows.Forms.TextBox txtSecDomain;
		private System.Windows.Forms.Label lblSecDomain;
		private System.Windows.Forms.Label lblSecLogin;
		private System.Windows.Forms.Label lblSecPassword;
		private System.Windows.Forms.Label lblSecCredential;
		private System.Windows.Forms.ComboBox cmbSecCredential;
		private System.Windows.Forms.CheckBox ckbSecurity;
		private System.Windows.Forms.Label lbDeliverInfo;
		private System.Windows.Forms.CheckBox ckbIsOnlyForFilter;
		private System.Windows.Forms.TextBox txtFolder;
		private System.Windows.Forms.TextBox txtChannel;
		/// <summary>
		/// Public so code outside the form can read or preset the address.
		/// </summary>
		public System.Windows.Forms.TextBox txtUrl;
		private System.Windows.Forms.Label lbUrl;
		private System.Windows.Forms.Label lbAddFolderDescription;
		private System.Windows.Forms.Label lbFolder;
		private System.Windows.Forms.Button btnResetLastMsg;
		private System.Windows.Forms.Label lbReceiveInfoDescription;
		private System.Windows.Forms.Label lbReceiveInfo;
		private System.Windows.Forms.Label lbConfiguration;
		private System.Windows.Forms.Label lbConfigurationDescription;
		private System.Windows.Forms.Button btnTestConfig;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.Label lbChannelInfo;
		private System.Windows.Forms.Button btnChangeFolder;
		private System.Windows.Forms.TabPage tbBasic;
		private System.Windows.Forms.TabPage tbAdvanced;
		private Channels _Channels;
		private System.Windows.Forms.Label lblSecurity;
		
		/// <summary>
		/// In edit mode, holds the channel being edited and is passed to ChangeChannelWinForm.
		/// After a successful save it holds the channel returned by the add or change call; it
		/// stays null if a new-channel dialog is cancelled.
		/// </summary>
		public Channel _Channel;
		private System.Windows.Forms.Label lblConfirmPassword;
		private System.Windows.Forms.TextBox txtConfirmPassword;
		private System.Windows.Forms.ErrorProvider errPassword;
		private System.Windows.Forms.GroupBox groupBox2;
		/// <summary>
		/// Set by txtUrl_TextChanged and cleared by a feed test or by form load; txtUrl_Leave
		/// reruns the test only while it is true.
		/// </summary>
		private bool _Changed = false;
		
		/// <summary>
		/// Edit mode: the channel is looked up by name in the user's Channels collection, and its
		/// folder is resolved from its stored ID and path before the controls are filled.
		/// </summary>
		public frmChannel(Configuration aConfiguration,string aChannelName)
		{
			if(aChannelName==null) return;
			_Configuration = aConfiguration;
			_Channels= Channels.getInstance(_Configuration.CurrentUser);
			_Channel = _Channels[aChannelName];
			_FolderDelivery = new FolderDelivery(aConfiguration);
			_FolderNew = _FolderDelivery.getFolder(_Channel.FolderID,_Channel.FolderPath);
			if(_Channel==null)this.Close();
			_IsNewChannel = false;
			InitializeComponent();
			loadStrings();
			// The receive-history controls only make sense for a channel that has already been
			// fetched, so edit mode enables them here while add mode leaves them disabled.
			lbReceiveInfoDescription.Enabled=true;
			btnResetLastMsg.Enabled=true;
			lbReceiveInfo.Enabled=true;
			// ckbSecurity.CheckedChanged is already wired by InitializeComponent, so a true value
			// here also enables the login, password, domain and credential controls.
			this.ckbSecurity.Checked = _Channel.Security;
			this.txtSecLogin.Text = _Channel.SecLogin;
			this.txtSecDomain.Text= _Channel.SecDomain;
			this.txtSecPassword.Text= _Channel.SecPassword;			
			// Copies the stored password into the confirmation box so that saving without retyping
			// passes the equality check in btnSave_Click.
			this.txtConfirmPassword.Text = this.txtSecPassword.Text;
			this.cmbSecCredential.Text= _Channel.SecCredential;
			txtChannel.Text=_Channel.Name;
			txtUrl.Text=_Channel.XmlUrl;			
			ckbIsOnlyForFilter.Checked = _Channel.IsOnlyForFilter;
			// A filter-only channel has no delivery folder, so a localized placeholder is shown
			// instead of a path.
			if (ckbIsOnlyForFilter.Checked) 
				txtFolder.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_ChannelOnlyForFilter");
			else
				txtFolder.Text = _FolderNew.FolderPath;
		}

		/// <summary>
		/// Add mode: there is no channel and no folder yet; the history reset controls stay
		/// disabled because a new channel has no history to clear.
		/// </summary>
		public frmChannel(Configuration aConfiguration)
		{
			_FolderDelivery = new FolderDelivery(aConfiguration);
			_FolderNew = null;
			_Configuration = aConfiguration;
			_IsNewChannel = true;
			_Channel =null;
			_Channels= Channels.getInstance(_Configuration.CurrentUser);
			
			InitializeComponent();
			loadStrings();			
			lbReceiveInfoDescription.Enabled=false;
			btnResetLastMsg.Enabled=false;
			lbReceiveInfo.Enabled=false;
		}

		/// <summary>
		/// Clean up any resources being used.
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

		/// <summary>
		/// Must run after InitializeComponent, because it writes to the controls that method
		/// creates, and after _IsNewChannel is set, because that flag picks the add or edit header
		/// texts.
		/// </summary>
		private void loadStrings() 
		{
			this.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_Title");
			if (_IsNewChannel) 
			{
				lbHeader.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_HeaderAdd");
				lbHeaderDescription.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_HeaderDescriptionAdd");
			} 
			else 
			{
				lbHeader.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_HeaderEdit");
				lbHeaderDescription.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_HeaderDescriptionEdit");
			}
			
			lbChannelInfo.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_ChannelInfo");
			lbDeliverInfo.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_DeliverInfo");
			lbName.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_Name");
			lbUrl.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_Url");
			lbFolder.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_Folder");
			lbAddFolderDescription.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_ChannelOnlyForFilterMsg");
			lbReceiveInfo.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_ReceiveInfo");
			lbReceiveInfoDescription.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_ReceiveInfoDescription");
			lbConfiguration.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_TestConfiguration");			
			lbConfigurationDescription.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_ConfigurationDescription");
			
			btnResetLastMsg.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_ResetLastMsgButton");
			btnTestConfig.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_TestConfigButton");
			btnCancel.Text = _Configuration.ApplicationResourceManager.GetString("btnCancel");
			btnSave.Text = _Configuration.ApplicationResourceManager.GetString("btnSave");
			tbAdvanced.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_Advanced");
			tbBasic.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_Basic");
			lblSecurity.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_Security");
			ckbSecurity.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_SecurityBool");
			lblSecLogin.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_Login");
			lblSecPassword.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_Password");
			lblSecDomain.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_Domain");
			lblSecCredential.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_Credential");
			lblConfirmPassword.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_ConfirmPassword");			
			this.txtUrl.Focus();	
		}

		/// <summary>
		/// Wired to the check box's Click event. Checking it disables folder selection and shows
		/// the filter-only placeholder. Unchecking it restores the previous folder path, or, when
		/// no folder was ever chosen, shows an empty path backed by an empty FolderOutlook.
		/// </summary>
		private void ckbIsOnlyForFilter_CheckedChanged(object sender, System.EventArgs e)
		{
			if (ckbIsOnlyForFilter.Checked) 
			{
				btnChangeFolder.Enabled = false;
				txtFolder.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_ChannelOnlyForFilter");
			}
			else 
			{
				btnChangeFolder.Enabled = true;
				if  (_FolderNew==null)
				{
					txtFolder.Text = "";
					_FolderNew = new FolderOutlook(null, "", "");
				}	else 
					txtFolder.Text = _FolderNew.FolderPath;
			}
		}

		private void btnChangeFolder_Click(object sender, System.EventArgs e)
		{
			// The folder picker returns null when nothing is chosen, in which case the current
			// folder and text are kept.
			FolderOutlook tFolderOutlook = _FolderDelivery.selectFolder(false);
			if (tFolderOutlook!=null) 
			{
				_FolderNew = tFolderOutlook;
				txtFolder.Text = tFolderOutlook.FolderPath;
			}
		}

		/// <summary>
		/// Both branches disable the button. In practice a single press marks the history for
		/// clearing, and the actual clearing is deferred to the ChangeChannelWinForm call on save.
		/// </summary>
		private void btnResetLastMsg_Click(object sender, System.EventArgs e)
		{
			if (_CleanHashTable) 
			{
				_CleanHashTable =false;
				btnResetLastMsg.Enabled = false;
			} 
			else 
			{
				_CleanHashTable =true;
				btnResetLastMsg.Enabled = false;
			}
		}

		/// <summary>
		/// Parses the address with the configured RSS parser and the current authentication fields,
		/// then reports whether the feed is valid.
		/// </summary>
		private void btnTestChannel_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			if ((txtUrl.Text == null) || (txtUrl.Text=="") || (txtUrl.Text.Length==0)||(txtUrl.Text=="http://")) {
				this.Cursor = Cursors.Default;
			}	else 
			{
				RssChannel aRssChannel = null;				

				try 
				{
					aRssChannel = RssParserFactory.getParser(_Configuration).parse(txtUrl.Text,this.ckbSecurity.Checked,this.txtSecLogin.Text,this.txtSecPassword.Text,this.txtSecDomain.Text,this.cmbSecCredential.Text);
				}	catch (Exception e2)
				{
					// Only an exception whose message exactly equals this 401 text gets the
					// authentication message; any other parse failure shows the generic
					// invalid-feed message.
					if (e2.Message.Equals("The remote server returned an error: (401) Unauthorized."))
						MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("ParserSecutityFeedError"));
					else 
						MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_NonValidRSS"));
					aRssChannel =null;
				}
				// A null channel means the failure was already reported in the catch block, so
				// nothing more is shown.
				if (aRssChannel==null) {
				} else if (aRssChannel.getTitle()!=null)	
				{
					MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_MsgValidChannelWithTitle")+aRssChannel.getTitle());
					//se for nulo ou nada colocar o titulo no nome
					if (this.txtChannel.Text == "" || this.txtChannel.Text == null || this.txtChannel.Text.Length == 0) 
					{
						// The name and folder are filled only when the user left them blank. For
						// example, a feed titled "Tech" with empty name and folder boxes sets both
						// to "Tech", and the folder becomes a FolderOutlook with no ID and that
						// title as its path.
						this.txtChannel.Text = aRssChannel.getTitle();
						if (this.txtFolder.Text.Length == 0)
						{
							this._FolderNew = new FolderOutlook(null,"",aRssChannel.getTitle());
							this.txtFolder.Text = aRssChannel.getTitle();
						}
					}					
				} 
				else
					MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_MsgValidChannelNoTitle"));
				// Clears the pending-change flag so that leaving the address box does not run the
				// same test again.
				_Changed = false;
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Closing with Cancel discards all edits; no channel is added or changed.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Validation runs in order: authentication fields (only when security is checked), name,
		/// address, then folder (unless the channel is filter-only). Only the first failing stage
		/// stops the save.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			bool tErrorsOn = false;
			if (this.ckbSecurity.Checked) 
			{
				if (this.txtSecLogin.Text.Equals(""))	
				{
					tErrorsOn = true;
					errPassword.SetError(this.txtSecLogin,_Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_ProxyErrProxyLogin"));										
				} else 
					errPassword.SetError(this.txtSecLogin,"");
				// Fails when either password box is empty or the two differ. For example, "a" and
				// "b" marks only the password box with a mismatch error, while two empty boxes
				// mark both boxes with missing-value errors.
				if (((this.txtSecPassword.Text.Equals(""))) || (this.txtConfirmPassword.Text.Equals("")) || !( this.txtSecPassword.Text.Equals(this.txtConfirmPassword.Text)))	
				{
					tErrorsOn = true;
					if (!this.txtSecPassword.Text.Equals(this.txtConfirmPassword.Text)) 
					{
						errPassword.SetError(this.txtSecPassword,_Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_ErroPasswword"));
						errPassword.SetError(this.txtConfirmPassword,"");
					}	else 
					{
						errPassword.SetError(this.txtSecPassword,_Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_ProxyErrProxyPassword"));
						errPassword.SetError(this.txtConfirmPassword,_Configuration.ApplicationResourceManager.GetString("process_winform_FrmConfiguration_ProxyErrProxyConfirmPassword"));										
					}
				} else 
				{
					errPassword.SetError(this.txtSecPassword,"");
					errPassword.SetError(this.txtConfirmPassword,"");
				}
			}
			// Authentication errors are shown through the ErrorProvider icons rather than a
			// message box, so only the cursor needs restoring here.
			if (tErrorsOn) 
			{
				this.Cursor = Cursors.Default;
			}
			else if (txtChannel.Text=="" || txtChannel.Text==null || txtChannel.Text.Length==0) 
			{			
				MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_NameMissingMsg"));
				this.Cursor = Cursors.Default;
			}
			else if (txtUrl.Text=="" || txtUrl.Text==null || txtUrl.Text.Length==0 || txtUrl.Text =="http://")
			{
				MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_NonValidUrl"));
				this.Cursor = Cursors.Default;
			}
			else if ((!ckbIsOnlyForFilter.Checked)&&(txtFolder.Text.Length <= 0))
			{
				MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_FolderMissingMsg"));
				this.Cursor = Cursors.Default;
			}
			else 
			{
				if (_IsNewChannel) 
				{
					// A filter-only channel is saved with an empty folder, even if a folder had
					// been picked before the box was checked.
					if (_FolderNew==null || ckbIsOnlyForFilter.Checked) _FolderNew = new FolderOutlook(null,"","");
					Channel tChannel = _Channels.AddChannelWinForm(txtChannel.Text, txtUrl.Text, _FolderNew.FolderID,_FolderNew.FolderPath, ckbIsOnlyForFilter.Checked,this.ckbSecurity.Checked,this.txtSecLogin.Text,this.txtSecPassword.Text,this.txtSecDomain.Text,this.cmbSecCredential.Text);
					// A null result is reported with the channel-exists message, and the dialog
					// stays open so the user can correct the input.
					if (tChannel==null) 
					{
						MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_MsgExistChannel"));
						this.Cursor = Cursors.Default;
						return;
					} else 
						_Channel = tChannel;
				} 
				else 
				{
					if (_FolderNew==null) _FolderNew = new FolderOutlook(null,"","");
					// Passes the original channel so the collection can locate what to change,
					// along with the deferred history-clear flag.
					Channel tChannel = _Channels.ChangeChannelWinForm(txtChannel.Text, txtUrl.Text,_FolderNew.FolderID,_FolderNew.FolderPath,ckbIsOnlyForFilter.Checked,this._CleanHashTable,this._Channel,this.ckbSecurity.Checked,this.txtSecLogin.Text,this.txtSecPassword.Text,this.txtSecDomain.Text,this.cmbSecCredential.Text);
					if (tChannel==null) 
					{
						MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_MsgExistChannel"));
						this.Cursor = Cursors.Default;
						return;
					}	else 
						_Channel = tChannel;
				}
				// DialogResult is set to OK only after a non-null channel is stored in _Channel.
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Cursor = Cursors.Default;
				this.Close();
			}
		}
		/// <summary>
		/// Creates and lays out every control and wires the event handlers used by the form. The
		/// design-time Portuguese texts set here are overwritten by loadStrings.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmChannel));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lbHeaderDescription = new System.Windows.Forms.Label();
			this.lbHeader = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tbBasic = new System.Windows.Forms.TabPage();
			this.lbReceiveInfo = new System.Windows.Forms.Label();
			this.lbConfiguration = new System.Windows.Forms.Label();
			this.btnTestConfig = new System.Windows.Forms.Button();
			this.lbChannelInfo = new System.Windows.Forms.Label();
			this.btnChangeFolder = new System.Windows.Forms.Button();
			this.lbDeliverInfo = new System.Windows.Forms.Label();
			this.ckbIsOnlyForFilter = new System.Windows.Forms.CheckBox();
			this.txtChannel = new System.Windows.Forms.TextBox();
			this.txtUrl = new System.Windows.Forms.TextBox();
			this.lbName = new System.Windows.Forms.Label();
			this.lbUrl = new System.Windows.Forms.Label();
			this.lbAddFolderDescription = new System.Windows.Forms.Label();
			this.lbFolder = new System.Windows.Forms.Label();
			this.btnResetLastMsg = new System.Windows.Forms.Button();
			this.txtFolder = new System.Windows.Forms.TextBox();
			this.lbConfigurationDescription = new System.Windows.Forms.Label();
			this.lbReceiveInfoDescription = new System.Windows.Forms.Label();
			this.tbAdvanced = new System.Windows.Forms.TabPage();
			this.lblConfirmPassword = new System.Windows.Forms.Label();
			this.txtConfirmPassword = new System.Windows.Forms.TextBox();
			this.ckbSecurity = new System.Windows.Forms.CheckBox();
			this.cmbSecCredential = new System.Windows.Forms.ComboBox();
			this.lblSecurity = new System.Windows.Forms.Label();
			this.lblSecCredential = new System.Windows.Forms.Label();
			this.lblSecPassword = new System.Windows.Forms.Label();
			this.lblSecLogin = new System.Windows.Forms.Label();
			this.lblSecDomain = new System.Windows.Forms.Label();
			this.txtSecLogin = new System.Windows.Forms.TextBox();
			this.txtSecPassword = new System.Windows.Forms.TextBox();
			this.txtSecDomain = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.errPassword = new System.Windows.Forms.ErrorProvider();
			this.groupBox10.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tbBasic.SuspendLayout();
			this.tbAdvanced.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(504, 288);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "&Cancelar";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(400, 288);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(80, 23);
			this.btnSave.TabIndex = 7;
			this.btnSave.Text = "&Salvar";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.groupBox1);
			this.groupBox10.Location = new System.Drawing.Point(8, 280);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(584, 3);
			this.groupBox10.TabIndex = 66;
			this.groupBox10.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(584, 3);
			this.groupBox1.TabIndex = 67;
			this.groupBox1.TabStop = false;
			// 
			// lbHeaderDescription
			// 
			this.lbHeaderDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.lbHeaderDescription.Location = new System.Drawing.Point(40, 24);
			this.lbHeaderDescription.Name = "lbHeaderDescription";
			this.lbHeaderDescription.Size = new System.Drawing.Size(488, 16);
			this.lbHeaderDescription.TabIndex = 0;
			this.lbHeaderDescription.Text = "Você pode adicionar um novo canal:";
			// 
			// lbHeader
			// 
			this.lbHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbHeader.Location = new System.Drawing.Point(16, 8);
			this.lbHeader.Name = "lbHeader";
			this.lbHeader.Size = new System.Drawing.Size(256, 16);
			this.lbHeader.TabIndex = 0;
			this.lbHeader.Text = "Canal";
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(16, 40);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(576, 3);
			this.groupBox2.TabIndex = 89;
			this.groupBox2.TabStop = false;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tbBasic);
			this.tabControl1.Controls.Add(this.tbAdvanced);
			this.tabControl1.Location = new System.Drawing.Point(8, 48);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(584, 232);
			this.tabControl1.TabIndex = 107;
			this.tabControl1.Validating += new System.ComponentModel.CancelEventHandler(this.tabControl1_Validating);
			// 
			// tbBasic
			// 
			this.tbBasic.Controls.Add(this.lbReceiveInfo);
			this.tbBasic.Controls.Add(this.lbConfiguration);
			this.tbBasic.Controls.Add(this.btnTestConfig);
			this.tbBasic.Controls.Add(this.lbChannelInfo);
			this.tbBasic.Controls.Add(this.btnChangeFolder);
			this.tbBasic.Controls.Add(this.lbDeliverInfo);
			this.tbBasic.Controls.Add(this.ckbIsOnlyForFilter);
			this.tbBasic.Controls.Add(this.txtChannel);
			this.tbBasic.Controls.Add(this.txtUrl);
			this.tbBasic.Controls.Add(this.lbName);
			this.tbBasic.Controls.Add(this.lbUrl);
			this.tbBasic.Controls.Add(this.lbAddFolderDescription);
			this.tbBasic.Controls.Add(this.lbFolder);
			this.tbBasic.Controls.Add(this.btnResetLastMsg);
			this.tbBasic.Controls.Add(this.txtFolder);
			this.tbBasic.Controls.Add(this.lbConfigurationDescription);
			this.tbBasic.Controls.Add(this.lbReceiveInfoDescription);
			this.tbBasic.Location = new System.Drawing.Point(4, 22);
			this.tbBasic.Name = "tbBasic";
			this.tbBasic.Size = new System.Drawing.Size(576, 206);
			this.tbBasic.TabIndex = 0;
			this.tbBasic.Text = "Básico";
			// 
			// lbReceiveInfo
			// 
			this.lbReceiveInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbReceiveInfo.Location = new System.Drawing.Point(8, 88);
			this.lbReceiveInfo.Name = "lbReceiveInfo";
			this.lbReceiveInfo.Size = new System.Drawing.Size(168, 24);
			this.lbReceiveInfo.TabIndex = 135;
			this.lbReceiveInfo.Text = "Histórico de Recebimento";
			// 
			// lbConfiguration
			// 
			this.lbConfiguration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbConfiguration.Location = new System.Drawing.Point(256, 88);
			this.lbConfiguration.Name = "lbConfiguration";
			this.lbConfiguration.Size = new System.Drawing.Size(144, 24);
			this.lbConfiguration.TabIndex = 134;
			this.lbConfiguration.Text = "Testar Endereço do Canal";
			// 
			// btnTestConfig
			// 
			this.btnTestConfig.Location = new System.Drawing.Point(256, 168);
			this.btnTestConfig.Name = "btnTestConfig";
			this.btnTestConfig.Size = new System.Drawing.Size(184, 24);
			this.btnTestConfig.TabIndex = 131;
			this.btnTestConfig.Text = "&Verificar Canal";
			this.btnTestConfig.Click += new System.EventHandler(this.btnTestChannel_Click);
			// 
			// lbChannelInfo
			// 
			this.lbChannelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbChannelInfo.Location = new System.Drawing.Point(8, 8);
			this.lbChannelInfo.Name = "lbChannelInfo";
			this.lbChannelInfo.Size = new System.Drawing.Size(216, 24);
			this.lbChannelInfo.TabIndex = 132;
			this.lbChannelInfo.Text = "Informações do Básicas";
			// 
			// btnChangeFolder
			// 
			this.btnChangeFolder.Image = ((System.Drawing.Image)(resources.GetObject("btnChangeFolder.Image")));
			this.btnChangeFolder.Location = new System.Drawing.Point(528, 32);
			this.btnChangeFolder.Name = "btnChangeFolder";
			this.btnChangeFolder.Size = new System.Drawing.Size(23, 24);
			this.btnChangeFolder.TabIndex = 128;
			this.btnChangeFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnChangeFolder.Click += new System.EventHandler(this.btnChangeFolder_Click);
			// 
			// lbDeliverInfo
			// 
			this.lbDeliverInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbDeliverInfo.Location = new System.Drawing.Point(256, 8);
			this.lbDeliverInfo.Name = "lbDeliverInfo";
			this.lbDeliverInfo.Size = new System.Drawing.Size(192, 24);
			this.lbDeliverInfo.TabIndex = 141;
			this.lbDeliverInfo.Text = "Informações de Entrega";
			// 
			// ckbIsOnlyForFilter
			// 
			this.ckbIsOnlyForFilter.Location = new System.Drawing.Point(536, 56);
			this.ckbIsOnlyForFilter.Name = "ckbIsOnlyForFilter";
			this.ckbIsOnlyForFilter.Size = new System.Drawing.Size(16, 24);
			this.ckbIsOnlyForFilter.TabIndex = 129;
			this.ckbIsOnlyForFilter.Click += new System.EventHandler(this.ckbIsOnlyForFilter_CheckedChanged);
			// 
			// txtChannel
			// 
			this.txtChannel.BackColor = System.Drawing.SystemColors.Window;
			this.txtChannel.Location = new System.Drawing.Point(64, 56);
			this.txtChannel.Name = "txtChannel";
			this.txtChannel.Size = new System.Drawing.Size(168, 20);
			this.txtChannel.TabIndex = 127;
			this.txtChannel.Tag = "";
			this.txtChannel.Text = "";
			// 
			// txtUrl
			// 
			this.txtUrl.BackColor = System.Drawing.SystemColors.Window;
			this.txtUrl.Location = new System.Drawing.Point(64, 32);
			this.txtUrl.Name = "txtUrl";
			this.txtUrl.Size = new System.Drawing.Size(168, 20);
			this.txtUrl.TabIndex = 126;
			this.txtUrl.Tag = "";
			this.txtUrl.Text = "http://";
			// 
			// lbName
			// 
			this.lbName.Location = new System.Drawing.Point(8, 56);
			this.lbName.Name = "lbName";
			this.lbName.Size = new System.Drawing.Size(40, 16);
			this.lbName.TabIndex = 140;
			this.lbName.Text = "Nome:";
			// 
			// lbUrl
			// 
			this.lbUrl.Location = new System.Drawing.Point(8, 32);
			this.lbUrl.Name = "lbUrl";
			this.lbUrl.Size = new System.Drawing.Size(64, 24);
			this.lbUrl.TabIndex = 139;
			this.lbUrl.Text = "Endereço:";
			// 
			// lbAddFolderDescription
			// 
			this.lbAddFolderDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.lbAddFolderDescription.Location = new System.Drawing.Point(256, 64);
			this.lbAddFolderDescription.Name = "lbAddFolderDescription";
			this.lbAddFolderDescription.Size = new System.Drawing.Size(280, 24);
			this.lbAddFolderDescription.TabIndex = 138;
			this.lbAddFolderDescription.Text = "utilizar o canal somente para ser filtrado";
			// 
			// lbFolder
			// 
			this.lbFolder.Location = new System.Drawing.Point(256, 32);
			this.lbFolder.Name = "lbFolder";
			this.lbFolder.Size = new System.Drawing.Size(40, 24);
			this.lbFolder.TabIndex = 137;
			this.lbFolder.Text = "Pasta:";
			// 
			// btnResetLastMsg
			// 
			this.btnResetLastMsg.Enabled = false;
			this.btnResetLastMsg.Location = new System.Drawing.Point(8, 168);
			this.btnResetLastMsg.Name = "btnResetLastMsg";
			this.btnResetLastMsg.Size = new System.Drawing.Size(184, 24);
			this.btnResetLastMsg.TabIndex = 130;
			this.btnResetLastMsg.Text = "&Limpar Histórico";
			this.btnResetLastMsg.Click += new System.EventHandler(this.btnResetLastMsg_Click);
			// 
			// txtFolder
			// 
			this.txtFolder.Location = new System.Drawing.Point(296, 32);
			this.txtFolder.Name = "txtFolder";
			this.txtFolder.ReadOnly = true;
			this.txtFolder.Size = new System.Drawing.Size(228, 20);
			this.txtFolder.TabIndex = 125;
			this.txtFolder.TabStop = false;
			this.txtFolder.Text = "";
			// 
			// lbConfigurationDescription
			// 
			this.lbConfigurationDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.lbConfigurationDescription.Location = new System.Drawing.Point(256, 112);
			this.lbConfigurationDescription.Name = "lbConfigurationDescription";
			this.lbConfigurationDescription.Size = new System.Drawing.Size(304, 64);
			this.lbConfigurationDescription.TabIndex = 133;
			this.lbConfigurationDescription.Text = "Através do endereço é possível testar se o canal é válido.  Caso você não tenha preenchido o nome e a pasta do Canal, o InstantaNews irá preencher com base no conteúdo do Canal.";
			// 
			// lbReceiveInfoDescription
			// 
			this.lbReceiveInfoDescription.Enabled = false;
			this.lbReceiveInfoDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.lbReceiveInfoDescription.Location = new System.Drawing.Point(8, 112);
			this.lbReceiveInfoDescription.Name = "lbReceiveInfoDescription";
			this.lbReceiveInfoDescription.Size = new System.Drawing.Size(232, 64);
			this.lbReceiveInfoDescription.TabIndex = 136;
			this.lbReceiveInfoDescription.Text = "Para receber todas as mensagens disponíveis no Canal na próxima verificação, inclusive as anteriormente lidas, é necessário limpar o histórico de mensagens do can" +
				"al.";
			// 
			// tbAdvanced
			// 
			this.tbAdvanced.Controls.Add(this.lblConfirmPassword);
			this.tbAdvanced.Controls.Add(this.txtConfirmPassword);
			this.tbAdvanced.Controls.Add(this.ckbSecurity);
			this.tbAdvanced.Controls.Add(this.cmbSecCredential);
			this.tbAdvanced.Controls.Add(this.lblSecurity);
			this.tbAdvanced.Controls.Add(this.lblSecCredential);
			this.tbAdvanced.Controls.Add(this.lblSecPassword);
			this.tbAdvanced.Controls.Add(this.lblSecLogin);
			this.tbAdvanced.Controls.Add(this.lblSecDomain);
			this.tbAdvanced.Controls.Add(this.txtSecLogin);
			this.tbAdvanced.Controls.Add(this.txtSecPassword);
			this.tbAdvanced.Controls.Add(this.txtSecDomain);
			this.tbAdvanced.Location = new System.Drawing.Point(4, 22);
			this.tbAdvanced.Name = "tbAdvanced";
			this.tbAdvanced.Size = new System.Drawing.Size(576, 206);
			this.tbAdvanced.TabIndex = 1;
			this.tbAdvanced.Text = "Avançado";
			// 
			// lblConfirmPassword
			// 
			this.lblConfirmPassword.Location = new System.Drawing.Point(8, 120);
			this.lblConfirmPassword.Name = "lblConfirmPassword";
			this.lblConfirmPassword.Size = new System.Drawing.Size(104, 16);
			this.lblConfirmPassword.TabIndex = 118;
			this.lblConfirmPassword.Text = "Confirmar Senha";
			// 
			// txtConfirmPassword
			// 
			this.txtConfirmPassword.Enabled = false;
			this.txtConfirmPassword.Location = new System.Drawing.Point(112, 120);
			this.txtConfirmPassword.Name = "txtConfirmPassword";
			this.txtConfirmPassword.PasswordChar = '*';
			this.txtConfirmPassword.Size = new System.Drawing.Size(176, 20);
			this.txtConfirmPassword.TabIndex = 4;
			this.txtConfirmPassword.Text = "";
			// 
			// ckbSecurity
			// 
			this.ckbSecurity.Location = new System.Drawing.Point(8, 32);
			this.ckbSecurity.Name = "ckbSecurity";
			this.ckbSecurity.Size = new System.Drawing.Size(248, 24);
			this.ckbSecurity.TabIndex = 1;
			this.ckbSecurity.Text = "Esse canal necessita de autenticação";
			this.ckbSecurity.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// cmbSecCredential
			// 
			this.cmbSecCredential.Enabled = false;
			this.cmbSecCredential.Items.AddRange(new object[] {
				"Basic",
				"Digest",
				"NTLM",
				"Kerberos",
				"Negotiate"});
			this.cmbSecCredential.Location = new System.Drawing.Point(112, 168);
			this.cmbSecCredential.Name = "cmbSecCredential";
			this.cmbSecCredential.Size = new System.Drawing.Size(176, 21);
			this.cmbSecCredential.TabIndex = 6;
			// 
			// lblSecurity
			// 
			this.lblSecurity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSecurity.Location = new System.Drawing.Point(8, 8);
			this.lblSecurity.Name = "lblSecurity";
			this.lblSecurity.Size = new System.Drawing.Size(216, 16);
			this.lblSecurity.TabIndex = 116;
			this.lblSecurity.Text = "Informações de Segurança";
			// 
			// lblSecCredential
			// 
			this.lblSecCredential.Location = new System.Drawing.Point(8, 168);
			this.lblSecCredential.Name = "lblSecCredential";
			this.lblSecCredential.Size = new System.Drawing.Size(72, 16);
			this.lblSecCredential.TabIndex = 11;
			this.lblSecCredential.Text = "Credencial";
			// 
			// lblSecPassword
			// 
			this.lblSecPassword.Location = new System.Drawing.Point(8, 96);
			this.lblSecPassword.Name = "lblSecPassword";
			this.lblSecPassword.Size = new System.Drawing.Size(72, 16);
			this.lblSecPassword.TabIndex = 10;
			this.lblSecPassword.Text = "Senha";
			// 
			// lblSecLogin
			// 
			this.lblSecLogin.Location = new System.Drawing.Point(8, 72);
			this.lblSecLogin.Name = "lblSecLogin";
			this.lblSecLogin.Size = new System.Drawing.Size(72, 16);
			this.lblSecLogin.TabIndex = 9;
			this.lblSecLogin.Text = "Login";
			// 
			// lblSecDomain
			// 
			this.lblSecDomain.Location = new System.Drawing.Point(8, 144);
			this.lblSecDomain.Name = "lblSecDomain";
			this.lblSecDomain.Size = new System.Drawing.Size(72, 16);
			this.lblSecDomain.TabIndex = 8;
			this.lblSecDomain.Text = "Domínio";
			// 
			// txtSecLogin
			// 
			this.txtSecLogin.Enabled = false;
			this.txtSecLogin.Location = new System.Drawing.Point(112, 72);
			this.txtSecLogin.Name = "txtSecLogin";
			this.txtSecLogin.Size = new System.Drawing.Size(176, 20);
			this.txtSecLogin.TabIndex = 2;
			this.txtSecLogin.Text = "";
			// 
			// txtSecPassword
			// 
			this.txtSecPassword.Enabled = false;
			this.txtSecPassword.Location = new System.Drawing.Point(112, 96);
			this.txtSecPassword.Name = "txtSecPassword";
			this.txtSecPassword.PasswordChar = '*';
			this.txtSecPassword.Size = new System.Drawing.Size(176, 20);
			this.txtSecPassword.TabIndex = 3;
			this.txtSecPassword.Text = "";
			// 
			// txtSecDomain
			// 
			this.txtSecDomain.Enabled = false;
			this.txtSecDomain.Location = new System.Drawing.Point(112, 144);
			this.txtSecDomain.Name = "txtSecDomain";
			this.txtSecDomain.Size = new System.Drawing.Size(176, 20);
			this.txtSecDomain.TabIndex = 5;
			this.txtSecDomain.Text = "";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(560, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 48);
			this.pictureBox1.TabIndex = 114;
			this.pictureBox1.TabStop = false;
			// 
			// errPassword
			// 
			this.errPassword.ContainerControl = this;
			// 
			// frmChannel
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(602, 320);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.lbHeaderDescription);
			this.Controls.Add(this.lbHeader);
			this.Controls.Add(this.groupBox10);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChannel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Canal";
			this.Load += new System.EventHandler(this.frmChannel_Load);
			this.groupBox10.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tbBasic.ResumeLayout(false);
			this.tbAdvanced.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Marks the address as edited since the last feed test.
		/// </summary>
		private void txtUrl_TextChanged(object sender, System.EventArgs e)
		{
			_Changed  = true;		
		}

		/// <summary>
		/// Reruns the feed test when the focus leaves an edited address; the handler passes null
		/// sender and event arguments, which btnTestChannel_Click does not use.
		/// </summary>
		private void txtUrl_Leave(object sender, System.EventArgs e)
		{
			if (this._Changed) 
				btnTestChannel_Click(null,null);
		}

		/// <summary>
		/// Resets the change flag after construction has filled txtUrl, so the loaded address does
		/// not count as an edit.
		/// </summary>
		private void frmChannel_Load(object sender, System.EventArgs e)
		{
			this._Changed = false;
			this.txtUrl.Focus();
		}

		/// <summary>
		/// Enables all authentication inputs together when the channel needs authentication, and
		/// disables them together otherwise; the values are kept and still sent to the parser and
		/// on save.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			if(ckbSecurity.Checked) 
			{
				this.txtSecDomain.Enabled = true;
				this.txtSecLogin.Enabled = true;
				this.txtSecPassword.Enabled = true;
				this.txtConfirmPassword.Enabled = true;
				this.cmbSecCredential.Enabled = true;
			}	else 
			{
				this.txtSecDomain.Enabled = false;
				this.txtSecLogin.Enabled = false;
				this.txtSecPassword.Enabled = false;
				this.txtConfirmPassword.Enabled = false;
				this.cmbSecCredential.Enabled = false;
			}
		}

		/// <summary>
		/// Rejects leaving the Advanced tab while the password and confirmation differ, marking the
		/// password box with an error; it clears that error once they match.
		/// </summary>
		private void tbAdvanced_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!this.txtSecPassword.Text.Equals(this.txtConfirmPassword.Text))
			{
				e.Cancel = true;
				errPassword.SetError(this.txtSecPassword,_Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannel_ErroPassword"));
			}
			else 
			{
				errPassword.SetError(this.txtSecPassword,"");
				e.Cancel = false;
			}

		}

		private void tabControl1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}
	}
}
