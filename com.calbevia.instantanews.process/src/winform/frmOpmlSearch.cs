/*
 * Shows a search step of a wizard in which the user types a search text, then builds a uri from
 * the stored base uri and that text and opens frmOpmlOk modally. The result of that child dialog
 * decides whether this form closes or stays open. The Closing handler blocks every close unless
 * _Close was set first, so Back, Cancel and testResult each set the flag before calling Close. The
 * two radio buttons only enable or disable the advanced criteria panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using com.calbevia.instantanews.core.model;
using com.calbevia.instantanews.parser.opml;

namespace com.calbevia.instantanews.process.winform
{
	public class frmOpmlSearch : System.Windows.Forms.Form
	{
		#region Elements
		private System.Windows.Forms.Label lbHeaderDescription;
		private System.Windows.Forms.Label lbHeader;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.PictureBox imgTeldaVia;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnClearAdvanced;
		private System.Windows.Forms.TextBox txtTextAdvanced;
		private System.Windows.Forms.Label lblTextAdvanced;
		private System.Windows.Forms.Panel pnAdvanced;
		private System.Windows.Forms.ListBox lstKeyWord;
		private System.Windows.Forms.Label lblKeyWord;
		private System.Windows.Forms.TextBox txtDateStartDay;
		private System.Windows.Forms.Label lblSection;
		private System.Windows.Forms.Label lblContaining;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cbSection;
		private System.Windows.Forms.Label lblDateEnd;
		private System.Windows.Forms.TextBox txtDateStartMonth;
		private System.Windows.Forms.ComboBox cbField;
		private System.Windows.Forms.Label lblField;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtDateEndYear;
		private System.Windows.Forms.TextBox txtDateEndMonth;
		private System.Windows.Forms.TextBox txtDateEndDay;
		private System.Windows.Forms.Label lblDataStart;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtDateStartYear;
		private System.Windows.Forms.CheckBox chkOnlyHome;
		private System.Windows.Forms.ComboBox cbContaining;
		private System.Windows.Forms.RadioButton rdbAdvanced;
		private System.Windows.Forms.RadioButton rdbBasic;

		/// <summary>
		/// Kept from the constructor and handed on unchanged to frmOpmlOk.
		/// </summary>
		private Configuration _Configuration;
		private OpmlTypes _OpmlType;
		/// <summary>
		/// Base uri; btnNext_Click appends the escaped search text to it.
		/// </summary>
		private string _Uri;

		//Obriga o usuário terminar o processo pelos botões existentes
		private bool _Close = false;

		private System.ComponentModel.Container components = null;
		#endregion

		/// <summary>
		/// Stores the values that frmOpmlOk needs before the controls are built.
		/// </summary>
		public frmOpmlSearch(Configuration aConfiguration,
							OpmlFile aOpmlFile, 
							string aUri,
							int aFolderType,
							OpmlTypes aOpmlType)
		{
			_Configuration = aConfiguration;
			_OpmlType = aOpmlType;
			_Uri = aUri;

			InitializeComponent();
		}

		#region Methods

		/// <summary>
		/// Disposes the designer container only on an explicit dispose, then lets the base form
		/// release itself.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmOpmlSearch));
			this.lbHeaderDescription = new System.Windows.Forms.Label();
			this.lbHeader = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.imgTeldaVia = new System.Windows.Forms.PictureBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnClearAdvanced = new System.Windows.Forms.Button();
			this.txtTextAdvanced = new System.Windows.Forms.TextBox();
			this.lblTextAdvanced = new System.Windows.Forms.Label();
			this.pnAdvanced = new System.Windows.Forms.Panel();
			this.cbContaining = new System.Windows.Forms.ComboBox();
			this.lstKeyWord = new System.Windows.Forms.ListBox();
			this.lblKeyWord = new System.Windows.Forms.Label();
			this.txtDateStartDay = new System.Windows.Forms.TextBox();
			this.lblSection = new System.Windows.Forms.Label();
			this.lblContaining = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.cbSection = new System.Windows.Forms.ComboBox();
			this.lblDateEnd = new System.Windows.Forms.Label();
			this.txtDateStartMonth = new System.Windows.Forms.TextBox();
			this.cbField = new System.Windows.Forms.ComboBox();
			this.lblField = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.txtDateEndYear = new System.Windows.Forms.TextBox();
			this.txtDateEndMonth = new System.Windows.Forms.TextBox();
			this.txtDateEndDay = new System.Windows.Forms.TextBox();
			this.lblDataStart = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtDateStartYear = new System.Windows.Forms.TextBox();
			this.chkOnlyHome = new System.Windows.Forms.CheckBox();
			this.rdbAdvanced = new System.Windows.Forms.RadioButton();
			this.rdbBasic = new System.Windows.Forms.RadioButton();
			this.panel2.SuspendLayout();
			this.pnAdvanced.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbHeaderDescription
			// 
			this.lbHeaderDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.lbHeaderDescription.Location = new System.Drawing.Point(32, 32);
			this.lbHeaderDescription.Name = "lbHeaderDescription";
			this.lbHeaderDescription.Size = new System.Drawing.Size(408, 16);
			this.lbHeaderDescription.TabIndex = 35;
			this.lbHeaderDescription.Text = "Determine os critérios de sua pesquisa, para criar um canal de notícias:";
			// 
			// lbHeader
			// 
			this.lbHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbHeader.Location = new System.Drawing.Point(8, 16);
			this.lbHeader.Name = "lbHeader";
			this.lbHeader.Size = new System.Drawing.Size(184, 16);
			this.lbHeader.TabIndex = 34;
			this.lbHeader.Text = "Criação de Canais de Pesquisa";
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
			this.btnBack.DialogResult = System.Windows.Forms.DialogResult.Abort;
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
			this.btnNext.Text = "&Avançar >";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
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
			// imgTeldaVia
			// 
			this.imgTeldaVia.Image = ((System.Drawing.Image)(resources.GetObject("imgTeldaVia.Image")));
			this.imgTeldaVia.Location = new System.Drawing.Point(504, 0);
			this.imgTeldaVia.Name = "imgTeldaVia";
			this.imgTeldaVia.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imgTeldaVia.TabIndex = 51;
			this.imgTeldaVia.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnClearAdvanced);
			this.panel2.Controls.Add(this.txtTextAdvanced);
			this.panel2.Controls.Add(this.lblTextAdvanced);
			this.panel2.Location = new System.Drawing.Point(24, 72);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(568, 40);
			this.panel2.TabIndex = 73;
			// 
			// btnClearAdvanced
			// 
			this.btnClearAdvanced.Location = new System.Drawing.Point(488, 8);
			this.btnClearAdvanced.Name = "btnClearAdvanced";
			this.btnClearAdvanced.TabIndex = 76;
			this.btnClearAdvanced.Text = "Limpar";
			this.btnClearAdvanced.Click += new System.EventHandler(this.btnClearAdvanced_Click_1);
			// 
			// txtTextAdvanced
			// 
			this.txtTextAdvanced.Location = new System.Drawing.Point(72, 8);
			this.txtTextAdvanced.Name = "txtTextAdvanced";
			this.txtTextAdvanced.Size = new System.Drawing.Size(408, 20);
			this.txtTextAdvanced.TabIndex = 46;
			this.txtTextAdvanced.Text = "";
			// 
			// lblTextAdvanced
			// 
			this.lblTextAdvanced.Location = new System.Drawing.Point(8, 8);
			this.lblTextAdvanced.Name = "lblTextAdvanced";
			this.lblTextAdvanced.Size = new System.Drawing.Size(40, 16);
			this.lblTextAdvanced.TabIndex = 43;
			this.lblTextAdvanced.Text = "Texto";
			// 
			// pnAdvanced
			// 
			this.pnAdvanced.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnAdvanced.Controls.Add(this.cbContaining);
			this.pnAdvanced.Controls.Add(this.lstKeyWord);
			this.pnAdvanced.Controls.Add(this.lblKeyWord);
			this.pnAdvanced.Controls.Add(this.txtDateStartDay);
			this.pnAdvanced.Controls.Add(this.lblSection);
			this.pnAdvanced.Controls.Add(this.lblContaining);
			this.pnAdvanced.Controls.Add(this.label5);
			this.pnAdvanced.Controls.Add(this.cbSection);
			this.pnAdvanced.Controls.Add(this.lblDateEnd);
			this.pnAdvanced.Controls.Add(this.txtDateStartMonth);
			this.pnAdvanced.Controls.Add(this.cbField);
			this.pnAdvanced.Controls.Add(this.lblField);
			this.pnAdvanced.Controls.Add(this.label7);
			this.pnAdvanced.Controls.Add(this.label8);
			this.pnAdvanced.Controls.Add(this.txtDateEndYear);
			this.pnAdvanced.Controls.Add(this.txtDateEndMonth);
			this.pnAdvanced.Controls.Add(this.txtDateEndDay);
			this.pnAdvanced.Controls.Add(this.lblDataStart);
			this.pnAdvanced.Controls.Add(this.label6);
			this.pnAdvanced.Controls.Add(this.txtDateStartYear);
			this.pnAdvanced.Controls.Add(this.chkOnlyHome);
			this.pnAdvanced.Enabled = false;
			this.pnAdvanced.Location = new System.Drawing.Point(24, 152);
			this.pnAdvanced.Name = "pnAdvanced";
			this.pnAdvanced.Size = new System.Drawing.Size(568, 216);
			this.pnAdvanced.TabIndex = 72;
			// 
			// cbContaining
			// 
			this.cbContaining.ItemHeight = 13;
			this.cbContaining.Location = new System.Drawing.Point(128, 16);
			this.cbContaining.Name = "cbContaining";
			this.cbContaining.Size = new System.Drawing.Size(352, 21);
			this.cbContaining.TabIndex = 48;
			// 
			// lstKeyWord
			// 
			this.lstKeyWord.Location = new System.Drawing.Point(128, 88);
			this.lstKeyWord.Name = "lstKeyWord";
			this.lstKeyWord.Size = new System.Drawing.Size(352, 43);
			this.lstKeyWord.TabIndex = 68;
			// 
			// lblKeyWord
			// 
			this.lblKeyWord.Location = new System.Drawing.Point(8, 88);
			this.lblKeyWord.Name = "lblKeyWord";
			this.lblKeyWord.Size = new System.Drawing.Size(176, 16);
			this.lblKeyWord.TabIndex = 67;
			this.lblKeyWord.Text = "Com palavras-chave";
			// 
			// txtDateStartDay
			// 
			this.txtDateStartDay.Location = new System.Drawing.Point(128, 160);
			this.txtDateStartDay.Name = "txtDateStartDay";
			this.txtDateStartDay.Size = new System.Drawing.Size(32, 20);
			this.txtDateStartDay.TabIndex = 55;
			this.txtDateStartDay.Text = "";
			// 
			// lblSection
			// 
			this.lblSection.Location = new System.Drawing.Point(8, 42);
			this.lblSection.Name = "lblSection";
			this.lblSection.Size = new System.Drawing.Size(48, 16);
			this.lblSection.TabIndex = 49;
			this.lblSection.Text = "Seção";
			// 
			// lblContaining
			// 
			this.lblContaining.Location = new System.Drawing.Point(8, 18);
			this.lblContaining.Name = "lblContaining";
			this.lblContaining.Size = new System.Drawing.Size(56, 16);
			this.lblContaining.TabIndex = 47;
			this.lblContaining.Text = "Contendo";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(168, 160);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(16, 16);
			this.label5.TabIndex = 58;
			this.label5.Text = "/";
			// 
			// cbSection
			// 
			this.cbSection.ItemHeight = 13;
			this.cbSection.Location = new System.Drawing.Point(128, 40);
			this.cbSection.Name = "cbSection";
			this.cbSection.Size = new System.Drawing.Size(352, 21);
			this.cbSection.TabIndex = 50;
			// 
			// lblDateEnd
			// 
			this.lblDateEnd.Location = new System.Drawing.Point(8, 186);
			this.lblDateEnd.Name = "lblDateEnd";
			this.lblDateEnd.Size = new System.Drawing.Size(56, 16);
			this.lblDateEnd.TabIndex = 66;
			this.lblDateEnd.Text = "Data Final";
			// 
			// txtDateStartMonth
			// 
			this.txtDateStartMonth.Location = new System.Drawing.Point(184, 160);
			this.txtDateStartMonth.Name = "txtDateStartMonth";
			this.txtDateStartMonth.Size = new System.Drawing.Size(32, 20);
			this.txtDateStartMonth.TabIndex = 56;
			this.txtDateStartMonth.Text = "";
			// 
			// cbField
			// 
			this.cbField.ItemHeight = 13;
			this.cbField.Location = new System.Drawing.Point(128, 64);
			this.cbField.Name = "cbField";
			this.cbField.Size = new System.Drawing.Size(352, 21);
			this.cbField.TabIndex = 53;
			// 
			// lblField
			// 
			this.lblField.Location = new System.Drawing.Point(8, 66);
			this.lblField.Name = "lblField";
			this.lblField.Size = new System.Drawing.Size(48, 16);
			this.lblField.TabIndex = 52;
			this.lblField.Text = "Campo";
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(224, 184);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(16, 16);
			this.label7.TabIndex = 64;
			this.label7.Text = "/";
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.Location = new System.Drawing.Point(168, 184);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(16, 16);
			this.label8.TabIndex = 63;
			this.label8.Text = "/";
			// 
			// txtDateEndYear
			// 
			this.txtDateEndYear.Location = new System.Drawing.Point(240, 184);
			this.txtDateEndYear.Name = "txtDateEndYear";
			this.txtDateEndYear.Size = new System.Drawing.Size(56, 20);
			this.txtDateEndYear.TabIndex = 62;
			this.txtDateEndYear.Text = "";
			// 
			// txtDateEndMonth
			// 
			this.txtDateEndMonth.Location = new System.Drawing.Point(184, 184);
			this.txtDateEndMonth.Name = "txtDateEndMonth";
			this.txtDateEndMonth.Size = new System.Drawing.Size(32, 20);
			this.txtDateEndMonth.TabIndex = 61;
			this.txtDateEndMonth.Text = "";
			// 
			// txtDateEndDay
			// 
			this.txtDateEndDay.Location = new System.Drawing.Point(128, 184);
			this.txtDateEndDay.Name = "txtDateEndDay";
			this.txtDateEndDay.Size = new System.Drawing.Size(32, 20);
			this.txtDateEndDay.TabIndex = 60;
			this.txtDateEndDay.Text = "";
			// 
			// lblDataStart
			// 
			this.lblDataStart.Location = new System.Drawing.Point(8, 162);
			this.lblDataStart.Name = "lblDataStart";
			this.lblDataStart.Size = new System.Drawing.Size(64, 16);
			this.lblDataStart.TabIndex = 65;
			this.lblDataStart.Text = "Data Inicial";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(224, 160);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(16, 16);
			this.label6.TabIndex = 59;
			this.label6.Text = "/";
			// 
			// txtDateStartYear
			// 
			this.txtDateStartYear.Location = new System.Drawing.Point(240, 160);
			this.txtDateStartYear.Name = "txtDateStartYear";
			this.txtDateStartYear.Size = new System.Drawing.Size(56, 20);
			this.txtDateStartYear.TabIndex = 57;
			this.txtDateStartYear.Text = "";
			// 
			// chkOnlyHome
			// 
			this.chkOnlyHome.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkOnlyHome.Location = new System.Drawing.Point(8, 136);
			this.chkOnlyHome.Name = "chkOnlyHome";
			this.chkOnlyHome.Size = new System.Drawing.Size(216, 24);
			this.chkOnlyHome.TabIndex = 54;
			this.chkOnlyHome.Text = "Somente matérias da página principal";
			// 
			// rdbAdvanced
			// 
			this.rdbAdvanced.Checked = true;
			this.rdbAdvanced.Location = new System.Drawing.Point(32, 120);
			this.rdbAdvanced.Name = "rdbAdvanced";
			this.rdbAdvanced.Size = new System.Drawing.Size(128, 24);
			this.rdbAdvanced.TabIndex = 74;
			this.rdbAdvanced.TabStop = true;
			this.rdbAdvanced.Text = "Busca Básica";
			this.rdbAdvanced.CheckedChanged += new System.EventHandler(this.rdbAdvanced_CheckedChanged);
			// 
			// rdbBasic
			// 
			this.rdbBasic.Location = new System.Drawing.Point(32, 142);
			this.rdbBasic.Name = "rdbBasic";
			this.rdbBasic.Size = new System.Drawing.Size(120, 24);
			this.rdbBasic.TabIndex = 75;
			this.rdbBasic.Text = "Busca Avançada";
			this.rdbBasic.CheckedChanged += new System.EventHandler(this.rdbBasic_CheckedChanged);
			// 
			// frmOpmlSearch
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(614, 412);
			this.ControlBox = false;
			this.Controls.Add(this.rdbBasic);
			this.Controls.Add(this.rdbAdvanced);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.pnAdvanced);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lbHeaderDescription);
			this.Controls.Add(this.lbHeader);
			this.Controls.Add(this.imgTeldaVia);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "frmOpmlSearch";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Publique!";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmOpmls_Closing);
			this.Load += new System.EventHandler(this.frmOpmlSearch_Load);
			this.panel2.ResumeLayout(false);
			this.pnAdvanced.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			// The flag must be set before Close, or frmOpmls_Closing cancels the close.
			_Close = true;
			this.DialogResult = DialogResult.Abort;
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			_Close = true;
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void btnClearBasic_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Clears the date boxes, the text box and the typed text of the three combo boxes; the
		/// keyword list and the home-page check box keep their values.
		/// </summary>
		private void btnClearAdvanced_Click(object sender, System.EventArgs e)
		{
			txtDateEndDay.Text = "";
			txtDateEndMonth.Text = "";
			txtDateEndYear.Text = "";
			txtDateStartDay.Text = "";
			txtDateStartMonth.Text = "";
			txtDateStartYear.Text = "";
			txtTextAdvanced.Text = "";
			cbContaining.Text = "";
			cbField.Text = "";
			cbSection.Text = "";
		}

		private void rdbBasic_CheckedChanged(object sender, System.EventArgs e)
		{
			// The advanced panel is enabled only when rdbBasic is checked and rdbAdvanced is not.
			// Both buttons run the same test, so whichever event sees the final pair of states
			// sets the panel; when the two flags are equal nothing changes.
			if (rdbAdvanced.Checked == true && rdbBasic.Checked == false)
				pnAdvanced.Enabled = false;
			else if (rdbAdvanced.Checked == false && rdbBasic.Checked == true)
				pnAdvanced.Enabled = true;
		}

		/// <summary>
		/// Forwards to btnClearAdvanced_Click so the clearing steps live in one place.
		/// </summary>
		private void btnClearAdvanced_Click_1(object sender, System.EventArgs e)
		{
			btnClearAdvanced_Click(sender, e);
		}

		private void rdbAdvanced_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rdbAdvanced.Checked == true && rdbBasic.Checked == false)
				pnAdvanced.Enabled = false;
			else if (rdbAdvanced.Checked == false && rdbBasic.Checked == true)
				pnAdvanced.Enabled = true;
		}

		private void frmOpmlSearch_Load(object sender, System.EventArgs e)
		{	
		}
		

		private void btnNext_Click(object sender, System.EventArgs e)
		{

			// The search text is appended as an escaped path segment, so an empty text gives the
			// base uri with a trailing "/".
			string uri = _Uri + "/" + Uri.EscapeDataString(txtTextAdvanced.Text);
			// The child dialog runs modally, and ShowDialog does not dispose a form on close, so
			// it is disposed explicitly afterwards.
			frmOpmlOk frm = new frmOpmlOk(_Configuration, null, uri, 1, _OpmlType);
			testResult(frm.ShowDialog());
			frm.Dispose();
		}

		/// <summary>
		/// OK, Cancel and any result other than Abort close this form. Abort, as when the user goes
		/// back from the child, clears the flag and keeps this form on screen so the search can be
		/// edited.
		/// </summary>
		private void testResult(DialogResult aDialogResult)
		{
			if (aDialogResult == DialogResult.OK)
			{
				_Close = true;
				this.Close();
			}
			else if (aDialogResult == DialogResult.Cancel)
			{
				_Close = true;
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
				this.Close();
			}
		}

		private void frmOpmls_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Any close not prepared by setting _Close is cancelled, so this form cannot be
			// dismissed except through the paths that set the flag.
			if (!_Close)
				e.Cancel = true;

		}
	}
}
