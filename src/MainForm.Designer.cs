using QAlbum;

namespace QuasaRix
{
    partial class MainForm
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.prepareTabPage = new System.Windows.Forms.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.editorButton = new System.Windows.Forms.Button();
            this.returnButton = new System.Windows.Forms.Button();
            this.previousImageButton = new System.Windows.Forms.Button();
            this.photoCenterPanel = new System.Windows.Forms.Panel();
            this.scalablePictureBox = new QAlbum.ScalablePictureBox();
            this.photoBottomPanel = new System.Windows.Forms.Panel();
            this.imgComplButton = new System.Windows.Forms.Button();
            this.buttonCalc = new System.Windows.Forms.Button();
            this.saveFilterButton = new System.Windows.Forms.Button();
            this.filtersListBox = new System.Windows.Forms.ListBox();
            this.imgInfoLabel = new System.Windows.Forms.Label();
            this.photoLeftPanel = new System.Windows.Forms.Panel();
            this.textBoxSlider = new TextBoxSlider();
            this.hPictureBox = new System.Windows.Forms.PictureBox();
            this.aChangeSizeButton = new System.Windows.Forms.Button();
            this.effectTreeView = new System.Windows.Forms.TreeView();
            this.treeContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showUserFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeUserFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.levelLabel = new System.Windows.Forms.Label();
            this.effectLabel = new System.Windows.Forms.Label();
            this.executeButton = new System.Windows.Forms.Button();
            this.executeTabPage = new System.Windows.Forms.TabPage();
            this.aRunPanel = new System.Windows.Forms.Panel();
            this.aScalablePictureBox = new QAlbum.ScalablePictureBox();
            this.processTabControl = new System.Windows.Forms.TabControl();
            this.manualTabPage = new System.Windows.Forms.TabPage();
            this.startPanel = new System.Windows.Forms.Panel();
            this.sGroupBox = new System.Windows.Forms.GroupBox();
            this.yBlockLabel = new System.Windows.Forms.Label();
            this.yUnblockButton = new System.Windows.Forms.Button();
            this.xBlockLabel = new System.Windows.Forms.Label();
            this.xyButton = new System.Windows.Forms.Button();
            this.bottomPBox = new System.Windows.Forms.PictureBox();
            this.topPBox = new System.Windows.Forms.PictureBox();
            this.rightPBox = new System.Windows.Forms.PictureBox();
            this.leftPBox = new System.Windows.Forms.PictureBox();
            this.sBottomLabel = new System.Windows.Forms.Label();
            this.sTopLabel = new System.Windows.Forms.Label();
            this.sRightLabel = new System.Windows.Forms.Label();
            this.sLeftLabel = new System.Windows.Forms.Label();
            this.sLBottomLabel = new System.Windows.Forms.Label();
            this.sRBottomLabel = new System.Windows.Forms.Label();
            this.sRTopLabel = new System.Windows.Forms.Label();
            this.sLTopLabel = new System.Windows.Forms.Label();
            this.mPauseCheckBox = new System.Windows.Forms.CheckBox();
            this.mPauseButton = new System.Windows.Forms.Button();
            this.mRefreshButton = new System.Windows.Forms.Button();
            this.mWorkCheckBox = new System.Windows.Forms.CheckBox();
            this.mYTopCheckBox = new System.Windows.Forms.CheckBox();
            this.mYBottomCheckBox = new System.Windows.Forms.CheckBox();
            this.mXRightCheckBox = new System.Windows.Forms.CheckBox();
            this.mXLeftCheckBox = new System.Windows.Forms.CheckBox();
            this.zToButton = new System.Windows.Forms.Button();
            this.zFromButton = new System.Windows.Forms.Button();
            this.sRBottomButton = new System.Windows.Forms.Button();
            this.sLBottomButton = new System.Windows.Forms.Button();
            this.sRTopButton = new System.Windows.Forms.Button();
            this.sLTopButton = new System.Windows.Forms.Button();
            this.sTopButton = new System.Windows.Forms.Button();
            this.sLeftButton = new System.Windows.Forms.Button();
            this.sBottomButton = new System.Windows.Forms.Button();
            this.sRightButton = new System.Windows.Forms.Button();
            this.aGroupBox = new System.Windows.Forms.GroupBox();
            this.cfgMgrButton = new System.Windows.Forms.Button();
            this.aMethodCheckBox = new System.Windows.Forms.CheckBox();
            this.aPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.setPhotoButton = new System.Windows.Forms.Button();
            this.aStartButton = new System.Windows.Forms.Button();
            this.exeTabPage = new System.Windows.Forms.TabPage();
            this.exePanel = new System.Windows.Forms.Panel();
            this.revertCheckBox = new System.Windows.Forms.CheckBox();
            this.startYTextBox = new System.Windows.Forms.TextBox();
            this.startXTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.resumeButton = new System.Windows.Forms.Button();
            this.aLabel3 = new System.Windows.Forms.Label();
            this.aLabel2 = new System.Windows.Forms.Label();
            this.sLabelMM = new System.Windows.Forms.Label();
            this.sLabelPX = new System.Windows.Forms.Label();
            this.closeExeButton = new System.Windows.Forms.Button();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.sLabel = new System.Windows.Forms.Label();
            this.resetProcessButton = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.mmYTopCheckBox = new System.Windows.Forms.CheckBox();
            this.mmYBottomCheckBox = new System.Windows.Forms.CheckBox();
            this.mmXRightCheckBox = new System.Windows.Forms.CheckBox();
            this.mmXLeftCheckBox = new System.Windows.Forms.CheckBox();
            this.mmWorkCheckBox = new System.Windows.Forms.CheckBox();
            this.mmPauseCheckBox = new System.Windows.Forms.CheckBox();
            this.aPauseButton = new System.Windows.Forms.Button();
            this.machineListBox = new System.Windows.Forms.ListBox();
            this.aaStartButton = new System.Windows.Forms.Button();
            this.aLabel1 = new System.Windows.Forms.Label();
            this.aStopButton = new System.Windows.Forms.Button();
            this.aPhotoLabel = new System.Windows.Forms.Label();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.plcStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadPhotoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setEmptyImgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.edytujToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previousMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.maszynaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cfgMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getAfterOffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licenseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.simulationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dokumentacjaPlikiPomocyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.fImageList = new System.Windows.Forms.ImageList(this.components);
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.infoTimer = new System.Windows.Forms.Timer(this.components);
            this.xBlockButton = new System.Windows.Forms.Button();
            this.mainTabControl.SuspendLayout();
            this.prepareTabPage.SuspendLayout();
            this.photoCenterPanel.SuspendLayout();
            this.photoBottomPanel.SuspendLayout();
            this.photoLeftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hPictureBox)).BeginInit();
            this.treeContextMenuStrip.SuspendLayout();
            this.executeTabPage.SuspendLayout();
            this.aRunPanel.SuspendLayout();
            this.processTabControl.SuspendLayout();
            this.manualTabPage.SuspendLayout();
            this.startPanel.SuspendLayout();
            this.sGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightPBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftPBox)).BeginInit();
            this.aGroupBox.SuspendLayout();
            this.exeTabPage.SuspendLayout();
            this.exePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTabControl
            // 
            this.mainTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainTabControl.Controls.Add(this.prepareTabPage);
            this.mainTabControl.Controls.Add(this.executeTabPage);
            this.mainTabControl.Location = new System.Drawing.Point(0, 24);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(792, 520);
            this.mainTabControl.TabIndex = 1;
            // 
            // prepareTabPage
            // 
            this.prepareTabPage.Controls.Add(this.button1);
            this.prepareTabPage.Controls.Add(this.editorButton);
            this.prepareTabPage.Controls.Add(this.returnButton);
            this.prepareTabPage.Controls.Add(this.previousImageButton);
            this.prepareTabPage.Controls.Add(this.photoCenterPanel);
            this.prepareTabPage.Controls.Add(this.photoBottomPanel);
            this.prepareTabPage.Controls.Add(this.photoLeftPanel);
            this.prepareTabPage.Location = new System.Drawing.Point(4, 22);
            this.prepareTabPage.Name = "prepareTabPage";
            this.prepareTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.prepareTabPage.Size = new System.Drawing.Size(784, 494);
            this.prepareTabPage.TabIndex = 0;
            this.prepareTabPage.Text = "Przygotuj obraz";
            this.prepareTabPage.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.button1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(290, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(125, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "Edytor zewnętrzny";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // editorButton
            // 
            this.editorButton.Enabled = false;
            this.editorButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.editorButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.editorButton.Image = ((System.Drawing.Image)(resources.GetObject("editorButton.Image")));
            this.editorButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.editorButton.Location = new System.Drawing.Point(214, 3);
            this.editorButton.Name = "editorButton";
            this.editorButton.Size = new System.Drawing.Size(70, 23);
            this.editorButton.TabIndex = 0;
            this.editorButton.Text = "Edytor";
            this.editorButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.editorButton.UseVisualStyleBackColor = true;
            this.editorButton.Click += new System.EventHandler(this.editorButton_Click);
            // 
            // returnButton
            // 
            this.returnButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.returnButton.Enabled = false;
            this.returnButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.returnButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.returnButton.Image = ((System.Drawing.Image)(resources.GetObject("returnButton.Image")));
            this.returnButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.returnButton.Location = new System.Drawing.Point(615, 3);
            this.returnButton.Name = "returnButton";
            this.returnButton.Size = new System.Drawing.Size(160, 23);
            this.returnButton.TabIndex = 2;
            this.returnButton.Text = "Wycofaj wszystkie zmiany";
            this.returnButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.returnButton.UseVisualStyleBackColor = true;
            this.returnButton.Click += new System.EventHandler(this.returnButton_Click);
            // 
            // previousImageButton
            // 
            this.previousImageButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.previousImageButton.Enabled = false;
            this.previousImageButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.previousImageButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.previousImageButton.Image = ((System.Drawing.Image)(resources.GetObject("previousImageButton.Image")));
            this.previousImageButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.previousImageButton.Location = new System.Drawing.Point(497, 3);
            this.previousImageButton.Name = "previousImageButton";
            this.previousImageButton.Size = new System.Drawing.Size(112, 23);
            this.previousImageButton.TabIndex = 1;
            this.previousImageButton.Text = "Cofnij ostatni filtr";
            this.previousImageButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.previousImageButton.UseVisualStyleBackColor = true;
            this.previousImageButton.Click += new System.EventHandler(this.previewImageButton_Click);
            // 
            // photoCenterPanel
            // 
            this.photoCenterPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.photoCenterPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.photoCenterPanel.Controls.Add(this.scalablePictureBox);
            this.photoCenterPanel.Location = new System.Drawing.Point(214, 26);
            this.photoCenterPanel.Name = "photoCenterPanel";
            this.photoCenterPanel.Size = new System.Drawing.Size(562, 414);
            this.photoCenterPanel.TabIndex = 3;
            // 
            // scalablePictureBox
            // 
            this.scalablePictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scalablePictureBox.Location = new System.Drawing.Point(0, 0);
            this.scalablePictureBox.Name = "scalablePictureBox";
            this.scalablePictureBox.Size = new System.Drawing.Size(560, 412);
            this.scalablePictureBox.TabIndex = 0;
            // 
            // photoBottomPanel
            // 
            this.photoBottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.photoBottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.photoBottomPanel.Controls.Add(this.imgComplButton);
            this.photoBottomPanel.Controls.Add(this.buttonCalc);
            this.photoBottomPanel.Controls.Add(this.saveFilterButton);
            this.photoBottomPanel.Controls.Add(this.filtersListBox);
            this.photoBottomPanel.Controls.Add(this.imgInfoLabel);
            this.photoBottomPanel.Location = new System.Drawing.Point(214, 446);
            this.photoBottomPanel.Name = "photoBottomPanel";
            this.photoBottomPanel.Size = new System.Drawing.Size(562, 45);
            this.photoBottomPanel.TabIndex = 2;
            // 
            // imgComplButton
            // 
            this.imgComplButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.imgComplButton.Enabled = false;
            this.imgComplButton.Image = ((System.Drawing.Image)(resources.GetObject("imgComplButton.Image")));
            this.imgComplButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.imgComplButton.Location = new System.Drawing.Point(110, 18);
            this.imgComplButton.Name = "imgComplButton";
            this.imgComplButton.Size = new System.Drawing.Size(114, 23);
            this.imgComplButton.TabIndex = 5;
            this.imgComplButton.Text = "Dopasuj obraz";
            this.imgComplButton.UseVisualStyleBackColor = true;
            this.imgComplButton.Click += new System.EventHandler(this.imgComplButton_Click);
            // 
            // buttonCalc
            // 
            this.buttonCalc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCalc.Image = ((System.Drawing.Image)(resources.GetObject("buttonCalc.Image")));
            this.buttonCalc.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCalc.Location = new System.Drawing.Point(6, 18);
            this.buttonCalc.Name = "buttonCalc";
            this.buttonCalc.Size = new System.Drawing.Size(98, 23);
            this.buttonCalc.TabIndex = 4;
            this.buttonCalc.Text = "Kalkulator";
            this.buttonCalc.UseVisualStyleBackColor = true;
            this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
            // 
            // saveFilterButton
            // 
            this.saveFilterButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveFilterButton.Enabled = false;
            this.saveFilterButton.Location = new System.Drawing.Point(230, 18);
            this.saveFilterButton.Name = "saveFilterButton";
            this.saveFilterButton.Size = new System.Drawing.Size(124, 23);
            this.saveFilterButton.TabIndex = 0;
            this.saveFilterButton.Text = "Zapisz filtr użytkownika";
            this.saveFilterButton.UseVisualStyleBackColor = true;
            this.saveFilterButton.Click += new System.EventHandler(this.saveFilterButton_Click);
            // 
            // filtersListBox
            // 
            this.filtersListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filtersListBox.FormattingEnabled = true;
            this.filtersListBox.Location = new System.Drawing.Point(360, 0);
            this.filtersListBox.Name = "filtersListBox";
            this.filtersListBox.Size = new System.Drawing.Size(200, 43);
            this.filtersListBox.TabIndex = 0;
            // 
            // imgInfoLabel
            // 
            this.imgInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imgInfoLabel.AutoEllipsis = true;
            this.imgInfoLabel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.imgInfoLabel.Location = new System.Drawing.Point(3, 3);
            this.imgInfoLabel.Name = "imgInfoLabel";
            this.imgInfoLabel.Size = new System.Drawing.Size(351, 13);
            this.imgInfoLabel.TabIndex = 2;
            this.imgInfoLabel.Text = "...";
            // 
            // photoLeftPanel
            // 
            this.photoLeftPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.photoLeftPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.photoLeftPanel.Controls.Add(this.textBoxSlider);
            this.photoLeftPanel.Controls.Add(this.hPictureBox);
            this.photoLeftPanel.Controls.Add(this.aChangeSizeButton);
            this.photoLeftPanel.Controls.Add(this.effectTreeView);
            this.photoLeftPanel.Controls.Add(this.levelLabel);
            this.photoLeftPanel.Controls.Add(this.effectLabel);
            this.photoLeftPanel.Controls.Add(this.executeButton);
            this.photoLeftPanel.Location = new System.Drawing.Point(3, 6);
            this.photoLeftPanel.Name = "photoLeftPanel";
            this.photoLeftPanel.Size = new System.Drawing.Size(205, 485);
            this.photoLeftPanel.TabIndex = 1;
            // 
            // textBoxSlider
            // 
            this.textBoxSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSlider.BackColor = System.Drawing.Color.White;
            this.textBoxSlider.Enabled = false;
            this.textBoxSlider.Location = new System.Drawing.Point(5, 354);
            this.textBoxSlider.Name = "textBoxSlider";
            this.textBoxSlider.Size = new System.Drawing.Size(191, 25);
            this.textBoxSlider.TabIndex = 1;
            this.textBoxSlider.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // hPictureBox
            // 
            this.hPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.hPictureBox.Location = new System.Drawing.Point(5, 385);
            this.hPictureBox.Name = "hPictureBox";
            this.hPictureBox.Size = new System.Drawing.Size(191, 66);
            this.hPictureBox.TabIndex = 8;
            this.hPictureBox.TabStop = false;
            // 
            // aChangeSizeButton
            // 
            this.aChangeSizeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.aChangeSizeButton.Enabled = false;
            this.aChangeSizeButton.Location = new System.Drawing.Point(5, 457);
            this.aChangeSizeButton.Name = "aChangeSizeButton";
            this.aChangeSizeButton.Size = new System.Drawing.Size(93, 23);
            this.aChangeSizeButton.TabIndex = 2;
            this.aChangeSizeButton.Text = "Zmień wymiary..";
            this.aChangeSizeButton.UseVisualStyleBackColor = true;
            this.aChangeSizeButton.Click += new System.EventHandler(this.aChangeSizeButton_Click);
            // 
            // effectTreeView
            // 
            this.effectTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.effectTreeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.effectTreeView.ContextMenuStrip = this.treeContextMenuStrip;
            this.effectTreeView.ForeColor = System.Drawing.SystemColors.WindowText;
            this.effectTreeView.FullRowSelect = true;
            this.effectTreeView.HideSelection = false;
            this.effectTreeView.HotTracking = true;
            this.effectTreeView.Location = new System.Drawing.Point(5, 19);
            this.effectTreeView.Name = "effectTreeView";
            this.effectTreeView.ShowNodeToolTips = true;
            this.effectTreeView.Size = new System.Drawing.Size(191, 315);
            this.effectTreeView.TabIndex = 0;
            this.effectTreeView.DoubleClick += new System.EventHandler(this.effectTreeView_DoubleClick);
            this.effectTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.effectTreeView_AfterSelect);
            this.effectTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.effectTreeView_NodeMouseClick);
            // 
            // treeContextMenuStrip
            // 
            this.treeContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showUserFilterToolStripMenuItem,
            this.removeUserFilterMenuItem});
            this.treeContextMenuStrip.Name = "treeContextMenuStrip";
            this.treeContextMenuStrip.Size = new System.Drawing.Size(195, 48);
            // 
            // showUserFilterToolStripMenuItem
            // 
            this.showUserFilterToolStripMenuItem.Name = "showUserFilterToolStripMenuItem";
            this.showUserFilterToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.showUserFilterToolStripMenuItem.Text = "Pokaż filtr użytkownika";
            this.showUserFilterToolStripMenuItem.Click += new System.EventHandler(this.showUserFilterToolStripMenuItem_Click);
            // 
            // removeUserFilterMenuItem
            // 
            this.removeUserFilterMenuItem.Name = "removeUserFilterMenuItem";
            this.removeUserFilterMenuItem.Size = new System.Drawing.Size(194, 22);
            this.removeUserFilterMenuItem.Text = "Usuń filtr użytkownika";
            this.removeUserFilterMenuItem.Click += new System.EventHandler(this.removeUserFilterMenuItem_Click);
            // 
            // levelLabel
            // 
            this.levelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.levelLabel.AutoSize = true;
            this.levelLabel.Location = new System.Drawing.Point(4, 337);
            this.levelLabel.Name = "levelLabel";
            this.levelLabel.Size = new System.Drawing.Size(72, 13);
            this.levelLabel.TabIndex = 4;
            this.levelLabel.Text = "Wartość filtru:";
            // 
            // effectLabel
            // 
            this.effectLabel.AutoSize = true;
            this.effectLabel.Location = new System.Drawing.Point(4, 3);
            this.effectLabel.Name = "effectLabel";
            this.effectLabel.Size = new System.Drawing.Size(120, 13);
            this.effectLabel.TabIndex = 3;
            this.effectLabel.Text = "Lista dostępnych filtrów:";
            // 
            // executeButton
            // 
            this.executeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.executeButton.Enabled = false;
            this.executeButton.Location = new System.Drawing.Point(135, 457);
            this.executeButton.Name = "executeButton";
            this.executeButton.Size = new System.Drawing.Size(61, 23);
            this.executeButton.TabIndex = 3;
            this.executeButton.Text = "Filtruj..";
            this.executeButton.UseVisualStyleBackColor = true;
            this.executeButton.Click += new System.EventHandler(this.executeButton_Click);
            // 
            // executeTabPage
            // 
            this.executeTabPage.Controls.Add(this.aRunPanel);
            this.executeTabPage.Location = new System.Drawing.Point(4, 22);
            this.executeTabPage.Name = "executeTabPage";
            this.executeTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.executeTabPage.Size = new System.Drawing.Size(784, 494);
            this.executeTabPage.TabIndex = 1;
            this.executeTabPage.Text = "Wykonaj obraz";
            this.executeTabPage.UseVisualStyleBackColor = true;
            // 
            // aRunPanel
            // 
            this.aRunPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aRunPanel.Controls.Add(this.aScalablePictureBox);
            this.aRunPanel.Controls.Add(this.processTabControl);
            this.aRunPanel.Controls.Add(this.aPhotoLabel);
            this.aRunPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aRunPanel.Location = new System.Drawing.Point(3, 3);
            this.aRunPanel.Name = "aRunPanel";
            this.aRunPanel.Size = new System.Drawing.Size(778, 488);
            this.aRunPanel.TabIndex = 7;
            // 
            // aScalablePictureBox
            // 
            this.aScalablePictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aScalablePictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aScalablePictureBox.Location = new System.Drawing.Point(295, 26);
            this.aScalablePictureBox.Name = "aScalablePictureBox";
            this.aScalablePictureBox.Size = new System.Drawing.Size(477, 456);
            this.aScalablePictureBox.TabIndex = 0;
            // 
            // processTabControl
            // 
            this.processTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.processTabControl.Controls.Add(this.manualTabPage);
            this.processTabControl.Controls.Add(this.exeTabPage);
            this.processTabControl.Location = new System.Drawing.Point(4, 5);
            this.processTabControl.Name = "processTabControl";
            this.processTabControl.SelectedIndex = 0;
            this.processTabControl.Size = new System.Drawing.Size(289, 478);
            this.processTabControl.TabIndex = 0;
            // 
            // manualTabPage
            // 
            this.manualTabPage.Controls.Add(this.startPanel);
            this.manualTabPage.Location = new System.Drawing.Point(4, 22);
            this.manualTabPage.Name = "manualTabPage";
            this.manualTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.manualTabPage.Size = new System.Drawing.Size(281, 452);
            this.manualTabPage.TabIndex = 0;
            this.manualTabPage.Text = "Ustawienie";
            this.manualTabPage.UseVisualStyleBackColor = true;
            // 
            // startPanel
            // 
            this.startPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.startPanel.Controls.Add(this.sGroupBox);
            this.startPanel.Controls.Add(this.aGroupBox);
            this.startPanel.Location = new System.Drawing.Point(-2, 0);
            this.startPanel.Name = "startPanel";
            this.startPanel.Size = new System.Drawing.Size(285, 452);
            this.startPanel.TabIndex = 0;
            // 
            // sGroupBox
            // 
            this.sGroupBox.Controls.Add(this.xBlockButton);
            this.sGroupBox.Controls.Add(this.yBlockLabel);
            this.sGroupBox.Controls.Add(this.yUnblockButton);
            this.sGroupBox.Controls.Add(this.xBlockLabel);
            this.sGroupBox.Controls.Add(this.xyButton);
            this.sGroupBox.Controls.Add(this.bottomPBox);
            this.sGroupBox.Controls.Add(this.topPBox);
            this.sGroupBox.Controls.Add(this.rightPBox);
            this.sGroupBox.Controls.Add(this.leftPBox);
            this.sGroupBox.Controls.Add(this.sBottomLabel);
            this.sGroupBox.Controls.Add(this.sTopLabel);
            this.sGroupBox.Controls.Add(this.sRightLabel);
            this.sGroupBox.Controls.Add(this.sLeftLabel);
            this.sGroupBox.Controls.Add(this.sLBottomLabel);
            this.sGroupBox.Controls.Add(this.sRBottomLabel);
            this.sGroupBox.Controls.Add(this.sRTopLabel);
            this.sGroupBox.Controls.Add(this.sLTopLabel);
            this.sGroupBox.Controls.Add(this.mPauseCheckBox);
            this.sGroupBox.Controls.Add(this.mPauseButton);
            this.sGroupBox.Controls.Add(this.mRefreshButton);
            this.sGroupBox.Controls.Add(this.mWorkCheckBox);
            this.sGroupBox.Controls.Add(this.mYTopCheckBox);
            this.sGroupBox.Controls.Add(this.mYBottomCheckBox);
            this.sGroupBox.Controls.Add(this.mXRightCheckBox);
            this.sGroupBox.Controls.Add(this.mXLeftCheckBox);
            this.sGroupBox.Controls.Add(this.zToButton);
            this.sGroupBox.Controls.Add(this.zFromButton);
            this.sGroupBox.Controls.Add(this.sRBottomButton);
            this.sGroupBox.Controls.Add(this.sLBottomButton);
            this.sGroupBox.Controls.Add(this.sRTopButton);
            this.sGroupBox.Controls.Add(this.sLTopButton);
            this.sGroupBox.Controls.Add(this.sTopButton);
            this.sGroupBox.Controls.Add(this.sLeftButton);
            this.sGroupBox.Controls.Add(this.sBottomButton);
            this.sGroupBox.Controls.Add(this.sRightButton);
            this.sGroupBox.Location = new System.Drawing.Point(4, 3);
            this.sGroupBox.Name = "sGroupBox";
            this.sGroupBox.Size = new System.Drawing.Size(276, 201);
            this.sGroupBox.TabIndex = 0;
            this.sGroupBox.TabStop = false;
            this.sGroupBox.Text = "Ustawienie początkowego punktu kucia:";
            // 
            // yBlockLabel
            // 
            this.yBlockLabel.AutoSize = true;
            this.yBlockLabel.Location = new System.Drawing.Point(208, 177);
            this.yBlockLabel.Name = "yBlockLabel";
            this.yBlockLabel.Size = new System.Drawing.Size(10, 13);
            this.yBlockLabel.TabIndex = 40;
            this.yBlockLabel.Text = ".";
            // 
            // yUnblockButton
            // 
            this.yUnblockButton.Enabled = false;
            this.yUnblockButton.Image = ((System.Drawing.Image)(resources.GetObject("yUnblockButton.Image")));
            this.yUnblockButton.Location = new System.Drawing.Point(224, 171);
            this.yUnblockButton.Name = "yUnblockButton";
            this.yUnblockButton.Size = new System.Drawing.Size(44, 24);
            this.yUnblockButton.TabIndex = 39;
            this.yUnblockButton.UseVisualStyleBackColor = true;
            this.yUnblockButton.Click += new System.EventHandler(this.yUnblockButton_Click);
            // 
            // xBlockLabel
            // 
            this.xBlockLabel.AutoSize = true;
            this.xBlockLabel.Location = new System.Drawing.Point(208, 148);
            this.xBlockLabel.Name = "xBlockLabel";
            this.xBlockLabel.Size = new System.Drawing.Size(10, 13);
            this.xBlockLabel.TabIndex = 38;
            this.xBlockLabel.Text = ".";
            // 
            // xyButton
            // 
            this.xyButton.Enabled = false;
            this.xyButton.Image = ((System.Drawing.Image)(resources.GetObject("xyButton.Image")));
            this.xyButton.Location = new System.Drawing.Point(224, 106);
            this.xyButton.Name = "xyButton";
            this.xyButton.Size = new System.Drawing.Size(44, 24);
            this.xyButton.TabIndex = 10;
            this.xyButton.UseVisualStyleBackColor = true;
            this.xyButton.Click += new System.EventHandler(this.xyButton_Click);
            // 
            // bottomPBox
            // 
            this.bottomPBox.Image = ((System.Drawing.Image)(resources.GetObject("bottomPBox.Image")));
            this.bottomPBox.InitialImage = null;
            this.bottomPBox.Location = new System.Drawing.Point(154, 180);
            this.bottomPBox.Name = "bottomPBox";
            this.bottomPBox.Size = new System.Drawing.Size(12, 12);
            this.bottomPBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.bottomPBox.TabIndex = 36;
            this.bottomPBox.TabStop = false;
            // 
            // topPBox
            // 
            this.topPBox.Image = ((System.Drawing.Image)(resources.GetObject("topPBox.Image")));
            this.topPBox.InitialImage = null;
            this.topPBox.Location = new System.Drawing.Point(110, 180);
            this.topPBox.Name = "topPBox";
            this.topPBox.Size = new System.Drawing.Size(12, 12);
            this.topPBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.topPBox.TabIndex = 35;
            this.topPBox.TabStop = false;
            // 
            // rightPBox
            // 
            this.rightPBox.Image = ((System.Drawing.Image)(resources.GetObject("rightPBox.Image")));
            this.rightPBox.InitialImage = null;
            this.rightPBox.Location = new System.Drawing.Point(66, 180);
            this.rightPBox.Name = "rightPBox";
            this.rightPBox.Size = new System.Drawing.Size(12, 12);
            this.rightPBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.rightPBox.TabIndex = 34;
            this.rightPBox.TabStop = false;
            // 
            // leftPBox
            // 
            this.leftPBox.Image = ((System.Drawing.Image)(resources.GetObject("leftPBox.Image")));
            this.leftPBox.InitialImage = null;
            this.leftPBox.Location = new System.Drawing.Point(22, 180);
            this.leftPBox.Name = "leftPBox";
            this.leftPBox.Size = new System.Drawing.Size(12, 12);
            this.leftPBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.leftPBox.TabIndex = 33;
            this.leftPBox.TabStop = false;
            // 
            // sBottomLabel
            // 
            this.sBottomLabel.AutoSize = true;
            this.sBottomLabel.Location = new System.Drawing.Point(105, 131);
            this.sBottomLabel.Name = "sBottomLabel";
            this.sBottomLabel.Size = new System.Drawing.Size(10, 13);
            this.sBottomLabel.TabIndex = 32;
            this.sBottomLabel.Text = ".";
            // 
            // sTopLabel
            // 
            this.sTopLabel.AutoSize = true;
            this.sTopLabel.Location = new System.Drawing.Point(105, 35);
            this.sTopLabel.Name = "sTopLabel";
            this.sTopLabel.Size = new System.Drawing.Size(10, 13);
            this.sTopLabel.TabIndex = 31;
            this.sTopLabel.Text = ".";
            // 
            // sRightLabel
            // 
            this.sRightLabel.AutoSize = true;
            this.sRightLabel.Location = new System.Drawing.Point(178, 84);
            this.sRightLabel.Name = "sRightLabel";
            this.sRightLabel.Size = new System.Drawing.Size(10, 13);
            this.sRightLabel.TabIndex = 30;
            this.sRightLabel.Text = ".";
            // 
            // sLeftLabel
            // 
            this.sLeftLabel.AutoSize = true;
            this.sLeftLabel.Location = new System.Drawing.Point(34, 84);
            this.sLeftLabel.Name = "sLeftLabel";
            this.sLeftLabel.Size = new System.Drawing.Size(10, 13);
            this.sLeftLabel.TabIndex = 29;
            this.sLeftLabel.Text = ".";
            // 
            // sLBottomLabel
            // 
            this.sLBottomLabel.AutoSize = true;
            this.sLBottomLabel.Location = new System.Drawing.Point(18, 122);
            this.sLBottomLabel.Name = "sLBottomLabel";
            this.sLBottomLabel.Size = new System.Drawing.Size(10, 13);
            this.sLBottomLabel.TabIndex = 28;
            this.sLBottomLabel.Text = ".";
            // 
            // sRBottomLabel
            // 
            this.sRBottomLabel.AutoSize = true;
            this.sRBottomLabel.Location = new System.Drawing.Point(195, 122);
            this.sRBottomLabel.Name = "sRBottomLabel";
            this.sRBottomLabel.Size = new System.Drawing.Size(10, 13);
            this.sRBottomLabel.TabIndex = 27;
            this.sRBottomLabel.Text = ".";
            // 
            // sRTopLabel
            // 
            this.sRTopLabel.AutoSize = true;
            this.sRTopLabel.Location = new System.Drawing.Point(195, 44);
            this.sRTopLabel.Name = "sRTopLabel";
            this.sRTopLabel.Size = new System.Drawing.Size(10, 13);
            this.sRTopLabel.TabIndex = 26;
            this.sRTopLabel.Text = ".";
            // 
            // sLTopLabel
            // 
            this.sLTopLabel.AutoSize = true;
            this.sLTopLabel.Location = new System.Drawing.Point(18, 44);
            this.sLTopLabel.Name = "sLTopLabel";
            this.sLTopLabel.Size = new System.Drawing.Size(10, 13);
            this.sLTopLabel.TabIndex = 25;
            this.sLTopLabel.Text = ".";
            // 
            // mPauseCheckBox
            // 
            this.mPauseCheckBox.AutoSize = true;
            this.mPauseCheckBox.Enabled = false;
            this.mPauseCheckBox.Location = new System.Drawing.Point(144, 155);
            this.mPauseCheckBox.Name = "mPauseCheckBox";
            this.mPauseCheckBox.Size = new System.Drawing.Size(56, 17);
            this.mPauseCheckBox.TabIndex = 24;
            this.mPauseCheckBox.Text = "Pauza";
            this.mPauseCheckBox.UseVisualStyleBackColor = true;
            // 
            // mPauseButton
            // 
            this.mPauseButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.mPauseButton.Enabled = false;
            this.mPauseButton.Location = new System.Drawing.Point(6, 152);
            this.mPauseButton.Name = "mPauseButton";
            this.mPauseButton.Size = new System.Drawing.Size(65, 21);
            this.mPauseButton.TabIndex = 11;
            this.mPauseButton.Text = "Pauza";
            this.mPauseButton.UseVisualStyleBackColor = true;
            this.mPauseButton.Click += new System.EventHandler(this.mPauseButton_Click);
            // 
            // mRefreshButton
            // 
            this.mRefreshButton.Location = new System.Drawing.Point(205, 13);
            this.mRefreshButton.Name = "mRefreshButton";
            this.mRefreshButton.Size = new System.Drawing.Size(65, 21);
            this.mRefreshButton.TabIndex = 22;
            this.mRefreshButton.Text = "Odśwież";
            this.mRefreshButton.UseVisualStyleBackColor = true;
            this.mRefreshButton.Click += new System.EventHandler(this.mRefreshButton_Click);
            // 
            // mWorkCheckBox
            // 
            this.mWorkCheckBox.AutoSize = true;
            this.mWorkCheckBox.Enabled = false;
            this.mWorkCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mWorkCheckBox.Location = new System.Drawing.Point(77, 155);
            this.mWorkCheckBox.Name = "mWorkCheckBox";
            this.mWorkCheckBox.Size = new System.Drawing.Size(62, 17);
            this.mWorkCheckBox.TabIndex = 21;
            this.mWorkCheckBox.Text = "Pracuje";
            this.mWorkCheckBox.UseVisualStyleBackColor = true;
            // 
            // mYTopCheckBox
            // 
            this.mYTopCheckBox.AutoSize = true;
            this.mYTopCheckBox.Enabled = false;
            this.mYTopCheckBox.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mYTopCheckBox.Location = new System.Drawing.Point(95, 179);
            this.mYTopCheckBox.Name = "mYTopCheckBox";
            this.mYTopCheckBox.Size = new System.Drawing.Size(38, 17);
            this.mYTopCheckBox.TabIndex = 20;
            this.mYTopCheckBox.Text = "    ";
            this.mYTopCheckBox.UseVisualStyleBackColor = true;
            // 
            // mYBottomCheckBox
            // 
            this.mYBottomCheckBox.AutoSize = true;
            this.mYBottomCheckBox.Enabled = false;
            this.mYBottomCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mYBottomCheckBox.Location = new System.Drawing.Point(139, 179);
            this.mYBottomCheckBox.Name = "mYBottomCheckBox";
            this.mYBottomCheckBox.Size = new System.Drawing.Size(38, 17);
            this.mYBottomCheckBox.TabIndex = 19;
            this.mYBottomCheckBox.Text = "    ";
            this.mYBottomCheckBox.UseVisualStyleBackColor = true;
            // 
            // mXRightCheckBox
            // 
            this.mXRightCheckBox.AutoSize = true;
            this.mXRightCheckBox.Enabled = false;
            this.mXRightCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mXRightCheckBox.Location = new System.Drawing.Point(51, 179);
            this.mXRightCheckBox.Name = "mXRightCheckBox";
            this.mXRightCheckBox.Size = new System.Drawing.Size(38, 17);
            this.mXRightCheckBox.TabIndex = 18;
            this.mXRightCheckBox.Text = "    ";
            this.mXRightCheckBox.UseVisualStyleBackColor = true;
            // 
            // mXLeftCheckBox
            // 
            this.mXLeftCheckBox.AutoSize = true;
            this.mXLeftCheckBox.Enabled = false;
            this.mXLeftCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mXLeftCheckBox.Location = new System.Drawing.Point(7, 179);
            this.mXLeftCheckBox.Name = "mXLeftCheckBox";
            this.mXLeftCheckBox.Size = new System.Drawing.Size(38, 17);
            this.mXLeftCheckBox.TabIndex = 17;
            this.mXLeftCheckBox.Text = "    ";
            this.mXLeftCheckBox.UseVisualStyleBackColor = true;
            // 
            // zToButton
            // 
            this.zToButton.Enabled = false;
            this.zToButton.Image = ((System.Drawing.Image)(resources.GetObject("zToButton.Image")));
            this.zToButton.Location = new System.Drawing.Point(224, 53);
            this.zToButton.Name = "zToButton";
            this.zToButton.Size = new System.Drawing.Size(44, 21);
            this.zToButton.TabIndex = 8;
            this.zToButton.UseVisualStyleBackColor = true;
            this.zToButton.Click += new System.EventHandler(this.zToButton_Click);
            // 
            // zFromButton
            // 
            this.zFromButton.Enabled = false;
            this.zFromButton.Image = ((System.Drawing.Image)(resources.GetObject("zFromButton.Image")));
            this.zFromButton.Location = new System.Drawing.Point(224, 77);
            this.zFromButton.Name = "zFromButton";
            this.zFromButton.Size = new System.Drawing.Size(44, 26);
            this.zFromButton.TabIndex = 9;
            this.zFromButton.UseVisualStyleBackColor = true;
            this.zFromButton.Click += new System.EventHandler(this.zFromButton_Click);
            // 
            // sRBottomButton
            // 
            this.sRBottomButton.Enabled = false;
            this.sRBottomButton.Image = ((System.Drawing.Image)(resources.GetObject("sRBottomButton.Image")));
            this.sRBottomButton.Location = new System.Drawing.Point(149, 118);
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
            this.sLBottomButton.Location = new System.Drawing.Point(34, 118);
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
            this.sRTopButton.Location = new System.Drawing.Point(149, 40);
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
            this.sLTopButton.Location = new System.Drawing.Point(34, 40);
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
            this.sTopButton.Location = new System.Drawing.Point(90, 50);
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
            this.sLeftButton.Location = new System.Drawing.Point(50, 80);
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
            this.sBottomButton.Location = new System.Drawing.Point(90, 109);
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
            this.sRightButton.Location = new System.Drawing.Point(132, 80);
            this.sRightButton.Name = "sRightButton";
            this.sRightButton.Size = new System.Drawing.Size(44, 21);
            this.sRightButton.TabIndex = 4;
            this.sRightButton.UseVisualStyleBackColor = true;
            this.sRightButton.Click += new System.EventHandler(this.sRightButton_Click);
            // 
            // aGroupBox
            // 
            this.aGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.aGroupBox.Controls.Add(this.cfgMgrButton);
            this.aGroupBox.Controls.Add(this.aMethodCheckBox);
            this.aGroupBox.Controls.Add(this.aPropertyGrid);
            this.aGroupBox.Controls.Add(this.setPhotoButton);
            this.aGroupBox.Controls.Add(this.aStartButton);
            this.aGroupBox.Location = new System.Drawing.Point(5, 210);
            this.aGroupBox.Name = "aGroupBox";
            this.aGroupBox.Size = new System.Drawing.Size(275, 239);
            this.aGroupBox.TabIndex = 1;
            this.aGroupBox.TabStop = false;
            this.aGroupBox.Text = "Uruchomienie procesu kucia:";
            // 
            // cfgMgrButton
            // 
            this.cfgMgrButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cfgMgrButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cfgMgrButton.ForeColor = System.Drawing.Color.Maroon;
            this.cfgMgrButton.Image = ((System.Drawing.Image)(resources.GetObject("cfgMgrButton.Image")));
            this.cfgMgrButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cfgMgrButton.Location = new System.Drawing.Point(5, 17);
            this.cfgMgrButton.Name = "cfgMgrButton";
            this.cfgMgrButton.Size = new System.Drawing.Size(261, 23);
            this.cfgMgrButton.TabIndex = 6;
            this.cfgMgrButton.Text = "Menadżer konfiguracji ..........";
            this.cfgMgrButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cfgMgrButton.UseVisualStyleBackColor = true;
            this.cfgMgrButton.Click += new System.EventHandler(this.cfgMgrButton_Click);
            // 
            // aMethodCheckBox
            // 
            this.aMethodCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.aMethodCheckBox.AutoSize = true;
            this.aMethodCheckBox.Checked = true;
            this.aMethodCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.aMethodCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.aMethodCheckBox.ForeColor = System.Drawing.Color.Maroon;
            this.aMethodCheckBox.Location = new System.Drawing.Point(15, 214);
            this.aMethodCheckBox.Name = "aMethodCheckBox";
            this.aMethodCheckBox.Size = new System.Drawing.Size(130, 17);
            this.aMethodCheckBox.TabIndex = 3;
            this.aMethodCheckBox.Text = "Kujemy kolor biały";
            this.aMethodCheckBox.UseVisualStyleBackColor = true;
            this.aMethodCheckBox.CheckedChanged += new System.EventHandler(this.aMethodCheckBox_CheckedChanged);
            // 
            // aPropertyGrid
            // 
            this.aPropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aPropertyGrid.Location = new System.Drawing.Point(6, 75);
            this.aPropertyGrid.Name = "aPropertyGrid";
            this.aPropertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.aPropertyGrid.Size = new System.Drawing.Size(263, 129);
            this.aPropertyGrid.TabIndex = 2;
            // 
            // setPhotoButton
            // 
            this.setPhotoButton.Location = new System.Drawing.Point(86, 46);
            this.setPhotoButton.Name = "setPhotoButton";
            this.setPhotoButton.Size = new System.Drawing.Size(180, 23);
            this.setPhotoButton.TabIndex = 1;
            this.setPhotoButton.Text = "Wprowadź obraz do wykonania";
            this.setPhotoButton.UseVisualStyleBackColor = true;
            this.setPhotoButton.Click += new System.EventHandler(this.setPhotoButton_Click);
            // 
            // aStartButton
            // 
            this.aStartButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aStartButton.Enabled = false;
            this.aStartButton.Location = new System.Drawing.Point(214, 210);
            this.aStartButton.Name = "aStartButton";
            this.aStartButton.Size = new System.Drawing.Size(55, 23);
            this.aStartButton.TabIndex = 4;
            this.aStartButton.Text = "Start";
            this.aStartButton.UseVisualStyleBackColor = true;
            this.aStartButton.Click += new System.EventHandler(this.aStartButton_Click);
            // 
            // exeTabPage
            // 
            this.exeTabPage.Controls.Add(this.exePanel);
            this.exeTabPage.Location = new System.Drawing.Point(4, 22);
            this.exeTabPage.Name = "exeTabPage";
            this.exeTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.exeTabPage.Size = new System.Drawing.Size(281, 452);
            this.exeTabPage.TabIndex = 1;
            this.exeTabPage.Text = "Wykonanie";
            this.exeTabPage.UseVisualStyleBackColor = true;
            // 
            // exePanel
            // 
            this.exePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.exePanel.Controls.Add(this.revertCheckBox);
            this.exePanel.Controls.Add(this.startYTextBox);
            this.exePanel.Controls.Add(this.startXTextBox);
            this.exePanel.Controls.Add(this.label1);
            this.exePanel.Controls.Add(this.resumeButton);
            this.exePanel.Controls.Add(this.aLabel3);
            this.exePanel.Controls.Add(this.aLabel2);
            this.exePanel.Controls.Add(this.sLabelMM);
            this.exePanel.Controls.Add(this.sLabelPX);
            this.exePanel.Controls.Add(this.closeExeButton);
            this.exePanel.Controls.Add(this.pictureBox5);
            this.exePanel.Controls.Add(this.sLabel);
            this.exePanel.Controls.Add(this.resetProcessButton);
            this.exePanel.Controls.Add(this.pictureBox2);
            this.exePanel.Controls.Add(this.pictureBox3);
            this.exePanel.Controls.Add(this.pictureBox4);
            this.exePanel.Controls.Add(this.pictureBox1);
            this.exePanel.Controls.Add(this.mmYTopCheckBox);
            this.exePanel.Controls.Add(this.mmYBottomCheckBox);
            this.exePanel.Controls.Add(this.mmXRightCheckBox);
            this.exePanel.Controls.Add(this.mmXLeftCheckBox);
            this.exePanel.Controls.Add(this.mmWorkCheckBox);
            this.exePanel.Controls.Add(this.mmPauseCheckBox);
            this.exePanel.Controls.Add(this.aPauseButton);
            this.exePanel.Controls.Add(this.machineListBox);
            this.exePanel.Controls.Add(this.aaStartButton);
            this.exePanel.Controls.Add(this.aLabel1);
            this.exePanel.Controls.Add(this.aStopButton);
            this.exePanel.Location = new System.Drawing.Point(1, 0);
            this.exePanel.Name = "exePanel";
            this.exePanel.Size = new System.Drawing.Size(280, 452);
            this.exePanel.TabIndex = 38;
            // 
            // revertCheckBox
            // 
            this.revertCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.revertCheckBox.AutoSize = true;
            this.revertCheckBox.Location = new System.Drawing.Point(98, 130);
            this.revertCheckBox.Name = "revertCheckBox";
            this.revertCheckBox.Size = new System.Drawing.Size(176, 17);
            this.revertCheckBox.TabIndex = 2;
            this.revertCheckBox.Text = "Praca od prawej strony do lewej";
            this.revertCheckBox.UseVisualStyleBackColor = true;
            this.revertCheckBox.CheckedChanged += new System.EventHandler(this.revertCheckBox_CheckedChanged);
            // 
            // startYTextBox
            // 
            this.startYTextBox.Location = new System.Drawing.Point(222, 104);
            this.startYTextBox.MaxLength = 4;
            this.startYTextBox.Name = "startYTextBox";
            this.startYTextBox.Size = new System.Drawing.Size(52, 20);
            this.startYTextBox.TabIndex = 1;
            this.startYTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.startYTextBox.Leave += new System.EventHandler(this.startYTextBox_Leave);
            this.startYTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.startYTextBox_KeyPress);
            // 
            // startXTextBox
            // 
            this.startXTextBox.Location = new System.Drawing.Point(167, 104);
            this.startXTextBox.MaxLength = 4;
            this.startXTextBox.Name = "startXTextBox";
            this.startXTextBox.Size = new System.Drawing.Size(50, 20);
            this.startXTextBox.TabIndex = 0;
            this.startXTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.startXTextBox.Leave += new System.EventHandler(this.startXTextBox_Leave);
            this.startXTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.startXTextBox_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 107);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(164, 13);
            this.label1.TabIndex = 40;
            this.label1.Text = "Rozpocznij pracę w punkcie X,Y:";
            // 
            // resumeButton
            // 
            this.resumeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.resumeButton.Enabled = false;
            this.resumeButton.Location = new System.Drawing.Point(8, 312);
            this.resumeButton.Name = "resumeButton";
            this.resumeButton.Size = new System.Drawing.Size(194, 23);
            this.resumeButton.TabIndex = 7;
            this.resumeButton.Text = "Wznów pracę po włączeniu maszyny";
            this.resumeButton.UseVisualStyleBackColor = true;
            this.resumeButton.Visible = false;
            this.resumeButton.Click += new System.EventHandler(this.resumeButton_Click);
            // 
            // aLabel3
            // 
            this.aLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.aLabel3.AutoSize = true;
            this.aLabel3.BackColor = System.Drawing.Color.White;
            this.aLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.aLabel3.ForeColor = System.Drawing.Color.Navy;
            this.aLabel3.Location = new System.Drawing.Point(5, 224);
            this.aLabel3.Name = "aLabel3";
            this.aLabel3.Size = new System.Drawing.Size(13, 13);
            this.aLabel3.TabIndex = 38;
            this.aLabel3.Text = "..";
            // 
            // aLabel2
            // 
            this.aLabel2.AutoSize = true;
            this.aLabel2.BackColor = System.Drawing.Color.White;
            this.aLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.aLabel2.ForeColor = System.Drawing.Color.Navy;
            this.aLabel2.Location = new System.Drawing.Point(5, 85);
            this.aLabel2.Name = "aLabel2";
            this.aLabel2.Size = new System.Drawing.Size(13, 13);
            this.aLabel2.TabIndex = 37;
            this.aLabel2.Text = "..";
            // 
            // sLabelMM
            // 
            this.sLabelMM.AutoSize = true;
            this.sLabelMM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.sLabelMM.Location = new System.Drawing.Point(64, 43);
            this.sLabelMM.Name = "sLabelMM";
            this.sLabelMM.Size = new System.Drawing.Size(87, 13);
            this.sLabelMM.TabIndex = 36;
            this.sLabelMM.Text = "[x: mm; y: mm]";
            // 
            // sLabelPX
            // 
            this.sLabelPX.AutoSize = true;
            this.sLabelPX.Location = new System.Drawing.Point(64, 24);
            this.sLabelPX.Name = "sLabelPX";
            this.sLabelPX.Size = new System.Drawing.Size(63, 13);
            this.sLabelPX.TabIndex = 35;
            this.sLabelPX.Text = "[x: px; y: px]";
            // 
            // closeExeButton
            // 
            this.closeExeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.closeExeButton.Location = new System.Drawing.Point(192, 423);
            this.closeExeButton.Name = "closeExeButton";
            this.closeExeButton.Size = new System.Drawing.Size(82, 23);
            this.closeExeButton.TabIndex = 8;
            this.closeExeButton.Text = "Koniec";
            this.closeExeButton.UseVisualStyleBackColor = true;
            this.closeExeButton.Click += new System.EventHandler(this.closeExeButton_Click);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.InitialImage = null;
            this.pictureBox5.Location = new System.Drawing.Point(99, 341);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(175, 75);
            this.pictureBox5.TabIndex = 33;
            this.pictureBox5.TabStop = false;
            // 
            // sLabel
            // 
            this.sLabel.AutoSize = true;
            this.sLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.sLabel.Location = new System.Drawing.Point(7, 6);
            this.sLabel.Name = "sLabel";
            this.sLabel.Size = new System.Drawing.Size(100, 13);
            this.sLabel.TabIndex = 32;
            this.sLabel.Text = "Wymiary obrazu:";
            // 
            // resetProcessButton
            // 
            this.resetProcessButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.resetProcessButton.Enabled = false;
            this.resetProcessButton.Location = new System.Drawing.Point(8, 283);
            this.resetProcessButton.Name = "resetProcessButton";
            this.resetProcessButton.Size = new System.Drawing.Size(194, 23);
            this.resetProcessButton.TabIndex = 6;
            this.resetProcessButton.Text = "Przerwij wykonywany proces kucia";
            this.resetProcessButton.UseVisualStyleBackColor = true;
            this.resetProcessButton.Click += new System.EventHandler(this.resetProcessButton_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.InitialImage = null;
            this.pictureBox2.Location = new System.Drawing.Point(205, 263);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(12, 12);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 30;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.InitialImage = null;
            this.pictureBox3.Location = new System.Drawing.Point(161, 263);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(12, 12);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 29;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.InitialImage = null;
            this.pictureBox4.Location = new System.Drawing.Point(117, 263);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(12, 12);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 28;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(249, 263);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(12, 12);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 27;
            this.pictureBox1.TabStop = false;
            // 
            // mmYTopCheckBox
            // 
            this.mmYTopCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mmYTopCheckBox.AutoSize = true;
            this.mmYTopCheckBox.Enabled = false;
            this.mmYTopCheckBox.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mmYTopCheckBox.Location = new System.Drawing.Point(189, 261);
            this.mmYTopCheckBox.Name = "mmYTopCheckBox";
            this.mmYTopCheckBox.Size = new System.Drawing.Size(38, 17);
            this.mmYTopCheckBox.TabIndex = 26;
            this.mmYTopCheckBox.Text = "    ";
            this.mmYTopCheckBox.UseVisualStyleBackColor = true;
            // 
            // mmYBottomCheckBox
            // 
            this.mmYBottomCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mmYBottomCheckBox.AutoSize = true;
            this.mmYBottomCheckBox.Enabled = false;
            this.mmYBottomCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mmYBottomCheckBox.Location = new System.Drawing.Point(233, 261);
            this.mmYBottomCheckBox.Name = "mmYBottomCheckBox";
            this.mmYBottomCheckBox.Size = new System.Drawing.Size(38, 17);
            this.mmYBottomCheckBox.TabIndex = 25;
            this.mmYBottomCheckBox.Text = "    ";
            this.mmYBottomCheckBox.UseVisualStyleBackColor = true;
            // 
            // mmXRightCheckBox
            // 
            this.mmXRightCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mmXRightCheckBox.AutoSize = true;
            this.mmXRightCheckBox.Enabled = false;
            this.mmXRightCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mmXRightCheckBox.Location = new System.Drawing.Point(145, 261);
            this.mmXRightCheckBox.Name = "mmXRightCheckBox";
            this.mmXRightCheckBox.Size = new System.Drawing.Size(38, 17);
            this.mmXRightCheckBox.TabIndex = 24;
            this.mmXRightCheckBox.Text = "    ";
            this.mmXRightCheckBox.UseVisualStyleBackColor = true;
            // 
            // mmXLeftCheckBox
            // 
            this.mmXLeftCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mmXLeftCheckBox.AutoSize = true;
            this.mmXLeftCheckBox.Enabled = false;
            this.mmXLeftCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mmXLeftCheckBox.Location = new System.Drawing.Point(101, 261);
            this.mmXLeftCheckBox.Name = "mmXLeftCheckBox";
            this.mmXLeftCheckBox.Size = new System.Drawing.Size(38, 17);
            this.mmXLeftCheckBox.TabIndex = 23;
            this.mmXLeftCheckBox.Text = "    ";
            this.mmXLeftCheckBox.UseVisualStyleBackColor = true;
            // 
            // mmWorkCheckBox
            // 
            this.mmWorkCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mmWorkCheckBox.AutoSize = true;
            this.mmWorkCheckBox.Enabled = false;
            this.mmWorkCheckBox.Location = new System.Drawing.Point(62, 243);
            this.mmWorkCheckBox.Name = "mmWorkCheckBox";
            this.mmWorkCheckBox.Size = new System.Drawing.Size(54, 17);
            this.mmWorkCheckBox.TabIndex = 20;
            this.mmWorkCheckBox.Text = "Praca";
            this.mmWorkCheckBox.UseVisualStyleBackColor = true;
            // 
            // mmPauseCheckBox
            // 
            this.mmPauseCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mmPauseCheckBox.AutoSize = true;
            this.mmPauseCheckBox.Enabled = false;
            this.mmPauseCheckBox.Location = new System.Drawing.Point(6, 243);
            this.mmPauseCheckBox.Name = "mmPauseCheckBox";
            this.mmPauseCheckBox.Size = new System.Drawing.Size(56, 17);
            this.mmPauseCheckBox.TabIndex = 19;
            this.mmPauseCheckBox.Text = "Pauza";
            this.mmPauseCheckBox.UseVisualStyleBackColor = true;
            // 
            // aPauseButton
            // 
            this.aPauseButton.Enabled = false;
            this.aPauseButton.Location = new System.Drawing.Point(207, 153);
            this.aPauseButton.Name = "aPauseButton";
            this.aPauseButton.Size = new System.Drawing.Size(67, 23);
            this.aPauseButton.TabIndex = 5;
            this.aPauseButton.Text = "Pauza";
            this.aPauseButton.UseVisualStyleBackColor = true;
            this.aPauseButton.Click += new System.EventHandler(this.aPauseButton_Click);
            // 
            // machineListBox
            // 
            this.machineListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.machineListBox.FormattingEnabled = true;
            this.machineListBox.HorizontalScrollbar = true;
            this.machineListBox.Location = new System.Drawing.Point(5, 182);
            this.machineListBox.Name = "machineListBox";
            this.machineListBox.Size = new System.Drawing.Size(269, 30);
            this.machineListBox.TabIndex = 13;
            // 
            // aaStartButton
            // 
            this.aaStartButton.Location = new System.Drawing.Point(134, 153);
            this.aaStartButton.Name = "aaStartButton";
            this.aaStartButton.Size = new System.Drawing.Size(67, 23);
            this.aaStartButton.TabIndex = 4;
            this.aaStartButton.Text = "Start";
            this.aaStartButton.UseVisualStyleBackColor = true;
            this.aaStartButton.Click += new System.EventHandler(this.aaStartButton_Click);
            // 
            // aLabel1
            // 
            this.aLabel1.AutoSize = true;
            this.aLabel1.BackColor = System.Drawing.Color.White;
            this.aLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.aLabel1.ForeColor = System.Drawing.Color.Navy;
            this.aLabel1.Location = new System.Drawing.Point(5, 67);
            this.aLabel1.Name = "aLabel1";
            this.aLabel1.Size = new System.Drawing.Size(13, 13);
            this.aLabel1.TabIndex = 9;
            this.aLabel1.Text = "..";
            // 
            // aStopButton
            // 
            this.aStopButton.Enabled = false;
            this.aStopButton.Location = new System.Drawing.Point(4, 153);
            this.aStopButton.Name = "aStopButton";
            this.aStopButton.Size = new System.Drawing.Size(67, 23);
            this.aStopButton.TabIndex = 3;
            this.aStopButton.Text = "Stop";
            this.aStopButton.UseVisualStyleBackColor = true;
            this.aStopButton.Click += new System.EventHandler(this.aStopButton_Click);
            // 
            // aPhotoLabel
            // 
            this.aPhotoLabel.AutoSize = true;
            this.aPhotoLabel.Location = new System.Drawing.Point(292, 10);
            this.aPhotoLabel.Name = "aPhotoLabel";
            this.aPhotoLabel.Size = new System.Drawing.Size(103, 13);
            this.aPhotoLabel.TabIndex = 8;
            this.aPhotoLabel.Text = "Wykonywany obraz:";
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel,
            this.plcStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 544);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(792, 22);
            this.statusStrip.TabIndex = 1;
            this.statusStrip.Text = "Status";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(167, 17);
            this.toolStripStatusLabel.Text = "Contoso Engraving; v.1.0.0";
            this.toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // plcStatusLabel
            // 
            this.plcStatusLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.plcStatusLabel.Name = "plcStatusLabel";
            this.plcStatusLabel.Size = new System.Drawing.Size(19, 17);
            this.plcStatusLabel.Text = "...";
            this.plcStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.edytujToolStripMenuItem,
            this.maszynaToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(792, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadPhotoMenuItem,
            this.setEmptyImgToolStripMenuItem,
            this.printMenuItem,
            this.saveMenuItem});
            this.fileMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fileMenuItem.Image")));
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Size = new System.Drawing.Size(50, 20);
            this.fileMenuItem.Text = "Plik";
            // 
            // loadPhotoMenuItem
            // 
            this.loadPhotoMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("loadPhotoMenuItem.Image")));
            this.loadPhotoMenuItem.Name = "loadPhotoMenuItem";
            this.loadPhotoMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.loadPhotoMenuItem.Size = new System.Drawing.Size(234, 22);
            this.loadPhotoMenuItem.Text = "Wczytaj obraz";
            this.loadPhotoMenuItem.Click += new System.EventHandler(this.loadPhotoMenuItem_Click);
            // 
            // setEmptyImgToolStripMenuItem
            // 
            this.setEmptyImgToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("setEmptyImgToolStripMenuItem.Image")));
            this.setEmptyImgToolStripMenuItem.Name = "setEmptyImgToolStripMenuItem";
            this.setEmptyImgToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
            this.setEmptyImgToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.setEmptyImgToolStripMenuItem.Text = "Wprowadź pusty obraz";
            this.setEmptyImgToolStripMenuItem.Click += new System.EventHandler(this.setEmptyImgToolStripMenuItem_Click);
            // 
            // printMenuItem
            // 
            this.printMenuItem.Enabled = false;
            this.printMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printMenuItem.Image")));
            this.printMenuItem.Name = "printMenuItem";
            this.printMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.printMenuItem.Size = new System.Drawing.Size(234, 22);
            this.printMenuItem.Text = "Wydrukuj obraz";
            this.printMenuItem.Click += new System.EventHandler(this.printMenuItem_Click);
            // 
            // saveMenuItem
            // 
            this.saveMenuItem.Enabled = false;
            this.saveMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveMenuItem.Image")));
            this.saveMenuItem.Name = "saveMenuItem";
            this.saveMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveMenuItem.Size = new System.Drawing.Size(234, 22);
            this.saveMenuItem.Text = "Zapisz obraz";
            this.saveMenuItem.Click += new System.EventHandler(this.saveMenuItem_Click);
            // 
            // edytujToolStripMenuItem
            // 
            this.edytujToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.previousMenuItem,
            this.backMenuItem,
            this.editorToolStripMenuItem});
            this.edytujToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("edytujToolStripMenuItem.Image")));
            this.edytujToolStripMenuItem.Name = "edytujToolStripMenuItem";
            this.edytujToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.edytujToolStripMenuItem.Text = "Edytuj";
            // 
            // previousMenuItem
            // 
            this.previousMenuItem.Enabled = false;
            this.previousMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("previousMenuItem.Image")));
            this.previousMenuItem.Name = "previousMenuItem";
            this.previousMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.previousMenuItem.Size = new System.Drawing.Size(269, 22);
            this.previousMenuItem.Text = "Cofnij ostatnie przetwarzanie";
            this.previousMenuItem.Click += new System.EventHandler(this.previousMenuItem_Click);
            // 
            // backMenuItem
            // 
            this.backMenuItem.Enabled = false;
            this.backMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("backMenuItem.Image")));
            this.backMenuItem.Name = "backMenuItem";
            this.backMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt) 
            | System.Windows.Forms.Keys.S)));
            this.backMenuItem.Size = new System.Drawing.Size(269, 22);
            this.backMenuItem.Text = "Wycofaj wszystkie zmiany";
            this.backMenuItem.Click += new System.EventHandler(this.backMenuItem_Click);
            // 
            // editorToolStripMenuItem
            // 
            this.editorToolStripMenuItem.Enabled = false;
            this.editorToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("editorToolStripMenuItem.Image")));
            this.editorToolStripMenuItem.Name = "editorToolStripMenuItem";
            this.editorToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.editorToolStripMenuItem.Size = new System.Drawing.Size(269, 22);
            this.editorToolStripMenuItem.Text = "Edytor";
            this.editorToolStripMenuItem.Click += new System.EventHandler(this.editorToolStripMenuItem_Click);
            // 
            // maszynaToolStripMenuItem
            // 
            this.maszynaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cfgMenuItem,
            this.getAfterOffToolStripMenuItem,
            this.licenseMenuItem,
            this.simulationToolStripMenuItem,
            this.dokumentacjaPlikiPomocyToolStripMenuItem});
            this.maszynaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("maszynaToolStripMenuItem.Image")));
            this.maszynaToolStripMenuItem.Name = "maszynaToolStripMenuItem";
            this.maszynaToolStripMenuItem.Size = new System.Drawing.Size(77, 20);
            this.maszynaToolStripMenuItem.Text = "Maszyna";
            // 
            // cfgMenuItem
            // 
            this.cfgMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("cfgMenuItem.Image")));
            this.cfgMenuItem.Name = "cfgMenuItem";
            this.cfgMenuItem.Size = new System.Drawing.Size(382, 22);
            this.cfgMenuItem.Text = "Konfiguracja";
            this.cfgMenuItem.Click += new System.EventHandler(this.cfgMenuItem_Click);
            // 
            // getAfterOffToolStripMenuItem
            // 
            this.getAfterOffToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("getAfterOffToolStripMenuItem.Image")));
            this.getAfterOffToolStripMenuItem.Name = "getAfterOffToolStripMenuItem";
            this.getAfterOffToolStripMenuItem.Size = new System.Drawing.Size(382, 22);
            this.getAfterOffToolStripMenuItem.Text = "Informacja o ostatnim awaryjnym zakończeniu pracy maszyny";
            this.getAfterOffToolStripMenuItem.Click += new System.EventHandler(this.getAfterOffToolStripMenuItem_Click);
            // 
            // licenseMenuItem
            // 
            this.licenseMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("licenseMenuItem.Image")));
            this.licenseMenuItem.Name = "licenseMenuItem";
            this.licenseMenuItem.Size = new System.Drawing.Size(382, 22);
            this.licenseMenuItem.Text = "Licencja - wersja oprogramowania";
            this.licenseMenuItem.Click += new System.EventHandler(this.licenseMenuItem_Click);
            // 
            // simulationToolStripMenuItem
            // 
            this.simulationToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("simulationToolStripMenuItem.Image")));
            this.simulationToolStripMenuItem.Name = "simulationToolStripMenuItem";
            this.simulationToolStripMenuItem.Size = new System.Drawing.Size(382, 22);
            this.simulationToolStripMenuItem.Text = "Symulacja - odtworzenie pracy z pliku";
            this.simulationToolStripMenuItem.Visible = false;
            this.simulationToolStripMenuItem.Click += new System.EventHandler(this.simulationToolStripMenuItem_Click);
            // 
            // dokumentacjaPlikiPomocyToolStripMenuItem
            // 
            this.dokumentacjaPlikiPomocyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dokumentacjaPlikiPomocyToolStripMenuItem.Image")));
            this.dokumentacjaPlikiPomocyToolStripMenuItem.Name = "dokumentacjaPlikiPomocyToolStripMenuItem";
            this.dokumentacjaPlikiPomocyToolStripMenuItem.Size = new System.Drawing.Size(382, 22);
            this.dokumentacjaPlikiPomocyToolStripMenuItem.Text = "Dokumentacja - pliki pomocy";
            this.dokumentacjaPlikiPomocyToolStripMenuItem.Click += new System.EventHandler(this.dokumentacjaPlikiPomocyToolStripMenuItem_Click);
            // 
            // printPreviewDialog
            // 
            this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog.Document = this.printDocument;
            this.printPreviewDialog.Enabled = true;
            this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
            this.printPreviewDialog.Name = "printPreviewDialog";
            this.printPreviewDialog.ShowIcon = false;
            this.printPreviewDialog.UseAntiAlias = true;
            this.printPreviewDialog.Visible = false;
            // 
            // printDocument
            // 
            this.printDocument.DocumentName = "Obraz";
            this.printDocument.OriginAtMargins = true;
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            this.printDocument.QueryPageSettings += new System.Drawing.Printing.QueryPageSettingsEventHandler(this.printDocument_QueryPageSettings);
            // 
            // pageSetupDialog
            // 
            this.pageSetupDialog.Document = this.printDocument;
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printDocument;
            this.printDialog.UseEXDialog = true;
            // 
            // fImageList
            // 
            this.fImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("fImageList.ImageStream")));
            this.fImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.fImageList.Images.SetKeyName(0, "fltNone.jpg");
            this.fImageList.Images.SetKeyName(1, "fltNegative.jpg");
            this.fImageList.Images.SetKeyName(2, "fltInvertion.jpg");
            this.fImageList.Images.SetKeyName(3, "fltVInvertion.jpg");
            this.fImageList.Images.SetKeyName(4, "fltHistogram.jpg");
            this.fImageList.Images.SetKeyName(5, "fltBlackWhite.jpg");
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            // 
            // infoTimer
            // 
            this.infoTimer.Interval = 1000;
            this.infoTimer.Tick += new System.EventHandler(this.infoTimer_Tick);
            // 
            // xBlockButton
            // 
            this.xBlockButton.Enabled = false;
            this.xBlockButton.Image = ((System.Drawing.Image)(resources.GetObject("xBlockButton.Image")));
            this.xBlockButton.Location = new System.Drawing.Point(224, 142);
            this.xBlockButton.Name = "xBlockButton";
            this.xBlockButton.Size = new System.Drawing.Size(44, 24);
            this.xBlockButton.TabIndex = 41;
            this.xBlockButton.UseVisualStyleBackColor = true;
            this.xBlockButton.Click += new System.EventHandler(this.xBlockButton_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.mainTabControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "MainForm";
            this.Text = "Kucie zdjęć/obrazów oraz napisów w kamieniu";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.mainTabControl.ResumeLayout(false);
            this.prepareTabPage.ResumeLayout(false);
            this.photoCenterPanel.ResumeLayout(false);
            this.photoBottomPanel.ResumeLayout(false);
            this.photoLeftPanel.ResumeLayout(false);
            this.photoLeftPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hPictureBox)).EndInit();
            this.treeContextMenuStrip.ResumeLayout(false);
            this.executeTabPage.ResumeLayout(false);
            this.aRunPanel.ResumeLayout(false);
            this.aRunPanel.PerformLayout();
            this.processTabControl.ResumeLayout(false);
            this.manualTabPage.ResumeLayout(false);
            this.startPanel.ResumeLayout(false);
            this.sGroupBox.ResumeLayout(false);
            this.sGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightPBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftPBox)).EndInit();
            this.aGroupBox.ResumeLayout(false);
            this.aGroupBox.PerformLayout();
            this.exeTabPage.ResumeLayout(false);
            this.exePanel.ResumeLayout(false);
            this.exePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
