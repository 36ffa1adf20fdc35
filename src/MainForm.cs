using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nini.Config;
using QAlbum;

namespace QuasaRix
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Nini configuration source that the form reads its settings from. It has no default
        /// value, so it is null until assigned.
        /// </summary>
        private IConfigSource _source;
        private IContainer components;
        private TabControl mainTabControl;
        private TabPage prepareTabPage;
        private TabPage executeTabPage;
        private Panel photoBottomPanel;
        private Panel photoLeftPanel;
        private Panel photoCenterPanel;
        private StatusStrip statusStrip;
        private MenuStrip menuStrip;
        private ToolStripMenuItem fileMenuItem;
        private ToolStripMenuItem loadPhotoMenuItem;
        private ToolStripMenuItem saveMenuItem;
        private ToolStripStatusLabel toolStripStatusLabel;
        private Bitmap srcBitmap;
        private Button executeButton;
        private Label effectLabel;
        private Label levelLabel;
        private TreeView effectTreeView;
        private ToolStripMenuItem edytujToolStripMenuItem;
        private ToolStripMenuItem previousMenuItem;
        private ToolStripMenuItem backMenuItem;
        private Label imgInfoLabel;
        private Bitmap previousBitmap;
        private ListBox filtersListBox;
        private Button saveFilterButton;
        private Button sBottomButton;
        private Button sRightButton;
        private Button sTopButton;
        private Button sLeftButton;
        private GroupBox sGroupBox;
        private GroupBox aGroupBox;
        private Panel aRunPanel;
        private Button aStartButton;
        private Button setPhotoButton;
        private Label aPhotoLabel;
        private PropertyGrid aPropertyGrid;
        private Bitmap aSrcBitmap;
        private ToolStripMenuItem maszynaToolStripMenuItem;
        private ToolStripMenuItem cfgMenuItem;
        private ToolStripMenuItem licenseMenuItem;
        private ContextMenuStrip treeContextMenuStrip;
        private ToolStripMenuItem removeUserFilterMenuItem;
        private ToolStripMenuItem showUserFilterToolStripMenuItem;
        private PrintPreviewDialog printPreviewDialog;
        private System.Drawing.Printing.PrintDocument printDocument;
        private PageSetupDialog pageSetupDialog;
        private PrintDialog printDialog;
        private Button sRBottomButton;
        private Button sLBottomButton;
        private Button sRTopButton;
        private Button sLTopButton;
        private Button aChangeSizeButton;
        private TreeNode userTreeNodeRoot;
        private Button zToButton;
        private Button zFromButton;
        private CheckBox aMethodCheckBox;
        private bool reconnect;
        private bool blockMenuItems;
        private ToolStripMenuItem printMenuItem;
        private PictureBox hPictureBox;
        private CheckBox mYTopCheckBox;
        private CheckBox mYBottomCheckBox;
        private CheckBox mXRightCheckBox;
        private CheckBox mXLeftCheckBox;
        private CheckBox mWorkCheckBox;
        private Button mRefreshButton;
        private Button mPauseButton;
        private bool isStarted;
        private bool isPaused;
        private bool convenientStop;
        private int csX;
        private int csY;
        private CheckBox mPauseCheckBox;
        private Label sLTopLabel;
        private Label sLBottomLabel;
        private Label sRBottomLabel;
        private Label sRTopLabel;
        private Label sLeftLabel;
        private Label sRightLabel;
        private Label sBottomLabel;
        private Label sTopLabel;
        private PictureBox bottomPBox;
        private PictureBox topPBox;
        private PictureBox rightPBox;
        private PictureBox leftPBox;
        private Button previousImageButton;
        private Button returnButton;
        private ImageList fImageList;
        private bool _revertDir;
        private int _startX;
        private int _startY;
        private long _lastTime;
        private long _wrkTime;
        private long _dblock;
        private Panel startPanel;
        private Panel exePanel;
        private Label aLabel1;
        private Button aStopButton;
        private Button aPauseButton;
        private Button aaStartButton;
        private ListBox machineListBox;
        private CheckBox mmWorkCheckBox;
        private CheckBox mmPauseCheckBox;
        private PictureBox pictureBox1;
        private CheckBox mmYTopCheckBox;
        private CheckBox mmYBottomCheckBox;
        private CheckBox mmXRightCheckBox;
        private CheckBox mmXLeftCheckBox;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private Button resetProcessButton;
        private Label sLabel;
        private PictureBox pictureBox5;
        private Button closeExeButton;
        /// <summary>
        /// DoWork runs on a thread-pool thread, so controls must not be read or changed from it.
        /// ProgressChanged and RunWorkerCompleted come back on the UI thread when RunWorkerAsync is
        /// called from the UI thread, so control updates belong there.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private List<string> _messages;
        private Label sLabelMM;
        private Label sLabelPX;
        private Label aLabel2;
        private TabControl processTabControl;
        private TabPage manualTabPage;
        private TabPage exeTabPage;
        private ScalablePictureBox aScalablePictureBox;
        private ScalablePictureBox scalablePictureBox;
        private Label aLabel3;
        private Button xyButton;
        private Label xBlockLabel;
        private Button resumeButton;
        private Label label1;
        private TextBox startYTextBox;
        private TextBox startXTextBox;
        private ToolStripMenuItem simulationToolStripMenuItem;
        private TextBoxSlider textBoxSlider;
        private ToolStripMenuItem editorToolStripMenuItem;
        private Button editorButton;
        private ToolStripMenuItem setEmptyImgToolStripMenuItem;
        private ToolStripMenuItem getAfterOffToolStripMenuItem;
        private CheckBox revertCheckBox;
        private Button button1;
        private ToolStripMenuItem dokumentacjaPlikiPomocyToolStripMenuItem;
        private long v1DB;
        private int[] vector1X;
        private int[] vector1Y;
        private int[] vector1YPri;
        private long v2DB;
        private int[] vector2X;
        private int[] vector2Y;
        private int[] vector2YPri;
        private long _points;
        private Button yUnblockButton;
        private Label yBlockLabel;
        private Button cfgMgrButton;
        private Button buttonCalc;
        private Button imgComplButton;
        private ToolStripStatusLabel plcStatusLabel;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread through the message loop. Its handler
        /// may update controls directly. A slow handler freezes the form, and ticks stop while the
        /// loop is blocked.
        /// </summary>
        private System.Windows.Forms.Timer infoTimer;
        private System.Windows.Forms.Button xBlockButton;

        /// <summary>
        /// This is the standard Windows Forms dispose pattern. Dispose() calls it with true, and
        /// the finalizer path calls it with false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only touch managed members when disposing is true. When false the call comes from
            // the finalizer, and the objects in components may already have been finalized.
            // components stays null if the designer registered no non-visual components, so the
            // null check is required, not defensive.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call must run on both paths, outside the if. Form uses it to release its
            // window handle and dispose its child controls. Returning early would leak them.
            base.Dispose(disposing);
        }
    }
}
