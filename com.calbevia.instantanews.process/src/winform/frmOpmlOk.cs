/*
 * Shows the outcome of an OPML export or import as a read-only list. On export, the constructor
 * writes the outlines to the given URI through OpmlCreate, then lists a count line and each title
 * with its category. On import, it adds outlines as channels for the current user, caps the number
 * in evaluation mode and lists each channel added. For a search type it only shows the URI. The
 * constructor also chooses which logo picture box is visible, and the finish button closes the
 * dialog with an OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text;
using com.calbevia.instantanews.parser;
using com.calbevia.instantanews.core;
using com.calbevia.instantanews.core.model;
using com.calbevia.instantanews.process;
using com.calbevia.instantanews.process.winform;
using com.calbevia.instantanews.parser.opml;
using System.Resources;

namespace com.calbevia.instantanews.process.winform
{
	public class frmOpmlOk : Form
	{
		#region "Controls"

		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lblHeaderDescription;
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListBox lstResult;

        //Atualiza Imagens
        private System.Windows.Forms.PictureBox imgFabrica;
        private System.Windows.Forms.PictureBox imgInstantaNews;
        private System.Windows.Forms.PictureBox imgCalbevia;
        private System.Windows.Forms.PictureBox imgFeedsComBr;

	    #endregion

		/// <summary>
		/// Supplies the current user, the evaluation limits and the resource manager for every
		/// displayed string; it must be set before loadStrings runs.
		/// </summary>
		private Configuration _Configuration;
		/// <summary>
		/// Read by loadStrings to pick the export or import header texts.
		/// </summary>
		private OpmlTypes _OpmlTypes;
		#region "Designer Generated Code "

		/// <summary>
		/// The components container is null unless something assigns it, hence the null check
		/// before disposing it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if ((components != null)) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOpmlOk));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblHeaderDescription = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lstResult = new System.Windows.Forms.ListBox();
            this.imgFabrica = new System.Windows.Forms.PictureBox();
            this.imgInstantaNews = new System.Windows.Forms.PictureBox();
            this.imgCalbevia = new System.Windows.Forms.PictureBox();
            this.imgFeedsComBr = new System.Windows.Forms.PictureBox();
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
            this.lblHeaderDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderDescription.Location = new System.Drawing.Point(32, 32);
            this.lblHeaderDescription.Name = "lblHeaderDescription";
            this.lblHeaderDescription.Size = new System.Drawing.Size(400, 16);
            this.lblHeaderDescription.TabIndex = 44;
            this.lblHeaderDescription.Text = "Selecione o arquivo opml com os canais de notícia a serem importados: ";
            // 
            // lblHeader
            // 
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Location = new System.Drawing.Point(8, 16);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(424, 16);
            this.lblHeader.TabIndex = 43;
            this.lblHeader.Text = "Exportar e Importar Canais de Notícia";
            // 
            // btnBack
            // 
            this.btnBack.Enabled = false;
            this.btnBack.Location = new System.Drawing.Point(328, 384);
            this.btnBack.Name = "btnBack";
            this.btnBack.TabIndex = 3;
            this.btnBack.Text = "< Voltar";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Enabled = false;
            this.btnCancel.Location = new System.Drawing.Point(496, 384);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancelar";
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(408, 384);
            this.btnNext.Name = "btnNext";
            this.btnNext.TabIndex = 4;
            this.btnNext.Text = "Concluir";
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
            // lstResult
            // 
            this.lstResult.BackColor = System.Drawing.SystemColors.Control;
            this.lstResult.Location = new System.Drawing.Point(32, 64);
            this.lstResult.Name = "lstResult";
            this.lstResult.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstResult.Size = new System.Drawing.Size(544, 303);
            this.lstResult.TabIndex = 49;
            // 
            // imgFabrica
            // 
            this.imgFabrica.Image = ((System.Drawing.Image)(resources.GetObject("imgFabrica.Image")));
            this.imgFabrica.Location = new System.Drawing.Point(504, 0);
            this.imgFabrica.Name = "imgFabrica";
            this.imgFabrica.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgFabrica.TabIndex = 171;
            this.imgFabrica.TabStop = false;
            // 
            // imgInstantaNews
            // 
            this.imgInstantaNews.Image = ((System.Drawing.Image)(resources.GetObject("imgInstantaNews.Image")));
            this.imgInstantaNews.Location = new System.Drawing.Point(520, 0);
            this.imgInstantaNews.Name = "imgInstantaNews";
            this.imgInstantaNews.Size = new System.Drawing.Size(71, 40);
            this.imgInstantaNews.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgInstantaNews.TabIndex = 174;
            this.imgInstantaNews.TabStop = false;
            // 
            // imgCalbevia
            // 
            this.imgCalbevia.Image = ((System.Drawing.Image)(resources.GetObject("imgCalbevia.Image")));
            this.imgCalbevia.Location = new System.Drawing.Point(440, 16);
            this.imgCalbevia.Name = "imgCalbevia";
            this.imgCalbevia.Size = new System.Drawing.Size(160, 24);
            this.imgCalbevia.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgCalbevia.TabIndex = 172;
            this.imgCalbevia.TabStop = false;
            // 
            // imgFeedsComBr
            // 
            this.imgFeedsComBr.Image = ((System.Drawing.Image)(resources.GetObject("imgFeedsComBr.Image")));
            this.imgFeedsComBr.Location = new System.Drawing.Point(520, 0);
            this.imgFeedsComBr.Name = "imgFeedsComBr";
            this.imgFeedsComBr.Size = new System.Drawing.Size(80, 42);
            this.imgFeedsComBr.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgFeedsComBr.TabIndex = 173;
            this.imgFeedsComBr.TabStop = false;
            // 
            // frmOpmlOk
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(614, 412);
            this.ControlBox = false;
            this.Controls.Add(this.lstResult);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.imgFabrica);
            this.Controls.Add(this.imgInstantaNews);
            this.Controls.Add(this.imgCalbevia);
            this.Controls.Add(this.imgFeedsComBr);
            this.Controls.Add(this.lblHeaderDescription);
            this.Controls.Add(this.lblHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "frmOpmlOk";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Exportar Canais de Notícias";
            this.Load += new System.EventHandler(this.frmOpmlOk_Load);
            this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.Container components = null;

		public frmOpmlOk(com.calbevia.instantanews.core.model.Configuration aConfiguration, OpmlFile aOpmlFile, string aUri, int aFolderType, OpmlTypes aOpmlType)
		{
			InitializeComponent();
			// Both fields are assigned before loadStrings because that method reads them.
			_OpmlTypes = aOpmlType;
			_Configuration = aConfiguration;
			loadStrings();
			if (aOpmlType == OpmlTypes.ExportInstantaNews) {
				int i;
				// With folder type 2, each outline's category is replaced by its title plus a
				// newline before the file is written, so the exported category repeats the title.
				if (aFolderType == 2) {
					for (i = 0; i <= aOpmlFile.outlinesCount() - 1; i++) {
						aOpmlFile.outlineAt(i).category = aOpmlFile.outlineAt(i).title + "\n";
					}
				}
				OpmlCreate aOpmlCreate = new OpmlCreate();
				// The file is written first; the count and list below are built from the same
				// OpmlFile afterwards.
				aOpmlCreate.newOpmlFile(aOpmlFile, aUri);
				// Picks a message by count: zero gets its own text, one a singular text and more a
				// plural text, each prefixed with the number.
				if (aOpmlFile.outlinesCount() == 0) {
					lstResult.Items.Add(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlOK_MsgExport3"));
				} else if (aOpmlFile.outlinesCount() == 1) {
					lstResult.Items.Add("-> " + aOpmlFile.outlinesCount() + " " + _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlOK_MsgExport2"));
				} else {
					lstResult.Items.Add("-> " + aOpmlFile.outlinesCount() + " " + _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlOK_MsgExport1"));
				}
				for (i = 0; i <= aOpmlFile.outlinesCount() - 1; i++) {
					lstResult.Items.Add(aOpmlFile.outlineAt(i).title + " - " + aOpmlFile.outlineAt(i).category + "   ");
				}
			} else {
				if (aOpmlType == OpmlTypes.ImportInstantaNews || aOpmlType == OpmlTypes.Other || aOpmlType == OpmlTypes.CalbeviaChannels || (aOpmlType == OpmlTypes.PubliqueSection)) {
					// Import
					int vMaxOutlines;
					vMaxOutlines = aOpmlFile.outlinesCount();
					com.calbevia.instantanews.core.model.Channels vChannels = Channels.getInstance(_Configuration.CurrentUser);
					// Evaluation cap. For example, a limit of 10 with 7 existing channels and 5
					// outlines gives 10 <= 12, so vMaxOutlines becomes 3.
					if ((_Configuration.InstantaNewsVersion == InstantaNewsVersions.Evaluation) && (_Configuration.EvaluationChannels <= Channels.getInstance(_Configuration.CurrentUser).Count + aOpmlFile.outlinesCount())) {
						vMaxOutlines = _Configuration.EvaluationChannels - Channels.getInstance(_Configuration.CurrentUser).Count;
						_Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlOK_MsgDemo");
					}
					if (vMaxOutlines == 0) {
						lstResult.Items.Add(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlOK_MsgImport3"));
					} else if (vMaxOutlines == 1) {
						lstResult.Items.Add("-> " + vMaxOutlines + " " + _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlOK_MsgImport2"));
					} else {
						lstResult.Items.Add("-> " + vMaxOutlines + " " + _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlOK_MsgImport1"));
					}

					int i;
					// Only the first vMaxOutlines outlines are imported, in file order.
					for (i = 0; i <= vMaxOutlines - 1; i++) {
						OpmlOutline aOpmlOutline = aOpmlFile.outlineAt(i);
						string aTitle = aOpmlOutline.title;
						string aUrl = aOpmlOutline.xmlUrl;
						string aCategory = "";
						// An empty category, or folder type 2, makes the channel's category its
						// title.
						if ((aOpmlOutline.category.Length < 1) || (aFolderType == 2)) {
							aCategory = aOpmlOutline.title;
						} else {
							aCategory = aOpmlOutline.category;
						}
						bool aFound = false;
						int vCount = 0;
						string aTempTitle;

						// Tries the plain title first. Each time AddChannelWinForm returns null it
						// retries as "Title (1)", "Title (2)" and so on. When the category came
						// from the title, it follows the suffixed title too.
						while (!aFound) {
							if ((vCount == 0)) {
								aTempTitle = aTitle;
							} else {
								aTempTitle = aTitle + " (" + vCount.ToString() + ")";
								if ((aOpmlOutline.category.Length < 1) || (aFolderType == 2))
									aCategory = aTempTitle;
							}
							if (((vChannels.AddChannelWinForm(aTempTitle, aUrl, "", aCategory, false, false, "", "", "", "") == null))) {
								vCount++;
							} else {
								// Only channels that were actually added are listed, under the
								// name that succeeded.
								lstResult.Items.Add(aTempTitle + " - " + aCategory + "   ");
								aFound = true;
							}
						}
					}
				} else if ((aOpmlType == OpmlTypes.PubliqueSearch)) {
					// Search results add no channels; only the URI is listed.
					lstResult.Items.Add(aUri);
				}
			}

			// Atualiza Imagens
			switch (aOpmlType)
			{
				// Exactly one logo is shown per listed type; any other type keeps the visibility
				// set by the designer.
				case OpmlTypes.ExportInstantaNews:
				case OpmlTypes.ImportInstantaNews:
					imgCalbevia.Visible = false;
					imgFabrica.Visible = false;
					imgFeedsComBr.Visible = false;
					imgInstantaNews.Visible = true;
					break;
				case OpmlTypes.Other:
					imgCalbevia.Visible = false;
					imgFabrica.Visible = false;
					imgFeedsComBr.Visible = true;
					imgInstantaNews.Visible = false;
					break;
				case OpmlTypes.CalbeviaChannels:
					imgCalbevia.Visible = true;
					imgFabrica.Visible = false;
					imgFeedsComBr.Visible = false;
					imgInstantaNews.Visible = false;
					break;
				case OpmlTypes.PubliqueSection:
				case OpmlTypes.PubliqueSearch:
					imgCalbevia.Visible = false;
					imgFabrica.Visible = true;
					imgFeedsComBr.Visible = false;
					imgInstantaNews.Visible = false;
					break;
			}
		}

		/// <summary>
		/// Export gets the export header texts, and every other type gets the import texts. The
		/// next button is labelled from the "btnClose" resource because this page ends the wizard.
		/// </summary>
		private void loadStrings()
		{
			if (_OpmlTypes == OpmlTypes.ExportInstantaNews) {
				lblHeader.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlOK_HeaderExport");
				lblHeaderDescription.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlOK_HeaderDescriptionExport");
			} else {
				lblHeader.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlOK_HeaderImport");
				lblHeaderDescription.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlOK_HeaderDescriptionImport");
			}


			btnBack.Text = _Configuration.ApplicationResourceManager.GetString("btnBack");
			btnCancel.Text = _Configuration.ApplicationResourceManager.GetString("btnCancel");
			btnNext.Text = _Configuration.ApplicationResourceManager.GetString("btnClose");
		}

		/// <summary>
		/// DialogResult is set before Close so the caller of ShowDialog receives OK.
		/// </summary>
		private void btnNext_Click(object sender, EventArgs e)
		{
			//ok here thats all
			this.DialogResult = DialogResult.OK;
			Close();
		}

		private void frmOpmlOk_Load(object sender, EventArgs e)
		{

		}
	}
}
