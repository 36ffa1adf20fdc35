/*
 * Plots the points from a binary file as white pixels on a bitmap and shows the bitmap when the
 * form loads, so fileName must be set before then.
 */
using QAlbum;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;

namespace QuasaRix
{
	public class SimulationForm : Form
	{
		public string fileName;

		private IContainer components;

		private ScalablePictureBox scalablePictureBox;

		public SimulationForm()
		{
			this.InitializeComponent();
		}

		private void readFile()
		{
			using (BinaryReader binaryReader = new BinaryReader(new StreamReader(fileName).BaseStream))
			{

				// The header holds width and height as 16-bit values, and each record after it
				// holds two skipped 16-bit values and then 32-bit x and y.
				short width = binaryReader.ReadInt16();
				short height = binaryReader.ReadInt16();
                Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
				try
				{
					// The loop ends only on an exception, such as end of stream, and the pixels
					// set before it are still shown.
					while (true)
					{
						binaryReader.ReadInt16();
						binaryReader.ReadInt16();
						int x = binaryReader.ReadInt32();
						int y = binaryReader.ReadInt32();
						// x is 1-based and y counts from the bottom, so y equal to height lands on
						// the top row.
						bitmap.SetPixel(x - 1, height - y, Color.White);
					}
				}
				catch (Exception)
				{
				}
				scalablePictureBox.Picture = bitmap;

			}
		}

		private void SimulationForm_Load(object sender, EventArgs e)
		{
			readFile();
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SimulationForm));
			this.scalablePictureBox = new ScalablePictureBox();
			this.SuspendLayout();
			// scalablePictureBox
			this.scalablePictureBox.Dock = DockStyle.Fill;
			this.scalablePictureBox.Location = new Point(0, 0);
			this.scalablePictureBox.Name = "scalablePictureBox";
			this.scalablePictureBox.Size = new Size(555, 368);
			this.scalablePictureBox.TabIndex = 0;
			// SimulationForm
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(555, 368);
			this.Controls.Add(this.scalablePictureBox);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "SimulationForm";
			this.Text = "Podgląd wybranego pliku ..";
			this.Load += new EventHandler(this.SimulationForm_Load);
			this.ResumeLayout(false);
		}
	}
}
