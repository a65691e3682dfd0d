/*
 * A wizard step where the user picks a site to import channels from, either by typing an address
 * or by choosing from a list parsed out of an OPML resource string. On Next, the chosen address is
 * parsed as OPML; if it has an outline with both a title and an xmlUrl, frmOpmlChoose is shown
 * modally and testResult passes its result on. The _Close flag works with the Closing handler so
 * the form closes only when a button or the child's result sets it first. Back ends the dialog
 * with Retry and Cancel ends it with Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using com.calbevia.instantanews.core.model;
using com.calbevia.instantanews.parser.opml;

namespace com.calbevia.instantanews.process.winform
{	
	public class frmOpmlSelect : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbHeaderDescription;
		private System.Windows.Forms.Label lbHeader;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox txtUrlSite;
		private System.Windows.Forms.ListBox lbSites;
		private System.Windows.Forms.RadioButton rbList;
		private System.Windows.Forms.RadioButton rbUrl;
		private System.Windows.Forms.PictureBox imgPublique;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Button btnBack;
	
			
		private Configuration _Configuration;	
		private OpmlTypes _OpmlType;
		/// <summary>
		/// Site list parsed in the constructor; outline i is shown as item i of lbSites, and
		/// btnNext_Click uses that index to find the site's xmlUrl.
		/// </summary>
		private OpmlFile _OpmlSites;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmOpmlSelect));
			this.lbHeaderDescription = new System.Windows.Forms.Label();
			this.lbHeader = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.txtUrlSite = new System.Windows.Forms.TextBox();
			this.lbSites = new System.Windows.Forms.ListBox();
			this.rbList = new System.Windows.Forms.RadioButton();
			this.rbUrl = new System.Windows.Forms.RadioButton();
			this.lblDescription = new System.Windows.Forms.Label();
			this.imgPublique = new System.Windows.Forms.PictureBox();
			this.btnBack = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbHeaderDescription
			// 
			this.lbHeaderDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.lbHeaderDescription.Location = new System.Drawing.Point(32, 32);
			this.lbHeaderDescription.Name = "lbHeaderDescription";
			this.lbHeaderDescription.Size = new System.Drawing.Size(448, 16);
			this.lbHeaderDescription.TabIndex = 35;
			this.lbHeaderDescription.Text = "Escolha o site do qual você deseja importar Canais.";
			// 
			// lbHeader
			// 
			this.lbHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbHeader.Location = new System.Drawing.Point(8, 16);
			this.lbHeader.Name = "lbHeader";
			this.lbHeader.Size = new System.Drawing.Size(472, 16);
			this.lbHeader.TabIndex = 34;
			this.lbHeader.Text = "Importar Canais";
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(8, 376);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(592, 3);
			this.groupBox1.TabIndex = 37;
			this.groupBox1.TabStop = false;
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(440, 384);
			this.btnNext.Name = "btnNext";
			this.btnNext.TabIndex = 4;
			this.btnNext.Text = "Avançar >";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(520, 384);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancelar";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(11, 48);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(592, 3);
			this.groupBox2.TabIndex = 42;
			this.groupBox2.TabStop = false;
			// 
			// txtUrlSite
			// 
			this.txtUrlSite.Location = new System.Drawing.Point(48, 168);
			this.txtUrlSite.Name = "txtUrlSite";
			this.txtUrlSite.Size = new System.Drawing.Size(520, 20);
			this.txtUrlSite.TabIndex = 2;
			this.txtUrlSite.Text = "http://";
			// 
			// lbSites
			// 
			this.lbSites.Location = new System.Drawing.Point(48, 240);
			this.lbSites.Name = "lbSites";
			this.lbSites.Size = new System.Drawing.Size(520, 121);
			this.lbSites.TabIndex = 2;
			this.lbSites.SelectedIndexChanged += new System.EventHandler(this.lstSites_SelectedIndexChanged);
			// 
			// rbList
			// 
			this.rbList.Location = new System.Drawing.Point(32, 208);
			this.rbList.Name = "rbList";
			this.rbList.Size = new System.Drawing.Size(544, 24);
			this.rbList.TabIndex = 1;
			this.rbList.Text = "Desejo selecionar um dos sites da lista";
			this.rbList.Click += new System.EventHandler(this.rbList_Click);
			// 
			// rbUrl
			// 
			this.rbUrl.Checked = true;
			this.rbUrl.Location = new System.Drawing.Point(32, 136);
			this.rbUrl.Name = "rbUrl";
			this.rbUrl.Size = new System.Drawing.Size(536, 24);
			this.rbUrl.TabIndex = 1;
			this.rbUrl.TabStop = true;
			this.rbUrl.Text = "Desejo utilizar o endereço principal do site";
			this.rbUrl.Click += new System.EventHandler(this.rbUrl_Click);
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(48, 72);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(520, 40);
			this.lblDescription.TabIndex = 165;
			this.lblDescription.Text = "Numa iniciativa da Estudio Alfa e da Beta Sistemas, os sites desenvolvidos com a f" +
				"erramenta Publique!, permitem que o InstantaNews explore o conteúdo do site em b" +
				"usca de Canais e de informações. Escolha o site a ser explorado.";
			// 
			// imgPublique
			// 
			this.imgPublique.Image = ((System.Drawing.Image)(resources.GetObject("imgPublique.Image")));
			this.imgPublique.Location = new System.Drawing.Point(504, 0);
			this.imgPublique.Name = "imgPublique";
			this.imgPublique.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imgPublique.TabIndex = 167;
			this.imgPublique.TabStop = false;
			// 
			// btnBack
			// 
			this.btnBack.Location = new System.Drawing.Point(360, 384);
			this.btnBack.Name = "btnBack";
			this.btnBack.TabIndex = 3;
			this.btnBack.Text = "< Voltar";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// frmOpmlSelect
			// 
			this.AcceptButton = this.btnNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(618, 416);
			this.ControlBox = false;
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.rbUrl);
			this.Controls.Add(this.rbList);
			this.Controls.Add(this.txtUrlSite);
			this.Controls.Add(this.lbSites);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lbHeaderDescription);
			this.Controls.Add(this.lbHeader);
			this.Controls.Add(this.imgPublique);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.Name = "frmOpmlSelect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Importar Canais";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmOpmls_Closing);
			this.Load += new System.EventHandler(this.frmPubliqueEtapa1_Load);
			this.ResumeLayout(false);

		}
		#region Member Variables

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Must be set to true before Close(), otherwise frmOpmls_Closing cancels the close.
		/// </summary>
		private bool _Close = false;

		#endregion

		public frmOpmlSelect(Configuration aConfiguration, OpmlFile aOpmlFile, string aUri, int aFolderType, OpmlTypes aOpmlType)
		{
			InitializeComponent();

			_Configuration = aConfiguration;
			_OpmlType = aOpmlType;
			
			// Runs after InitializeComponent and after _Configuration is set, because it
			// overwrites the designer texts with strings from the configuration's resources.
			loadStrings();

			try
			{				
				// The "ListSitesPublique" resource string is what the parser reads. If parsing or
				// filling fails, an error is shown and the list keeps only the items added so far.
				_OpmlSites = OpmlParserFactory.getParser(_Configuration).parse(_Configuration.ApplicationResourceManager.GetString("ListSitesPublique"));

				for (int i=0; i < _OpmlSites.outlinesCount(); i++)
					lbSites.Items.Add(_OpmlSites.outlineAt(i).title);
			}
			catch
			{
				MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlSelect_ListError"));
			}
		}

		private void loadStrings()
		{			
			Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlSelect_Header");
			lbHeader.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlSelect_Header");

			lbHeaderDescription.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlSelect_HeaderDescription");
			lblDescription.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlSelect_TextDescription");

			rbUrl.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlSelect_UrlOption");
			rbList.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlSelect_ListOption");

			btnNext.Text = _Configuration.ApplicationResourceManager.GetString("btnOK");
			btnBack.Text = _Configuration.ApplicationResourceManager.GetString("btnBack");
			btnCancel.Text = _Configuration.ApplicationResourceManager.GetString("btnCancel");
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			
			// rbUrl parses the typed address; the else branch parses the xmlUrl of the selected
			// list item.
			if(rbUrl.Checked)
			{
				try
				{
					OpmlFile lPublique = OpmlParserFactory.getParser(_Configuration).parse(this.txtUrlSite.Text);
					
					// The loop only checks that at least one usable outline exists. The whole
					// parsed file is handed to frmOpmlChoose, and the method returns once that
					// dialog closes.
					for (int i=0; i < lPublique.outlinesCount(); i++)
					{
						if (lPublique.outlineAt(i).title != "" && lPublique.outlineAt(i).xmlUrl != "")
						{
							frmOpmlChoose lfrmOpmlChoose = new frmOpmlChoose(_Configuration, lPublique, txtUrlSite.Text, 1, _OpmlType);
							
							testResult(lfrmOpmlChoose.ShowDialog());
							lfrmOpmlChoose.Dispose();
							return;
						}
					}
					// Reached when the file parsed but has no outline with both title and xmlUrl.
					MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlSelect_ErrorOpmlSite"));
				}		
				catch
				{
					MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlSelect_ErrorOpmlSite"));
				}	
			}
			else
			{
				try
				{
					// SelectedIndex is -1 when nothing is selected and is passed on as is; any
					// exception from this is caught below and shows the same error.
					OpmlFile lPublique = OpmlParserFactory.getParser(_Configuration).parse(_OpmlSites.outlineAt(lbSites.SelectedIndex).xmlUrl);
					
					for (int i=0; i < lPublique.outlinesCount(); i++)
					{
						if (lPublique.outlineAt(i).title != "" && lPublique.outlineAt(i).xmlUrl != "")
						{
							frmOpmlChoose lfrmOpmlChoose = new frmOpmlChoose(_Configuration, lPublique, _OpmlSites.outlineAt(lbSites.SelectedIndex).xmlUrl, 1, _OpmlType);
							
							testResult(lfrmOpmlChoose.ShowDialog());
							lfrmOpmlChoose.Dispose();
							return;
						}
					}
					MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlSelect_ErrorOpmlSite"));
				}		
				catch
				{
					MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlSelect_ErrorOpmlSite"));
				}					
			}
		}

		private void frmPubliqueEtapa1_Load(object sender, System.EventArgs e)
		{
			// Resets the controls to the URL mode, which matches rbUrl being checked by default.
			txtUrlSite.Enabled = true;
			txtUrlSite.Text = "http://";
			lbSites.Enabled = false;
			lbSites.Focus();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			_Close = true;
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void lstSites_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		private void rbUrl_Click(object sender, System.EventArgs e)
		{
			if (rbUrl.Checked == true)
			{
				txtUrlSite.Enabled = true;
				lbSites.Enabled = false;
			}
		}

		private void rbList_Click(object sender, System.EventArgs e)
		{
			if (rbList.Checked == true)
			{
				txtUrlSite.Enabled = false;
				// Clears any typed address when switching to the list, so the box shows the
				// default prefix again.
				txtUrlSite.Text = "http://";
				lbSites.Enabled = true;			
			}
		}

		private void btnBack_Click(object sender, System.EventArgs e)
		{	
			_Close = true;
			// Retry tells the caller to go back one step in the wizard.
			DialogResult = DialogResult.Retry;
			Close();	
		}

		/// <summary>
		/// Retry from the child keeps this form open with _Close false, so another site can be
		/// picked. Every other result (OK, Cancel or anything else) closes this form with that same
		/// result.
		/// </summary>
		private void testResult(DialogResult aDialogResult)
		{
			if (aDialogResult == DialogResult.OK)
			{
				_Close = true;
				DialogResult = aDialogResult;
				Close();
			}
			else if (aDialogResult == DialogResult.Cancel)
			{
				_Close = true;
				DialogResult = aDialogResult;
				Close();
			}
			else if (aDialogResult == DialogResult.Retry)
			{
				DialogResult = aDialogResult;
				_Close = false;
				Show();
			}
			else
			{
				_Close = true;
				DialogResult = aDialogResult;
				Close();
			}
		}

		private void frmOpmls_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancels every close that was not first allowed by setting _Close.
			if (_Close == false)
				e.Cancel = true;
		}

	}
}
