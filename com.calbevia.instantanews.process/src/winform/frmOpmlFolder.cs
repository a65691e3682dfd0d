/*
 * Implements one step of an OPML import/export wizard, where the user picks how destination
 * folders are built: from the channel name or from the category structure. The constructor stores
 * the configuration, OPML file and OPML type, loads localized texts for export or import, and
 * shows one logo chosen by type. Next turns the radio choice into a folder-type code, hides this
 * form and opens the following step modally: a path step for export, a confirmation step for the
 * import types. testResult then closes this form or shows it again. A _Close flag, read by the
 * Closing handler, lets the form close only after a button or testResult allows it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Text;
using System.Data;

using com.calbevia.instantanews.core;
using com.calbevia.instantanews.core.model;
using com.calbevia.instantanews.parser.opml;
using com.calbevia.instantanews.parser.rss;

namespace com.calbevia.instantanews.process.winform
{
	/// <summary>
	/// Descrição resumida de frmOpmlFolder.
	/// </summary>
	public class frmOpmlFolder : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lblHeaderDescription;
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rdbName;
		private System.Windows.Forms.PictureBox imgFabrica;
		private System.Windows.Forms.PictureBox imgInstantaNews;
		private System.Windows.Forms.PictureBox imgCalbevia;
		private System.Windows.Forms.PictureBox imgFeedsComBr;
		private System.Windows.Forms.RadioButton rdbUseCategory;
		/// <summary>
		/// Assigned only in the constructor, and only when the argument is one of the five listed
		/// types.
		/// </summary>
		private OpmlTypes			_OpmlType;
		private com.calbevia.instantanews.core.model.Configuration _Configuration = null;

		/// <summary>
		/// Variável de designer necessária.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private OpmlFile              _OpmlFile = null;
		/// <summary>
		/// While false, frmOpmls_Closing cancels every close request. The button handlers and
		/// testResult set it to true before they call Close.
		/// </summary>
		private bool                  _Close = false;

		public frmOpmlFolder(	com.calbevia.instantanews.core.model.Configuration aConfiguration,
									OpmlFile aOpmlFile,
									string aUri,
									int aFolderType,
									OpmlTypes aOpmlType )
		{
			// Must run first, because loadStrings and the logo logic below use the controls it
			// creates.
			InitializeComponent();

			// opml export
			if (aOpmlType == OpmlTypes.ExportInstantaNews)
			{
				this._Configuration = aConfiguration;
				this._OpmlType      = aOpmlType;
				this._OpmlFile      = aOpmlFile;
			}
			// opml import
			else if (
						aOpmlType == OpmlTypes.ImportInstantaNews ||
						aOpmlType == OpmlTypes.Other ||
						aOpmlType == OpmlTypes.CalbeviaChannels ||
						aOpmlType == OpmlTypes.PubliqueSection
					)
			{
				this._Configuration = aConfiguration;
				this._OpmlType      = aOpmlType;
				this._OpmlFile      = aOpmlFile;
			}

			// Runs after the fields are assigned, because loadStrings reads _OpmlType and
			// _Configuration.
			this.loadStrings();

			// Exactly one of the four logos is made visible for each recognized type. Their
			// designer positions overlap near the top-right corner.
			if (this._OpmlType == OpmlTypes.ExportInstantaNews || this._OpmlType == OpmlTypes.ImportInstantaNews)
			{
				imgCalbevia.Visible = false;
				imgFabrica.Visible = false;
				imgFeedsComBr.Visible = false;
				imgInstantaNews.Visible = true;
			}
			else if (this._OpmlType == OpmlTypes.Other)
			{
				imgCalbevia.Visible = false;
				imgFabrica.Visible = false;
				imgFeedsComBr.Visible = true;
				imgInstantaNews.Visible = false;
			}
			else if (this._OpmlType == OpmlTypes.CalbeviaChannels)
			{
				imgCalbevia.Visible = true;
				imgFabrica.Visible = false;
				imgFeedsComBr.Visible = false;
				imgInstantaNews.Visible = false;
			}
			else if (this._OpmlType == OpmlTypes.PubliqueSection)
			{
				imgCalbevia.Visible = false;
				imgFabrica.Visible = true;
				imgFeedsComBr.Visible = false;
				imgInstantaNews.Visible = false;
			}
		}

		/// <summary>
		/// Replaces the designer's default texts with strings from the application resource
		/// manager. The export type uses the export keys, and every other type uses the import
		/// keys. Both branches preselect rdbName.
		/// </summary>
		private void loadStrings()
		{
			if (this._OpmlType == OpmlTypes.ExportInstantaNews)
			{
				this.Text                                        = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlFolder_ExportHeader");
				this.lblHeader.Text                              = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlFolder_ExportHeader");
				this.lblHeaderDescription.Text                   = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlFolder_ExportHeaderDescription");
				this.rdbName.Text                                = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlFolder_ExportOpName");
				this.rdbUseCategory.Text                         = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlFolder_ExportOpCategory");
				this.btnBack.Text                                = this._Configuration.ApplicationResourceManager.GetString("btnBack");
				this.btnNext.Text                                = this._Configuration.ApplicationResourceManager.GetString("btnNext");
				this.btnCancel.Text                              = this._Configuration.ApplicationResourceManager.GetString("btnCancel");

				rdbName.Checked                                  = true;			
			}
			else
			{
				this.Text                                        = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlFolder_ImportHeader");
				this.lblHeader.Text                              = this._Configuration.ApplicationResourceManager.GetString("FrmOpmlFolder_ImportHeader");
				this.lblHeaderDescription.Text                   = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlFolder_ImportHeaderDescription");
				this.rdbName.Text                                = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlFolder_ImportOpName");
				this.rdbUseCategory.Text                         = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlFolder_ImportOpCategory");
				this.btnBack.Text                                = this._Configuration.ApplicationResourceManager.GetString("btnBack");
				this.btnNext.Text                                = this._Configuration.ApplicationResourceManager.GetString("btnNext");
				this.btnCancel.Text                              = this._Configuration.ApplicationResourceManager.GetString("btnCancel");

				rdbName.Checked                                  = true;
			}
		}

		/// <summary>
		/// Limpar os recursos que estão sendo usados.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Código gerado pelo Windows Form Designer
		/// <summary>
		/// Método necessário para suporte ao Designer - não modifique 
		/// o conteúdo deste método com o editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmOpmlFolder));
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lblHeaderDescription = new System.Windows.Forms.Label();
			this.lblHeader = new System.Windows.Forms.Label();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdbName = new System.Windows.Forms.RadioButton();
			this.rdbUseCategory = new System.Windows.Forms.RadioButton();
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
			this.lblHeaderDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.lblHeaderDescription.Location = new System.Drawing.Point(32, 32);
			this.lblHeaderDescription.Name = "lblHeaderDescription";
			this.lblHeaderDescription.Size = new System.Drawing.Size(400, 16);
			this.lblHeaderDescription.TabIndex = 44;
			this.lblHeaderDescription.Text = "Selecione o arquivo opml com os canais de notícia a serem importados: ";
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
			// btnBack
			// 
			this.btnBack.DialogResult = System.Windows.Forms.DialogResult.Abort;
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
			this.btnNext.DialogResult = System.Windows.Forms.DialogResult.OK;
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
			// rdbName
			// 
			this.rdbName.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rdbName.Checked = true;
			this.rdbName.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rdbName.Location = new System.Drawing.Point(24, 88);
			this.rdbName.Name = "rdbName";
			this.rdbName.Size = new System.Drawing.Size(560, 96);
			this.rdbName.TabIndex = 49;
			this.rdbName.TabStop = true;
			this.rdbName.Text = "Desejo utilizar o próprio nome do canal para criar automaticamente a pasta de rece" +
				"bimento na pasta raiz do InstantaNews.";
			this.rdbName.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// rdbUseCategory
			// 
			this.rdbUseCategory.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rdbUseCategory.Location = new System.Drawing.Point(24, 192);
			this.rdbUseCategory.Name = "rdbUseCategory";
			this.rdbUseCategory.Size = new System.Drawing.Size(560, 88);
			this.rdbUseCategory.TabIndex = 50;
			this.rdbUseCategory.Text = "Utilizar a estrutura de categorias para importar as pastas... Importar a estrutur" +
				"a de pasta.";
			this.rdbUseCategory.TextAlign = System.Drawing.ContentAlignment.TopLeft;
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
			// frmOpmlFolder
			// 
			this.AcceptButton = this.btnNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(614, 412);
			this.ControlBox = false;
			this.Controls.Add(this.imgFabrica);
			this.Controls.Add(this.imgInstantaNews);
			this.Controls.Add(this.imgCalbevia);
			this.Controls.Add(this.imgFeedsComBr);
			this.Controls.Add(this.rdbUseCategory);
			this.Controls.Add(this.rdbName);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.lblHeaderDescription);
			this.Controls.Add(this.lblHeader);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.KeyPreview = true;
			this.Name = "frmOpmlFolder";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Exportar Canais de Notícias";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmOpmls_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Returns Abort to whoever showed this dialog. _Close is set first so the Closing handler
		/// does not cancel the close.
		/// </summary>
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			this._Close = true;
			DialogResult = DialogResult.Abort;
			this.Close();
		}

		/// <summary>
		/// Same as Back, but the caller receives Cancel.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this._Close = true;
			DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// opml export
			if (this._OpmlType == OpmlTypes.ExportInstantaNews)
			{
				// Folder-type code: 2 when rdbName is checked, 1 when rdbUseCategory is. With the
				// default selection the code is 2.
				int lFolderType = 1;
				if (rdbName.Checked)
					lFolderType = 2;

				// The path argument is always empty here. The chosen folder type and OPML type are
				// passed on to the next step.
				frmOpmlPath lFrmOpmlPath = new frmOpmlPath(this._Configuration, this._OpmlFile, "", lFolderType, this._OpmlType);
				// Hidden rather than closed, so the same instance can be shown again if the next
				// step returns Abort.
				Hide();
				testResult(lFrmOpmlPath.ShowDialog());
				// The next step is disposed explicitly, because a form shown with ShowDialog is
				// not disposed when it closes.
				lFrmOpmlPath.Dispose();
			}
			// opml import
			else if (this._OpmlType == OpmlTypes.ImportInstantaNews ||
						this._OpmlType == OpmlTypes.Other ||
						this._OpmlType == OpmlTypes.CalbeviaChannels ||
						this._OpmlType == OpmlTypes.PubliqueSection)
			{
				int lFolderType = 1;
				if (rdbName.Checked)
					lFolderType = 2;

				// Same hand-off as export, except that every import type goes to the confirmation
				// step.
				frmOpmlOk lFrmOpmlOk = new frmOpmlOk(this._Configuration, this._OpmlFile, "", lFolderType, this._OpmlType);
				Hide();
				testResult(lFrmOpmlOk.ShowDialog());
				lFrmOpmlOk.Dispose();
			}
		}

		/// <summary>
		/// Only an Abort result keeps this step alive: it clears _Close and shows the form again so
		/// the choice can be changed. OK, Cancel and any other result close this form.
		/// </summary>
		private void testResult(DialogResult aDialogResult)
		{
			if (aDialogResult == DialogResult.OK)
			{
				this._Close = true;
				this.Close();
			}
			else if (aDialogResult == DialogResult.Cancel)
			{
				this._Close = true;
				this.Close();
			}
			else if (aDialogResult == DialogResult.Abort)
			{
				this._Close = false;
				Show();
			}
			else
			{
				this._Close = true;
				this.Close();
			}
		}


		/// <summary>
		/// Cancelling here keeps the form open whenever a close is attempted without _Close set,
		/// for example while testResult is re-showing it after Abort.
		/// </summary>
		private void frmOpmls_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!this._Close)
				e.Cancel = true;
		}
	}
}
