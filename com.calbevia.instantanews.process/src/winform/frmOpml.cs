using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using com.calbevia.instantanews.core.model;
using com.calbevia.instantanews.parser.opml;

namespace com.calbevia.instantanews.process.winform
{
	/// <summary>
	/// Wizard step where the user ticks the channels that go on: the current channels for export,
	/// the file's outlines for import.
	/// </summary>
	public class frmOpml : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lblHeaderDescription;
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.CheckedListBox clbChannels;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.ComponentModel.Container components = null;
		private Configuration _Configuration;
		private OpmlFile _OpmlFile = null;
		private OpmlTypes _OpmlType;
		private ArrayList _Outlines = new ArrayList();
		private bool _Close = false;

		/// <summary>
		/// aOpmlFile is null for export. aUri and aFolderType are not used by this step.
		/// </summary>
		public frmOpml(Configuration aConfiguration, OpmlFile aOpmlFile, String aUri, int aFolderType, OpmlTypes aOpmlType)
		{
			InitializeComponent();

			_Configuration = aConfiguration;
			_OpmlFile = aOpmlFile;
			_OpmlType = aOpmlType;

			// Export starts here, so there is no step to go back to.
			if (_OpmlType == OpmlTypes.ExportInstantaNews)
				btnBack.Enabled = false;
		}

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
		private void InitializeComponent()
		{
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lblHeaderDescription = new System.Windows.Forms.Label();
			this.lblHeader = new System.Windows.Forms.Label();
			this.clbChannels = new System.Windows.Forms.CheckedListBox();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(8, 48);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(592, 3);
			this.groupBox2.TabIndex = 45;
			this.groupBox2.TabStop = false;
			// 
			// lblHeaderDescription
			// 
			this.lblHeaderDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.lblHeaderDescription.Location = new System.Drawing.Point(32, 32);
			this.lblHeaderDescription.Name = "lblHeaderDescription";
			this.lblHeaderDescription.Size = new System.Drawing.Size(400, 16);
			this.lblHeaderDescription.TabIndex = 44;
			this.lblHeaderDescription.Text = "Selecione os canais de notícia:";
			// 
			// lblHeader
			// 
			this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHeader.Location = new System.Drawing.Point(8, 16);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(424, 16);
			this.lblHeader.TabIndex = 43;
			this.lblHeader.Text = "Exportar e Importar Canais de Notícia";
			// 
			// clbChannels
			// 
			this.clbChannels.CheckOnClick = true;
			this.clbChannels.Location = new System.Drawing.Point(32, 64);
			this.clbChannels.Name = "clbChannels";
			this.clbChannels.Size = new System.Drawing.Size(544, 289);
			this.clbChannels.TabIndex = 1;
			// 
			// btnBack
			// 
			this.btnBack.Location = new System.Drawing.Point(328, 384);
			this.btnBack.Name = "btnBack";
			this.btnBack.TabIndex = 3;
			this.btnBack.Text = "< Voltar";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(496, 384);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "&Cancelar";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(408, 384);
			this.btnNext.Name = "btnNext";
			this.btnNext.TabIndex = 4;
			this.btnNext.Text = "Avançar >";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(8, 376);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(592, 3);
			this.groupBox1.TabIndex = 48;
			this.groupBox1.TabStop = false;
			// 
			// frmOpml
			// 
			this.AcceptButton = this.btnNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(614, 412);
			this.Controls.Add(this.clbChannels);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.lblHeaderDescription);
			this.Controls.Add(this.lblHeader);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.KeyPreview = true;
			this.Name = "frmOpml";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Exportar Canais de Notícias";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmOpmls_Closing);
			this.Load += new System.EventHandler(this.frmOpml_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void loadStrings()
		{
			if (_OpmlType == OpmlTypes.ExportInstantaNews)
			{
				this.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpml_ExportHeader");
				lblHeader.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpml_ExportHeader");
				lblHeaderDescription.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpml_ExportHeaderDescription");
			}
			else
			{
				this.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpml_ImportHeader");
				lblHeader.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpml_ImportHeader");
				lblHeaderDescription.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpml_ImportHeaderDescription");
			}
			btnNext.Text = _Configuration.ApplicationResourceManager.GetString("btnNext");
			btnCancel.Text = _Configuration.ApplicationResourceManager.GetString("btnCancel");
			btnBack.Text = _Configuration.ApplicationResourceManager.GetString("btnBack");
		}

		/// <summary>
		/// Fills the list once: Load does not run again when testResult shows the step again, so
		/// the ticks survive a Back from the next step. _Outlines holds one outline per list row,
		/// in the same order.
		/// </summary>
		private void frmOpml_Load(object sender, System.EventArgs e)
		{
			loadStrings();

			if (_OpmlType == OpmlTypes.ExportInstantaNews)
			{
				Channels cs = Channels.getInstance(_Configuration.CurrentUser);
				for (int i = 0; i < cs.Count; i++)
				{
					Channel c = cs[i];
					_Outlines.Add(new OpmlOutline(c.Name, c.HtmlUrl, c.XmlUrl, c.Description, "", c.FolderPath, "", "rss"));
				}
			}
			else
			{
				// Only outlines that can become a channel: a title and a feed address.
				for (int i = 0; i < _OpmlFile.outlinesCount(); i++)
				{
					if ((_OpmlFile.outlineAt(i).title != "") && (_OpmlFile.outlineAt(i).xmlUrl != ""))
						_Outlines.Add(_OpmlFile.outlineAt(i));
				}
			}

			for (int i = 0; i < _Outlines.Count; i++)
				clbChannels.Items.Add(((OpmlOutline)_Outlines[i]).title, true);
		}

		/// <summary>
		/// The form has no control box: every close is cancelled until a button handler or
		/// testResult sets _Close, which they do before calling Close().
		/// </summary>
		private void frmOpmls_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (_Close == false)
				e.Cancel = true;
		}

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			// Retry tells the previous step to show itself again. _Close is set first: where setting
			// DialogResult closes the form at once, the Closing handler would otherwise cancel it.
			_Close = true;
			this.DialogResult = DialogResult.Retry;
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			_Close = true;
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Builds a new OpmlFile of the ticked rows and opens the folder step with it. Export gets
		/// a new head; import keeps the head of the file read.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			OpmlFile oDocument = null;
			if (_OpmlType == OpmlTypes.ExportInstantaNews)
			{
				string date = DateTime.Now.ToUniversalTime().ToString("r");
				oDocument = new OpmlFile("InstantaNews", date, date, _Configuration.Profile, "");
			}
			else
				oDocument = new OpmlFile(_OpmlFile.title, _OpmlFile.dateCreated, _OpmlFile.dateModified, _OpmlFile.ownerName, _OpmlFile.ownerEmail);

