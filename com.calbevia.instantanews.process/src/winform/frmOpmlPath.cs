/*
 * Runs one step of a wizard that gets an OPML file path or web address, either to export channels
 * or to import them. The constructor keeps the settings for the given OpmlTypes value, shows the
 * matching logo and calls loadStrings, which sets the localized texts and which controls start
 * enabled. btnChangeFolder fills the path through a file dialog. btnNext then either opens
 * frmOpmlOk for export or parses the address and opens frmOpml for import. The child dialog's
 * result goes through testResult. The shared _Close flag makes frmOpmls_Closing refuse every close
 * that the button handlers or testResult did not ask for.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using com.calbevia.instantanews.core;
using com.calbevia.instantanews.parser.opml;
using com.calbevia.instantanews.core.model;
using com.calbevia.instantanews.parser.rss;
namespace com.calbevia.instantanews.process.winform
{
	public class frmOpmlPath : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Label lblOtherUrl;
        private System.Windows.Forms.TextBox txtUrl;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblHeaderDescription;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnChangeFolder;
        private System.Windows.Forms.PictureBox imgFabrica;
        private System.Windows.Forms.PictureBox imgInstantaNews;
        private System.Windows.Forms.PictureBox imgCalbevia;
        private System.Windows.Forms.PictureBox imgFeedsComBr;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Channel data handed to frmOpmlOk; it is assigned only for ExportInstantaNews and stays
        /// null for every import type.
        /// </summary>
        private OpmlFile _OpmlFile = null;
        private OpmlTypes _OpmlType;
        private Configuration _Configuration;
        /// <summary>
        /// Folder type forwarded to frmOpmlOk on export; it is assigned only in the export branch
        /// of the constructor.
        /// </summary>
        private int _FolderType;
        /// <summary>
        /// Gate read by frmOpmls_Closing: each code path that means to close sets it to true first,
        /// and testResult resets it to false on Retry.
        /// </summary>
        private bool _Close = false;

		/// <summary>
		/// Stores only the arguments that the chosen type uses. Export keeps the file and folder
		/// type, while the import types keep just the configuration and type, so _OpmlFile stays
		/// null for them.
		/// </summary>
		public frmOpmlPath(Configuration aConfiguration, OpmlFile aOpmlFile, String aUri, int aFolderType, OpmlTypes aOpmlType)
		{		
			InitializeComponent();
			
			if ((aOpmlType == OpmlTypes.ExportInstantaNews))
            {
                _Configuration = aConfiguration;
                _OpmlType = aOpmlType;
                _OpmlFile = aOpmlFile;
                _FolderType = aFolderType;

                if(aOpmlType==OpmlTypes.ImportInstantaNews)
                    btnNext.Enabled = false;
            }
            else
            {
                if ((aOpmlType == OpmlTypes.ImportInstantaNews)|| (aOpmlType == OpmlTypes.Other) ||
                    (aOpmlType == OpmlTypes.CalbeviaChannels) || (aOpmlType == OpmlTypes.PubliqueSection))
                {
                    _Configuration = aConfiguration;
                    _OpmlType = aOpmlType;

                    if(aOpmlType==OpmlTypes.ImportInstantaNews)
                        btnNext.Enabled = false;

                    // A web import types its address by hand, so the browse button is hidden and
                    // the text box opened.
                    if(aOpmlType==OpmlTypes.Other)
                    {
                        btnChangeFolder.Visible = false;
                        txtUrl.Enabled = true;
                    }
                }
            }

            // Shows exactly one of the four logos for each known type. All four start visible from
            // the designer, so each branch must set every one of them.
            if((_OpmlType == OpmlTypes.ExportInstantaNews)||(_OpmlType == OpmlTypes.ImportInstantaNews))
            {
                imgCalbevia.Visible = false;
                imgFabrica.Visible = false;
                imgFeedsComBr.Visible = false;
                imgInstantaNews.Visible = true;
            }
            else if(_OpmlType == OpmlTypes.Other)
            {
                imgCalbevia.Visible = false;
                imgFabrica.Visible = false;
                imgFeedsComBr.Visible = true;
                imgInstantaNews.Visible = false;
            }
            else if(_OpmlType == OpmlTypes.CalbeviaChannels)
            {
                imgCalbevia.Visible = true;
                imgFabrica.Visible = false;
                imgFeedsComBr.Visible = false;
                imgInstantaNews.Visible = false;
            }
            else if(_OpmlType == OpmlTypes.PubliqueSection)
            {
                imgCalbevia.Visible = false;
                imgFabrica.Visible = true;
                imgFeedsComBr.Visible = false;
                imgInstantaNews.Visible = false;
            }
            // Must run after _Configuration and _OpmlType are assigned, since it reads both. It
            // also sets btnNext, txtUrl and btnChangeFolder again, so its values are the ones the
            // user sees.
            loadStrings();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmOpmlPath));
            this.lblOtherUrl = new System.Windows.Forms.Label();
            this.txtUrl = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblHeaderDescription = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnChangeFolder = new System.Windows.Forms.Button();
            this.imgFabrica = new System.Windows.Forms.PictureBox();
            this.imgInstantaNews = new System.Windows.Forms.PictureBox();
            this.imgCalbevia = new System.Windows.Forms.PictureBox();
            this.imgFeedsComBr = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // lblOtherUrl
            // 
            this.lblOtherUrl.Location = new System.Drawing.Point(40, 114);
            this.lblOtherUrl.Name = "lblOtherUrl";
            this.lblOtherUrl.TabIndex = 9;
            this.lblOtherUrl.Text = "Endereço:";
            this.lblOtherUrl.Size = new System.Drawing.Size(56, 16);
            // 
            // txtUrl
            // 
            this.txtUrl.Enabled = false;
            this.txtUrl.Location = new System.Drawing.Point(96, 112);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.TabIndex = 1;
            this.txtUrl.Text = "";
            this.txtUrl.Size = new System.Drawing.Size(468, 20);
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(8, 48);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabIndex = 45;
            this.groupBox2.TabStop = false;
            this.groupBox2.Size = new System.Drawing.Size(592, 3);
            // 
            // lblHeaderDescription
            // 
            this.lblHeaderDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblHeaderDescription.Location = new System.Drawing.Point(32, 32);
            this.lblHeaderDescription.Name = "lblHeaderDescription";
            this.lblHeaderDescription.TabIndex = 44;
            this.lblHeaderDescription.Text = "Selecione o arquivo opml com os canais de notícia a serem importados: ";
            this.lblHeaderDescription.Size = new System.Drawing.Size(400, 16);
            // 
            // lblHeader
            // 
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblHeader.Location = new System.Drawing.Point(8, 16);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.TabIndex = 43;
            this.lblHeader.Text = "Exportar e Importar Canais de Notícia";
            this.lblHeader.Size = new System.Drawing.Size(424, 16);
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
            this.groupBox1.TabIndex = 48;
            this.groupBox1.TabStop = false;
            this.groupBox1.Size = new System.Drawing.Size(592, 3);
            // 
            // btnChangeFolder
            // 
            this.btnChangeFolder.Image = ((System.Drawing.Image)(resources.GetObject("btnChangeFolder.Image")));
            this.btnChangeFolder.Location = new System.Drawing.Point(568, 112);
            this.btnChangeFolder.Name = "btnChangeFolder";
            this.btnChangeFolder.TabIndex = 2;
            this.btnChangeFolder.Size = new System.Drawing.Size(23, 21);
            this.btnChangeFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnChangeFolder.Click += new System.EventHandler(this.btnChangeFolder_Click);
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
            // frmOpmlPath
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(614, 412);
            this.Controls.Add(this.btnChangeFolder);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lblHeaderDescription);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblOtherUrl);
            this.Controls.Add(this.txtUrl);
            this.Controls.Add(this.imgFabrica);
            this.Controls.Add(this.imgCalbevia);
            this.Controls.Add(this.imgInstantaNews);
            this.Controls.Add(this.imgFeedsComBr);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.Name = "frmOpmlPath";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Exportar Canais de Notícias";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmOpmls_Closing);
            this.ResumeLayout(false);

		}
		#endregion

		private void loadStrings()
        {
            if(_OpmlType==OpmlTypes.ExportInstantaNews)
            {
                this.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlPath_ExportHeader");
                lblHeader.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlPath_ExportHeader");
                lblHeaderDescription.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlPath_ExportHeaderDescription");
                lblOtherUrl.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlPath_ExportUrl");
                btnNext.Text = _Configuration.ApplicationResourceManager.GetString("btnNext");
                btnCancel.Text = _Configuration.ApplicationResourceManager.GetString("btnCancel");
                btnBack.Text = _Configuration.ApplicationResourceManager.GetString("btnBack");
                // Next stays disabled until btnChangeFolder_Click puts a chosen file name into
                // txtUrl.
                btnNext.Enabled = false;
                txtUrl.Enabled= false;
                btnChangeFolder.Visible = true;
            }
            else if(_OpmlType == OpmlTypes.ImportInstantaNews)
            {
                this.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlPath_ImportFileHeader"); ;
				lblHeader.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlPath_ImportFileHeader");
				lblHeaderDescription.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlPath_ImportFileHeaderDescription");
				lblOtherUrl.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlPath_ImportFileUrl");
				btnNext.Text = _Configuration.ApplicationResourceManager.GetString("btnNext");
				btnCancel.Text = _Configuration.ApplicationResourceManager.GetString("btnCancel");
				btnBack.Text = _Configuration.ApplicationResourceManager.GetString("btnBack");
                btnNext.Enabled = false;
                txtUrl.Enabled= false;
                btnChangeFolder.Visible = true;
            }
            else
            {
                this.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlPath_ImportWebHeader");
                lblHeader.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlPath_ImportWebHeader");
                lblHeaderDescription.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlPath_ImportWebHeaderDescription");
                lblOtherUrl.Text = _Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlPath_ImportWebUrl");
                btnNext.Text = _Configuration.ApplicationResourceManager.GetString("btnNext");
                btnCancel.Text = _Configuration.ApplicationResourceManager.GetString("btnCancel");
                btnBack.Text = _Configuration.ApplicationResourceManager.GetString("btnBack");
                btnNext.Enabled = true;
                txtUrl.Enabled= true;
                txtUrl.Text = "http://";
                btnChangeFolder.Visible = false;
            }
        }

        /// <summary>
        /// Cancels the close unless _Close was set. Even with ControlBox off, a system close such
        /// as Alt+F4 is refused, so the form only leaves through the buttons or testResult.
        /// </summary>
        private void frmOpmls_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_Close == false)
                e.Cancel = true;
        }

        /// <summary>
        /// Retry tells whoever showed this form to go back to the previous wizard step.
        /// </summary>
        private void btnBack_Click(object sender, System.EventArgs e)
        {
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
        /// Moves to the next step. The path in txtUrl is the save target on export and the source
        /// on import.
        /// </summary>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            if(_OpmlType == OpmlTypes.ExportInstantaNews)
            {
                frmOpmlOk f = new frmOpmlOk(_Configuration, _OpmlFile, txtUrl.Text, _FolderType, _OpmlType);
                // Hides this form while the child dialog is modal; testResult then decides whether
                // it reappears or closes.
                this.Hide();                        
                testResult(f.ShowDialog());
                f.Dispose();
            }
            else if((_OpmlType == OpmlTypes.ImportInstantaNews)||(_OpmlType == OpmlTypes.Other) ||
                    (_OpmlType == OpmlTypes.CalbeviaChannels))
            {
                OpmlFile oDocument = null;
                try
                {
                    // Parses the text as a file path or URL. Any exception from parsing or reading
                    // outlines falls into the catch, which shows the same message as a document
                    // with no usable channel.
                    oDocument = com.calbevia.instantanews.parser.opml.OpmlParserFactory.getParser(_Configuration).parse(txtUrl.Text);
                    // Looks for the first outline with a non-empty title and xmlUrl. For example,
                    // if outline 0 has title "" and outline 1 has title "A" with xmlUrl "x", the
                    // loop stops at i = 1 and opens frmOpml once with the whole document.
                    for(int i = 0; i < oDocument.outlinesCount(); i++)
                    {
                        if ((oDocument.outlineAt(i).title != "") && (oDocument.outlineAt(i).xmlUrl != ""))
                        {
                            // The import form gets an empty address and folder type 1.
                            frmOpml f = new frmOpml(_Configuration, oDocument, "", 1, _OpmlType);
                            this.Hide();                        
                            testResult(f.ShowDialog());
                            f.Dispose();
                            // Returns so that the error message below is skipped after a usable
                            // document has been handled.
                            return;
                        }
                    }

                    // Reached only when no outline qualifies, including when the document has zero
                    // outlines. The message key depends on whether a file or a web address was
                    // expected.
                    if(_OpmlType == OpmlTypes.ImportInstantaNews)
                        MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlPath_ImportFileUrlOpmlErro"));
                    else
                        MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlPath_ImportWebUrlOpmlErro"));
                }
                catch
                {
                    if(_OpmlType == OpmlTypes.ImportInstantaNews)
                        MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlPath_ImportFileUrlOpmlErro"));
                    else
                        MessageBox.Show(_Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlPath_ImportWebUrlOpmlErro"));
                }
            }
        }

        /// <summary>
        /// Lets the user choose the path with a dialog. Both dialogs start in the user's documents
        /// folder and filter on .opml; success fills txtUrl and enables Next.
        /// </summary>
        private void btnChangeFolder_Click(object sender, System.EventArgs e)
        {
            if(_OpmlType == OpmlTypes.ImportInstantaNews)
            {
                OpenFileDialog oOpenFileDialog = new OpenFileDialog();
                oOpenFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                oOpenFileDialog.Filter = "OPML (*.opml)|*.opml";
                oOpenFileDialog.FilterIndex = 1;
                oOpenFileDialog.RestoreDirectory = true;
                oOpenFileDialog.ValidateNames = true;

                // Any result other than Cancel is taken as a chosen file.
                if(oOpenFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
                {
                    txtUrl.Text = oOpenFileDialog.FileName;
                    btnNext.Enabled = true;
                }
            }

            if(_OpmlType == OpmlTypes.ExportInstantaNews)
            {
                SaveFileDialog oSaveFileDialog = new SaveFileDialog();
                oSaveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                oSaveFileDialog.Filter = "OPML (*.opml)|*.opml";
                oSaveFileDialog.FilterIndex = 1;
                oSaveFileDialog.RestoreDirectory = true;
                oSaveFileDialog.ValidateNames = true;
                // Suggests a default file name for the export.
                oSaveFileDialog.FileName = "InstantaNews.opml";

                if(oSaveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
                {
                    txtUrl.Text = oSaveFileDialog.FileName;
                    btnNext.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Passes the child dialog's result through. OK, Cancel and any other result close this
        /// form with that same DialogResult. Only Retry keeps it open, so with Retry the form is
        /// shown again with the earlier path still in txtUrl.
        /// </summary>
        private void testResult(DialogResult aDialogResult)
        {
            if(aDialogResult == DialogResult.OK)
            {
                _Close = true;
                this.DialogResult = aDialogResult;
                this.Close();
            }
            else if(aDialogResult == DialogResult.Cancel)
            {
                _Close = true;
                this.DialogResult = aDialogResult;
                this.Close();
            }
            else if(aDialogResult == DialogResult.Retry)
            {
                this.DialogResult = aDialogResult;
                // Stays false so that closing attempts while the form is shown again are still
                // blocked.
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
