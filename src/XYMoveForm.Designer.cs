namespace QuasaRix
{
    partial class XYMoveForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button xBlockButton;
        private System.Windows.Forms.Label sBottomLabel;
        private System.Windows.Forms.Label sTopLabel;
        private System.Windows.Forms.Label sRightLabel;
        private System.Windows.Forms.Label sLeftLabel;
        private System.Windows.Forms.Label sLBottomLabel;
        private System.Windows.Forms.Label sRBottomLabel;
        private System.Windows.Forms.Label sRTopLabel;
        private System.Windows.Forms.Label sLTopLabel;
        private System.Windows.Forms.Button sRBottomButton;
        private System.Windows.Forms.Button sLBottomButton;
        private System.Windows.Forms.Button sRTopButton;
        private System.Windows.Forms.Button sLTopButton;
        private System.Windows.Forms.Button sTopButton;
        private System.Windows.Forms.Button sLeftButton;
        private System.Windows.Forms.Button sBottomButton;
        private System.Windows.Forms.Button sRightButton;
        private System.Windows.Forms.Label xBlockLabel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private TextBoxSlider vTextBoxSlider;
        private System.Windows.Forms.GroupBox groupBox2;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XYMoveForm));
            this.sBottomLabel = new System.Windows.Forms.Label();
            this.sTopLabel = new System.Windows.Forms.Label();
            this.sRightLabel = new System.Windows.Forms.Label();
            this.sLeftLabel = new System.Windows.Forms.Label();
            this.sLBottomLabel = new System.Windows.Forms.Label();
            this.sRBottomLabel = new System.Windows.Forms.Label();
            this.sRTopLabel = new System.Windows.Forms.Label();
            this.sLTopLabel = new System.Windows.Forms.Label();
            this.xBlockButton = new System.Windows.Forms.Button();
            this.sRBottomButton = new System.Windows.Forms.Button();
            this.sLBottomButton = new System.Windows.Forms.Button();
            this.sRTopButton = new System.Windows.Forms.Button();
            this.sLTopButton = new System.Windows.Forms.Button();
            this.sTopButton = new System.Windows.Forms.Button();
            this.sLeftButton = new System.Windows.Forms.Button();
            this.sBottomButton = new System.Windows.Forms.Button();
            this.sRightButton = new System.Windows.Forms.Button();
            this.xBlockLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.vTextBoxSlider = new TextBoxSlider();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // sBottomLabel
            // 
            this.sBottomLabel.AutoSize = true;
            this.sBottomLabel.Location = new System.Drawing.Point(113, 133);
            this.sBottomLabel.Name = "sBottomLabel";
            this.sBottomLabel.Size = new System.Drawing.Size(10, 13);
            this.sBottomLabel.TabIndex = 53;
            this.sBottomLabel.Text = ".";
            // 
            // sTopLabel
            // 
            this.sTopLabel.AutoSize = true;
            this.sTopLabel.Location = new System.Drawing.Point(113, 37);
            this.sTopLabel.Name = "sTopLabel";
            this.sTopLabel.Size = new System.Drawing.Size(10, 13);
            this.sTopLabel.TabIndex = 52;
            this.sTopLabel.Text = ".";
            // 
            // sRightLabel
            // 
            this.sRightLabel.AutoSize = true;
            this.sRightLabel.Location = new System.Drawing.Point(186, 86);
            this.sRightLabel.Name = "sRightLabel";
            this.sRightLabel.Size = new System.Drawing.Size(10, 13);
            this.sRightLabel.TabIndex = 51;
            this.sRightLabel.Text = ".";
            // 
            // sLeftLabel
            // 
            this.sLeftLabel.AutoSize = true;
            this.sLeftLabel.Location = new System.Drawing.Point(42, 86);
            this.sLeftLabel.Name = "sLeftLabel";
            this.sLeftLabel.Size = new System.Drawing.Size(10, 13);
            this.sLeftLabel.TabIndex = 50;
            this.sLeftLabel.Text = ".";
            // 
            // sLBottomLabel
            // 
            this.sLBottomLabel.AutoSize = true;
            this.sLBottomLabel.Location = new System.Drawing.Point(26, 124);
            this.sLBottomLabel.Name = "sLBottomLabel";
            this.sLBottomLabel.Size = new System.Drawing.Size(10, 13);
            this.sLBottomLabel.TabIndex = 49;
            this.sLBottomLabel.Text = ".";
            // 
            // sRBottomLabel
            // 
            this.sRBottomLabel.AutoSize = true;
            this.sRBottomLabel.Location = new System.Drawing.Point(203, 124);
            this.sRBottomLabel.Name = "sRBottomLabel";
            this.sRBottomLabel.Size = new System.Drawing.Size(10, 13);
            this.sRBottomLabel.TabIndex = 48;
            this.sRBottomLabel.Text = ".";
            // 
            // sRTopLabel
            // 
            this.sRTopLabel.AutoSize = true;
            this.sRTopLabel.Location = new System.Drawing.Point(203, 46);
            this.sRTopLabel.Name = "sRTopLabel";
            this.sRTopLabel.Size = new System.Drawing.Size(10, 13);
            this.sRTopLabel.TabIndex = 47;
            this.sRTopLabel.Text = ".";
            // 
            // sLTopLabel
            // 
            this.sLTopLabel.AutoSize = true;
            this.sLTopLabel.Location = new System.Drawing.Point(26, 46);
            this.sLTopLabel.Name = "sLTopLabel";
            this.sLTopLabel.Size = new System.Drawing.Size(10, 13);
            this.sLTopLabel.TabIndex = 46;
            this.sLTopLabel.Text = ".";
            // 
            // xBlockButton
            // 
            this.xBlockButton.Enabled = false;
            this.xBlockButton.Image = ((System.Drawing.Image)(resources.GetObject("xBlockButton.Image")));
            this.xBlockButton.Location = new System.Drawing.Point(85, 233);
            this.xBlockButton.Name = "xBlockButton";
            this.xBlockButton.Size = new System.Drawing.Size(44, 24);
            this.xBlockButton.TabIndex = 2;
            this.xBlockButton.UseVisualStyleBackColor = true;
            this.xBlockButton.Click += new System.EventHandler(this.xBlockButton_Click);
            // 
            // sRBottomButton
            // 
            this.sRBottomButton.Enabled = false;
            this.sRBottomButton.Image = ((System.Drawing.Image)(resources.GetObject("sRBottomButton.Image")));
            this.sRBottomButton.Location = new System.Drawing.Point(157, 120);
            this.sRBottomButton.Name = "sRBottomButton";
            this.sRBottomButton.Size = new System.Drawing.Size(44, 21);
            this.sRBottomButton.TabIndex = 7;
            this.sRBottomButton.UseVisualStyleBackColor = true;
            this.sRBottomButton.Click += new System.EventHandler(this.sRBottomButton_Click);
            // 
            // sLBottomButton
            // 
            this.sLBottomButton.Enabled = false;
            this.sLBottomButton.Image = ((System.Drawing.Image)(resources.GetObject("sLBottomButton.Image")));
            this.sLBottomButton.Location = new System.Drawing.Point(42, 120);
            this.sLBottomButton.Name = "sLBottomButton";
            this.sLBottomButton.Size = new System.Drawing.Size(44, 21);
            this.sLBottomButton.TabIndex = 5;
            this.sLBottomButton.UseVisualStyleBackColor = true;
            this.sLBottomButton.Click += new System.EventHandler(this.sLBottomButton_Click);
            // 
            // sRTopButton
            // 
            this.sRTopButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.sRTopButton.Enabled = false;
            this.sRTopButton.Image = ((System.Drawing.Image)(resources.GetObject("sRTopButton.Image")));
            this.sRTopButton.Location = new System.Drawing.Point(157, 42);
            this.sRTopButton.Name = "sRTopButton";
            this.sRTopButton.Size = new System.Drawing.Size(44, 21);
            this.sRTopButton.TabIndex = 2;
            this.sRTopButton.UseVisualStyleBackColor = true;
            this.sRTopButton.Click += new System.EventHandler(this.sRTopButton_Click);
            // 
            // sLTopButton
            // 
            this.sLTopButton.Enabled = false;
            this.sLTopButton.Image = ((System.Drawing.Image)(resources.GetObject("sLTopButton.Image")));
            this.sLTopButton.Location = new System.Drawing.Point(42, 42);
            this.sLTopButton.Name = "sLTopButton";
            this.sLTopButton.Size = new System.Drawing.Size(44, 21);
            this.sLTopButton.TabIndex = 0;
            this.sLTopButton.UseVisualStyleBackColor = true;
            this.sLTopButton.Click += new System.EventHandler(this.sLTopButton_Click);
            // 
            // sTopButton
            // 
            this.sTopButton.Enabled = false;
            this.sTopButton.Image = ((System.Drawing.Image)(resources.GetObject("sTopButton.Image")));
            this.sTopButton.Location = new System.Drawing.Point(98, 52);
            this.sTopButton.Name = "sTopButton";
            this.sTopButton.Size = new System.Drawing.Size(44, 21);
            this.sTopButton.TabIndex = 1;
            this.sTopButton.UseVisualStyleBackColor = true;
            this.sTopButton.Click += new System.EventHandler(this.sTopButton_Click);
            // 
            // sLeftButton
            // 
            this.sLeftButton.Enabled = false;
            this.sLeftButton.Image = ((System.Drawing.Image)(resources.GetObject("sLeftButton.Image")));
            this.sLeftButton.Location = new System.Drawing.Point(58, 82);
            this.sLeftButton.Name = "sLeftButton";
            this.sLeftButton.Size = new System.Drawing.Size(44, 21);
            this.sLeftButton.TabIndex = 3;
            this.sLeftButton.UseVisualStyleBackColor = true;
            this.sLeftButton.Click += new System.EventHandler(this.sLeftButton_Click);
            // 
            // sBottomButton
            // 
            this.sBottomButton.Enabled = false;
            this.sBottomButton.Image = ((System.Drawing.Image)(resources.GetObject("sBottomButton.Image")));
            this.sBottomButton.Location = new System.Drawing.Point(98, 111);
            this.sBottomButton.Name = "sBottomButton";
            this.sBottomButton.Size = new System.Drawing.Size(44, 21);
            this.sBottomButton.TabIndex = 6;
            this.sBottomButton.UseVisualStyleBackColor = true;
            this.sBottomButton.Click += new System.EventHandler(this.sBottomButton_Click);
            // 
            // sRightButton
            // 
            this.sRightButton.Enabled = false;
            this.sRightButton.Image = ((System.Drawing.Image)(resources.GetObject("sRightButton.Image")));
            this.sRightButton.Location = new System.Drawing.Point(140, 82);
            this.sRightButton.Name = "sRightButton";
            this.sRightButton.Size = new System.Drawing.Size(44, 21);
            this.sRightButton.TabIndex = 4;
            this.sRightButton.UseVisualStyleBackColor = true;
            this.sRightButton.Click += new System.EventHandler(this.sRightButton_Click);
            // 
            // xBlockLabel
            // 
            this.xBlockLabel.AutoSize = true;
            this.xBlockLabel.Location = new System.Drawing.Point(130, 239);
            this.xBlockLabel.Name = "xBlockLabel";
            this.xBlockLabel.Size = new System.Drawing.Size(10, 13);
            this.xBlockLabel.TabIndex = 55;
            this.xBlockLabel.Text = ".";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(241, 234);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "Zamknij";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 238);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 57;
            this.label1.Text = "Blokada osi X:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.sRTopButton);
            this.groupBox1.Controls.Add(this.sRightButton);
            this.groupBox1.Controls.Add(this.sBottomButton);
            this.groupBox1.Controls.Add(this.sLeftButton);
            this.groupBox1.Controls.Add(this.sTopButton);
            this.groupBox1.Controls.Add(this.sBottomLabel);
            this.groupBox1.Controls.Add(this.sLTopButton);
            this.groupBox1.Controls.Add(this.sTopLabel);
            this.groupBox1.Controls.Add(this.sLBottomButton);
            this.groupBox1.Controls.Add(this.sRightLabel);
            this.groupBox1.Controls.Add(this.sRBottomButton);
            this.groupBox1.Controls.Add(this.sLeftLabel);
            this.groupBox1.Controls.Add(this.sLTopLabel);
            this.groupBox1.Controls.Add(this.sLBottomLabel);
            this.groupBox1.Controls.Add(this.sRTopLabel);
            this.groupBox1.Controls.Add(this.sRBottomLabel);
            this.groupBox1.Location = new System.Drawing.Point(77, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(239, 157);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dokładne pozycjonowanie głowicy kującej. Można użyć strzałek z klawiatury";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(7, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 59;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.vTextBoxSlider);
            this.groupBox2.Location = new System.Drawing.Point(7, 172);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(309, 55);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Prędkość pozycjonowania w mikrokrokach/s";
            // 
            // vTextBoxSlider
            // 
            this.vTextBoxSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxSlider.BackColor = System.Drawing.Color.Transparent;
            this.vTextBoxSlider.Enabled = false;
            this.vTextBoxSlider.Location = new System.Drawing.Point(6, 19);
            this.vTextBoxSlider.Maximum = 400;
            this.vTextBoxSlider.Minimum = 1;
            this.vTextBoxSlider.Name = "vTextBoxSlider";
            this.vTextBoxSlider.Size = new System.Drawing.Size(297, 25);
            this.vTextBoxSlider.TabIndex = 0;
            this.vTextBoxSlider.TickStyle = System.Windows.Forms.TickStyle.None;
            this.vTextBoxSlider.Value = 1;
            this.vTextBoxSlider.ValueChanged += new System.EventHandler(this.vTextBoxSlider_ValueChanged);
            // 
            // XYMoveForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 266);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.xBlockLabel);
            this.Controls.Add(this.xBlockButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XYMoveForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ręczne ustawienie głowicy";
            this.Load += new System.EventHandler(this.XYMoveForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.XYMoveForm_FormClosed);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.XYMoveForm_KeyUp);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
