/*
 * Provides the first step of a channel-import wizard, where the user picks an OPML source with
 * radio buttons. The Next button turns the checked option into an OpmlTypes value and opens the
 * matching follow-up dialog modally. The follow-up's DialogResult goes to testResult, which either
 * closes this form or shows it again on Retry. Every close passes through frmOpmls_Closing, which
 * refuses it unless _Close was set first. So each exit path (Cancel, Back, testResult) sets the
 * flag before calling Close.
 */
using System;
        using System.Drawing;
using System.Windows.Forms;
using com.calbevia.instantanews.process.check;
using com.calbevia.instantanews.core.model;

namespace com.calbevia.instantanews.process.winform {
	/// <summary>
	/// Representa o formulário que permite escolher a origem da importação de canais.
	/// </summary>
	public class frmOpmlImport : Form {
		private Label lblHeaderDescription;
		private Label lblHeader;
		private GroupBox groupBox1;
		private Button btnNext;
		private Button btnCancel;
		private GroupBox groupBox2;
		private Panel pnOptions;
		private RadioButton rdbImport;
		private RadioButton rdbCalbevia;
		private RadioButton rdbPublique;
		private RadioButton rdbOther;
		private Button btnBack;
		/// <summary>
		/// Gate read by frmOpmls_Closing. It stays false until code sets it, so any close request
		/// not made by this form's own handlers is cancelled.
		/// </summary>
		private bool _Close = false;
		private System.ComponentModel.IContainer components = null;
		private com.calbevia.instantanews.core.model.Configuration _Configuration;

		/// <summary>
		/// The configuration supplies every resource string and the Calbevia directory location, so
		/// it must be non-null before Load runs.
		/// </summary>
		public frmOpmlImport(com.calbevia.instantanews.core.model.Configuration aConfiguration) {
			this._Configuration = aConfiguration;
			InitializeComponent();
		}