			for (int i = 0; i < clbChannels.Items.Count; i++)
			{
				if (clbChannels.GetItemChecked(i))
					oDocument.addOutline((OpmlOutline)_Outlines[i]);
			}

			frmOpmlFolder f = new frmOpmlFolder(_Configuration, oDocument, "", 1, _OpmlType);
			// Hidden rather than closed, so testResult can show it again when the next step goes
			// back.
			this.Hide();
			testResult(f.ShowDialog());
			f.Dispose();
		}

		/// <summary>
		/// Abort is frmOpmlFolder's Back: this step is shown again and _Close stays false. OK,
		/// Cancel and any other result are passed up as this form's DialogResult, and it closes.
		/// </summary>
		private void testResult(DialogResult aDialogResult)
		{
			if (aDialogResult == DialogResult.OK)
			{
				_Close = true;
				this.DialogResult = aDialogResult;
				this.Close();
			}
			else if (aDialogResult == DialogResult.Cancel)
			{
				_Close = true;
				this.DialogResult = aDialogResult;
				this.Close();
			}
			else if (aDialogResult == DialogResult.Abort)
			{
				_Close = false;
				this.Show();
			}
			else
			{
				_Close = true;
				this.DialogResult = aDialogResult;
				this.Close();
			}
		}
	}
}
