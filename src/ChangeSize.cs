/*
 * Shows a fixed dialog for resizing an image while keeping its aspect ratio. The caller sets
 * srcWidth and srcHeight before showing it, and the Shown handler copies them into destWidth and
 * destHeight. Leaving either box clamps its value to 1..AppConfiguration.AppImageMaxXYSize,
 * derives the other side from the source ratio and writes both sides back. The caller reads
 * destWidth and destHeight after an OK close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaRix
{
	public class ChangeSize : Form
	{
		public int srcWidth;

		public int srcHeight;

		public int destWidth;

		public int destHeight;

		private IContainer components;

		private GroupBox groupBox;

		private Button okButton;

		private Label label2;

		private Label label1;

		private Label atLabel;

		private TextBox heightTextBox;

		private TextBox widthTextBox;

		private PictureBox pictureBox1;

		public ChangeSize()
		{
			this.InitializeComponent();
		}

		private void heightTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Lets through only digits and control keys such as Backspace, so the box holds a
			// non-negative integer or is empty.
			if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
			{
				e.Handled = true;
			}
		}

		private void heightTextBox_Leave(object sender, EventArgs e)
		{
			// An empty box makes int.Parse throw, and the catch leaves destWidth, destHeight and
			// both boxes unchanged.
			try
			{
				int height = int.Parse(heightTextBox.Text);
				if (height > AppConfiguration.AppImageMaxXYSize)
				{
					height = AppConfiguration.AppImageMaxXYSize;
				}
				if (height < 1)
				{
					height = 1;
				}
				// The width follows the height's ratio, truncated and kept at least 1. With an
				// 800x600 source, height 300 gives scale 0.5 and width 400.
				double scale = (double)height / srcHeight;
				destWidth = Math.Max(1, (int)(scale * srcWidth));
				destHeight = height;
				// If the derived width would pass the limit, the width is pinned to the limit and
				// the height is recomputed from it, so neither side ends above the maximum.
				if (destWidth > AppConfiguration.AppImageMaxXYSize)
				{
					scale = (double)AppConfiguration.AppImageMaxXYSize / srcWidth;
					destHeight = (int)(scale * srcHeight);
					destWidth = AppConfiguration.AppImageMaxXYSize;
				}
				widthTextBox.Text = destWidth.ToString();
				heightTextBox.Text = destHeight.ToString();
			}
			catch (Exception)
			{
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void ChangeSize_Shown(object sender, EventArgs e)
		{
			destWidth = srcWidth;
			destHeight = srcHeight;
			widthTextBox.Text = destWidth.ToString();
			heightTextBox.Text = destHeight.ToString();
			atLabel.Text = string.Format("Wymiary obrazu: szerokość {0} px, wysokość {1} px", srcWidth, srcHeight);
		}

		private void widthTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
			{
				e.Handled = true;
			}
		}

		private void widthTextBox_Leave(object sender, EventArgs e)
		{
			try
			{
				int width = int.Parse(widthTextBox.Text);
				if (width > AppConfiguration.AppImageMaxXYSize)
				{
					width = AppConfiguration.AppImageMaxXYSize;
				}
				if (width < 1)
				{
					width = 1;
				}
				// Mirrors the height handler with the two sides swapped.
				double scale = (double)width / srcWidth;
				destHeight = Math.Max(1, (int)(scale * srcHeight));
				destWidth = width;
				if (destHeight > AppConfiguration.AppImageMaxXYSize)
				{
					scale = (double)AppConfiguration.AppImageMaxXYSize / srcHeight;
					destWidth = (int)(scale * srcWidth);
					destHeight = AppConfiguration.AppImageMaxXYSize;
				}
				widthTextBox.Text = destWidth.ToString();
				heightTextBox.Text = destHeight.ToString();
			}
			catch (Exception)
			{
			}
		}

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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ChangeSize));
			this.groupBox = new GroupBox();
			this.heightTextBox = new TextBox();
			this.widthTextBox = new TextBox();
			this.label2 = new Label();
			this.label1 = new Label();
			this.atLabel = new Label();
			this.okButton = new Button();
			this.pictureBox1 = new PictureBox();
			this.groupBox.SuspendLayout();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			this.SuspendLayout();
			// groupBox
			this.groupBox.Controls.Add(this.heightTextBox);
			this.groupBox.Controls.Add(this.widthTextBox);
			this.groupBox.Controls.Add(this.label2);
			this.groupBox.Controls.Add(this.label1);
			this.groupBox.Controls.Add(this.atLabel);
			this.groupBox.Location = new Point(77, 11);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new Size(309, 98);
			this.groupBox.TabIndex = 0;
			this.groupBox.TabStop = false;
			this.groupBox.Text = "Proporcjonalna zmiana wymiarów obrazu";
			// heightTextBox
			this.heightTextBox.Location = new Point(231, 67);
			this.heightTextBox.MaxLength = 4;
			this.heightTextBox.Name = "heightTextBox";
			this.heightTextBox.Size = new Size(65, 20);
			this.heightTextBox.TabIndex = 1;
			this.heightTextBox.TextAlign = HorizontalAlignment.Right;
			this.heightTextBox.Leave += new EventHandler(this.heightTextBox_Leave);
			this.heightTextBox.KeyPress += new KeyPressEventHandler(this.heightTextBox_KeyPress);
			// widthTextBox
			this.widthTextBox.Location = new Point(231, 41);
			this.widthTextBox.MaxLength = 4;
			this.widthTextBox.Name = "widthTextBox";
			this.widthTextBox.Size = new Size(65, 20);
			this.widthTextBox.TabIndex = 0;
			this.widthTextBox.TextAlign = HorizontalAlignment.Right;
			this.widthTextBox.Leave += new EventHandler(this.widthTextBox_Leave);
			this.widthTextBox.KeyPress += new KeyPressEventHandler(this.widthTextBox_KeyPress);
			// label2
			this.label2.AutoSize = true;
			this.label2.Location = new Point(70, 70);
			this.label2.Name = "label2";
			this.label2.Size = new Size(154, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Nowa wysokość obrazu w [px]:";
			// label1
			this.label1.AutoSize = true;
			this.label1.Location = new Point(69, 44);
			this.label1.Name = "label1";
			this.label1.Size = new Size(155, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Nowa szerokość obrazu w [px]:";
			// atLabel
			this.atLabel.AutoSize = true;
			this.atLabel.Location = new Point(14, 22);
			this.atLabel.Name = "atLabel";
			this.atLabel.Size = new Size(85, 13);
			this.atLabel.TabIndex = 0;
			this.atLabel.Text = "Wymiary obrazu:";
			// okButton
			this.okButton.Location = new Point(311, 117);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(75, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "Zamknij";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new EventHandler(this.okButton_Click);
			// pictureBox1
			this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
			this.pictureBox1.Location = new Point(7, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(64, 64);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 61;
			this.pictureBox1.TabStop = false;
			// ChangeSize
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(396, 148);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.groupBox);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangeSize";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Zmień wymiary obrazu";
			this.Shown += new EventHandler(this.ChangeSize_Shown);
			this.groupBox.ResumeLayout(false);
			this.groupBox.PerformLayout();
			((ISupportInitialize)this.pictureBox1).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