		/// <summary>
		/// Runs on Load and overwrites the designer's Portuguese texts with resource strings. The
		/// window title and lblHeader share one key.
		/// </summary>
		private void loadStrings()
        {
			this.Text = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlImport_Header");
			lblHeader.Text = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlImport_Header");
			lblHeaderDescription.Text = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlImport_HeaderDescription");
			rdbImport.Text = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlImport_ImportFile");
			rdbOther.Text = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlImport_Other");
			rdbCalbevia.Text = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlImport_Calbevia");
			rdbPublique.Text = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlImport_Publique");
			btnNext.Text = this._Configuration.ApplicationResourceManager.GetString("btnNext");
			btnBack.Text = this._Configuration.ApplicationResourceManager.GetString("btnBack");
			btnCancel.Text = this._Configuration.ApplicationResourceManager.GetString("btnCancel");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing) {
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.lblHeaderDescription = new System.Windows.Forms.Label();
			this.lblHeader = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.pnOptions = new System.Windows.Forms.Panel();
			this.rdbOther = new System.Windows.Forms.RadioButton();
			this.rdbImport = new System.Windows.Forms.RadioButton();
			this.rdbCalbevia = new System.Windows.Forms.RadioButton();
			this.rdbPublique = new System.Windows.Forms.RadioButton();
			this.btnBack = new System.Windows.Forms.Button();
			this.pnOptions.SuspendLayout();
			this.SuspendLayout();
			this.lblHeaderDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.lblHeaderDescription.Location = new System.Drawing.Point(32, 32);
			this.lblHeaderDescription.Name = "lblHeaderDescription";
			this.lblHeaderDescription.Size = new System.Drawing.Size(408, 16);
			this.lblHeaderDescription.TabIndex = 35;
			this.lblHeaderDescription.Text = "Selecione uma das opções disponíveis para importar canais.";
			this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHeader.Location = new System.Drawing.Point(8, 16);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(440, 16);
			this.lblHeader.TabIndex = 34;
			this.lblHeader.Text = "Importar Canais";
			this.groupBox1.Location = new System.Drawing.Point(8, 376);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(592, 3);
			this.groupBox1.TabIndex = 37;
			this.groupBox1.TabStop = false;
			this.btnNext.Location = new System.Drawing.Point(408, 384);
			this.btnNext.Name = "btnNext";
			this.btnNext.TabIndex = 7;
			this.btnNext.Text = "Avançar >";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(496, 384);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "&Cancelar";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.groupBox2.Location = new System.Drawing.Point(11, 48);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(592, 3);
			this.groupBox2.TabIndex = 42;
			this.groupBox2.TabStop = false;
			this.pnOptions.Controls.Add(this.rdbOther);
			this.pnOptions.Controls.Add(this.rdbImport);
			this.pnOptions.Controls.Add(this.rdbCalbevia);
			this.pnOptions.Controls.Add(this.rdbPublique);
			this.pnOptions.Location = new System.Drawing.Point(24, 48);
			this.pnOptions.Name = "pnOptions";
			this.pnOptions.Size = new System.Drawing.Size(552, 336);
			this.pnOptions.TabIndex = 1;
			this.pnOptions.TabStop = true;
			this.rdbOther.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rdbOther.Location = new System.Drawing.Point(20, 88);
			this.rdbOther.Name = "rdbOther";
			this.rdbOther.Size = new System.Drawing.Size(516, 48);
			this.rdbOther.TabIndex = 3;
			this.rdbOther.Text = "Abrir um arquivo opml que esteja na Internet e selecionar os canais de notícia que desejo adicionar na minha lista de canais de notícia.";
			this.rdbOther.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rdbImport.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rdbImport.Checked = true;
			this.rdbImport.Location = new System.Drawing.Point(20, 40);
			this.rdbImport.Name = "rdbImport";
			this.rdbImport.Size = new System.Drawing.Size(516, 48);
			this.rdbImport.TabIndex = 2;
			this.rdbImport.TabStop = true;
			this.rdbImport.Text = "Abrir um arquivo opml e selecionar os canais de notícia que desejo adicionar a minha lista.";
			this.rdbImport.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rdbCalbevia.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rdbCalbevia.Location = new System.Drawing.Point(20, 136);
			this.rdbCalbevia.Name = "rdbCalbevia";
			this.rdbCalbevia.Size = new System.Drawing.Size(516, 48);
			this.rdbCalbevia.TabIndex = 4;
			this.rdbCalbevia.Text = "Abrir o Diretório de Canais da Calbevia e selecionar os canais de notícia que desejdo adicionar na minha lista de canais de notícia.";
			this.rdbCalbevia.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rdbPublique.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rdbPublique.Location = new System.Drawing.Point(20, 184);
			this.rdbPublique.Name = "rdbPublique";
			this.rdbPublique.Size = new System.Drawing.Size(516, 72);
			this.rdbPublique.TabIndex = 5;
			this.rdbPublique.Text = "Buscar canais de notícia em sites Publique!. Numa iniciativa da Calbevia com a Fabrica Digital, o InstantaNews é integrado com a ferramenta de criação de sites Publique!, permitindo assim que sejam buscados e criados canais em sites feitos utilizando o Publique!.";
			this.rdbPublique.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rdbPublique.Visible = false;
			this.btnBack.Enabled = false;
			this.btnBack.Location = new System.Drawing.Point(328, 384);
			this.btnBack.Name = "btnBack";
			this.btnBack.TabIndex = 6;
			this.btnBack.Text = "< Voltar";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.AcceptButton = this.btnNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(614, 412);
			this.ControlBox = false;
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lblHeaderDescription);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.pnOptions);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOpmlImport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Importar Canais";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmOpmls_Closing);
			this.Load += new System.EventHandler(this.frmOpml_Load);
			this.pnOptions.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void frmOpml_Load(object sender, System.EventArgs e) {
			this.loadStrings();
		}

