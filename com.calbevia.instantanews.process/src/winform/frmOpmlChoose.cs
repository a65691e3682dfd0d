/*
 * Lets the user choose between channels built from site sections and channels built from a site
 * search, then opens the matching dialog modally. The Next handler shows either frmOpml or
 * frmOpmlSearch, and testResult turns that child's DialogResult into an action on this form: Retry
 * keeps this step open, and any other result closes it. Closing depends on the _Close flag, which
 * every intended exit sets to true first. The Closing handler cancels any close attempted while
 * the flag is false. Display texts come from the configuration's resource manager once the
 * designer layout is built.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using com.calbevia.instantanews.core.model;
using com.calbevia.instantanews.parser;
using com.calbevia.instantanews.parser.opml;

namespace com.calbevia.instantanews.process.winform {
    public class frmOpmlChoose : System.Windows.Forms.Form {
        private System.Windows.Forms.Label lbHeaderDescription;
        private System.Windows.Forms.Label lbHeader;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rdbBasic;
        private System.Windows.Forms.RadioButton rdbAdvanced;
        private System.Windows.Forms.Label lblBasic;
        private System.Windows.Forms.Label lblAdvanced;
        private System.Windows.Forms.PictureBox imgTeldaVia;

        /// <summary>
        /// Kept from the constructor and handed to the child dialogs opened by btnNext_Click.
        /// </summary>
        private OpmlTypes _OpmlType;
        private Configuration _Configuration;
        /// <summary>
        /// Passed only to the section dialog; the search dialog receives null in its place.
        /// </summary>
        private OpmlFile _OpmlFile;
        private String _Uri;
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region "winfrom"
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmOpmlChoose));
            this.lbHeaderDescription = new System.Windows.Forms.Label();
            this.lbHeader = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdbBasic = new System.Windows.Forms.RadioButton();
            this.rdbAdvanced = new System.Windows.Forms.RadioButton();
            this.lblBasic = new System.Windows.Forms.Label();
            this.lblAdvanced = new System.Windows.Forms.Label();
            this.imgTeldaVia = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // lbHeaderDescription
            // 
            this.lbHeaderDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lbHeaderDescription.Location = new System.Drawing.Point(32, 32);
            this.lbHeaderDescription.Name = "lbHeaderDescription";
            this.lbHeaderDescription.Size = new System.Drawing.Size(408, 16);
            this.lbHeaderDescription.TabIndex = 35;
            this.lbHeaderDescription.Text = "Você pode utilizar os canais padrões ou criar seus próprios canais:";
            // 
            // lbHeader
            // 
            this.lbHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHeader.Location = new System.Drawing.Point(8, 16);
            this.lbHeader.Name = "lbHeader";
            this.lbHeader.Size = new System.Drawing.Size(104, 16);
            this.lbHeader.TabIndex = 34;
            this.lbHeader.Text = "Tipo de Canal";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(8, 376);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(592, 3);
            this.groupBox1.TabIndex = 37;
            this.groupBox1.TabStop = false;
            // 
            // btnBack
            // 
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btnBack.Location = new System.Drawing.Point(336, 384);
            this.btnBack.Name = "btnBack";
            this.btnBack.TabIndex = 39;
            this.btnBack.Text = "< &Voltar";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnNext.Location = new System.Drawing.Point(416, 384);
            this.btnNext.Name = "btnNext";
            this.btnNext.TabIndex = 40;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.btnNext.Text = "&Avançar >";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(520, 384);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 41;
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
            // rdbBasic
            // 
            this.rdbBasic.Checked = true;
            this.rdbBasic.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbBasic.Location = new System.Drawing.Point(64, 104);
            this.rdbBasic.Name = "rdbBasic";
            this.rdbBasic.Size = new System.Drawing.Size(168, 24);
            this.rdbBasic.TabIndex = 43;
            this.rdbBasic.TabStop = true;
            this.rdbBasic.Text = "Seções do Site";
            this.rdbBasic.Click += new System.EventHandler(this.rdbBasic_Click);
            // 
            // rdbAdvanced
            // 
            this.rdbAdvanced.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbAdvanced.Location = new System.Drawing.Point(64, 216);
            this.rdbAdvanced.Name = "rdbAdvanced";
            this.rdbAdvanced.Size = new System.Drawing.Size(216, 24);
            this.rdbAdvanced.TabIndex = 44;
            this.rdbAdvanced.Text = "Pesquisas no Site";
            this.rdbAdvanced.Click += new System.EventHandler(this.rdbAdvanced_Click);
            // 
            // lblBasic
            // 
            this.lblBasic.Location = new System.Drawing.Point(80, 136);
            this.lblBasic.Name = "lblBasic";
            this.lblBasic.Size = new System.Drawing.Size(472, 48);
            this.lblBasic.TabIndex = 45;
            this.lblBasic.Text = "Todo site criado pelo Publique! tem diversas seções, o conteúdo dessas seções é" +
                " disponibilizado em rss e constantemente atualizado.  Para visualizar todos os c" +
                "anais gerados a partir das seções do site que você selecionou, escolha essa opção" +
                " e clique em avançar...";
            this.lblBasic.Click += new System.EventHandler(this.lblBasic_Click);
            // 
            // lblAdvanced
            // 
            this.lblAdvanced.Location = new System.Drawing.Point(80, 248);
            this.lblAdvanced.Name = "lblAdvanced";
            this.lblAdvanced.Size = new System.Drawing.Size(472, 56);
            this.lblAdvanced.TabIndex = 46;
            this.lblAdvanced.Text = "Todo site criado pelo Publique! permite a realização de pesquisas e o resultado d" +
                "essas pesquisas variam conforme a criação de novos conteúdos.  Cada pesquisa gera" +
                " um Canal que pode ser monitorado através do InstantaNews, para criar seu própri" +
                "o Canal através de uma pesquisa, selecione essa opção.";
            this.lblAdvanced.Click += new System.EventHandler(this.lblAdvanced_Click);
            // 
            // imgTeldaVia
            // 
            this.imgTeldaVia.Image = ((System.Drawing.Image)(resources.GetObject("imgTeldaVia.Image")));
            this.imgTeldaVia.Location = new System.Drawing.Point(512, 0);
            this.imgTeldaVia.Name = "imgTeldaVia";
            this.imgTeldaVia.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgTeldaVia.TabIndex = 168;
            this.imgTeldaVia.TabStop = false;
            // 
            // frmOpmlChoose
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(614, 412);
            this.ControlBox = false;
            this.Controls.Add(this.lblAdvanced);
            this.Controls.Add(this.lblBasic);
            this.Controls.Add(this.rdbAdvanced);
            this.Controls.Add(this.rdbBasic);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lbHeaderDescription);
            this.Controls.Add(this.lbHeader);
            this.Controls.Add(this.imgTeldaVia);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmOpmlChoose";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Publique!";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmOpmls_Closing);
            this.Load += new System.EventHandler(this.frmPubliqueChoose_Load);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Checked by frmOpmls_Closing, so any path that wants the form to close must set it to
        /// true before calling Close.
        /// </summary>
        private bool _Close = false;

        public frmOpmlChoose(Configuration aConfiguration, OpmlFile aOpmlFile, String aUri, int aFolderType, OpmlTypes aOpmlType) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this._OpmlType = aOpmlType;
            this._Configuration = aConfiguration;
            this._OpmlFile = aOpmlFile;
            this._Uri = aUri;

            // Runs after InitializeComponent so the localized texts replace the Portuguese
            // defaults set by the designer.
            loadStrings();
        }

        private void loadStrings() {
            // The window title and the bold header use the same resource key.
            this.Text = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlChoose_Header");
            this.lbHeader.Text = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlChoose_Header");
            this.lbHeaderDescription.Text = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlChoose_HeaderDescription");
            this.rdbBasic.Text = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlChoose_RdbSection");
            this.rdbAdvanced.Text = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlChoose_RdbSearch");
            this.lblBasic.Text = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlChoose_DescriptionSection");
            this.lblAdvanced.Text = this._Configuration.ApplicationResourceManager.GetString("process_winform_FrmOpmlChoose_DescriptionSearch");
            this.btnNext.Text = this._Configuration.ApplicationResourceManager.GetString("btnNext");
            this.btnBack.Text = this._Configuration.ApplicationResourceManager.GetString("btnBack");
            this.btnCancel.Text = this._Configuration.ApplicationResourceManager.GetString("btnCancel");
        }
        #region eventos
        private void rdbBasic_Click(object sender, System.EventArgs e) {
            // Clicking an option that is already checked does nothing; otherwise both buttons are
            // set explicitly so only one stays checked.
            if (!rdbBasic.Checked) {
                rdbBasic.Checked = true;
                rdbAdvanced.Checked = false;
            }
        }

        private void rdbAdvanced_Click(object sender, System.EventArgs e) {
            if (!rdbAdvanced.Checked) {
                rdbBasic.Checked = false;
                rdbAdvanced.Checked = true;
            }
        }
        #endregion

        private void btnNext_Click(object sender, System.EventArgs e) {
            // The literal 1 is passed unchanged to both dialogs. Because btnNext carries
            // DialogResult.OK, a modally shown form also tries to close after this click, and that
            // close succeeds only if testResult set _Close to true.
            if (rdbBasic.Checked) {
                frmOpml f = new frmOpml(this._Configuration, this._OpmlFile, this._Uri, 1, OpmlTypes.PubliqueSection);
                testResult(f.ShowDialog());
                f.Dispose();
            }
            else {
                frmOpmlSearch f = new frmOpmlSearch(this._Configuration, null, this._Uri, 1, OpmlTypes.PubliqueSearch);
                testResult(f.ShowDialog());
                f.Dispose();
            }
        }

        /// <summary>
        /// btnBack carries DialogResult.Retry, so a caller that showed this form with ShowDialog
        /// receives Retry when the user goes back.
        /// </summary>
        private void btnBack_Click(object sender, System.EventArgs e) { // voltar
            this._Close = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e) {
            this._Close = true;
            this.Close();
        }

        private void frmPubliqueChoose_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clicking a description selects its option; both radio buttons sit directly on the form,
        /// so checking one unchecks the other.
        /// </summary>
        private void lblBasic_Click(object sender, System.EventArgs e)  => this.rdbBasic.Checked = true;
        private void lblAdvanced_Click(object sender, System.EventArgs e) => this.rdbAdvanced.Checked = true;
          
                

        /// <summary>
        /// Example: if the child returns Retry, _Close is set to false and the form is shown again.
        /// OK, Cancel or any other result sets _Close to true and closes this form.
        /// </summary>
        private void testResult(System.Windows.Forms.DialogResult aDialogResult) {
            if (aDialogResult == DialogResult.OK) {
                this._Close = true;
                this.Close();
            }
            else
                if (aDialogResult == DialogResult.Cancel) {
                    this._Close = true;
                    this.Close();
                }
                else
                    if (aDialogResult == DialogResult.Retry) {
                        this._Close = false;
                        this.Show();
                    }
                    else {
                        this._Close = true;
                        this.Close();
                    }
        }

        private void frmOpmls_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Cancels every close that did not first set _Close, including one triggered by a
            // button's DialogResult.
            if (!this._Close)
                e.Cancel = true;
        }
    }
}
