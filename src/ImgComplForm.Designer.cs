namespace QuasaRix
{
    partial class ImgComplForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox;
        private QAlbum.ScalablePictureBox scalablePictureBox;
        private TextBoxSlider contrastBoxSlider;
        private System.Windows.Forms.Label levelLabel;
        private System.Windows.Forms.Label label1;
        private TextBoxSlider brightnessBoxSlider;
        private System.Windows.Forms.Label label2;
        private TextBoxSlider histVDBoxSlider;
        private System.Windows.Forms.Label label3;
        private TextBoxSlider histVTBoxSlider;
        private System.Windows.Forms.PictureBox hPictureBox;
        private System.Windows.Forms.Button imgComplButton;
        private TextBoxSlider halftoneBoxSlider;
        private System.Windows.Forms.CheckBox halftoneCheckBox;
        private System.Windows.Forms.ComboBox halftoneComboBox;
        private System.Windows.Forms.Label label4;
        private TextBoxSlider progBoxSlider;
        private System.Drawing.Bitmap _src;
        private int _vmin;
        private int _vmax;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImgComplForm));
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.halftoneComboBox = new System.Windows.Forms.ComboBox();
            this.halftoneCheckBox = new System.Windows.Forms.CheckBox();
            this.halftoneBoxSlider = new QuasaRix.TextBoxSlider();
            this.imgComplButton = new System.Windows.Forms.Button();
            this.hPictureBox = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.histVTBoxSlider = new QuasaRix.TextBoxSlider();
            this.label2 = new System.Windows.Forms.Label();
            this.histVDBoxSlider = new QuasaRix.TextBoxSlider();
            this.label1 = new System.Windows.Forms.Label();
            this.brightnessBoxSlider = new QuasaRix.TextBoxSlider();
            this.levelLabel = new System.Windows.Forms.Label();
            this.contrastBoxSlider = new QuasaRix.TextBoxSlider();
            this.scalablePictureBox = new QAlbum.ScalablePictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.progBoxSlider = new QuasaRix.TextBoxSlider();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox
            // 
            this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox.Controls.Add(this.label4);
            this.groupBox.Controls.Add(this.progBoxSlider);
            this.groupBox.Controls.Add(this.halftoneComboBox);
            this.groupBox.Controls.Add(this.halftoneCheckBox);
            this.groupBox.Controls.Add(this.halftoneBoxSlider);
            this.groupBox.Controls.Add(this.imgComplButton);
            this.groupBox.Controls.Add(this.hPictureBox);
            this.groupBox.Controls.Add(this.label3);
            this.groupBox.Controls.Add(this.histVTBoxSlider);
            this.groupBox.Controls.Add(this.label2);
            this.groupBox.Controls.Add(this.histVDBoxSlider);
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Controls.Add(this.brightnessBoxSlider);
            this.groupBox.Controls.Add(this.levelLabel);
            this.groupBox.Controls.Add(this.contrastBoxSlider);
            this.groupBox.Location = new System.Drawing.Point(12, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(212, 423);
            this.groupBox.TabIndex = 0;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "Modyfikuj";
            // 
            // halftoneComboBox
            // 
            this.halftoneComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.halftoneComboBox.FormattingEnabled = true;
            this.halftoneComboBox.Location = new System.Drawing.Point(103, 263);
            this.halftoneComboBox.Name = "halftoneComboBox";
            this.halftoneComboBox.Size = new System.Drawing.Size(103, 21);
            this.halftoneComboBox.TabIndex = 9;
            this.halftoneComboBox.SelectedValueChanged += new System.EventHandler(this.halftoneComboBox_SelectedValueChanged);
            this.halftoneComboBox.TextChanged += new System.EventHandler(this.halftoneComboBox_TextChanged);
            // 
            // halftoneCheckBox
            // 
            this.halftoneCheckBox.AutoSize = true;
            this.halftoneCheckBox.Location = new System.Drawing.Point(9, 266);
            this.halftoneCheckBox.Name = "halftoneCheckBox";
            this.halftoneCheckBox.Size = new System.Drawing.Size(95, 17);
            this.halftoneCheckBox.TabIndex = 8;
            this.halftoneCheckBox.Text = "Filtr półtonowy";
            this.halftoneCheckBox.UseVisualStyleBackColor = true;
            this.halftoneCheckBox.CheckedChanged += new System.EventHandler(this.halftoneCheckBox_CheckedChanged);
            // 
            // halftoneBoxSlider
            // 
            this.halftoneBoxSlider.BackColor = System.Drawing.Color.White;
            this.halftoneBoxSlider.LargeChange = 10;
            this.halftoneBoxSlider.Location = new System.Drawing.Point(9, 287);
            this.halftoneBoxSlider.Maximum = 255;
            this.halftoneBoxSlider.Minimum = 80;
            this.halftoneBoxSlider.Name = "halftoneBoxSlider";
            this.halftoneBoxSlider.Size = new System.Drawing.Size(197, 25);
            this.halftoneBoxSlider.SmallChange = 4;
            this.halftoneBoxSlider.TabIndex = 10;
            this.halftoneBoxSlider.TickStyle = System.Windows.Forms.TickStyle.None;
            this.halftoneBoxSlider.Value = 250;
            this.halftoneBoxSlider.ValueChanged += new System.EventHandler(this.halftoneBoxSlider_ValueChanged);
            // 
            // imgComplButton
            // 
            this.imgComplButton.Image = ((System.Drawing.Image)(resources.GetObject("imgComplButton.Image")));
            this.imgComplButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.imgComplButton.Location = new System.Drawing.Point(60, 390);
            this.imgComplButton.Name = "imgComplButton";
            this.imgComplButton.Size = new System.Drawing.Size(146, 23);
            this.imgComplButton.TabIndex = 11;
            this.imgComplButton.Text = "Zastosuj zmiany..";
            this.imgComplButton.UseVisualStyleBackColor = true;
            this.imgComplButton.Click += new System.EventHandler(this.imgComplButton_Click);
            // 
            // hPictureBox
            // 
            this.hPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.hPictureBox.Location = new System.Drawing.Point(9, 318);
            this.hPictureBox.Name = "hPictureBox";
            this.hPictureBox.Size = new System.Drawing.Size(197, 66);
            this.hPictureBox.TabIndex = 12;
            this.hPictureBox.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 217);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(138, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Rozciąganie histogramu <--:";
            // 
            // histVTBoxSlider
            // 
            this.histVTBoxSlider.BackColor = System.Drawing.Color.White;
            this.histVTBoxSlider.LargeChange = 10;
            this.histVTBoxSlider.Location = new System.Drawing.Point(9, 233);
            this.histVTBoxSlider.Maximum = 255;
            this.histVTBoxSlider.Name = "histVTBoxSlider";
            this.histVTBoxSlider.Size = new System.Drawing.Size(197, 25);
            this.histVTBoxSlider.SmallChange = 4;
            this.histVTBoxSlider.TabIndex = 7;
            this.histVTBoxSlider.TickStyle = System.Windows.Forms.TickStyle.None;
            this.histVTBoxSlider.Value = 255;
            this.histVTBoxSlider.ValueChanged += new System.EventHandler(this.histVTBoxSlider_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 168);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(138, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Rozciąganie histogramu -->:";
            // 
            // histVDBoxSlider
            // 
            this.histVDBoxSlider.BackColor = System.Drawing.Color.White;
            this.histVDBoxSlider.LargeChange = 10;
            this.histVDBoxSlider.Location = new System.Drawing.Point(9, 184);
            this.histVDBoxSlider.Maximum = 255;
            this.histVDBoxSlider.Name = "histVDBoxSlider";
            this.histVDBoxSlider.Size = new System.Drawing.Size(197, 25);
            this.histVDBoxSlider.SmallChange = 4;
            this.histVDBoxSlider.TabIndex = 5;
            this.histVDBoxSlider.TickStyle = System.Windows.Forms.TickStyle.None;
            this.histVDBoxSlider.ValueChanged += new System.EventHandler(this.histVDBoxSlider_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Jasność:";
            // 
            // brightnessBoxSlider
            // 
            this.brightnessBoxSlider.BackColor = System.Drawing.Color.White;
            this.brightnessBoxSlider.LargeChange = 10;
            this.brightnessBoxSlider.Location = new System.Drawing.Point(9, 37);
            this.brightnessBoxSlider.Minimum = -100;
            this.brightnessBoxSlider.Name = "brightnessBoxSlider";
            this.brightnessBoxSlider.Size = new System.Drawing.Size(197, 25);
            this.brightnessBoxSlider.SmallChange = 4;
            this.brightnessBoxSlider.TabIndex = 1;
            this.brightnessBoxSlider.TickStyle = System.Windows.Forms.TickStyle.None;
            this.brightnessBoxSlider.ValueChanged += new System.EventHandler(this.brightnessBoxSlider_ValueChanged);
            // 
            // levelLabel
            // 
            this.levelLabel.AutoSize = true;
            this.levelLabel.Location = new System.Drawing.Point(6, 70);
            this.levelLabel.Name = "levelLabel";
            this.levelLabel.Size = new System.Drawing.Size(49, 13);
            this.levelLabel.TabIndex = 2;
            this.levelLabel.Text = "Kontrast:";
            // 
            // contrastBoxSlider
            // 
            this.contrastBoxSlider.BackColor = System.Drawing.Color.White;
            this.contrastBoxSlider.LargeChange = 10;
            this.contrastBoxSlider.Location = new System.Drawing.Point(9, 86);
            this.contrastBoxSlider.Maximum = 200;
            this.contrastBoxSlider.Name = "contrastBoxSlider";
            this.contrastBoxSlider.Size = new System.Drawing.Size(197, 25);
            this.contrastBoxSlider.SmallChange = 4;
            this.contrastBoxSlider.TabIndex = 3;
            this.contrastBoxSlider.TickStyle = System.Windows.Forms.TickStyle.None;
            this.contrastBoxSlider.Value = 100;
            this.contrastBoxSlider.ValueChanged += new System.EventHandler(this.contrastBoxSlider_ValueChanged);
            // 
            // scalablePictureBox
            // 
            this.scalablePictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scalablePictureBox.Location = new System.Drawing.Point(230, 12);
            this.scalablePictureBox.MinimumSize = new System.Drawing.Size(390, 390);
            this.scalablePictureBox.Name = "scalablePictureBox";
            this.scalablePictureBox.Size = new System.Drawing.Size(444, 423);
            this.scalablePictureBox.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 119);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Progowy |-->:";
            // 
            // progBoxSlider
            // 
            this.progBoxSlider.BackColor = System.Drawing.Color.White;
            this.progBoxSlider.LargeChange = 10;
            this.progBoxSlider.Location = new System.Drawing.Point(9, 135);
            this.progBoxSlider.Maximum = 255;
            this.progBoxSlider.Name = "progBoxSlider";
            this.progBoxSlider.Size = new System.Drawing.Size(197, 25);
            this.progBoxSlider.SmallChange = 4;
            this.progBoxSlider.TabIndex = 14;
            this.progBoxSlider.TickStyle = System.Windows.Forms.TickStyle.None;
            this.progBoxSlider.ValueChanged += new System.EventHandler(this.progBoxSlider_ValueChanged);
            // 
            // ImgComplForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(686, 448);
            this.Controls.Add(this.scalablePictureBox);
            this.Controls.Add(this.groupBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(694, 482);
            this.Name = "ImgComplForm";
            this.Text = "Szybkie dopasowywanie obrazu..";
            this.Load += new System.EventHandler(this.ImgComplForm_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion



    }
}
