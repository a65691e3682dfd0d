namespace com.calbevia.instantanews.process.winform {

	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using com.calbevia.instantanews.core.model;
	using com.calbevia.instantanews.process.check;

	/// <summary>
	/// Shows the progress of one check, channel by channel, in the order the check visits them.
	/// </summary>
	public class frmStatus : System.Windows.Forms.Form {
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lbHeader;
		private System.Windows.Forms.Label lbHeaderDescription;
		private System.Windows.Forms.ListView lvChannels;
		private System.Windows.Forms.ColumnHeader chChannel;
		private System.Windows.Forms.ColumnHeader chStatus;
		private System.Windows.Forms.Button btnClose;

		private Configuration _Configuration;
		private CheckStatus _CheckStatus;

		/// <summary>
		/// The check thread raises the events; this delegate carries their values to the window's
		/// own thread.
		/// </summary>
		private delegate void ChannelStatusHandler(int aChannelIndex, int aNNewsMsg);

		public frmStatus(Configuration aConfiguration, CheckStatus aCheckStatus) {
			this._Configuration = aConfiguration;
			this._CheckStatus = aCheckStatus;
			InitializeComponent();

			this._CheckStatus.InitChannelEvent += new ChangedEventHandler(this.checkStatus_InitChannel);
			this._CheckStatus.FinishChannelEvent += new ChangedEventHandler(this.checkStatus_FinishChannel);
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
			this.lvChannels = new System.Windows.Forms.ListView();
			this.chChannel = new System.Windows.Forms.ColumnHeader();
			this.chStatus = new System.Windows.Forms.ColumnHeader();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbHeader
			// 
			this.lbHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbHeader.Location = new System.Drawing.Point(16, 8);
			this.lbHeader.Name = "lbHeader";
			this.lbHeader.Size = new System.Drawing.Size(400, 24);
			this.lbHeader.TabIndex = 0;
			this.lbHeader.Text = "Verificando Canais";
			// 
			// lbHeaderDescription
			// 
			this.lbHeaderDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.lbHeaderDescription.Location = new System.Drawing.Point(40, 26);
			this.lbHeaderDescription.Name = "lbHeaderDescription";
			this.lbHeaderDescription.Size = new System.Drawing.Size(520, 16);
			this.lbHeaderDescription.TabIndex = 0;
			this.lbHeaderDescription.Text = "O InstantaNews está buscando as novas notícias dos seus Canais.";
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(8, 43);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(584, 3);
			this.groupBox2.TabIndex = 9;
			this.groupBox2.TabStop = false;
			// 
			// lvChannels
			// 
			this.lvChannels.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.chChannel,
																						 this.chStatus});
			this.lvChannels.FullRowSelect = true;
			this.lvChannels.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvChannels.HideSelection = false;
			this.lvChannels.Location = new System.Drawing.Point(40, 56);
			this.lvChannels.MultiSelect = false;
			this.lvChannels.Name = "lvChannels";
			this.lvChannels.Size = new System.Drawing.Size(528, 200);
			this.lvChannels.TabIndex = 1;
			this.lvChannels.TabStop = false;
			this.lvChannels.View = System.Windows.Forms.View.Details;
			// 
			// chChannel
			// 
			this.chChannel.Text = "Canal";
			this.chChannel.Width = 340;
			// 
			// chStatus
			// 
			this.chStatus.Text = "Situação";
			this.chStatus.Width = 164;
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(8, 272);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(584, 3);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(464, 284);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(104, 24);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "&Fechar";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmStatus
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(602, 318);
			this.ControlBox = false;
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lvChannels);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.lbHeaderDescription);
			this.Controls.Add(this.lbHeader);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmStatus";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Verificando Canais";
			this.Load += new System.EventHandler(this.frmStatus_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Attributes
		private System.ComponentModel.Container components = null;
		#endregion

		#region Methods
		private void loadStrings() {
			this.Text						= this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmStatus_Title");
			this.lbHeader.Text				= this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmStatus_Header");
			this.lbHeaderDescription.Text	= this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmStatus_HeaderDescription");
			this.chChannel.Text				= this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmStatus_GridChannel");
			this.chStatus.Text				= this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmStatus_GridStatus");
			this.btnClose.Text				= this._Configuration.ApplicationResourceManager.GetString("btnClose");
		}

		/// <summary>
		/// Runs on the window's thread: marks the channel being checked.
		/// </summary>
		private void initChannel(int aChannelIndex, int aNNewsMsg) {
			lvChannels.Items[aChannelIndex].Selected = true;
			lvChannels.Items[aChannelIndex].EnsureVisible();
		}

		/// <summary>
		/// Runs on the window's thread: shows the count of new items, or an error for -1.
		/// </summary>
		private void finishChannel(int aChannelIndex, int aNNewsMsg) {
			if (aNNewsMsg < 0)
				lvChannels.Items[aChannelIndex].SubItems[1].Text = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmStatus_Error");
			else
				lvChannels.Items[aChannelIndex].SubItems[1].Text = aNNewsMsg.ToString() + " " + this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmStatus_NewItems");
		}
		#endregion

		#region EventHandlers
		private void frmStatus_Load(object sender, System.EventArgs e) {
			loadStrings();

			// Same list and order as CheckProcess.CheckNow, so the event's index is the row.
			string[] names = Channels.getInstance(this._Configuration.CurrentUser).getChannelsNames();
			for (int i = 0; i < names.Length; i++)
				lvChannels.Items.Add(new ListViewItem(new string[] { names[i], "" }));

			this._CheckStatus.StartCheck();
		}

		/// <summary>
		/// Raised on the check thread: the values are read here and the controls are updated
		/// through BeginInvoke, which does not wait on the window (its thread may be joining this
		/// one on cancel).
		/// </summary>
		private void checkStatus_InitChannel(object sender, System.EventArgs e) {
			this.BeginInvoke(new ChannelStatusHandler(initChannel), new object[] { this._CheckStatus.ChannelIndex, 0 });
		}

		private void checkStatus_FinishChannel(object sender, System.EventArgs e) {
			this.BeginInvoke(new ChannelStatusHandler(finishChannel), new object[] { this._CheckStatus.ChannelIndex, this._CheckStatus.NNewsMsg });
		}

		/// <summary>
		/// Stops the check if it still runs, then closes. The window has no control box, so this is
		/// its only way out and the check thread is gone before the window is.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e) {
			this._CheckStatus.CancelCheck();
			Close();
		}
		#endregion
	}
}
