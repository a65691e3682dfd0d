/*
 * Shows the current user's channels in a read-only grid of name and feed address, and lets the
 * user change, add, remove, import or export them. On load, the grid is bound to a sorted DataView
 * that CreateDataSource builds from the Channels instance, and a table style maps its two columns.
 * Add and change open frmChannel and copy its result into the view. Remove deletes from both the
 * channel collection and the view, and import rebuilds the data source after frmOpmlImport closes.
 * In the evaluation edition, add and import are disabled once the channel count reaches the
 * configured limit, rechecked on load and after add, remove and import.
 */
namespace com.calbevia.instantanews.process.winform {

	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Resources;

	using com.calbevia.instantanews.core.model;

	public class frmChannels : System.Windows.Forms.Form {
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnChange;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.DataGrid dgChannels;
		private System.Windows.Forms.Label lbHeader;
		private System.Windows.Forms.Label lbHeaderDescription;
		private System.Windows.Forms.Label lbBodyDescription;
		private System.Windows.Forms.Button btnImport;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.Button btnClose;

		/// <summary>
		/// Set by CreateDataSource, so it stays null until the form has loaded; remove looks
		/// channels up in it by name.
		/// </summary>
		private com.calbevia.instantanews.core.model.Channels _Channels;
		private Configuration _Configuration;

