/*
 * Lets the user edit a bitmap in one of three modes: a tolerance-based flood fill, a round or
 * square brush that paints with the fill colour, or semi-transparent text stamped at a click. The
 * caller assigns source before the form loads. Load wraps it in an EditableBitmap that is owned by
 * floodFiller and displayed by panel. The mouse handlers convert panel coordinates to image
 * coordinates and act according to the three tool flags. The text tool's preview outline is drawn
 * by inverting pixels in the bitmap itself, so it is erased before any snapshot, fill or save.
 * Init reads settings from AppConfiguration.Instance and the close handler writes them back. Save
 * puts the edited bitmap into source and closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using QuasaRix.Tools;
using QuasaRix.ImageEditor.FloodFiller;
using QuasaRix.FormTools;

namespace QuasaRix.ImageEditor
{
	/// <summary>
	/// Summary description for EditorForm.
	/// </summary>
	public class EditorForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl toolTabControl;
		private System.Windows.Forms.TabPage floodFillTabPage;
		private System.Windows.Forms.GroupBox colorGroupBox;
		private System.Windows.Forms.Label labelColorPreview;
		private System.Windows.Forms.ComboBox comboNamedColor;
		private TextBoxSlider textBoxSliderB;
		private TextBoxSlider textBoxSliderG;
		private TextBoxSlider textBoxSliderR;
		private PicturePanel panel;
		private System.Windows.Forms.GroupBox floodFillGroupBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label6;
		private TextBoxSlider textBoxSliderToB;
		private TextBoxSlider textBoxSliderToG;
		private TextBoxSlider textBoxSliderToR;
		private System.Windows.Forms.Button saveButton;

		private System.Windows.Forms.Label bottomLabel;
		private System.Windows.Forms.GroupBox rubberGroupBox;
		private System.Windows.Forms.RadioButton rubberRadioButton;
		private System.Windows.Forms.RadioButton magicRadioButton;
		private System.Windows.Forms.PictureBox rubber48;
		private System.Windows.Forms.PictureBox rubber16;
		private System.Windows.Forms.PictureBox rubber22;
		private System.Windows.Forms.PictureBox rubber32;
		private System.Windows.Forms.PictureBox rubberSquare;
		private System.Windows.Forms.PictureBox rubberCircle;

		private System.Windows.Forms.TabPage textTabPage;

		private System.Windows.Forms.Label lblOpacity;
		
		private System.Windows.Forms.TextBox txtWaterMark;
		private System.Windows.Forms.Button btnFont;
		private System.Windows.Forms.FontDialog fontDialog;
		private TextBoxSlider textBoxSliderOpacity;
		private System.Windows.Forms.RadioButton textRadioButton;
		private System.Windows.Forms.Button undoButton;
		private System.Windows.Forms.Label txtLabelInfo;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Single-level undo snapshot. It is always set and cleared through UndoBitmap, so the
		/// previous snapshot gets disposed.
		/// </summary>
		private Bitmap _undoBitmap = null;

		private Color textWatermarkColor; // Kolor znaku wodnego
		private Font textFont; // Czcionka prezentowanego znaku wodnego
		/// <summary>
		/// This corner and textEndPoint record where the current outline was drawn. The same pair
		/// must be passed again to erase it, because erasing re-inverts the same pixels.
		/// </summary>
		private Point textStartPoint = new Point(0, 0); // Punkt xy początku rysowanego prostokąta;
		private Point textEndPoint = new Point(0, 0); // Punkt xy końca rysowanego prostokąta;

		/// <summary>
		/// True while an inverted outline is present in the bitmap pixels. It must be cleared
		/// before the bitmap is snapshotted, filled or returned.
		/// </summary>
		private bool textPreDrawing = false;
		/// <summary>
		/// Measured text bounds. Width and Height size the preview outline, and Left and Top offset
		/// the text origin in doFillText.
		/// </summary>
		private RectangleF _textRectangle = new RectangleF(0, 0, 0, 0);
		/// <summary>
		/// Only one of the three tool flags is meant to be true at a time. The radio button
		/// handlers keep them that way.
		/// </summary>
		public bool toolMagicWand = true;
		public bool toolRubber = false;
		/// <summary>
		/// True paints an ellipse and false paints a square, each toolRubberSize pixels across.
		/// </summary>
		public bool toolRubberCircleSquare = true;
		public bool toolText = false;
		public int toolRubberSize = 16;
		/// <summary>
		/// Input and output image. It must be set before the form loads, and saveButton_Click
		/// replaces it with the edited bitmap.
		/// </summary>
		public Bitmap source;
		/// <summary>
		/// Brush used by the rubber and by UpdateScreen. setFillColor disposes it and recreates it
		/// on every colour change.
		/// </summary>
		private SolidBrush fillBrush;
		protected AbstractFloodFiller floodFiller;
		/// <summary>
		/// Set only by a left press inside the image. Drag painting and all MouseUp work depend on
		/// it, so a release that follows an outside press does nothing.
		/// </summary>
		protected bool mouseDown = false;

		public EditorForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Set up the dialog to edit the selected object
			//
			Init();
		}

		/// <summary>
		/// Cleanup any resources being used.
		/// </summary>
		protected override void Dispose( Boolean disposing )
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

		/// <summary>
		/// Wires every control event to the handlers below. Both magicRadioButton and
		/// textRadioButton start checked here, and Init then replaces those states with configured
		/// values.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditorForm));
			this.toolTabControl = new System.Windows.Forms.TabControl();
			this.floodFillTabPage = new System.Windows.Forms.TabPage();
			this.rubberGroupBox = new System.Windows.Forms.GroupBox();
			this.rubberSquare = new System.Windows.Forms.PictureBox();
			this.rubberCircle = new System.Windows.Forms.PictureBox();
			this.rubber16 = new System.Windows.Forms.PictureBox();
			this.rubber22 = new System.Windows.Forms.PictureBox();
			this.rubber32 = new System.Windows.Forms.PictureBox();
			this.rubber48 = new System.Windows.Forms.PictureBox();
			this.rubberRadioButton = new System.Windows.Forms.RadioButton();
			this.floodFillGroupBox = new System.Windows.Forms.GroupBox();
			this.magicRadioButton = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.colorGroupBox = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.labelColorPreview = new System.Windows.Forms.Label();
			this.comboNamedColor = new System.Windows.Forms.ComboBox();
			this.textTabPage = new System.Windows.Forms.TabPage();
			this.txtLabelInfo = new System.Windows.Forms.Label();
			this.textRadioButton = new System.Windows.Forms.RadioButton();
			this.btnFont = new System.Windows.Forms.Button();
			this.lblOpacity = new System.Windows.Forms.Label();
			this.txtWaterMark = new System.Windows.Forms.TextBox();
			this.bottomLabel = new System.Windows.Forms.Label();
			this.saveButton = new System.Windows.Forms.Button();
			this.fontDialog = new System.Windows.Forms.FontDialog();
			this.undoButton = new System.Windows.Forms.Button();
			this.panel = new QuasaRix.FormTools.PicturePanel();
			this.textBoxSliderToB = new QuasaRix.TextBoxSlider();
			this.textBoxSliderToG = new QuasaRix.TextBoxSlider();
			this.textBoxSliderToR = new QuasaRix.TextBoxSlider();
			this.textBoxSliderB = new QuasaRix.TextBoxSlider();
			this.textBoxSliderG = new QuasaRix.TextBoxSlider();
			this.textBoxSliderR = new QuasaRix.TextBoxSlider();
			this.textBoxSliderOpacity = new QuasaRix.TextBoxSlider();
			this.toolTabControl.SuspendLayout();
			this.floodFillTabPage.SuspendLayout();
			this.rubberGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rubberSquare)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rubberCircle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rubber16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rubber22)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rubber32)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rubber48)).BeginInit();
			this.floodFillGroupBox.SuspendLayout();
			this.colorGroupBox.SuspendLayout();
			this.textTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolTabControl
			// 
			this.toolTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.toolTabControl.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.floodFillTabPage,
																						  this.textTabPage});
			this.toolTabControl.Location = new System.Drawing.Point(1, 1);
			this.toolTabControl.Name = "toolTabControl";
			this.toolTabControl.SelectedIndex = 0;
			this.toolTabControl.Size = new System.Drawing.Size(200, 442);
			this.toolTabControl.TabIndex = 0;
			// 
			// floodFillTabPage
			// 
			this.floodFillTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.rubberGroupBox,
																						   this.floodFillGroupBox,
																						   this.colorGroupBox});
			this.floodFillTabPage.Location = new System.Drawing.Point(4, 22);
			this.floodFillTabPage.Name = "floodFillTabPage";
			this.floodFillTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.floodFillTabPage.Size = new System.Drawing.Size(192, 416);
			this.floodFillTabPage.TabIndex = 0;
			this.floodFillTabPage.Text = "Usuwanie tła obrazu";
			this.floodFillTabPage.UseVisualStyleBackColor = true;
			// 
			// rubberGroupBox
			// 
			this.rubberGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.rubberSquare,
																						 this.rubberCircle,
																						 this.rubber16,
																						 this.rubber22,
																						 this.rubber32,
																						 this.rubber48,
																						 this.rubberRadioButton});
			this.rubberGroupBox.Location = new System.Drawing.Point(6, 147);
			this.rubberGroupBox.Name = "rubberGroupBox";
			this.rubberGroupBox.Size = new System.Drawing.Size(180, 75);
			this.rubberGroupBox.TabIndex = 1;
			this.rubberGroupBox.TabStop = false;
			this.rubberGroupBox.Text = "Gumka myszka";
			// 
			// rubberSquare
			// 
			this.rubberSquare.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.rubberSquare.ErrorImage = null;
			this.rubberSquare.Image = ((System.Drawing.Bitmap)(resources.GetObject("rubberSquare.Image")));
			this.rubberSquare.Location = new System.Drawing.Point(9, 55);
			this.rubberSquare.Name = "rubberSquare";
			this.rubberSquare.Size = new System.Drawing.Size(18, 18);
			this.rubberSquare.TabIndex = 7;
			this.rubberSquare.TabStop = false;
			this.rubberSquare.Click += new System.EventHandler(this.rubberSquare_Click);
			// 
			// rubberCircle
			// 
			this.rubberCircle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.rubberCircle.ErrorImage = null;
			this.rubberCircle.Image = ((System.Drawing.Bitmap)(resources.GetObject("rubberCircle.Image")));
			this.rubberCircle.Location = new System.Drawing.Point(9, 36);
			this.rubberCircle.Name = "rubberCircle";
			this.rubberCircle.Size = new System.Drawing.Size(18, 18);
			this.rubberCircle.TabIndex = 6;
			this.rubberCircle.TabStop = false;
			this.rubberCircle.Click += new System.EventHandler(this.rubberCircle_Click);
			// 
			// rubber16
			// 
			this.rubber16.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.rubber16.ErrorImage = null;
			this.rubber16.Image = ((System.Drawing.Bitmap)(resources.GetObject("rubber16.Image")));
			this.rubber16.Location = new System.Drawing.Point(32, 51);
			this.rubber16.Name = "rubber16";
			this.rubber16.Size = new System.Drawing.Size(18, 18);
			this.rubber16.TabIndex = 5;
			this.rubber16.TabStop = false;
			this.rubber16.Click += new System.EventHandler(this.rubber16_Click);
			// 
			// rubber22
			// 
			this.rubber22.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.rubber22.ErrorImage = null;
			this.rubber22.Image = ((System.Drawing.Bitmap)(resources.GetObject("rubber22.Image")));
			this.rubber22.Location = new System.Drawing.Point(56, 45);
			this.rubber22.Name = "rubber22";
			this.rubber22.Size = new System.Drawing.Size(24, 24);
			this.rubber22.TabIndex = 4;
			this.rubber22.TabStop = false;
			this.rubber22.Click += new System.EventHandler(this.rubber22_Click);
			// 
			// rubber32
			// 
			this.rubber32.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.rubber32.ErrorImage = null;
			this.rubber32.Image = ((System.Drawing.Bitmap)(resources.GetObject("rubber32.Image")));
			this.rubber32.Location = new System.Drawing.Point(86, 35);
			this.rubber32.Name = "rubber32";
			this.rubber32.Size = new System.Drawing.Size(34, 34);
			this.rubber32.TabIndex = 3;
			this.rubber32.TabStop = false;
			this.rubber32.Click += new System.EventHandler(this.rubber32_Click);
			// 
			// rubber48
			// 
			this.rubber48.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.rubber48.ErrorImage = null;
			this.rubber48.Image = ((System.Drawing.Bitmap)(resources.GetObject("rubber48.Image")));
			this.rubber48.Location = new System.Drawing.Point(126, 19);
			this.rubber48.Name = "rubber48";
			this.rubber48.Size = new System.Drawing.Size(50, 50);
			this.rubber48.TabIndex = 2;
			this.rubber48.TabStop = false;
			this.rubber48.Click += new System.EventHandler(this.rubber48_Click);
			// 
			// rubberRadioButton
			// 
			this.rubberRadioButton.AutoSize = true;
			this.rubberRadioButton.Location = new System.Drawing.Point(6, 16);
			this.rubberRadioButton.Name = "rubberRadioButton";
			this.rubberRadioButton.Size = new System.Drawing.Size(113, 17);
			this.rubberRadioButton.TabIndex = 0;
			this.rubberRadioButton.TabStop = true;
			this.rubberRadioButton.Text = "Użyj gumki myszki:";
			this.rubberRadioButton.UseVisualStyleBackColor = true;
			this.rubberRadioButton.CheckedChanged += new System.EventHandler(this.rubberRadioButton_CheckedChanged);
			// 
			// floodFillGroupBox
			// 
			this.floodFillGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.floodFillGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.magicRadioButton,
																							this.label1,
																							this.label2,
																							this.label6,
																							this.textBoxSliderToB,
																							this.textBoxSliderToG,
																							this.textBoxSliderToR});
			this.floodFillGroupBox.Location = new System.Drawing.Point(6, 6);
			this.floodFillGroupBox.Name = "floodFillGroupBox";
			this.floodFillGroupBox.Size = new System.Drawing.Size(180, 135);
			this.floodFillGroupBox.TabIndex = 0;
			this.floodFillGroupBox.TabStop = false;
			this.floodFillGroupBox.Text = "Automatyczne wymazywanie";
			// 
			// magicRadioButton
			// 
			this.magicRadioButton.AutoSize = true;
			this.magicRadioButton.Checked = true;
			this.magicRadioButton.Location = new System.Drawing.Point(6, 16);
			this.magicRadioButton.Name = "magicRadioButton";
			this.magicRadioButton.Size = new System.Drawing.Size(105, 17);
			this.magicRadioButton.TabIndex = 0;
			this.magicRadioButton.TabStop = true;
			this.magicRadioButton.Text = "Użyj z tolerancją:";
			this.magicRadioButton.UseVisualStyleBackColor = true;
			this.magicRadioButton.CheckedChanged += new System.EventHandler(this.magicRadioButton_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label1.ForeColor = System.Drawing.Color.Blue;
			this.label1.Location = new System.Drawing.Point(7, 107);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(15, 13);
			this.label1.TabIndex = 24;
			this.label1.Text = "B";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(6, 76);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(16, 13);
			this.label2.TabIndex = 23;
			this.label2.Text = "G";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label6.ForeColor = System.Drawing.Color.Red;
			this.label6.Location = new System.Drawing.Point(6, 45);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(16, 13);
			this.label6.TabIndex = 22;
			this.label6.Text = "R";
			// 
			// colorGroupBox
			// 
			this.colorGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.colorGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.label3,
																						this.label4,
																						this.label5,
																						this.textBoxSliderB,
																						this.textBoxSliderG,
																						this.textBoxSliderR,
																						this.labelColorPreview,
																						this.comboNamedColor});
			this.colorGroupBox.Location = new System.Drawing.Point(6, 228);
			this.colorGroupBox.Name = "colorGroupBox";
			this.colorGroupBox.Size = new System.Drawing.Size(180, 140);
			this.colorGroupBox.TabIndex = 2;
			this.colorGroupBox.TabStop = false;
			this.colorGroupBox.Text = "Kolor tła pędzla";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label3.ForeColor = System.Drawing.Color.Blue;
			this.label3.Location = new System.Drawing.Point(7, 113);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(15, 13);
			this.label3.TabIndex = 18;
			this.label3.Text = "B";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label4.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(6, 82);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(16, 13);
			this.label4.TabIndex = 17;
			this.label4.Text = "G";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label5.ForeColor = System.Drawing.Color.Red;
			this.label5.Location = new System.Drawing.Point(6, 51);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(16, 13);
			this.label5.TabIndex = 16;
			this.label5.Text = "R";
			// 
			// labelColorPreview
			// 
			this.labelColorPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelColorPreview.Location = new System.Drawing.Point(155, 18);
			this.labelColorPreview.Name = "labelColorPreview";
			this.labelColorPreview.Size = new System.Drawing.Size(20, 21);
			this.labelColorPreview.TabIndex = 9;
			// 
			// comboNamedColor
			// 
			this.comboNamedColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboNamedColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboNamedColor.FormattingEnabled = true;
			this.comboNamedColor.Location = new System.Drawing.Point(6, 18);
			this.comboNamedColor.Name = "comboNamedColor";
			this.comboNamedColor.Size = new System.Drawing.Size(145, 21);
			this.comboNamedColor.TabIndex = 0;
			this.comboNamedColor.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboNamedColor_DrawItem);
			this.comboNamedColor.SelectedIndexChanged += new System.EventHandler(this.comboNamedColor_SelectedIndexChanged);
			// 
			// textTabPage
			// 
			this.textTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.txtLabelInfo,
																					  this.textRadioButton,
																					  this.btnFont,
																					  this.lblOpacity,
																					  this.txtWaterMark,
																					  this.textBoxSliderOpacity});
			this.textTabPage.Location = new System.Drawing.Point(4, 22);
			this.textTabPage.Name = "textTabPage";
			this.textTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.textTabPage.Size = new System.Drawing.Size(192, 416);
			this.textTabPage.TabIndex = 1;
			this.textTabPage.Text = "Tekst";
			this.textTabPage.UseVisualStyleBackColor = true;
			// 
			// txtLabelInfo
			// 
			this.txtLabelInfo.Location = new System.Drawing.Point(9, 86);
			this.txtLabelInfo.Name = "txtLabelInfo";
			this.txtLabelInfo.Size = new System.Drawing.Size(177, 12);
			this.txtLabelInfo.TabIndex = 5;
			this.txtLabelInfo.Text = "...";
			// 
			// textRadioButton
			// 
			this.textRadioButton.AutoSize = true;
			this.textRadioButton.Checked = true;
			this.textRadioButton.Location = new System.Drawing.Point(7, 6);
			this.textRadioButton.Name = "textRadioButton";
			this.textRadioButton.Size = new System.Drawing.Size(176, 17);
			this.textRadioButton.TabIndex = 0;
			this.textRadioButton.TabStop = true;
			this.textRadioButton.Text = "Użyj opcji wprowadzanie tekstu:";
			this.textRadioButton.UseVisualStyleBackColor = true;
			this.textRadioButton.CheckedChanged += new System.EventHandler(this.textRadioButton_CheckedChanged);
			// 
			// btnFont
			// 
			this.btnFont.Location = new System.Drawing.Point(70, 60);
			this.btnFont.Name = "btnFont";
			this.btnFont.Size = new System.Drawing.Size(116, 23);
			this.btnFont.TabIndex = 2;
			this.btnFont.Text = "Ustaw czcionkę";
			this.btnFont.UseVisualStyleBackColor = true;
			this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
			// 
			// lblOpacity
			// 
			this.lblOpacity.AutoSize = true;
			this.lblOpacity.Location = new System.Drawing.Point(9, 35);
			this.lblOpacity.Name = "lblOpacity";
			this.lblOpacity.Size = new System.Drawing.Size(86, 13);
			this.lblOpacity.TabIndex = 4;
			this.lblOpacity.Text = "Przeźroczystość:";
			// 
			// txtWaterMark
			// 
			this.txtWaterMark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtWaterMark.BackColor = System.Drawing.Color.Black;
			this.txtWaterMark.Font = new System.Drawing.Font("Arial", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.txtWaterMark.ForeColor = System.Drawing.Color.White;
			this.txtWaterMark.Location = new System.Drawing.Point(7, 101);
			this.txtWaterMark.Name = "txtWaterMark";
			this.txtWaterMark.Size = new System.Drawing.Size(179, 63);
			this.txtWaterMark.TabIndex = 3;
			this.txtWaterMark.TextChanged += new System.EventHandler(this.txtWaterMark_TextChanged);
			this.txtWaterMark.Leave += new System.EventHandler(this.txtWaterMark_Leave);
			// 
			// bottomLabel
			// 
			this.bottomLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.bottomLabel.AutoEllipsis = true;
			this.bottomLabel.ForeColor = System.Drawing.Color.Navy;
			this.bottomLabel.Location = new System.Drawing.Point(205, 7);
			this.bottomLabel.Name = "bottomLabel";
			this.bottomLabel.Size = new System.Drawing.Size(229, 13);
			this.bottomLabel.TabIndex = 2;
			this.bottomLabel.Text = "..";
			this.bottomLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// saveButton
			// 
			this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.saveButton.Image = ((System.Drawing.Bitmap)(resources.GetObject("saveButton.Image")));
			this.saveButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.saveButton.Location = new System.Drawing.Point(604, 1);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(105, 23);
			this.saveButton.TabIndex = 2;
			this.saveButton.Text = "Zastosuj zmiany";
			this.saveButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// fontDialog
			// 
			this.fontDialog.Color = System.Drawing.Color.White;
			// 
			// undoButton
			// 
			this.undoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.undoButton.Enabled = false;
			this.undoButton.Image = ((System.Drawing.Bitmap)(resources.GetObject("undoButton.Image")));
			this.undoButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.undoButton.Location = new System.Drawing.Point(440, 1);
			this.undoButton.Name = "undoButton";
			this.undoButton.Size = new System.Drawing.Size(158, 23);
			this.undoButton.TabIndex = 1;
			this.undoButton.Text = "Cofnij ostatnią modyfikację";
			this.undoButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.undoButton.UseVisualStyleBackColor = true;
			this.undoButton.Click += new System.EventHandler(this.undoButton_Click);
			// 
			// panel
			// 
			this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel.Image = null;
			this.panel.Location = new System.Drawing.Point(203, 26);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(506, 415);
			this.panel.TabIndex = 1;
			this.panel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_MouseMove);
			this.panel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_MouseDown);
			this.panel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel_MouseUp);
			// 
			// textBoxSliderToB
			// 
			this.textBoxSliderToB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSliderToB.BackColor = System.Drawing.Color.White;
			this.textBoxSliderToB.Location = new System.Drawing.Point(27, 102);
			this.textBoxSliderToB.Maximum = 255;
			this.textBoxSliderToB.Name = "textBoxSliderToB";
			this.textBoxSliderToB.Size = new System.Drawing.Size(147, 25);
			this.textBoxSliderToB.TabIndex = 3;
			this.textBoxSliderToB.TickStyle = System.Windows.Forms.TickStyle.None;
			this.textBoxSliderToB.ValueChanged += new System.EventHandler(this.textBoxSliderToB_ValueChanged);
			// 
			// textBoxSliderToG
			// 
			this.textBoxSliderToG.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSliderToG.BackColor = System.Drawing.Color.White;
			this.textBoxSliderToG.Location = new System.Drawing.Point(27, 71);
			this.textBoxSliderToG.Maximum = 255;
			this.textBoxSliderToG.Name = "textBoxSliderToG";
			this.textBoxSliderToG.Size = new System.Drawing.Size(147, 25);
			this.textBoxSliderToG.TabIndex = 2;
			this.textBoxSliderToG.TickStyle = System.Windows.Forms.TickStyle.None;
			this.textBoxSliderToG.ValueChanged += new System.EventHandler(this.textBoxSliderToG_ValueChanged);
			// 
			// textBoxSliderToR
			// 
			this.textBoxSliderToR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSliderToR.BackColor = System.Drawing.Color.White;
			this.textBoxSliderToR.Location = new System.Drawing.Point(27, 40);
			this.textBoxSliderToR.Maximum = 255;
			this.textBoxSliderToR.Name = "textBoxSliderToR";
			this.textBoxSliderToR.Size = new System.Drawing.Size(147, 25);
			this.textBoxSliderToR.TabIndex = 1;
			this.textBoxSliderToR.TickStyle = System.Windows.Forms.TickStyle.None;
			this.textBoxSliderToR.ValueChanged += new System.EventHandler(this.textBoxSliderToR_ValueChanged);
			// 
			// textBoxSliderB
			// 
			this.textBoxSliderB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSliderB.BackColor = System.Drawing.Color.White;
			this.textBoxSliderB.Location = new System.Drawing.Point(27, 108);
			this.textBoxSliderB.Maximum = 255;
			this.textBoxSliderB.Name = "textBoxSliderB";
			this.textBoxSliderB.Size = new System.Drawing.Size(147, 25);
			this.textBoxSliderB.TabIndex = 3;
			this.textBoxSliderB.TickStyle = System.Windows.Forms.TickStyle.None;
			this.textBoxSliderB.ValueChanged += new System.EventHandler(this.textBoxSlider_ValueChanged);
			// 
			// textBoxSliderG
			// 
			this.textBoxSliderG.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSliderG.BackColor = System.Drawing.Color.White;
			this.textBoxSliderG.Location = new System.Drawing.Point(27, 77);
			this.textBoxSliderG.Maximum = 255;
			this.textBoxSliderG.Name = "textBoxSliderG";
			this.textBoxSliderG.Size = new System.Drawing.Size(147, 25);
			this.textBoxSliderG.TabIndex = 2;
			this.textBoxSliderG.TickStyle = System.Windows.Forms.TickStyle.None;
			this.textBoxSliderG.ValueChanged += new System.EventHandler(this.textBoxSlider_ValueChanged);
			// 
			// textBoxSliderR
			// 
			this.textBoxSliderR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSliderR.BackColor = System.Drawing.Color.White;
			this.textBoxSliderR.Location = new System.Drawing.Point(27, 46);
			this.textBoxSliderR.Maximum = 255;
			this.textBoxSliderR.Name = "textBoxSliderR";
			this.textBoxSliderR.Size = new System.Drawing.Size(147, 25);
			this.textBoxSliderR.TabIndex = 1;
			this.textBoxSliderR.TickStyle = System.Windows.Forms.TickStyle.None;
			this.textBoxSliderR.ValueChanged += new System.EventHandler(this.textBoxSlider_ValueChanged);
			// 
			// textBoxSliderOpacity
			// 
			this.textBoxSliderOpacity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSliderOpacity.BackColor = System.Drawing.Color.White;
			this.textBoxSliderOpacity.Location = new System.Drawing.Point(101, 29);
			this.textBoxSliderOpacity.Name = "textBoxSliderOpacity";
			this.textBoxSliderOpacity.Size = new System.Drawing.Size(85, 25);
			this.textBoxSliderOpacity.TabIndex = 1;
			this.textBoxSliderOpacity.TickStyle = System.Windows.Forms.TickStyle.None;
			this.textBoxSliderOpacity.Value = 1;
			// 
			// EditorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(712, 446);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.saveButton,
																		  this.undoButton,
																		  this.bottomLabel,
																		  this.panel,
																		  this.toolTabControl});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(720, 480);
			this.Name = "EditorForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Edytor obrazu..";
			this.Load += new System.EventHandler(this.EditorForm_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditorForm_FormClosed);
			this.toolTabControl.ResumeLayout(false);
			this.floodFillTabPage.ResumeLayout(false);
			this.rubberGroupBox.ResumeLayout(false);
			this.rubberGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.rubberSquare)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rubberCircle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rubber16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rubber22)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rubber32)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rubber48)).EndInit();
			this.floodFillGroupBox.ResumeLayout(false);
			this.floodFillGroupBox.PerformLayout();
			this.colorGroupBox.ResumeLayout(false);
			this.colorGroupBox.PerformLayout();
			this.textTabPage.ResumeLayout(false);
			this.textTabPage.PerformLayout();
			this.ResumeLayout(false);

		}

        /// <summary>
        /// Zapamietaj bitmape
        /// </summary>
        private Bitmap UndoBitmap
        {
            // May be null, either before any edit or after an undo.
            get
            {
                return _undoBitmap;
            }
            set
            {
                // Assigning any value, including null, disposes the old snapshot first. Callers
                // must therefore not keep using a bitmap they previously assigned here.
                if (_undoBitmap != null) {
                    _undoBitmap.Dispose();
                    _undoBitmap = null;
                }
                _undoBitmap = value;
            }
        }

        /// <summary>
        /// Pola tekstu okreslajace okno rysowania tekstu
        /// </summary>
        private RectangleF TextRectangle
        {
            get
            {
                return _textRectangle;
            }
            set
            {
                _textRectangle = value;
                // Every assignment refreshes the size label, so the label always follows the last
                // measurement.
                txtSetInfo();
            }
        }

		void Init()
		{
            // Order matters here. floodFiller must exist before the tolerance sliders and
            // setFillColor run, because their value changes write into it. UpdateScreen is
            // attached last, once fillBrush exists.
            AppConfiguration cfg = AppConfiguration.Instance;

            // Form
			this.Size = new Size(cfg.EditorWidth, cfg.EditorHeight);
            // Algorytm
			floodFiller = new QueueLinearFloodFiller(floodFiller);
			// Combo przydzielone kolory
			comboNamedColor.Items.Add("Kolor użytkownika");
			// Item 0 is the custom-colour entry, and KnownColor names fill indices 1 to N in enum
			// order. comboNamedColor_DrawItem and setFillColor both depend on this offset of one.
			comboNamedColor.Items.AddRange(Enum.GetNames(typeof(KnownColor)));
			// Selecting index 0 changes no colour, because the selection handler ignores index 0.
			comboNamedColor.SelectedIndex = 0;
			// Combo przydzielone kolory -END
			// Magic Wand
			textBoxSliderToR.Value = cfg.MagicWandToleranceR;
			// Each assignment fires the matching ValueChanged handler, which copies the value into
			// floodFiller.Tolerance.
			textBoxSliderToG.Value = cfg.MagicWandToleranceG;
			textBoxSliderToB.Value = cfg.MagicWandToleranceB;

			// Gumka myszki
			toolRubberSize = cfg.ToolRubberSize;
			// Only 16, 22, 32 and 48 have a preview box. Any other configured size is still used
			// for painting, but no box is highlighted.
			switch ( toolRubberSize )
			{
				case 16:
					rubber16.BorderStyle = BorderStyle.FixedSingle;
					break;
				case 22:
					rubber22.BorderStyle = BorderStyle.FixedSingle;
					break;
				case 32:
					rubber32.BorderStyle = BorderStyle.FixedSingle;
					break;
				case 48:
					rubber48.BorderStyle = BorderStyle.FixedSingle;
					break;
			}
			toolRubberCircleSquare = cfg.ToolRubberCSType;
			// Highlights exactly one of the two shape boxes, matching the flag.
			rubberCircle.BorderStyle = toolRubberCircleSquare ? BorderStyle.FixedSingle : BorderStyle.None;
			rubberSquare.BorderStyle = toolRubberCircleSquare ? BorderStyle.None : BorderStyle.FixedSingle;

			// Wybór narzędzia
			toolMagicWand = cfg.UseToolMagicWand;
			toolRubber = cfg.UseToolRubber;
			toolText = cfg.UseToolText;
			// A button that becomes checked runs its CheckedChanged handler, which rewrites all
			// three tool flags and unchecks the other two buttons. Unchecking runs no handler
			// logic.
			magicRadioButton.Checked = toolMagicWand;
			rubberRadioButton.Checked = toolRubber;
			textRadioButton.Checked = toolText;

			// Ustawienie opcji znaku wodnego
			textWatermarkColor = cfg.TextColor;
			// If no font is configured, the text box's font is kept.
			textFont = (cfg.TextFont == null) ? txtWaterMark.Font : cfg.TextFont;
			txtWaterMark.Font = textFont;
			txtWaterMark.ForeColor = textWatermarkColor;
			txtWaterMark.BackColor = cfg.TextBackColor;
			textBoxSliderOpacity.Value = cfg.TextOpacity;
			// This fires TextChanged, but floodFiller.Bitmap is still unset before Load, so the
			// text is not measured until EditorForm_Load runs.
			txtWaterMark.Text = cfg.TextText;

			// Powierzchnia wypełnienia
			setFillColor( Color.FromArgb( cfg.BckgndColorR, cfg.BckgndColorG, cfg.BckgndColorB ) );
            // algorytm update
            floodFiller.UpdateScreen = new UpdateScreenDelegate(UpdateScreen);
        }

		private void EditorForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
            // Saves the window size, tolerances, brush, colour and text settings, and the active
            // tool back to the shared configuration.
            AppConfiguration cfg = AppConfiguration.Instance;
            cfg.EditorWidth = this.Size.Width;
            cfg.EditorHeight = this.Size.Height;
			cfg.MagicWandToleranceR = textBoxSliderToR.Value;
			cfg.MagicWandToleranceG = textBoxSliderToG.Value;
			cfg.MagicWandToleranceB = textBoxSliderToB.Value;
			cfg.ToolRubberSize = toolRubberSize;
			cfg.ToolRubberCSType = toolRubberCircleSquare;
			cfg.BckgndColorR = textBoxSliderR.Value;
			cfg.BckgndColorG = textBoxSliderG.Value;
			cfg.BckgndColorB = textBoxSliderB.Value;
			cfg.TextOpacity = textBoxSliderOpacity.Value;
            cfg.TextText = txtWaterMark.Text;
			cfg.TextFont = txtWaterMark.Font;
			cfg.TextColor = txtWaterMark.ForeColor;
			cfg.TextBackColor = txtWaterMark.BackColor;
			cfg.UseToolMagicWand = toolMagicWand;
			cfg.UseToolRubber = toolRubber;
			cfg.UseToolText = toolText;
			// Through the setter, this disposes any remaining undo snapshot.
			UndoBitmap = null;
		}

		private void EditorForm_Load(object sender, System.EventArgs e)
		{
			// Needs source to be non-null. All later edits act on this EditableBitmap, not on
			// source directly.
			floodFiller.Bitmap = new EditableBitmap(source, source.PixelFormat);
			panel.Image = floodFiller.Bitmap;
			// Setting the scroll minimum to the image size lets the panel scroll over the whole
			// bitmap.
			panel.AutoScrollMinSize = new Size(panel.Image.Bitmap.Width, panel.Image.Bitmap.Height);
            /// Ustaw zmienne dla opcji WaterMark - Wymiary okienka Znaku wodnego
				Graphics graphics = Graphics.FromImage(floodFiller.Bitmap.Bitmap);
				// The first measurement of the text area. Later ones come from txtWaterMark_Leave.
				TextRectangle = EditorTool.getTextDrawingArea(ref graphics, txtWaterMark.Text, textFont, floodFiller.Bitmap.Bitmap.PixelFormat);
				graphics.Dispose();
			/// Ustaw zmienne dla opcji WaterMark - END
		}

		private void doFillRubber( Point pt )
		{
			Graphics graphics;
			try
			{
				graphics = Graphics.FromImage(floodFiller.Bitmap.Bitmap);
				// Centres the shape on the cursor. For example, size 22 at (100, 50) paints a 22
				// by 22 box starting at (89, 39).
				int center = toolRubberSize / 2;
				if ( toolRubberCircleSquare )
					graphics.FillEllipse( fillBrush,  pt.X - center, pt.Y - center, toolRubberSize, toolRubberSize);
				else
					graphics.FillRectangle( fillBrush,  pt.X - center, pt.Y - center, toolRubberSize, toolRubberSize);
				graphics.Dispose();
			}
			catch(Exception ex)
			{
				MessageBox.Show(string.Format("Podczas wykonywania operacji wystąpił błąd typu '{0}'.", ex.GetType().Name));
			}
		}
		private void doFillFiller( Point pt )
		{
			try
			{
				// The form is disabled while filling because UpdateScreen pumps messages with
				// DoEvents, and otherwise clicks could start new edits during the fill.
				this.Enabled = false;
				floodFiller.FloodFill( pt ); 
			}
			catch(Exception ex)
			{
                MessageBox.Show(string.Format("Podczas wykonywania operacji wystąpił błąd typu '{0}'.", ex.GetType().Name));
			}
            finally
            {
                this.Enabled = true;
            }
		}          	

		/// <summary>
		/// Funkcja wypełniania tekstem.
		/// </summary>
		/// <param name="pt">Pozycja gdzie wstawiony zostanie znak.</param>
		private void doFillText( Point pt )
		{
			int transparency = textBoxSliderOpacity.Value;
			// Converts the slider value to an alpha channel value with integer division. For
			// example, 50 gives 50*255/100 = 127.
			transparency = transparency * 255 / 100;
			try
			{
				Graphics graphics = Graphics.FromImage(floodFiller.Bitmap.Bitmap);
				Brush brush = new SolidBrush(Color.FromArgb(transparency, textWatermarkColor));
				// Subtracting the measured rectangle's Left and Top places the text's measured
				// box, rather than its drawing origin, at the click point. This matches the
				// preview outline, which starts at pt.
				graphics.DrawString(txtWaterMark.Text, textFont, brush, pt.X-TextRectangle.Left, pt.Y-TextRectangle.Top);
				brush.Dispose();
				graphics.Dispose();
			}
			catch(Exception ex)
			{
				MessageBox.Show(string.Format("Podczas wykonywania operacji wystąpił błąd typu '{0}'.", ex.GetType().Name));
			}
		}
		
        #region OWNER DRAW

        /// <summary>
		/// Zachowaj się jak windows
		/// </summary>
		private void comboNamedColor_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// Index is -1 when there is no item to draw. In that case only the background and
			// focus rectangle are painted.
			int i = e.Index;
			e.DrawBackground();
			// Entries above 0 are KnownColor names, shown with a 16 pixel colour swatch inset by 2
			// pixels and the text moved 20 pixels right.
			if ( i > 0 )
			{
				string name = comboNamedColor.Items[i].ToString();
				Rectangle textBounds = e.Bounds;
				Rectangle r = e.Bounds;
				r.X += 2;
				r.Y += 2;
				r.Width = 16;
				r.Height -= 4;
				KnownColor color = (KnownColor)Enum.Parse(typeof(KnownColor), name);
				Color colorValue = Color.FromKnownColor(color);
				using ( SolidBrush b = new SolidBrush(colorValue) )
				{
					e.Graphics.FillRectangle(b, r);
				}
				e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, r);
				textBounds.X += 20;
				textBounds.Width -= 20;
				e.Graphics.DrawString(name,  e.Font, ((e.State & DrawItemState.Selected) ==  DrawItemState.Selected) ?
					SystemBrushes.HighlightText : SystemBrushes.ControlText, textBounds);
			}
			else if ( i == 0 )
			{
				Rectangle r = e.Bounds;
				StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
				e.Graphics.DrawString(comboNamedColor.Items[i].ToString(),  e.Font,
					((e.State & DrawItemState.Selected) ==  DrawItemState.Selected) ? SystemBrushes.HighlightText : SystemBrushes.ControlText,
					r);
			}
			if ( (e.State & DrawItemState.Focus) ==  DrawItemState.Focus )
			{
				e.DrawFocusRectangle();
			}
		}

		/// <summary>
		/// Obsłuż kolor
		/// </summary>
		private void comboNamedColor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i = comboNamedColor.SelectedIndex;
			// Index 0 is ignored, so choosing the custom entry keeps the current slider colour.
			if ( i > 0 )
			{
				string name = comboNamedColor.Items[i].ToString();
				KnownColor color = (KnownColor)Enum.Parse(typeof(KnownColor), name);
				Color colorValue = Color.FromKnownColor(color);
				setFillColor(colorValue);
			}
		}

		private void setFillColor(Color color)
		{
			textBoxSliderR.Value = color.R;
			textBoxSliderG.Value = color.G;
			textBoxSliderB.Value = color.B;
			// The filler, the preview label and the rubber brush all take the same colour here.
			floodFiller.FillColor = color;
			labelColorPreview.BackColor = floodFiller.FillColor;
            if (fillBrush != null)
                fillBrush.Dispose();
            fillBrush = new SolidBrush(floodFiller.FillColor);
			// Known colours are found by name. Colours built from RGB values are not known colours
			// and take the search below.
			if ( color.IsKnownColor )
				comboNamedColor.SelectedIndex = comboNamedColor.Items.IndexOf(color.Name);
			else
			{
				// Scans the enum in reverse and counts idx down from the item count, so a match on
				// the reversed element k maps to combo index N - k. That equals its forward
				// position plus one for the custom entry. The first RGB match found in this
				// reversed order wins, and if nothing matches the combo shows the custom entry.
				KnownColor[] arcolors = (KnownColor[])Enum.GetValues(typeof(KnownColor));
				Array.Reverse(arcolors);
				int idx = arcolors.Length;
				foreach( KnownColor kcs in arcolors )
				{
					Color knowncolor = Color.FromKnownColor(kcs);
					if (knowncolor.R == color.R &&
						knowncolor.G == color.G &&
						knowncolor.B == color.B)
					{
						comboNamedColor.SelectedIndex = idx;
						return;
					}
					idx--;
				}
				comboNamedColor.SelectedIndex = 0;
			}
		}
        #endregion OWNER DRAW

        /// <summary>
		/// Obsłuż kolor ręcznie
		/// </summary>
		private void textBoxSlider_ValueChanged(object sender, System.EventArgs e)
		{
			// Alpha is not taken from the sliders. Only R, G and B come from the three sliders.
			setFillColor(Color.FromArgb(textBoxSliderR.Value, textBoxSliderG.Value, textBoxSliderB.Value));			
		}


		#region FloodFill staffs
		/// <summary>
		/// The flood filler calls this through its UpdateScreen delegate. It shifts image
		/// coordinates back into panel coordinates by adding the scroll offset, which is zero or
		/// negative. DoEvents lets the panel repaint during the fill.
		/// </summary>
		private void UpdateScreen(ref int x, ref int y)
		{
			panel.SetPixel(fillBrush, x + panel.AutoScrollPosition.X, y + panel.AutoScrollPosition.Y);
			System.Windows.Forms.Application.DoEvents();
		}

        /// <summary>
        /// Prostak
        /// </summary>
		private void printXORRgn(Point ptStart, Point ptEnd)
        {
            // Inverts R, G and B along the edges of the rectangle directly in the bitmap.
            // Inverting twice restores the pixel, for example R 200 becomes 55 and then 200 again.
            // Pixels outside the bitmap are skipped, so a rectangle that runs past the edge is
            // clipped instead of throwing.
            Bitmap bmp = floodFiller.Bitmap.Bitmap;

            // Obrysuj miejsca gdzie nastąpi rysowanie tekstu
            // Góra
            if ( ptStart.Y>=0 && ptStart.Y<bmp.Height )
            {
                for (int x=ptStart.X; x<ptEnd.X; x++)
                {
                    if ( x>=0 && x<bmp.Width )
                    {
                        Color color = bmp.GetPixel(x, ptStart.Y);
                        bmp.SetPixel(x, ptStart.Y, Color.FromArgb(color.R^0xFF, color.G^0xFF, color.B^0xFF));
                    }
                }
            }
            // Prawo
            if ( ptEnd.X>=0 && ptEnd.X<bmp.Width )
            {
                for (int y=ptStart.Y; y<ptEnd.Y; y++)
                    if ( y>=0 && y<bmp.Height )
                    {
                        Color color = bmp.GetPixel(ptEnd.X, y);
                        bmp.SetPixel(ptEnd.X, y, Color.FromArgb(color.R^0xFF, color.G^0xFF, color.B^0xFF));
                    }
            }
            // Lewo
            if ( ptEnd.Y>=0 && ptEnd.Y<bmp.Height )
            {
                for (int x=ptStart.X; x<ptEnd.X; x++)
                {
                    if ( x>=0 && x<bmp.Width )
                    {
                        Color color = bmp.GetPixel(x, ptEnd.Y);
                        bmp.SetPixel(x, ptEnd.Y, Color.FromArgb(color.R^0xFF, color.G^0xFF, color.B^0xFF));
                    }
                }
            }
            // Dół
            if ( ptStart.X>=0 && ptStart.X<bmp.Width )
            {
                for (int y=ptStart.Y; y<ptEnd.Y; y++)
                    if ( y>=0 && y<bmp.Height )
                    {
                        Color color = bmp.GetPixel(ptStart.X, y);
                        bmp.SetPixel(ptStart.X, y, Color.FromArgb(color.R^0xFF, color.G^0xFF, color.B^0xFF));
                    }
            }
        }

        /// <summary>
        /// Narysuj obrys tam, gdzie nastąpi rysowanie tekstu
        /// </summary>
        private void textPrintXORRgn(Point pt, bool endRgnDrawing)
        {
            // With endRgnDrawing set, only the last outline is erased and the stored corners are
            // reset. This is used on release and on save.
            if (endRgnDrawing)
            {
                // Cofnij poprzednią linię jeżeli została narysowana
                if (textPreDrawing ) {
                    printXORRgn(textStartPoint, textEndPoint);
                    textPreDrawing = false;
                    textStartPoint = textEndPoint = new Point(0, 0);
                }
            }
            else
            {
                // Cofnij poprzednią linię jeżeli została narysowana
                if (textPreDrawing ) {
                    printXORRgn(textStartPoint, textEndPoint);
                    textPreDrawing = false;
                }
                // The new outline is as large as the last measured text area and begins at pt.
                if (toolText)
                {
                    // Rysowanie tekstu
                    textStartPoint = pt;
                    textEndPoint = new Point(pt.X + (int)TextRectangle.Width, pt.Y + (int)TextRectangle.Height);
                    printXORRgn(textStartPoint, textEndPoint);
                    textPreDrawing = true;
                }
                else
                {
                    // Nie rysuj prostokątów kiedy nie używamy WaterMark
                    textStartPoint = textEndPoint = new Point(0, 0);
                }
            }
        }
		#endregion FloodFill staffs

		private void panel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( e.Button == MouseButtons.Left )
			{
				// Converts panel coordinates to image coordinates. For example, when scrolled 100
				// pixels right, AutoScrollPosition.X is -100, so a click at 10 maps to image x
				// 110.
				Point pt = new Point(e.X - panel.AutoScrollPosition.X, e.Y - panel.AutoScrollPosition.Y);
				if ( pt.X >= 0 && pt.Y >= 0 &&
					pt.X < panel.Image.Bitmap.Width &&
					pt.Y < panel.Image.Bitmap.Height )
				{
					mouseDown = true;
					textPrintXORRgn(pt, false);
                    // The rubber takes its snapshot on press only, so a whole drag is undone as a
                    // single step.
                    if (toolRubber) {
                        {
                            // Zap+amietaj bitmapę do cofania
                            UndoBitmap = new Bitmap(panel.Image.Bitmap);
                            undoButton.Enabled = true;
                        }
                        // Wykonuj na kolejnej Bitmapie
						doFillRubber(pt);
					}
					panel.Invalidate();
				}
			}
		}

		private void panel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point pt = new Point(e.X - panel.AutoScrollPosition.X, e.Y - panel.AutoScrollPosition.Y);
			if ( pt.X >=0 && pt.Y >= 0 &&
				pt.X < panel.Image.Bitmap.Width &&
				pt.Y < panel.Image.Bitmap.Height )
			{
				// Only the rubber paints during a drag. The text outline follows the cursor, and
				// the other tools wait for release.
				if ( mouseDown )
				{
					// Możliwa aktualizacja
					if ( e.Button == MouseButtons.Left ) 
					{
						// Cofnij poprzednią linię jeżeli została narysowana
						textPrintXORRgn(pt, false);
						if (toolRubber)
							doFillRubber(pt); 
							
						panel.Invalidate();
					}
				}
				// Converts the pixel position to millimetres using the configured size of one
				// pixel. For example, a size of 0.5 at pixel 120 shows 60.0.
				double x = AppConfiguration.Instance.XPointSize;
				double y = AppConfiguration.Instance.YPointSize;
				x = x*pt.X;
				y = y*pt.Y;
				bottomLabel.Text = string.Format("{0}x{1}[px], {2:0.0}x{3:0.0}[mm]", pt.X, pt.Y, x, y);
			}
		}
		
		private void panel_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point pt = new Point(e.X - panel.AutoScrollPosition.X, e.Y - panel.AutoScrollPosition.Y);
			if ( !mouseDown )
				return;
			mouseDown = false;
			// The outline is erased on every release, also outside the image, and before the
			// undo snapshot and the fill, so neither contains it.
			textPrintXORRgn(pt, true);
			panel.Invalidate();
			if ( e.Button == MouseButtons.Left )
			{
				if ( pt.X >= 0 && pt.Y >= 0 &&
					pt.X < panel.Image.Bitmap.Width &&
					pt.Y < panel.Image.Bitmap.Height )
				{
                    // The magic wand and text tools snapshot and apply their edit on release, at
                    // the release point.
                    if (toolMagicWand)
                    {
                        // Zapamietaj bitmapę do cofania
                        UndoBitmap = new Bitmap(panel.Image.Bitmap);
                        undoButton.Enabled = true;
						doFillFiller(pt);
					}
                    if (toolText)
                    {
                        // Zapamietaj bitmapę do cofania
                        UndoBitmap = new Bitmap(panel.Image.Bitmap);
                        undoButton.Enabled = true;
						doFillText(pt);
					}
					panel.Invalidate();
				}
			}
        }

		private void textBoxSliderToR_ValueChanged(object sender, System.EventArgs e)
		{
			// This cast fits because the designer sets the slider Maximum to 255. Index 0 is R, 1
			// is G and 2 is B.
			floodFiller.Tolerance[0] =  (byte)textBoxSliderToR.Value; 
		}
		private void textBoxSliderToG_ValueChanged(object sender, System.EventArgs e)
		{
			floodFiller.Tolerance[1] =  (byte)textBoxSliderToG.Value; 
		}
		private void textBoxSliderToB_ValueChanged(object sender, System.EventArgs e)
		{
			floodFiller.Tolerance[2] = (byte)textBoxSliderToB.Value; 
		}

		private void rubberRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Radio buttons are grouped automatically only within one container. These buttons sit
			// in different group boxes and tab pages, so each handler unchecks the others by hand.
			if ( rubberRadioButton.Checked )
			{
				toolRubber = true;
				toolMagicWand = false;
				toolText = false;
				magicRadioButton.Checked = false;
				textRadioButton.Checked = false;
			}
		}
		private void magicRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( magicRadioButton.Checked )
			{
				toolRubber = false;
				toolMagicWand = true;
				toolText = false;
				rubberRadioButton.Checked = false;
				textRadioButton.Checked = false;
			}
		}
		private void textRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( textRadioButton.Checked )
			{
				toolRubber = false;
				toolMagicWand = false;
				toolText = true;
				rubberRadioButton.Checked = false;
				magicRadioButton.Checked = false;
			}
		}

		private void rubber16_Click(object sender, System.EventArgs e)
		{
			// The bordered box marks the chosen size, and only one of the four has a border.
			rubber16.BorderStyle = BorderStyle.FixedSingle;
			rubber22.BorderStyle = BorderStyle.None;
			rubber32.BorderStyle = BorderStyle.None;
			rubber48.BorderStyle = BorderStyle.None;
			toolRubberSize = 16;
		}

		private void rubber22_Click(object sender, System.EventArgs e)
		{
			rubber16.BorderStyle = BorderStyle.None;
			rubber22.BorderStyle = BorderStyle.FixedSingle;
			rubber32.BorderStyle = BorderStyle.None;
			rubber48.BorderStyle = BorderStyle.None;
			toolRubberSize = 22;
		}
		
		private void rubber32_Click(object sender, System.EventArgs e)
		{
			rubber16.BorderStyle = BorderStyle.None;
			rubber22.BorderStyle = BorderStyle.None;
			rubber32.BorderStyle = BorderStyle.FixedSingle;
			rubber48.BorderStyle = BorderStyle.None;
			toolRubberSize = 32;
		}

		private void rubber48_Click(object sender, System.EventArgs e)
		{
			rubber16.BorderStyle = BorderStyle.None;
			rubber22.BorderStyle = BorderStyle.None;
			rubber32.BorderStyle = BorderStyle.None;
			rubber48.BorderStyle = BorderStyle.FixedSingle;
			toolRubberSize = 48;
		}

		private void rubberCircle_Click(object sender, System.EventArgs e)
		{
			rubberCircle.BorderStyle = BorderStyle.FixedSingle;
			rubberSquare.BorderStyle = BorderStyle.None;
			toolRubberCircleSquare = true;
		}

		private void rubberSquare_Click(object sender, System.EventArgs e)
		{
			rubberCircle.BorderStyle = BorderStyle.None;
			rubberSquare.BorderStyle = BorderStyle.FixedSingle;
			toolRubberCircleSquare = false;
		}

		private void btnFont_Click(object sender, System.EventArgs e)
		{
			fontDialog.ShowColor = true;
			fontDialog.Font = txtWaterMark.Font;
			fontDialog.Color = txtWaterMark.ForeColor;
			// On cancel the font and colour stay as they were, but the text is measured again
			// below in every case.
			if (fontDialog.ShowDialog() != DialogResult.Cancel) 
			{
				textFont = fontDialog.Font;
				textWatermarkColor = fontDialog.Color;
				txtWaterMark.Font = fontDialog.Font;
				txtWaterMark.ForeColor = fontDialog.Color;
                // Uses a black background behind white text and a white background otherwise, so
                // the preview text stays visible.
                txtWaterMark.BackColor = fontDialog.Color.Equals(Color.White) ? Color.Black : Color.White;
			}
			txtWaterMark_Leave(sender, e);
		}

		private void txtWaterMark_Leave(object sender, System.EventArgs e)
		{
			try
			{
				// Measures the text with a Graphics object from the edited bitmap and stores the
				// result through TextRectangle, which also refreshes the info label.
				Graphics graphics = Graphics.FromImage(floodFiller.Bitmap.Bitmap);
				TextRectangle = EditorTool.getTextDrawingArea(ref graphics, txtWaterMark.Text, textFont, floodFiller.Bitmap.Bitmap.PixelFormat);
				graphics.Dispose();
			}
			catch (Exception ex) 
			{
				MessageBox.Show(string.Format("Podczas wykonywania operacji wystąpił błąd typu '{0}'.", ex.GetType().Name));
			}
		}
		private void txtWaterMark_TextChanged(object sender, System.EventArgs e)
		{
			// Skips measuring until Load has created the bitmap.
			if ( floodFiller.Bitmap != null )
                txtWaterMark_Leave(sender, e);
        }

		private void txtSetInfo()
		{
			double ptX = AppConfiguration.Instance.XPointSize;
			double ptY = AppConfiguration.Instance.YPointSize;
			// Multiplies each measured size by the configured size of one pixel to get the
			// millimetre values.
			ptX *= TextRectangle.Width; ptY *= TextRectangle.Height;
			txtLabelInfo.Text = string.Format("{0}x{1}[px], {2:0.0}x{3:0.0}[mm]", TextRectangle.Width, TextRectangle.Height, ptX, ptY);
		}

		private void undoButton_Click(object sender, System.EventArgs e)
		{
			if ( UndoBitmap != null )
			{
				// Rebuilds the editable image from the snapshot and resets the scroll size to its
				// dimensions.
				floodFiller.Bitmap = new EditableBitmap(UndoBitmap, UndoBitmap.PixelFormat);
				panel.Image = floodFiller.Bitmap;
				panel.AutoScrollMinSize = new Size(panel.Image.Bitmap.Width, panel.Image.Bitmap.Height);
				panel.Invalidate();
			}
			// Only one step can be undone, so the snapshot is dropped and the button disabled
			// until the next edit.
			UndoBitmap = null;
			undoButton.Enabled = false;
		}

		private void saveButton_Click(object sender, System.EventArgs e)
		{
            // Erases any preview outline so the outline's inverted pixels are not included in the
            // returned image.
            textPrintXORRgn(textStartPoint, true);
			source = floodFiller.Bitmap.Bitmap;
			DialogResult = DialogResult.OK;
			Close();
		}
    }
}