		private void btnNext_Click(object sender, System.EventArgs e) {
			// Starts at Null so that, if no radio button is checked, the method returns without
			// opening anything. rdbImport starts checked and rdbPublique is hidden, so the
			// Publique branch is reached only if code checks it.
			OpmlTypes type = OpmlTypes.Null;
			if (this.rdbImport.Checked)
				type = OpmlTypes.ImportInstantaNews;
			else if (this.rdbCalbevia.Checked)
				type = OpmlTypes.CalbeviaChannels;
			else if (this.rdbOther.Checked)
				type = OpmlTypes.Other;
			else if (this.rdbPublique.Checked)
				type = OpmlTypes.Publique;

			if (type == OpmlTypes.Null)
				return;

			switch (type) {
				case OpmlTypes.ExportInstantaNews:
					break;
				case OpmlTypes.ImportInstantaNews:
					frmOpmlPath frmOpmlPath = new frmOpmlPath(this._Configuration, null, "", 1, type);
					// The form is hidden before the child dialog opens, so only the child is
					// visible. testResult later either closes it or shows it again.
					this.Hide();
					this.testResult(frmOpmlPath.ShowDialog());
					frmOpmlPath.Dispose();
					break;
				case OpmlTypes.Publique:
					frmOpmlSelect frmOpmlSelect = new frmOpmlSelect(this._Configuration, null, "", 1, type);
					// Unlike the other branches, this form stays visible while frmOpmlSelect is
					// open and is hidden only after it closes.
					DialogResult result = frmOpmlSelect.ShowDialog();
					frmOpmlSelect.Dispose();
					this.Hide();
					this.testResult(result);
					break;
				case OpmlTypes.CalbeviaChannels:
					string pathCalbevia = this._Configuration.ApplicationResourceManager.GetString("DirCalbevia");
					com.calbevia.instantanews.parser.opml.OpmlFile file = null;

					// The directory is fetched from the location given by the "DirCalbevia"
					// resource. Any parse failure shows an error and leaves this step open,
					// without moving on.
					try	{
						file = com.calbevia.instantanews.parser.opml.OpmlParserFactory.getParser(this._Configuration).parse(pathCalbevia);
					} catch	{
						MessageBox.Show(this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmls_OpmlServiceError"));
						return;
					}
					// The parsed directory is handed to frmOpml. This only happens after a
					// successful parse.
					frmOpml frmOpmlCalbevia = new frmOpml(this._Configuration, file, "", 1, type);
					this.Hide();
					DialogResult resultCalbevia = frmOpmlCalbevia.ShowDialog();
					frmOpmlCalbevia.Dispose();
					this.testResult(resultCalbevia);
					break;
				case OpmlTypes.Other:
					frmOpmlPath frmOpmlPath2 = new frmOpmlPath(this._Configuration, null, "", 1, type);
					this.Hide();
					DialogResult result2 = frmOpmlPath2.ShowDialog();
					frmOpmlPath2.Dispose();
					this.testResult(result2);
					break;
			}
		}

		/// <summary>
		/// Sets _Close first so the Closing handler lets this close go through.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e) {
			this._Close = true;
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// OK, Cancel and every other result close the form. Only Retry sets _Close to false and
		/// calls Show. For example, a child dialog returning Retry brings this hidden step back so
		/// another source can be chosen.
		/// </summary>
		private void testResult(System.Windows.Forms.DialogResult aDialogResult) {
			if (aDialogResult == System.Windows.Forms.DialogResult.OK) {
				this._Close = true;
				this.Close();
			} else if (aDialogResult == System.Windows.Forms.DialogResult.Cancel) {
				this._Close = true;
				this.Close();
			} else if (aDialogResult == System.Windows.Forms.DialogResult.Retry) {
				this._Close = false;
				this.Show();
			} else {
				this._Close = true;
				this.Close();
			}
		}

		private void frmOpmls_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			if (!this._Close)
				e.Cancel = true;
		}

		/// <summary>
		/// Reports Retry as this form's result, the value testResult reads as "show the previous
		/// step again". The button starts disabled in the designer.
		/// </summary>
		private void btnBack_Click(object sender, EventArgs e)
        {
			this._Close = true;
			this.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.Close();
        }
    }
}