		/// <summary>
		/// The configuration must be stored before loadStrings runs, because loadStrings reads its
		/// resource manager.
		/// </summary>
		public frmChannels(com.calbevia.instantanews.core.model.Configuration aConfiguration) {
			this._Configuration = aConfiguration;
			InitializeComponent();
			loadStrings();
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
			this.dgChannels = new System.Windows.Forms.DataGrid();
			this.btnChange = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lbBodyDescription = new System.Windows.Forms.Label();
			this.btnImport = new System.Windows.Forms.Button();
			this.btnExport = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgChannels)).BeginInit();
			this.SuspendLayout();
			// 
			// lbHeader
			// 
			this.lbHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbHeader.Location = new System.Drawing.Point(16, 8);
			this.lbHeader.Name = "lbHeader";
			this.lbHeader.Size = new System.Drawing.Size(176, 24);
			this.lbHeader.TabIndex = 0;
			this.lbHeader.Text = "Canais";
			// 
			// lbHeaderDescription
			// 
			this.lbHeaderDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.lbHeaderDescription.Location = new System.Drawing.Point(40, 26);
			this.lbHeaderDescription.Name = "lbHeaderDescription";
			this.lbHeaderDescription.Size = new System.Drawing.Size(520, 24);
			this.lbHeaderDescription.TabIndex = 0;
			this.lbHeaderDescription.Text = "Você pode adicionar, alterar ou remover um Canal.";
			// 
			// dgChannels
			// 
			this.dgChannels.AllowNavigation = false;
			this.dgChannels.AllowSorting = false;
			this.dgChannels.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dgChannels.CaptionBackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.dgChannels.CaptionVisible = false;
			this.dgChannels.DataMember = "";
			this.dgChannels.GridLineColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.dgChannels.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
			this.dgChannels.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgChannels.Location = new System.Drawing.Point(40, 80);
			this.dgChannels.Name = "dgChannels";
			this.dgChannels.ParentRowsBackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.dgChannels.PreferredColumnWidth = 10;
			this.dgChannels.ReadOnly = true;
			this.dgChannels.RowHeadersVisible = false;
			this.dgChannels.Size = new System.Drawing.Size(432, 176);
			this.dgChannels.TabIndex = 1;
			this.dgChannels.TabStop = false;
			this.dgChannels.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgChannels_MouseDown);
			this.dgChannels.Click += new System.EventHandler(this.dgChannels_Click);
			this.dgChannels.DataSourceChanged += new System.EventHandler(this.dgChannels_DataSourceChanged);
			this.dgChannels.DoubleClick += new System.EventHandler(this.dgChannels_Click);
			this.dgChannels.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgChannels_MouseDown);
			// 
			// btnChange
			// 
			this.btnChange.Location = new System.Drawing.Point(484, 80);
			this.btnChange.Name = "btnChange";
			this.btnChange.Size = new System.Drawing.Size(104, 24);
			this.btnChange.TabIndex = 1;
			this.btnChange.Text = "&Alterar...";
			this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(484, 106);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(104, 24);
			this.btnAdd.TabIndex = 2;
			this.btnAdd.Text = "A&dicionar...";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(484, 132);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(104, 24);
			this.btnRemove.TabIndex = 3;
			this.btnRemove.Text = "&Remover";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(464, 284);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(104, 24);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "&Fechar";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(8, 272);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(584, 3);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(8, 43);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(584, 3);
			this.groupBox2.TabIndex = 9;
			this.groupBox2.TabStop = false;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(168, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(0, 0);
			this.label3.TabIndex = 10;
			this.label3.Text = "label3";
			// 
			// lbBodyDescription
			// 
			this.lbBodyDescription.Location = new System.Drawing.Point(42, 61);
			this.lbBodyDescription.Name = "lbBodyDescription";
			this.lbBodyDescription.Size = new System.Drawing.Size(422, 19);
			this.lbBodyDescription.TabIndex = 0;
			this.lbBodyDescription.Text = "Os seguintes Canais estão cadastrados:";
			// 
			// btnImport
			// 
			this.btnImport.Location = new System.Drawing.Point(484, 192);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(104, 24);
			this.btnImport.TabIndex = 11;
			this.btnImport.Text = "Importar...";
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// btnExport
			// 
			this.btnExport.Location = new System.Drawing.Point(484, 218);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(104, 24);
			this.btnExport.TabIndex = 12;
			this.btnExport.Text = "Exportar...";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// frmChannels
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(602, 318);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.btnImport);
			this.Controls.Add(this.lbBodyDescription);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnChange);
			this.Controls.Add(this.dgChannels);
			this.Controls.Add(this.lbHeaderDescription);
			this.Controls.Add(this.lbHeader);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChannels";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Canais";
			this.Load += new System.EventHandler(this.frmChannels_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgChannels)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Attributes
		/// <summary>
		/// No designer components are created, so this stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Methods
		/// <summary>
		/// Replaces the designer's fixed captions with resource strings; every button except Close
		/// gets "..." appended.
		/// </summary>
		private void loadStrings() {
			this.Text				= this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannels_Title");
			this.lbHeader.Text		= this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannels_Header");
			this.lbHeaderDescription.Text	= this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannels_HeaderDescription");
			this.lbBodyDescription.Text		= this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannels_BodyDescription");

			this.btnChange.Text		= this._Configuration.ApplicationResourceManager.GetString("btnChange") + "...";
			this.btnAdd.Text		= this._Configuration.ApplicationResourceManager.GetString("btnAdd") + "...";
			this.btnRemove.Text		= this._Configuration.ApplicationResourceManager.GetString("btnRemove") + "...";
			this.btnImport.Text		= this._Configuration.ApplicationResourceManager.GetString("btnImport") + "...";
			this.btnExport.Text		= this._Configuration.ApplicationResourceManager.GetString("btnExport") + "...";
			this.btnClose.Text		= this._Configuration.ApplicationResourceManager.GetString("btnClose");
		}

		/// <summary>
		/// Rebuilds the view from scratch and refreshes _Channels on each call. The table name
		/// "Channels" must match the MappingName set in frmChannels_Load, or the column styles are
		/// not applied.
		/// </summary>
		public ICollection CreateDataSource() {

			DataTable dtChannels = new DataTable();
			dtChannels.TableName = "Channels";

			dtChannels.Columns.Add(new DataColumn("Channel", typeof(string)));
			dtChannels.Columns.Add(new DataColumn("Address", typeof(string)));

			this._Channels = com.calbevia.instantanews.core.model.Channels.getInstance(_Configuration.CurrentUser);

			DataRow dr;
			int i;
			com.calbevia.instantanews.core.model.Channel aChannel;

			for (i = 0; i < this._Channels.Count; i++) {
				aChannel = this._Channels[i];
				dr = dtChannels.NewRow();
				dr[0] = aChannel.Name;
				dr[1] = aChannel.XmlUrl;
				dtChannels.Rows.Add(dr);
			}

			DataView dataView = new DataView(dtChannels);
			// Rows are sorted by name, so grid indexes follow the sorted view and not the
			// collection order: channels stored as "Zeta", "Alpha" show "Alpha" at row 0. This is
			// why the handlers read the name from the view and look the channel up by name.
			dataView.Sort = "[Channel] ASC";
			return dataView;
		}
		#endregion

		#region EventHandlers
		private void frmChannels_Load(object sender, System.EventArgs e) {
			// Assigning the source raises DataSourceChanged, which sets the change, export and
			// remove buttons from the row count.
			dgChannels.DataSource = CreateDataSource();

			DataGridTableStyle TableStyle = new DataGridTableStyle();
			TableStyle.MappingName = "Channels";
			TableStyle.RowHeadersVisible = false;
			TableStyle.GridLineStyle = DataGridLineStyle.None;

			DataGridColumnStyle csChannelName = new DataGridTextBoxColumn();
			csChannelName.Width = 280;
			csChannelName.HeaderText = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannels_GridChannel");
			csChannelName.MappingName = "Channel";
			TableStyle.GridColumnStyles.Add(csChannelName);

			DataGridColumnStyle csColAddress = new DataGridTextBoxColumn();
			csColAddress.Width = 400;
			csColAddress.MappingName = "Address";
			csColAddress.HeaderText = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannels_GridUrl");
			TableStyle.GridColumnStyles.Add(csColAddress);

			dgChannels.TableStyles.Add(TableStyle);

			// Any exception from selecting the first row is ignored, so loading continues when
			// that selection fails.
			try {
				dgChannels.Select(0);
			} catch (Exception ex) {
			}
			// Counts from the collection, not the grid: with EvaluationChannels 5 and five
			// channels, add and import are disabled; with four, they stay enabled.
			if (this._Configuration.InstantaNewsVersion == InstantaNewsVersions.Evaluation) {
				if (this._Configuration.EvaluationChannels <= com.calbevia.instantanews.core.model.Channels.getInstance(_Configuration.CurrentUser).Count) {
					btnAdd.Enabled = false;
					btnImport.Enabled = false;
				} else {
					btnAdd.Enabled = true;
					btnImport.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Wired to both Click and DoubleClick; MouseDown and MouseUp use the handler below. Each
		/// highlights the whole current row and ignores failures.
		/// </summary>
		private void dgChannels_Click(object sender, System.EventArgs e) {
			try {
				dgChannels.Select(dgChannels.CurrentRowIndex);
			} catch (Exception ex) {
			}
		}

		private void dgChannels_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			try {
				dgChannels.Select(dgChannels.CurrentRowIndex);
			} catch (Exception ex) {
			}
		}

		/// <summary>
		/// The wait cursor is reset on both the early return and the normal exit.
		/// </summary>
		private void btnChange_Click(object sender, System.EventArgs e) {
			this.Cursor = Cursors.WaitCursor;

			int currentIndex = dgChannels.CurrentRowIndex;
			if (currentIndex == -1) {
				this.Cursor = Cursors.Default;
				return;
			}

			DataView curView = (DataView)dgChannels.DataSource;
            // Column 0 of the sorted view holds the channel name passed to frmChannel.
            string curChannelName = ((string)curView[currentIndex][0]);

			frmChannel aFrm = new frmChannel(_Configuration, curChannelName);
			if (aFrm.ShowDialog() == DialogResult.OK) {
				// The grid row is replaced by deleting it and adding a new one with the edited
				// name and address, rather than edited in place.
				curView.Delete(currentIndex);
				DataRowView newRow = curView.AddNew();
				newRow["Channel"] = aFrm._Channel.Name;
				newRow["Address"] = aFrm._Channel.XmlUrl;
				newRow.EndEdit();
				dgChannels.Update();
				dgChannels.Select(currentIndex);
			}
			aFrm.Dispose();
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// The add and import limit is rechecked whether or not the dialog returned OK.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e) {
			this.Cursor = Cursors.WaitCursor;

			frmChannel aFrm = new frmChannel(_Configuration);
			if (aFrm.ShowDialog() == DialogResult.OK) {
				DataView curView = (DataView)dgChannels.DataSource;
				DataRowView newRow = curView.AddNew();
				newRow[0] = aFrm._Channel.Name;
				newRow[1] = aFrm._Channel.XmlUrl;
				newRow.EndEdit();

				// A successful add means the list is no longer empty, so the buttons that need a
				// selection are enabled.
				btnChange.Enabled = true;
				btnExport.Enabled = true;
				btnRemove.Enabled = true;

				dgChannels.Select(0);
	        }
			aFrm.Dispose();
			if (this._Configuration.InstantaNewsVersion == InstantaNewsVersions.Evaluation) {
				if (this._Configuration.EvaluationChannels <= com.calbevia.instantanews.core.model.Channels.getInstance(_Configuration.CurrentUser).Count) {
					btnAdd.Enabled = false;
					btnImport.Enabled = false;
				} else {
					btnAdd.Enabled = true;
					btnImport.Enabled = true;
				}
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Nothing happens when no row is current (index -1).
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e) {

			int currentSelectedRow = dgChannels.CurrentRowIndex;

			if (currentSelectedRow == -1)
				return;

			DataView curView = (DataView)dgChannels.DataSource;
			// The prompt is the resource text followed by the channel name and " ?". Any answer
			// other than No goes ahead.
			DialogResult dlgResult = MessageBox.Show(this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmChannels_MsgAskRemove") + curView[currentSelectedRow][0] + " ?", "", MessageBoxButtons.YesNo);
			if (DialogResult.No != dlgResult) {
				string channelName = (string)curView[currentSelectedRow][0];
				Channel oCurChannel = this._Channels[channelName];

				// If no channel with that name is in the collection, neither the collection nor
				// the grid is changed.
				if (oCurChannel != null) {
					this._Channels.RemoveChannelWinForm(oCurChannel);
					curView.Delete(currentSelectedRow);

					// With the last channel gone, the buttons that need a selection are disabled;
					// otherwise the first row is selected.
					if (this._Channels.Count < 1) {
						btnChange.Enabled = false;
						btnExport.Enabled = false;
						btnRemove.Enabled = false;
					}
					else
						dgChannels.Select(0);
				}
			}

			dgChannels.Update();
			if (this._Configuration.InstantaNewsVersion == InstantaNewsVersions.Evaluation) {
				if (this._Configuration.EvaluationChannels <= com.calbevia.instantanews.core.model.Channels.getInstance(_Configuration.CurrentUser).Count) {
					btnAdd.Enabled = false;
					btnImport.Enabled = false;
				} else {
					btnAdd.Enabled = true;
					btnImport.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Close is also the form's Accept and Cancel button, so Enter and Esc end up here too.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e) {
			Close();
		}

		/// <summary>
		/// Runs on every rebinding, including the one in btnImport_Click. At least one row enables
		/// the selection buttons and selects row 0; an empty or missing view disables them.
		/// </summary>
		private void dgChannels_DataSourceChanged(object sender, System.EventArgs e) {
			DataView curView = (DataView)dgChannels.DataSource;
			if (curView != null && curView.Count >= 1) {
				btnChange.Enabled = true;
				btnExport.Enabled = true;
				btnRemove.Enabled = true;
				dgChannels.Select(0);
			} else {
				btnChange.Enabled = false;
				btnExport.Enabled = false;
				btnRemove.Enabled = false;
			}
		}

		private void btnImport_Click(object sender, System.EventArgs e) {
			this.Cursor = Cursors.WaitCursor;

			frmOpmlImport aFrm = new frmOpmlImport(this._Configuration);
			aFrm.ShowDialog();
			aFrm.Dispose();

		 	// The grid is rebuilt whatever the import dialog returned, which also refreshes
		 	// _Channels for later removals.
		 	dgChannels.DataSource = CreateDataSource();
			dgChannels.Update();
			if (this._Configuration.InstantaNewsVersion == InstantaNewsVersions.Evaluation) {
				if (this._Configuration.EvaluationChannels <= com.calbevia.instantanews.core.model.Channels.getInstance(_Configuration.CurrentUser).Count) {
					btnAdd.Enabled = false;
					btnImport.Enabled = false;
				} else {
					btnAdd.Enabled = true;
					btnImport.Enabled = true;
				}
			}
			
			this.Cursor = Cursors.Default;
		}

		private void btnExport_Click(object sender, System.EventArgs e) {
			this.Cursor = Cursors.WaitCursor;

			// Opens the export dialog with these arguments as they stand; the grid is not changed
			// afterwards.
			frmOpml aFrm = new frmOpml(this._Configuration, null, "", 1, OpmlTypes.ExportInstantaNews);
			aFrm.ShowDialog();
			aFrm.Dispose();

			this.Cursor = Cursors.Default;
		}
		#endregion
	}
}
