/*
 * Main window of a program that prepares a picture and has a machine strike it point by point. The
 * picture in srcBitmap changes through filters, an editor or a resize. Each change goes through
 * applyStep, which keeps one previous bitmap and adds a FilterStep to a history list. User filters
 * replay such steps, saved in the ini source. A copy taken as aSrcBitmap becomes a job: buildJob
 * derives point coordinates and microstep moves, startRun sends the first blocks, and a
 * BackgroundWorker refills the machine's two buffers until execution ends. Machine traffic goes
 * through the MService singleton, which a one-second timer polls only while no job runs; settings
 * are saved when the window closes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Nini.Config;
using QAlbum;
using QuasaRix.ZaldaDex;
using QuasaRix.ZaldaDex.State;

namespace QuasaRix
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Settings read from the ini file on load, or an empty source when that fails. It holds
        /// the Machine section and the user filters, and saveSettings writes it back.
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
        /// <summary>
        /// Picture being prepared. Every change replaces it through applyStep, and the bitmap it
        /// replaced moves to previousBitmap.
        /// </summary>
        private Bitmap srcBitmap;
        private Button executeButton;
        private Label effectLabel;
        private Label levelLabel;
        private TreeView effectTreeView;
        private ToolStripMenuItem edytujToolStripMenuItem;
        private ToolStripMenuItem previousMenuItem;
        private ToolStripMenuItem backMenuItem;
        private Label imgInfoLabel;
        /// <summary>
        /// The one bitmap an undo can return to. It is null after a load, a revert or an undo, so
        /// only a single step back is possible.
        /// </summary>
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
        /// <summary>
        /// Copy of the prepared picture taken by the set-photo button. The job, the process info
        /// and the simulation file all read it, so edits on the prepare tab reach a job only after
        /// the picture is set again.
        /// </summary>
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
        /// <summary>
        /// Parent of the user filter nodes; isUserNode compares against this reference.
        /// </summary>
        private TreeNode userTreeNodeRoot;
        private Button zToButton;
        private Button zFromButton;
        private CheckBox aMethodCheckBox;
        /// <summary>
        /// Set on load; while it is true the timer retries the connection whenever the link is
        /// down.
        /// </summary>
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
        /// <summary>
        /// True from a successful startRun until the worker's completion handler. Meanwhile it
        /// stops timer polling, disables the manual controls and closing the run tab, and makes
        /// closing the window ask first.
        /// </summary>
        private bool isStarted;
        private bool isPaused;
        /// <summary>
        /// Set once the machine has accepted a convenient stop. The worker then writes no further
        /// blocks, and completion offers to continue from the next point.
        /// </summary>
        private bool convenientStop;
        /// <summary>
        /// Point from which work can continue after a convenient stop, in picture coordinates.
        /// </summary>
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
        /// <summary>
        /// Working direction along a row: true runs right to left.
        /// </summary>
        private bool _revertDir;
        /// <summary>
        /// Start point in picture coordinates, x from 1 at the left and y from 1 at the bottom,
        /// used to choose the first job point.
        /// </summary>
        private int _startX;
        private int _startY;
        /// <summary>
        /// Start time of the current job in DateTime ticks; elapsed time and the estimate are
        /// measured from it.
        /// </summary>
        private long _lastTime;
        private long _wrkTime;
        /// <summary>
        /// Moves per block, taken from the machine's DBSa when a job starts. Block sizes, block
        /// offsets and the done count are all derived from it.
        /// </summary>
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
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        /// <summary>
        /// Status lines of the current job. A line is added to machineListBox only when it differs
        /// from the last one, so repeated readings do not flood the list.
        /// </summary>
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
        /// <summary>
        /// Number of blocks in the current job: _points divided by _dblock, rounded up.
        /// </summary>
        private long v1DB;
        /// <summary>
        /// Microstep move into each point from the previous point. It is indexed like the full
        /// point list, so job positions are offset by _runFirst.
        /// </summary>
        private int[] vector1X;
        private int[] vector1Y;
        /// <summary>
        /// Y moves for high precision mode, which the machine runs before the X move of the same
        /// point; zero elsewhere.
        /// </summary>
        private int[] vector1YPri;
        /// <summary>
        /// Next block to be written into a buffer; once it exceeds v1DB the whole job has been
        /// sent.
        /// </summary>
        private long v2DB;
        /// <summary>
        /// Picture coordinates of each point, with the same indexing as vector1X.
        /// </summary>
        private int[] vector2X;
        private int[] vector2Y;
        private int[] vector2YPri;
        /// <summary>
        /// Points in the current job, from _runFirst to the end of the list.
        /// </summary>
        private long _points;
        private Button yUnblockButton;
        private Label yBlockLabel;
        private Button cfgMgrButton;
        private Button buttonCalc;
        private Button imgComplButton;
        private ToolStripStatusLabel plcStatusLabel;
        private System.Windows.Forms.Timer infoTimer;
        private System.Windows.Forms.Button xBlockButton;

        /// <summary>
        /// Plik ustawień czytany przez Program.Main i zapisywany przy zamknięciu okna.
        /// </summary>
        internal const string IniFileName = "app.ini";

        /// <summary>
        /// Obraz w postaci, w jakiej został wczytany: do niego wraca "Wycofaj wszystkie zmiany".
        /// </summary>
        private Bitmap _loadedBitmap;

        /// <summary>
        /// Pierwszy punkt (indeks w kolejności wierszy) ostatnio uruchomionego zadania, od którego
        /// liczone są punkty wykonane przez maszynę.
        /// </summary>
        private int _runFirst;
        /// <summary>
        /// Punkty wykonane według ostatniego odczytu w trakcie zadania.
        /// </summary>
        private long _done;
        /// <summary>
        /// Set by the reset button or by closing during a job. Completion then reports an abort,
        /// and the done count comes from the last reading.
        /// </summary>
        private bool _aborted;
        /// <summary>
        /// Set when the link fails during a job, or when the machine ends the job without an abort
        /// from here. Completion then writes no simulation file.
        /// </summary>
        private bool _connectionLost;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Krok historii przetwarzania obrazu pokazywany w filtersListBox.
        /// </summary>
        internal class FilterStep
        {
            /// <summary>
            /// Filter applied. The values IMGSIZE, IMGCOMPLETION and EMPTY mark steps that
            /// saveUserFilter leaves out.
            /// </summary>
            public filters Filter;
            /// <summary>
            /// Parameter passed to useFilter when the step is replayed, and stored next to the
            /// filter in user filters.
            /// </summary>
            public int Value;
            /// <summary>
            /// Label shown in the history list and in the user filter listing.
            /// </summary>
            public string Text;

            public FilterStep(filters filter, int value, string text)
            {
                Filter = filter;
                Value = value;
                Text = text;
            }

            /// <summary>
            /// Krok filtru: jego nazwa i wartość, gdy filtr ją przyjmuje.
            /// </summary>
            public FilterStep(filters filter, int value)
                : this(filter, value, ImageFilter.filterName(filter) + (ImageFilter.valueRange(filter) != null ? string.Format(" ({0})", value) : ""))
            {
            }

            /// <summary>
            /// ListBox shows items through ToString, so this text is what the history list
            /// displays.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }

        #region Start i zamknięcie

        private void MainForm_Load(object sender, System.EventArgs e)
        {
            AppConfiguration config = AppConfiguration.Instance;
            toolStripStatusLabel.Text = AppConfiguration.OwnerName + "; " + AppConfiguration.AppVersion;
            // A missing or unreadable file leaves an empty source: no user filters are listed, and
            // saveSettings creates the Machine section anew.
            try
            {
                _source = new IniConfigSource(IniFileName);
            }
            catch (System.Exception)
            {
                _source = new IniConfigSource();
            }
            // Must follow the creation of _source, because the tree also lists the user filters
            // stored in it.
            fillEffectTree();
            // Simulation is offered only when earlier jobs left .sim files in the user data
            // folder.
            simulationToolStripMenuItem.Visible = Directory.Exists(config.UserAppDataPath)
                && Directory.GetFiles(config.UserAppDataPath, "*" + SimulationFileExtension).Length > 0;
            // Allows the timer to reconnect if this first attempt does not connect.
            reconnect = true;
            MService.Instance.connectPLC(config.COMAddress);
            plcStatusLabel.Text = MService.Instance.getConnInfo();
            infoTimer.Start();
            // Sets the manual controls from the machine's state without showing an error box on
            // failure.
            refreshManual(false);
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a running job needs confirmation; Button2 makes No the default answer.
            if (isStarted)
            {
                if (MessageBox.Show("Maszyna wykonuje obraz. Czy przerwać pracę maszyny i zamknąć program?", "Uwaga",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
                // _aborted is set before the reset, so the worker takes the ended job for an abort
                // and not for a lost connection.
                _aborted = true;
                MService.Instance.sendMsg_ResetProgram();
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The timer stops first, so a tick cannot reconnect after the link is closed below.
            infoTimer.Stop();
            saveSettings();
            MService.Instance.disconnectPLC();
            AppConfiguration config = AppConfiguration.Instance;
            // The communication file is closed and cleared, so nothing writes to it after the
            // window is gone.
            if (config.CommFile != null)
            {
                config.CommFile.Close();
                config.CommFile = null;
            }
        }

        /// <summary>
        /// Zapisuje do app.ini klucze sekcji [Machine], które czyta Program.Main, oraz filtry
        /// użytkownika.
        /// </summary>
        internal void saveSettings()
        {
            AppConfiguration config = AppConfiguration.Instance;
            // The section is added when the source has none, for instance when the ini file was
            // missing at load.
            IConfig machine = _source.Configs["Machine"] ?? _source.Configs.Add("Machine");
            machine.Set("PortAddress", config.COMAddress);
            machine.Set("XAngleRevolution", config.XAngleRevolution);
            machine.Set("XMicrostep", config.XMicrostep);
            machine.Set("XBeltGraduation", config.XBeltGraduation);
            machine.Set("XCogWheel", config.XCogWheel);
            machine.Set("XPointSize", config.XPointSize);
            machine.Set("YAngleRevolution", config.YAngleRevolution);
            machine.Set("YMicrostep", config.YMicrostep);
            machine.Set("YBeltGraduation", config.YBeltGraduation);
            machine.Set("YCogWheel", config.YCogWheel);
            machine.Set("YPointSize", config.YPointSize);
            machine.Set("ZBasePoint", config.ZBasePoint);
            machine.Set("ZImpactReversing", config.ZImpactReversing);
            machine.Set("XYManualSpeed", config.XYManualSpeed);
            machine.Set("CommFileCreate", config.CommFileCreate);
            machine.Set("ExternalEditor", config.ExternalEditor);
            ((IniConfigSource)_source).Save(IniFileName);
        }

        /// <summary>
        /// Co sekundę: bez uruchomionego zadania odpytuje maszynę (nieudana wymiana oznacza błąd
        /// połączenia) albo łączy się ponownie, gdy połączenia nie ma, i pokazuje stan w pasku.
        /// </summary>
        private void infoTimer_Tick(object sender, System.EventArgs e)
        {
            MService service = MService.Instance;
            // While a job runs, the background worker owns the machine link, and the timer only
            // refreshes the status text.
            if (!isStarted)
            {
                // A live connection is polled, and a failed exchange there marks the link as
                // broken. A broken link is retried only when reconnect is set.
                if (service.IsOKConnection)
                    service.sendMsg_ReadExecInfo();
                else if (reconnect)
                    service.connectPLC(AppConfiguration.Instance.COMAddress);
            }
            plcStatusLabel.Text = service.getConnInfo();
        }

        #endregion

        #region Konfiguracja, licencja, pomoc

        private void cfgMenuItem_Click(object sender, System.EventArgs e)
        {
            using (ConfigForm form = new ConfigForm())
            {
                // Okno samo łączy się z portem; ponowne łączenie z timera na porcie, na którym nic
                // nie odpowiada, wstrzymywałoby je co sekundę na cały czas czekania na odpowiedź.
                infoTimer.Stop();
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    MService service = MService.Instance;
                    // Reconnects only when the port address changed in the dialog.
                    if (service.COMAddress != AppConfiguration.Instance.COMAddress)
                        service.connectPLC(AppConfiguration.Instance.COMAddress);
                    plcStatusLabel.Text = service.getConnInfo();
                    // Point sizes may have changed, so the millimetre figures of both pictures are
                    // recomputed.
                    if (srcBitmap != null)
                        showPicture();
                    if (aSrcBitmap != null)
                        fillProcessInfo();
                    refreshManual(false);
                }
                // The timer resumes whether the dialog was confirmed or cancelled.
                infoTimer.Start();
            }
        }

        private void cfgMgrButton_Click(object sender, System.EventArgs e)
        {
            cfgMenuItem_Click(sender, e);
        }

        private void licenseMenuItem_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show(string.Format("Wersja oprogramowania: {0}\r\nWłaściciel licencji: {1}", AppConfiguration.AppVersion, AppConfiguration.OwnerName),
                "Licencja", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Plik pomocy dostarczany z programem, obok pliku wykonywalnego.
        /// </summary>
        internal static string HelpFileName
        {
            // Help file in the Pomoc folder next to the executable.
            get { return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Pomoc", "pomoc.html"); }
        }

        private void dokumentacjaPlikiPomocyToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Given a file path, Process.Start opens the file with the program the shell
                // associates with it.
                Process.Start(HelpFileName);
            }
            catch (System.Exception)
            {
                // Mono on Linux does not hand a document to the desktop's viewer itself; xdg-open does.
                try
                {
                    Process.Start("xdg-open", "\"" + HelpFileName + "\"");
                }
                catch (System.Exception)
                {
                    MessageBox.Show("Nie można otworzyć pliku pomocy: " + HelpFileName, "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        private void buttonCalc_Click(object sender, System.EventArgs e)
        {
            try
            {
                Process.Start("calc.exe");
            }
            catch (System.Exception)
            {
                MessageBox.Show("Nie można uruchomić kalkulatora (calc.exe).", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion

        #region Obraz: wczytanie, zapis, wydruk, wymiary, historia zmian

        private const string ImageFileFilter = "Obrazy|*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff|Wszystkie pliki|*.*";

        /// <summary>
        /// Wczytuje obraz jako 24-bitową bitmapę i zaczyna od niego historię zmian; zwraca opis
        /// błędu albo null. Przy błędzie zostaje poprzedni obraz.
        /// </summary>
        internal string loadPicture(string fileName)
        {
            Bitmap loaded;
            try
            {
                // The source Image is disposed right after copying, so the file is not held open.
                // The copy has one pixel format whatever the file used.
                using (Image image = Image.FromFile(fileName))
                {
                    loaded = copy24(image);
                }
            }
            catch (System.Exception)
            {
                // On failure srcBitmap, the history and _loadedBitmap stay as they were.
                return string.Format("Plik '{0}' nie jest obsługiwanym obrazem.", fileName);
            }
            setPicture(loaded);
            return null;
        }

        private static Bitmap copy24(Image image)
        {
            // Drawing into a new 24bpp bitmap converts indexed and other pixel formats into the
            // one format the filters and the job read.
            Bitmap result = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(result))
            {
                // With an explicit rectangle the image is drawn at its pixel size, regardless of
                // the resolution stored in the file.
                g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
            }
            return result;
        }

        /// <summary>
        /// Nowy obraz do przygotowania: historia zmian zaczyna się od niego.
        /// </summary>
        private void setPicture(Bitmap picture)
        {
            // _loadedBitmap keeps the given bitmap itself and srcBitmap a clone, so later steps
            // never replace what revertAll returns to. Passing _loadedBitmap back in here
            // therefore works.
            _loadedBitmap = picture;
            srcBitmap = (Bitmap)picture.Clone();
            // History starts afresh: no undo is possible and the step list is empty.
            previousBitmap = null;
            filtersListBox.Items.Clear();
            showPicture();
        }

        /// <summary>
        /// Każda zmiana obrazu: poprzedni obraz zostaje do cofnięcia, krok trafia na listę.
        /// </summary>
        internal void applyStep(Bitmap result, FilterStep step)
        {
            // Only one level is kept, so the bitmap held before this step is dropped.
            previousBitmap = srcBitmap;
            srcBitmap = result;
            filtersListBox.Items.Add(step);
            showPicture();
        }

        /// <summary>
        /// Pokazuje obraz, jego wymiary i histogram oraz włącza przyciski, które go wymagają.
        /// </summary>
        private void showPicture()
        {
            AppConfiguration config = AppConfiguration.Instance;
            scalablePictureBox.Picture = srcBitmap;
            // Size in millimetres is pixels times point size; for example, 400 x 300 px with 0.5
            // mm points gives 200.0 x 150.0 mm.
            imgInfoLabel.Text = string.Format("Wymiary obrazu: {0} x {1} [px], {2:0.0} x {3:0.0} [mm]", srcBitmap.Width, srcBitmap.Height,
                srcBitmap.Width * config.XPointSize, srcBitmap.Height * config.YPointSize);
            // A Bitmap cannot have a zero dimension, so a collapsed histogram box still gets a 1 x
            // 1 image.
            Bitmap histogram = new Bitmap(System.Math.Max(1, hPictureBox.ClientSize.Width), System.Math.Max(1, hPictureBox.ClientSize.Height));
            ImageTool.refreshHistogram(srcBitmap, histogram);
            hPictureBox.Image = histogram;
            aChangeSizeButton.Enabled = imgComplButton.Enabled = editorButton.Enabled = editorToolStripMenuItem.Enabled = true;
            saveMenuItem.Enabled = printMenuItem.Enabled = true;
            // Undo is offered only while a previous bitmap is held.
            previousImageButton.Enabled = previousMenuItem.Enabled = previousBitmap != null;
            // Revert is offered once any step is listed.
            returnButton.Enabled = backMenuItem.Enabled = filtersListBox.Items.Count > 0;
            saveFilterButton.Enabled = filtersListBox.Items.Count > 0;
            // Group nodes carry no Tag, so executing needs a filter node to be selected.
            executeButton.Enabled = effectTreeView.SelectedNode != null && effectTreeView.SelectedNode.Tag != null;
        }

        private void loadPhotoMenuItem_Click(object sender, System.EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = ImageFileFilter;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // loadPicture returns null on success, so only a failure shows a message.
                    string error = loadPicture(dialog.FileName);
                    if (error != null)
                        MessageBox.Show(error, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Pusty (czarny) obraz o wymiarach podanych w oknie zmiany wymiarów, np. pod napis.
        /// </summary>
        private void setEmptyImgToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            using (ChangeSize dialog = new ChangeSize())
            {
                // With no picture yet, the dialog starts from 800 x 200.
                dialog.srcWidth = srcBitmap != null ? srcBitmap.Width : 800;
                dialog.srcHeight = srcBitmap != null ? srcBitmap.Height : 200;
                // Sizes of zero or less are treated as a cancel.
                if (dialog.ShowDialog(this) == DialogResult.OK && dialog.destWidth > 0 && dialog.destHeight > 0)
                {
                    Bitmap empty = new Bitmap(dialog.destWidth, dialog.destHeight, PixelFormat.Format24bppRgb);
                    using (Graphics g = Graphics.FromImage(empty))
                    {
                        // Filled explicitly, so the blank does not depend on the initial pixel
                        // contents.
                        g.Clear(Color.Black);
                    }
                    // Becomes the loaded picture, so revertAll returns to this blank.
                    setPicture(empty);
                }
            }
        }

        /// <summary>
        /// Format zapisu według rozszerzenia pliku; nieznane rozszerzenie zapisuje PNG.
        /// </summary>
        internal static ImageFormat formatOf(string fileName)
        {
            // Case is ignored: "a.JPG" gives Jpeg, while "a.webp" or a name with no extension
            // gives Png.
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg": return ImageFormat.Jpeg;
                case ".bmp": return ImageFormat.Bmp;
                case ".gif": return ImageFormat.Gif;
                case ".tif":
                case ".tiff": return ImageFormat.Tiff;
            }
            return ImageFormat.Png;
        }

        private void saveMenuItem_Click(object sender, System.EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "PNG|*.png|JPEG|*.jpg|BMP|*.bmp|GIF|*.gif|TIFF|*.tif";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        // The format follows the typed extension and not the chosen filter entry.
                        // For example, "a.jpg" saved with the PNG entry selected is written as
                        // JPEG.
                        srcBitmap.Save(dialog.FileName, formatOf(dialog.FileName));
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show("Nie można zapisać obrazu: " + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void printMenuItem_Click(object sender, System.EventArgs e)
        {
            // Cancelling page setup ends printing. The preview opens either way, and only OK in
            // the print dialog prints.
            if (pageSetupDialog.ShowDialog(this) != DialogResult.OK)
                return;
            printPreviewDialog.ShowDialog(this);
            if (printDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Mono's preview leaves its own print controller on the document: print to the printer.
                printDocument.PrintController = new StandardPrintController();
                // Print raises QueryPageSettings and then PrintPage, which draws the single page.
                printDocument.Print();
            }
        }

        /// <summary>
        /// Wymiary wydruku w milimetrach: piksele razy rozmiar punktu maszyny.
        /// </summary>
        private SizeF printSize()
        {
            // Size in millimetres, e.g. 400 px at 0.5 mm gives 200 mm.
            return new SizeF((float)(srcBitmap.Width * AppConfiguration.Instance.XPointSize), (float)(srcBitmap.Height * AppConfiguration.Instance.YPointSize));
        }

        private void printDocument_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            SizeF size = printSize();
            // Landscape when the print is wider than high, e.g. 200 x 150 mm.
            e.PageSettings.Landscape = size.Width > size.Height;
        }

        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            SizeF size = printSize();
            // In millimetre units the image is drawn at the size the machine will make it, from
            // the top-left corner of the page.
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            e.Graphics.DrawImage(srcBitmap, 0, 0, size.Width, size.Height);
            // The whole picture goes on one page.
            e.HasMorePages = false;
        }

        /// <summary>
        /// Zmienia wymiary obrazu na podane (krok IMGSIZE).
        /// </summary>
        internal void resizePicture(int width, int height)
        {
            // New 24bpp bitmap of the target size; srcBitmap is stretched into it.
            Bitmap resized = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(resized))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(srcBitmap, new Rectangle(0, 0, width, height));
            }
            // The step records value 0 and its own text, e.g. the filter name followed by
            // "640x480". saveUserFilter skips it.
            applyStep(resized, new FilterStep(filters.IMGSIZE, 0, string.Format("{0} {1}x{2}", ImageFilter.filterName(filters.IMGSIZE), width, height)));
        }

        private void aChangeSizeButton_Click(object sender, System.EventArgs e)
        {
            using (ChangeSize dialog = new ChangeSize())
            {
                dialog.srcWidth = srcBitmap.Width;
                dialog.srcHeight = srcBitmap.Height;
                // Resizing runs only for a valid size that differs from the current one.
                if (dialog.ShowDialog(this) == DialogResult.OK && dialog.destWidth > 0 && dialog.destHeight > 0
                    && (dialog.destWidth != srcBitmap.Width || dialog.destHeight != srcBitmap.Height))
                {
                    resizePicture(dialog.destWidth, dialog.destHeight);
                }
            }
        }

        /// <summary>
        /// Cofa ostatnią zmianę (jeden krok).
        /// </summary>
        internal void undoStep()
        {
            // Nothing to undo after a load, a revert or a previous undo.
            if (previousBitmap == null)
                return;
            srcBitmap = previousBitmap;
            // Cleared, so a second undo in a row does nothing.
            previousBitmap = null;
            // Drops the last history entry, matching the bitmap just restored.
            filtersListBox.Items.RemoveAt(filtersListBox.Items.Count - 1);
            showPicture();
        }

        /// <summary>
        /// Wraca do obrazu w postaci, w jakiej został wczytany.
        /// </summary>
        internal void revertAll()
        {
            // Does nothing before any picture is loaded.
            if (_loadedBitmap != null)
                setPicture(_loadedBitmap);
        }

        private void previewImageButton_Click(object sender, System.EventArgs e)
        {
            undoStep();
        }

        private void previousMenuItem_Click(object sender, System.EventArgs e)
        {
            undoStep();
        }

        private void returnButton_Click(object sender, System.EventArgs e)
        {
            revertAll();
        }

        private void backMenuItem_Click(object sender, System.EventArgs e)
        {
            revertAll();
        }

        #endregion

        #region Filtry, dopasowanie obrazu, filtry użytkownika

        private const string UserFiltersSection = "UserFilters";

        private void fillEffectTree()
        {
            // Icon indexes refer to fImageList; addGroup gives most filters index 0.
            effectTreeView.ImageList = fImageList;
            addGroup("Wygładzanie i rozmycie", filters.BOX, filters.LP2, filters.LP4, filters.LP12, filters.QUADRATURE, filters.CIRCLE, filters.PIRAMID,
                filters.POINT, filters.GAUSSIANBLUR1, filters.GAUSSIANBLUR2, filters.GAUSSIANBLUR3, filters.GAUSSIANBLUR4, filters.MOTIONBLUR);
            addGroup("Wyostrzanie i wykrywanie krawędzi", filters.MEAN_REMOVAL, filters.SHARPEN, filters.HP1, filters.HP2, filters.HP3, filters.HIGH_PASS,
                filters.FIND_H, filters.FIND_V, filters.FIND_HORIZONTAL, filters.FIND_VERTICAL, filters.FIND_SL, filters.FIND_SR,
                filters.SOBEL_HORIZONTAL, filters.SOBEL_VERTICAL, filters.PREWITT_HORIZONTAL, filters.PREWITT_VERTICAL);
            addGroup("Gradienty", filters.GRADIENT_R, filters.GRADIENT_L, filters.GRADIENT_T, filters.GRADIENT_TR, filters.GRADIENT_TL,
                filters.GRADIENT_B, filters.GRADIENT_BR, filters.GRADIENT_BL);
            addGroup("Laplasjany", filters.LAPLACIAN1, filters.LAPLACIAN2, filters.LAPLACIAN3, filters.LAPLACIANH, filters.LAPLACIANV, filters.LAPLACIANS);
            addGroup("Płaskorzeźba", filters.EMBOSS_R, filters.EMBOSS_L, filters.EMBOSS_T, filters.EMBOSS_TR, filters.EMBOSS_TL,
                filters.EMBOSS_B, filters.EMBOSS_BR, filters.EMBOSS_BL);
            addGroup("Tony i binaryzacja", filters.EMPTY, filters.BLACKWHITE, filters.BRIGHTNESS, filters.CONTRAST, filters.NEGATIVE, filters.SEPIA,
                filters.INVERTION, filters.VINVERTION, filters.BIN_TOZERO, filters.BIN_INV_TOZERO, filters.BIN255_TOZERO, filters.NO_BLACK_FRAME);
            addGroup("Rastrowanie", filters.FLOYD_STEINBERG, filters.JARVIS, filters.STUCKI, filters.BURKES, filters.SIERRA3, filters.SIERRA24A,
                filters.SIERRA2, filters.FAN, filters.ATKINSON, filters.SHIAUFAN4, filters.SHIAUFAN5, filters.BAYER2, filters.BAYER4, filters.BAYER8, filters.BAYER16);
            addGroup("Histogram", filters.HISTOGRAM, filters.HISTOGRAM_VD, filters.HISTOGRAM_VT);
            // User filters come after the built-in groups, under their own root.
            userTreeNodeRoot = effectTreeView.Nodes.Add("Filtry użytkownika");
            // Each key of the UserFilters section is a filter name, and its value lists the steps.
            IConfig userFilters = _source.Configs[UserFiltersSection];
            if (userFilters != null)
                foreach (string name in userFilters.GetKeys())
                    addUserNode(name);
        }

        private void addGroup(string name, params filters[] members)
        {
            // Group nodes keep a null Tag, which disables executing and the slider while one is
            // selected.
            TreeNode group = effectTreeView.Nodes.Add(name);
            foreach (filters filter in members)
            {
                // A handful of filters get their own icon; the switch leaves the rest at 0.
                int icon = 0;
                switch (filter)
                {
                    case filters.NEGATIVE: icon = 1; break;
                    case filters.INVERTION: icon = 2; break;
                    case filters.VINVERTION: icon = 3; break;
                    case filters.HISTOGRAM:
                    case filters.HISTOGRAM_VD:
                    case filters.HISTOGRAM_VT: icon = 4; break;
                    case filters.BLACKWHITE: icon = 5; break;
                }
                // The node key is the enum name and the text is the display name. The Tag carries
                // the filter for applyFilter.
                TreeNode node = group.Nodes.Add(filter.ToString(), ImageFilter.filterName(filter), icon, icon);
                node.Tag = filter;
            }
        }

        private TreeNode addUserNode(string name)
        {
            // Saving under a name already listed returns that node, so a name appears only once.
            foreach (TreeNode existing in userTreeNodeRoot.Nodes)
                if (existing.Text == name)
                    return existing;
            TreeNode node = userTreeNodeRoot.Nodes.Add(name);
            // USER in the Tag sends applyFilter to the saved steps, looked up by the node text.
            node.Tag = filters.USER;
            return node;
        }

        private void effectTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Needs both a loaded picture and a filter node.
            executeButton.Enabled = srcBitmap != null && e.Node.Tag != null;
            // The range holds minimum, maximum and starting value. A filter without a parameter
            // gives null, and the slider is disabled.
            int[] range = e.Node.Tag is filters ? ImageFilter.valueRange((filters)e.Node.Tag) : null;
            textBoxSlider.Enabled = range != null;
            if (range != null)
            {
                textBoxSlider.Minimum = range[0];
                textBoxSlider.Maximum = range[1];
                textBoxSlider.Value = range[2];
            }
        }

        private void effectTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A right click selects the node first, so the context menu items act on the node
            // under the mouse.
            if (e.Button == MouseButtons.Right)
                effectTreeView.SelectedNode = e.Node;
        }

        /// <summary>
        /// Stosuje filtr z drzewa do obrazu; filtr użytkownika odtwarza zapisane kroki po kolei.
        /// </summary>
        internal void applyFilter(TreeNode node, int value)
        {
            // Nothing happens without a picture or for a group node.
            if (srcBitmap == null || node == null || node.Tag == null)
                return;
            filters filter = (filters)node.Tag;
            // A user filter replays its saved steps in order, each through applyStep. Every step
            // lands in the history, and previousBitmap ends as the picture before the last one.
            if (filter == filters.USER)
            {
                foreach (FilterStep step in userFilterSteps(node.Text))
                    applyStep(new ImageFilter().useFilter(srcBitmap, step.Filter, step.Value), step);
                return;
            }
            // The slider value is passed with every filter, including filters whose range is null.
            applyStep(new ImageFilter().useFilter(srcBitmap, filter, value), new FilterStep(filter, value));
        }

        private void executeButton_Click(object sender, System.EventArgs e)
        {
            // Filters run on the UI thread, so the wait cursor shows until the result is in place.
            Cursor = Cursors.WaitCursor;
            applyFilter(effectTreeView.SelectedNode, textBoxSlider.Value);
            Cursor = Cursors.Default;
        }

        private void effectTreeView_DoubleClick(object sender, System.EventArgs e)
        {
            executeButton_Click(sender, e);
        }

        private void imgComplButton_Click(object sender, System.EventArgs e)
        {
            using (ImgComplForm form = new ImgComplForm())
            {
                form.SrcBitmap = srcBitmap;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // All the dialog's settings go into one useEffect call, which produces a
                    // single new bitmap.
                    Bitmap result = new ImageFilter().useEffect(srcBitmap, form.Contrast, form.Brightness, form.Prog, form.IsHistD, form.HistogramD,
                        form.IsHistT, form.HistogramT, form.IsHalfTone, form.HalfTone, form.HalfToneFilter);
                    // Recorded as IMGCOMPLETION with value 0, a step that saveUserFilter leaves
                    // out.
                    applyStep(result, new FilterStep(filters.IMGCOMPLETION, 0, ImageFilter.filterName(filters.IMGCOMPLETION)));
                }
            }
        }

        /// <summary>
        /// Zapisuje kroki filtrów z listy (zmiany wymiarów, dopasowania i edycji nie da się
        /// odtworzyć, więc są pomijane) jako filtr użytkownika o podanej nazwie.
        /// </summary>
        internal void saveUserFilter(string name)
        {
            List<string> steps = new List<string>();
            // Example: a history of SHARPEN 0, a resize and BRIGHTNESS 20 is saved as
            // "SHARPEN:0;BRIGHTNESS:20".
            foreach (FilterStep step in filtersListBox.Items)
                if (step.Filter != filters.IMGSIZE && step.Filter != filters.IMGCOMPLETION && step.Filter != filters.EMPTY)
                    steps.Add(string.Format("{0}:{1}", step.Filter, step.Value));
            IConfig section = _source.Configs[UserFiltersSection] ?? _source.Configs.Add(UserFiltersSection);
            // Set replaces the steps when the name already exists. The ini file itself is written
            // only by saveSettings.
            section.Set(name, string.Join(";", steps.ToArray()));
            // The node is added once; an overwritten name keeps its node.
            addUserNode(name);
        }

        private List<FilterStep> userFilterSteps(string name)
        {
            List<FilterStep> steps = new List<FilterStep>();
            IConfig section = _source.Configs[UserFiltersSection];
            // An unknown name or a missing section yields an empty list, so applying such a node
            // changes nothing.
            string text = section != null ? section.Get(name, "") : "";
            foreach (string item in text.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = item.Split(':');
                // Each item is split into the enum name and the value written by saveUserFilter.
                // The step text is rebuilt from the filter rather than stored.
                steps.Add(new FilterStep((filters)System.Enum.Parse(typeof(filters), parts[0]), int.Parse(parts[1])));
            }
            return steps;
        }

        private void saveFilterButton_Click(object sender, System.EventArgs e)
        {
            // InputBox returns an empty string on cancel, which the length check treats as no
            // name.
            string name = Microsoft.VisualBasic.Interaction.InputBox("Nazwa filtru użytkownika:", "Zapisz filtr użytkownika", "", -1, -1).Trim();
            if (name.Length > 0)
                saveUserFilter(name);
        }

        private bool isUserNode(TreeNode node)
        {
            // Only direct children of the user root count, so the root itself and built-in filters
            // are refused.
            return node != null && node.Parent == userTreeNodeRoot;
        }

        private void showUserFilterToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            TreeNode node = effectTreeView.SelectedNode;
            if (!isUserNode(node))
                return;
            StringBuilder text = new StringBuilder();
            // One line per saved step, in replay order.
            foreach (FilterStep step in userFilterSteps(node.Text))
                text.AppendLine(step.Text);
            MessageBox.Show(text.ToString(), "Filtr użytkownika: " + node.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void removeUserFilterMenuItem_Click(object sender, System.EventArgs e)
        {
            TreeNode node = effectTreeView.SelectedNode;
            if (!isUserNode(node))
                return;
            // Removal from the section reaches the ini file with the next saveSettings.
            _source.Configs[UserFiltersSection].Remove(node.Text);
            node.Remove();
        }

        #endregion

        #region Edytor, edytor zewnętrzny

        private void editorButton_Click(object sender, System.EventArgs e)
        {
            using (ImageEditor.EditorForm form = new ImageEditor.EditorForm())
            {
                // The editor works on a clone, so srcBitmap stays unchanged when it is cancelled.
                form.source = (Bitmap)srcBitmap.Clone();
                // On OK the result is copied to 24bpp and recorded as an EMPTY step, which
                // saveUserFilter leaves out.
                if (form.ShowDialog(this) == DialogResult.OK)
                    applyStep(copy24(form.source), new FilterStep(filters.EMPTY, 0, "Edytor"));
            }
        }

        private void editorToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            editorButton_Click(sender, e);
        }

        /// <summary>
        /// Zapisuje obraz do pliku roboczego, czeka na zakończenie edytora zewnętrznego i
        /// przyjmuje zmieniony plik; zwraca opis błędu albo null.
        /// </summary>
        internal string externalEdit()
        {
            AppConfiguration config = AppConfiguration.Instance;
            // Fixed working file in the user data folder; each call overwrites it.
            string fileName = Path.Combine(config.UserAppDataPath, "edycja.bmp");
            srcBitmap.Save(fileName, ImageFormat.Bmp);
            try
            {
                // The path is quoted so spaces survive. WaitForExit keeps the window waiting until
                // the editor process ends.
                using (Process editor = Process.Start(config.ExternalEditor, "\"" + fileName + "\""))
                {
                    editor.WaitForExit();
                }
            }
            catch (System.Exception)
            {
                return string.Format("Nie można uruchomić edytora zewnętrznego '{0}'.", config.ExternalEditor);
            }
            try
            {
                // The image is copied and disposed inside the using block, so the working file is
                // released for the next edit.
                using (Image image = Image.FromFile(fileName))
                {
                    applyStep(copy24(image), new FilterStep(filters.EMPTY, 0, "Edytor zewnętrzny"));
                }
            }
            catch (System.Exception)
            {
                return string.Format("Plik '{0}' nie jest obsługiwanym obrazem.", fileName);
            }
            return null;
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            // No picture means nothing to edit; externalEdit itself would fail on a null
            // srcBitmap.
            if (srcBitmap == null)
                return;
            string error = externalEdit();
            if (error != null)
                MessageBox.Show(error, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion

        #region Ustawienie głowicy

        /// <summary>
        /// Odczytuje maszynę i pokazuje jej stan: przyciski są czynne tylko z połączeniem i bez
        /// wykonywanego zadania, ruchy góra/dół i ukośne tylko przy zwolnionej osi Y (M80).
        /// </summary>
        internal void refreshManual(bool showError)
        {
            MService service = MService.Instance;
            try
            {
                // Without a correct connection, a reconnect is tried only for refreshes that
                // report errors (showError).
                if (!service.IsCorrectly)
                {
                    if (showError)
                        service.connectPLC(AppConfiguration.Instance.COMAddress);
                }
                else if (service.sendMsg_ReadExecInfo())
                {
                    service.sendMsg_ReadManual(false);
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are recorded through the service instead of propagating, so the
                // controls below are still updated.
                service.setError("MainForm.Refresh", ex);
            }
            if (showError && !service.IsCorrectly)
                MessageBox.Show("Błąd połączenia z maszyną. Proszę sprawdzić konfigurację.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Error);

            IMState state = service.GetMStateCopy();
            // The controls need a correct link and no job started from here. idle also requires
            // the machine to report end of execution.
            bool corr = service.IsCorrectly && !isStarted;
            bool idle = corr && service.IsEndExecution;
            // Vertical and diagonal moves need M80 set; left, right, the blocks and the Z moves
            // need only idle.
            sTopButton.Enabled = sRTopButton.Enabled = sRBottomButton.Enabled = idle && state.M80;
            sBottomButton.Enabled = sLBottomButton.Enabled = sLTopButton.Enabled = idle && state.M80;
            sLeftButton.Enabled = sRightButton.Enabled = xBlockButton.Enabled = yUnblockButton.Enabled = idle;
            zToButton.Enabled = zFromButton.Enabled = xyButton.Enabled = idle;
            mPauseButton.Enabled = corr;
            // "#" marks each relay that is currently set; all marks clear when not idle.
            sTopLabel.Text = idle && state.M70 ? "#" : "";
            sRTopLabel.Text = idle && state.M71 ? "#" : "";
            sRightLabel.Text = idle && state.M72 ? "#" : "";
            sRBottomLabel.Text = idle && state.M73 ? "#" : "";
            sBottomLabel.Text = idle && state.M74 ? "#" : "";
            sLBottomLabel.Text = idle && state.M75 ? "#" : "";
            sLeftLabel.Text = idle && state.M76 ? "#" : "";
            sLTopLabel.Text = idle && state.M77 ? "#" : "";
            xBlockLabel.Text = idle && state.M79 ? "#" : "";
            yBlockLabel.Text = idle && state.M80 ? "#" : "";
            // Limit and pause indicators show the last reading, and are cleared without a usable
            // link.
            mXLeftCheckBox.Checked = corr && state.__XLeft;
            mXRightCheckBox.Checked = corr && state.__XRight;
            mYTopCheckBox.Checked = corr && state.__YTop;
            mYBottomCheckBox.Checked = corr && state.__YBottom;
            mPauseCheckBox.Checked = corr && state.__Pause;
            // Work is shown whenever the machine reports execution in progress, including a job
            // started elsewhere.
            mWorkCheckBox.Checked = service.IsCorrectly && !service.IsEndExecution;
        }

        private static bool manualFlag(IMState state, int flag)
        {
            // Maps a relay number to its state. Any number not listed, including 80, gives M80.
            switch (flag)
            {
                case 70: return state.M70;
                case 71: return state.M71;
                case 72: return state.M72;
                case 73: return state.M73;
                case 74: return state.M74;
                case 75: return state.M75;
                case 76: return state.M76;
                case 77: return state.M77;
                case 79: return state.M79;
            }
            return state.M80;
        }

        /// <summary>
        /// Przełącza przekaźnik ruchu ręcznego (M70..M77), blokadę X (M79) albo zwolnienie Y (M80).
        /// </summary>
        internal void manual(int flag)
        {
            MService service = MService.Instance;
            try
            {
                if (service.IsCorrectly)
                {
                    // The state is read just before sending, so the flag is toggled from what the
                    // machine reports: M79 set means false is sent.
                    service.sendMsg_ReadManual(false);
                    service.sendMsg_Manual(flag, !manualFlag(service.GetMStateCopy(), flag));
                }
            }
            catch (System.Exception ex)
            {
                service.setError("MainForm.Manual", ex);
            }
            // Passing true shows an error box when the link failed.
            refreshManual(true);
        }

        /// <summary>
        /// Jeden ruch głowicy Z (M78): głowica przesuwa się do płyty o siłę uderzenia (DR3100) i
        /// cofa o wartość cofnięcia (DR3109). Ruch do płyty bierze siłę ZManualImpact powiększoną
        /// o dodatnie bazowanie ZBasePoint i cofnięcie równe sile testowego uderzenia
        /// ZImpactReversing; ruch od płyty odwrotnie (cofnięcie ZManualReversing powiększone o
        /// ujemne bazowanie). Poprzednie wartości rejestrów są potem przywracane.
        /// </summary>
        internal void zMove(bool toStone)
        {
            MService service = MService.Instance;
            AppConfiguration config = AppConfiguration.Instance;
            try
            {
                if (service.IsCorrectly)
                {
                    // Current register values are kept, so the move's settings apply to this
                    // stroke only.
                    int oldImpact = RegistersConf.GetZManualImpact(service);
                    int oldReversing = RegistersConf.GetZManualReversing(service);
                    // Example: ZManualImpact 100 with ZBasePoint 20 gives impact 120 towards the
                    // stone. A ZBasePoint of -15 adds 15 to the reversing of a move away from it.
                    int impact = toStone ? config.ZManualImpact + System.Math.Max(0, config.ZBasePoint) : config.ZImpactReversing;
                    int reversing = toStone ? config.ZImpactReversing : config.ZManualReversing + System.Math.Max(0, -config.ZBasePoint);
                    RegistersConf.SetZManualImpact(service, ref impact, true);
                    RegistersConf.SetZManualReversing(service, ref reversing, true);
                    // Polls until the machine clears M78 after the stroke, or until a send or read
                    // fails; the window waits here until then.
                    bool flag = service.sendMsg_Manual(78, true);
                    while (flag)
                    {
                        flag = service.sendMsg_ReadManual(false);
                        if (flag && !service.GetMStateCopy().M78)
                            break;
                    }
                    // Registers are restored even when the polling ended on a failed read.
                    RegistersConf.SetZManualImpact(service, ref oldImpact, true);
                    RegistersConf.SetZManualReversing(service, ref oldReversing, true);
                }
            }
            catch (System.Exception ex)
            {
                service.setError("MainForm.ZMove", ex);
            }
            refreshManual(true);
        }

        private void sTopButton_Click(object sender, System.EventArgs e) { manual(70); }
        private void sRTopButton_Click(object sender, System.EventArgs e) { manual(71); }
        private void sRightButton_Click(object sender, System.EventArgs e) { manual(72); }
        private void sRBottomButton_Click(object sender, System.EventArgs e) { manual(73); }
        private void sBottomButton_Click(object sender, System.EventArgs e) { manual(74); }
        private void sLBottomButton_Click(object sender, System.EventArgs e) { manual(75); }
        private void sLeftButton_Click(object sender, System.EventArgs e) { manual(76); }
        private void sLTopButton_Click(object sender, System.EventArgs e) { manual(77); }
        private void xBlockButton_Click(object sender, System.EventArgs e) { manual(79); }
        private void yUnblockButton_Click(object sender, System.EventArgs e) { manual(80); }
        private void zToButton_Click(object sender, System.EventArgs e) { zMove(true); }
        private void zFromButton_Click(object sender, System.EventArgs e) { zMove(false); }

        private void mPauseButton_Click(object sender, System.EventArgs e)
        {
            MService service = MService.Instance;
            // The pause is toggled from the state just read, and only when the read succeeded.
            if (service.sendMsg_ReadExecInfo())
                service.sendMsg_PauseExecution(!service.GetMStateCopy().__Pause);
            refreshManual(true);
        }

        private void mRefreshButton_Click(object sender, System.EventArgs e)
        {
            refreshManual(true);
        }

        private void xyButton_Click(object sender, System.EventArgs e)
        {
            using (XYMoveForm form = new XYMoveForm())
            {
                form.ShowDialog(this);
            }
            // The dialog may have moved the head or changed relays, so the manual state is read
            // again.
            refreshManual(false);
        }

        #endregion

        #region Wykonanie obrazu

        internal const string SimulationFileExtension = ".sim";

        /// <summary>
        /// Czy punkt jest kuty: obraz, który nie jest czarno-biały, ocenia się po jasności
        /// (0.299 R + 0.587 G + 0.114 B): od 128 w górę punkt jest biały, poniżej czarny.
        /// </summary>
        internal static bool isWhite(int rgb)
        {
            return ImageTool.brightness(rgb) >= 128;
        }

        /// <summary>
        /// Punkty wybranego koloru w kolejności pracy: wiersze od dolnego w górę, w wierszu od
        /// lewej do prawej (od prawej do lewej przy revert). Współrzędne jak w pliku symulacji:
        /// x liczone od 1 od lewej, y od 1 od dołu.
        /// </summary>
        internal static List<Point> jobPoints(Bitmap picture, bool white, bool revert)
        {
            int w = picture.Width, h = picture.Height;
            // Pixels are indexed below as rows of w values from the top row.
            int[] pixels = ImageTool.getPixels(picture);
            List<Point> points = new List<Point>();
            // y counts from 1 at the bottom row, which is the last row of the pixel array.
            for (int y = 1; y <= h; y++)
                for (int i = 0; i < w; i++)
                {
                    // With revert, i = 0 gives x = w, so each row runs right to left.
                    int x = revert ? w - i : i + 1;
                    // Example: w = 3, h = 2, y = 1, x = 3 gives index (2 - 1) * 3 + 3 - 1 = 5, the
                    // bottom-right pixel.
                    if (isWhite(pixels[(h - y) * w + x - 1]) == white)
                        points.Add(new Point(x, y));
                }
            return points;
        }

        /// <summary>
        /// Indeks pierwszego punktu leżącego w kolejności pracy w punkcie startowym lub za nim.
        /// </summary>
        internal static int firstIndex(List<Point> points, int startX, int startY, bool revert)
        {
            for (int i = 0; i < points.Count; i++)
            {
                Point p = points[i];
                // A point counts when it lies on a later row, or on the start row at or past
                // startX in the working direction. With start (3, 2) left to right, the first
                // point of row 2 with x of 3 or more is chosen, else the first point of a higher
                // row.
                if (p.Y > startY || p.Y == startY && (revert ? p.X <= startX : p.X >= startX))
                    return i;
            }
            // A start past every point gives Count, and startRun then reports that there is
            // nothing to do.
            return points.Count;
        }

        /// <summary>
        /// Buduje zadanie z obrazu do wykonania: punkty (vector2X, vector2Y) i przesunięcia
        /// między kolejnymi punktami w mikrokrokach (vector1X, vector1Y), pierwsze od punktu
        /// ustawionego ręcznie, który odpowiada punktowi (1, 1). Mikrokroki na punkt liczone są z
        /// rozmiaru punktu i napędu osi bez zaokrąglenia XPrecision. Pozycje liczone są od początku,
        /// więc ułamkowa liczba mikrokroków na punkt nie sumuje błędu. W trybie wysokiej precyzji
        /// (DBS2) ruch w osi Y przy zmianie wiersza idzie na listę YPri, wykonywaną przed ruchem X,
        /// a lista Y ma wtedy zero. Zwraca punkty zadania.
        /// </summary>
        internal List<Point> buildJob(bool dbs2)
        {
            AppConfiguration config = AppConfiguration.Instance;
            // Microsteps per point as a fraction, e.g. 2.5, rounded only when a position is
            // computed.
            double stepsX = config.XPointSize * config.XResolution / config.XPass;
            double stepsY = config.YPointSize * config.YResolution / config.YPass;
            List<Point> points = jobPoints(aSrcBitmap, aMethodCheckBox.Checked, _revertDir);
            vector1X = new int[points.Count];
            vector1Y = new int[points.Count];
            vector1YPri = new int[points.Count];
            vector2X = new int[points.Count];
            vector2Y = new int[points.Count];
            // Positions are relative to the manually set head, which stands at point (1, 1).
            long lastX = 0, lastY = 0;
            for (int i = 0; i < points.Count; i++)
            {
                // With 2.5 microsteps, x = 2 gives Round(2.5) = 2 (Math.Round rounds halves to
                // even) and x = 3 gives 5. The moves are 2 and 3, so the total stays 5 instead of
                // growing by rounding each move.
                long posX = (long)System.Math.Round((points[i].X - 1) * stepsX);
                long posY = (long)System.Math.Round((points[i].Y - 1) * stepsY);
                vector2X[i] = points[i].X;
                vector2Y[i] = points[i].Y;
                // The first move runs from the origin to the first point, which need not be (1,
                // 1).
                vector1X[i] = (int)(posX - lastX);
                vector1Y[i] = (int)(posY - lastY);
                // Example: when a row change needs 4 microsteps in Y, DBS2 stores 4 in the YPri
                // list and 0 in the Y list for that point.
                if (dbs2 && vector1Y[i] != 0)
                {
                    vector1YPri[i] = vector1Y[i];
                    vector1Y[i] = 0;
                }
                lastX = posX;
                lastY = posY;
            }
            return points;
        }

        /// <summary>
        /// Liczba ruchów bloku (1..) zadania od punktu _runFirst.
        /// </summary>
        private int blockCount(long block)
        {
            // Example: 250 points in blocks of 100 gives 100, 100 and 50.
            return (int)System.Math.Min(_dblock, _points - (block - 1) * _dblock);
        }

        /// <summary>
        /// Zapisuje ruchy bloku do jego bufora (bloki nieparzyste do pierwszego, parzyste do
        /// drugiego) po 50 wartości.
        /// </summary>
        private bool writeBlock(long block)
        {
            MService service = MService.Instance;
            int count = blockCount(block);
            // Block 2 of a job starting at point 30 with blocks of 100 begins at list index 130.
            int first = (int)(_runFirst + (block - 1) * _dblock);
            // Each block is sent in chunks of up to 50 moves; pos is the chunk's offset within the
            // buffer.
            for (int pos = 0; pos < count; pos += 50)
            {
                List<short> xs = new List<short>(), ys = new List<short>(), yps = new List<short>();
                for (int i = first + pos; i < first + System.Math.Min(count, pos + 50); i++)
                {
                    xs.Add((short)vector1X[i]);
                    ys.Add((short)vector1Y[i]);
                    yps.Add((short)vector1YPri[i]);
                }
                // The block number picks the buffer: odd blocks go to the first, even blocks to
                // the second. Any failed chunk stops the write.
                if (!service.sendMsg_WriteBlock50Data(xs, ys, yps, block % 2 == 1, pos))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Uruchamia na maszynie zadanie od punktu first (indeks w kolejności pracy); zwraca opis
        /// przeszkody albo null.
        /// </summary>
        internal string startRun(int first)
        {
            MService service = MService.Instance;
            // The manual read also refreshes the state read below, including the precision mode.
            if (!service.IsCorrectly || !service.sendMsg_ReadManual(false))
                return "Maszyna nie jest podłączona.";
            if (!service.IsEndExecution)
                return "Maszyna wykonuje inne zadanie.";
            IMState state = service.GetMStateCopy();
            // The job is rebuilt from aSrcBitmap in the machine's current precision mode.
            buildJob(state.IsDBS2);
            _dblock = state.DBSa;
            _runFirst = first;
            // The job runs from first to the end of the list. A start beyond the last point leaves
            // zero points and is refused.
            _points = vector1X.Length - first;
            if (_points <= 0)
                return "Brak punktów do wykonania.";
            // The start fields show the point the job really begins at.
            startXTextBox.Text = (_startX = vector2X[first]).ToString();
            startYTextBox.Text = (_startY = vector2Y[first]).ToString();
            // Blocks rounded up: 250 points in blocks of 100 gives 3.
            v1DB = (_points + _dblock - 1) / _dblock;
            // The program is reset, then one or two blocks fill both buffers, and InitializeStart
            // passes their sizes and the block total.
            if (!service.sendMsg_ResetProgram() || !writeBlock(1) || v1DB > 1 && !writeBlock(2)
                || !service.sendMsg_InitializeStart((ushort)blockCount(1), (ushort)(v1DB > 1 ? blockCount(2) : 0), (ushort)v1DB))
                return "Wystąpił błąd podczas przekazywania danych do maszyny.";
            // Next block to send: 2 when only one exists (beyond the job), otherwise 3.
            v2DB = System.Math.Min(v1DB, 2) + 1;
            isStarted = true;
            // All run flags start cleared, so results of a previous job do not leak in.
            isPaused = convenientStop = _aborted = _connectionLost = false;
            _lastTime = System.DateTime.Now.Ticks;
            _wrkTime = _done = 0;
            _messages = new List<string>();
            machineListBox.Items.Clear();
            machineListBox.Items.Add(string.Format("Start: {0} punktów, {1} bloków po {2}.", _points, v1DB, _dblock));
            setRunControls(true);
            // From here on the worker owns the link, until the completion handler clears
            // isStarted.
            backgroundWorker.RunWorkerAsync();
            return null;
        }

        private void setRunControls(bool running)
        {
            blockMenuItems = running;
            fileMenuItem.Enabled = edytujToolStripMenuItem.Enabled = maszynaToolStripMenuItem.Enabled = !running;
            prepareTabPage.Enabled = setPhotoButton.Enabled = aMethodCheckBox.Enabled = cfgMgrButton.Enabled = !running;
            closeExeButton.Enabled = aaStartButton.Enabled = startXTextBox.Enabled = startYTextBox.Enabled = revertCheckBox.Enabled = !running;
            // Hides the resume button while running and leaves its visibility unchanged when the
            // run ends.
            resumeButton.Visible &= !running;
            aPauseButton.Enabled = aStopButton.Enabled = resetProcessButton.Enabled = running;
            aPauseButton.Text = "Pauza";
            // With isStarted set, the manual controls are disabled.
            refreshManual(false);
        }

        /// <summary>
        /// Punkty wykonane w bieżącym zadaniu: pełne bloki przed R3 i R4 ruchów bloku R3.
        /// </summary>
        private long doneOf(IMState state)
        {
            // Example: block 2 of 100-move blocks with 30 moves done gives 130. Before the first
            // block is reported (R3 = 0) nothing counts as done.
            return state.R3 > 0 ? System.Math.Min(_points, (state.R3 - 1) * _dblock + state.R4) : 0;
        }

        /// <summary>
        /// Pętla zadania (wątek w tle): co 200 ms czyta stan maszyny i zapełnia bufor, który
        /// maszyna zwolniła, kolejnym blokiem, aż do końca wykonania albo utraty zadania.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            MService service = MService.Instance;
            while (true)
            {
                // Reads every 200 ms; the loop exits only through the breaks below.
                Thread.Sleep(200);
                // A failed read ends the loop only when the link is down; otherwise it is retried
                // on the next pass.
                if (!service.sendMsg_ReadExecInfo())
                {
                    if (!service.IsOKConnection)
                    {
                        _connectionLost = true;
                        break;
                    }
                    continue;
                }
                IMState state = service.GetMStateCopy();
                // End of execution covers a normal finish, a convenient stop and a reset.
                if (service.IsEndExecution)
                {
                    // A job that the machine dropped (R2 cleared without an abort from here) was
                    // cut by a power loss or a reset of the machine.
                    _connectionLost = state.R2 == 0 && !_aborted;
                    break;
                }
                // The next block is written only into the buffer the machine reports as free: odd
                // blocks into buffer 1, even into 2. A stop or abort ends refilling. v2DB advances
                // only after both calls succeed, so a failed write is retried.
                if (!convenientStop && !_aborted && v2DB <= v1DB && state.NextDataBlock == (v2DB % 2 == 1 ? 1 : 2))
                {
                    if (writeBlock(v2DB) && service.sendMsg_InitializeBlock(v2DB % 2 == 1, (ushort)blockCount(v2DB)))
                        v2DB++;
                }
                // Percentage of points done; _points is positive because startRun refuses empty
                // jobs.
                worker.ReportProgress((int)(doneOf(state) * 100 / _points), state);
            }
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            IMState state = (IMState)e.UserState;
            // Kept in _done, because after an abort the machine's counters no longer show the
            // work.
            long done = _done = doneOf(state);
            _wrkTime = (System.DateTime.Now.Ticks - _lastTime) / System.TimeSpan.TicksPerMillisecond;
            // The estimate scales elapsed time by the points left: 60 s for 100 of 400 points
            // leaves 180 s.
            long left = done > 0 ? _wrkTime * (_points - done) / done : 0;
            aLabel1.Text = string.Format("Wykonano {0} z {1} punktów ({2}%)", done, _points, e.ProgressPercentage);
            aLabel2.Text = "Czas pracy: " + System.TimeSpan.FromMilliseconds(_wrkTime).ToString(@"hh\:mm\:ss");
            aLabel3.Text = "Pozostało: " + System.TimeSpan.FromMilliseconds(left).ToString(@"hh\:mm\:ss");
            if (done > 0)
            {
                // List index of the last point struck, counted from the job's first point.
                int index = (int)(_runFirst + done - 1);
                sLabelPX.Text = string.Format("[x: {0} px; y: {1} px]", vector2X[index], vector2Y[index]);
                sLabelMM.Text = string.Format("[x: {0:0.0} mm; y: {1:0.0} mm]", vector2X[index] * AppConfiguration.Instance.XPointSize,
                    vector2Y[index] * AppConfiguration.Instance.YPointSize);
            }
            mmXLeftCheckBox.Checked = state.__XLeft;
            mmXRightCheckBox.Checked = state.__XRight;
            mmYTopCheckBox.Checked = state.__YTop;
            mmYBottomCheckBox.Checked = state.__YBottom;
            mmPauseCheckBox.Checked = state.__Pause;
            mmWorkCheckBox.Checked = !state.__Pause;
            // Pause replaces the block line, so each pause and resume adds one entry.
            string message = state.__Pause ? "Pauza." : string.Format("Blok {0} z {1}.", state.R3, state.R2);
            // A new line is added only when the text changes, and the list scrolls to it.
            if (_messages.Count == 0 || _messages[_messages.Count - 1] != message)
            {
                _messages.Add(message);
                machineListBox.Items.Add(message);
                machineListBox.TopIndex = machineListBox.Items.Count - 1;
            }
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            MService service = MService.Instance;
            // The final read gives the end counters for a normal finish or a convenient stop.
            service.sendMsg_ReadExecInfo();
            // After an abort the machine's counters are reset, so the last reading tells what was done.
            long done = _connectionLost ? 0 : (_aborted ? _done : doneOf(service.GetMStateCopy()));
            string message;
            // Checked in order: worker error, lost connection, abort, convenient stop with points
            // left, then a normal finish.
            if (e.Error != null)
                message = "Błąd: " + e.Error.Message;
            else if (_connectionLost)
                message = "Praca maszyny została przerwana (utrata połączenia lub zasilania). Stan pracy: Maszyna > Informacja o ostatnim awaryjnym zakończeniu pracy maszyny.";
            else if (_aborted)
                message = string.Format("Przerwano proces kucia po {0} z {1} punktów.", done, _points);
            else if (convenientStop && done < _points)
            {
                // Example: job from index 0 with 130 points done; point 130 is the next one, and
                // the start fields move to it.
                int next = (int)(_runFirst + done);
                csX = vector2X[next];
                csY = vector2Y[next];
                startXTextBox.Text = csX.ToString();
                startYTextBox.Text = csY.ToString();
                _startX = csX;
                _startY = csY;
                message = string.Format("Zatrzymano po {0} z {1} punktów; praca może być kontynuowana od punktu {2}, {3}.", done, _points, csX, csY);
            }
            else
                message = string.Format("Zakończono: wykonano {0} punktów.", done);
            // The file is written for every end except a lost connection, even when no point was
            // done.
            if (!_connectionLost)
                writeSimulationFile(done);
            // Cleared before setRunControls, whose manual refresh checks it.
            isStarted = false;
            setRunControls(false);
            machineListBox.Items.Add(message);
            machineListBox.TopIndex = machineListBox.Items.Count - 1;
            aLabel1.Text = message;
        }

        /// <summary>
        /// Zapisuje wykonane punkty zadania w formacie czytanym przez SimulationForm.
        /// </summary>
        internal string writeSimulationFile(long done)
        {
            // Named by the local time to the second, in the user data folder.
            string fileName = Path.Combine(AppConfiguration.Instance.UserAppDataPath, System.DateTime.Now.ToString("yyyyMMdd_HHmmss") + SimulationFileExtension);
            using (BinaryWriter writer = new BinaryWriter(File.Create(fileName)))
            {
                // Layout: width and height as shorts, then per point a short X move, a short Y
                // move, and int x and y in picture coordinates.
                writer.Write((short)aSrcBitmap.Width);
                writer.Write((short)aSrcBitmap.Height);
                for (int i = _runFirst; i < _runFirst + done; i++)
                {
                    writer.Write((short)vector1X[i]);
                    // Y and YPri are added, so the file holds the full Y move whichever list held
                    // it.
                    writer.Write((short)(vector1Y[i] + vector1YPri[i]));
                    writer.Write(vector2X[i]);
                    writer.Write(vector2Y[i]);
                }
            }
            // A file now exists, so the simulation menu is shown.
            simulationToolStripMenuItem.Visible = true;
            return fileName;
        }

        private void aaStartButton_Click(object sender, System.EventArgs e)
        {
            // The first index is taken from a fresh point list for the current colour, direction
            // and start point.
            string error = startRun(firstIndex(jobPoints(aSrcBitmap, aMethodCheckBox.Checked, _revertDir), _startX, _startY, _revertDir));
            if (error != null)
                MessageBox.Show(error, "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void aPauseButton_Click(object sender, System.EventArgs e)
        {
            // The button flips state only when the machine accepted the command.
            if (MService.Instance.sendMsg_PauseExecution(!isPaused))
            {
                isPaused = !isPaused;
                aPauseButton.Text = isPaused ? "Wznów" : "Pauza";
            }
        }

        /// <summary>
        /// Kończy zadanie w dogodnym miejscu: maszyna kończy na bieżącym bloku, kilka ruchów za
        /// obecnym (bez kolejnych bloków).
        /// </summary>
        internal void convenientStopRun()
        {
            MService service = MService.Instance;
            if (!service.sendMsg_ReadExecInfo())
                return;
            IMState state = service.GetMStateCopy();
            // With no block reported yet, the stop applies to block 1.
            ushort block = state.R3 > 0 ? state.R3 : (ushort)1;
            // Capped at R4 + 3 and at the block's size, e.g. 13 for R4 = 10 in a block of 100.
            ushort count = (ushort)System.Math.Min(blockCount(block), state.R4 + 3);
            bool firstBuffer = block % 2 == 1;
            // The count goes to the buffer holding the current block, and the other buffer gets 0.
            if (service.sendMsg_ConvenientStop(firstBuffer ? count : (ushort)0, firstBuffer ? (ushort)0 : count, block))
                convenientStop = true;
        }

        private void aStopButton_Click(object sender, System.EventArgs e)
        {
            convenientStopRun();
        }

        private void resetProcessButton_Click(object sender, System.EventArgs e)
        {
            // Set before the reset, so the worker ends the job as aborted.
            _aborted = true;
            MService.Instance.sendMsg_ResetProgram();
        }

        private void fillProcessInfo()
        {
            AppConfiguration config = AppConfiguration.Instance;
            ProcessInfo info = new ProcessInfo();
            long white = 0;
            // White points are counted with the same brightness test the job uses.
            foreach (int rgb in ImageTool.getPixels(aSrcBitmap))
                if (isWhite(rgb))
                    white++;
            info.PXPictureWidth = aSrcBitmap.Width;
            info.PXPictureHeight = aSrcBitmap.Height;
            info.PXPictureSize = string.Format("{0} x {1}", aSrcBitmap.Width, aSrcBitmap.Height);
            info.MMXPicture = aSrcBitmap.Width * config.XPointSize;
            info.MMYPicture = aSrcBitmap.Height * config.YPointSize;
            info.MMPictureSize = string.Format("{0:0.0} x {1:0.0}", info.MMXPicture, info.MMYPicture);
            info.PXWhitePointsNo = white;
            // The product is taken as long, so large pictures do not overflow int.
            info.PXBlackPointsNo = (long)aSrcBitmap.Width * aSrcBitmap.Height - white;
            info.SignificantWhite = aMethodCheckBox.Checked;
            aPropertyGrid.SelectedObject = info;
            sLabel.Text = string.Format("Wymiary obrazu: {0} x {1} [px], {2} [mm]", aSrcBitmap.Width, aSrcBitmap.Height, info.MMPictureSize);
        }

        private void setPhotoButton_Click(object sender, System.EventArgs e)
        {
            if (srcBitmap == null)
            {
                MessageBox.Show("Brak obrazu. Proszę wczytać obraz w zakładce \"Przygotuj obraz\".", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // A clone, so later edits on the prepare tab do not change the job picture.
            aSrcBitmap = (Bitmap)srcBitmap.Clone();
            aScalablePictureBox.Picture = aSrcBitmap;
            // The start point is reset to the first point of the working direction for the new
            // picture's size.
            revertCheckBox_CheckedChanged(sender, e);
            fillProcessInfo();
            aStartButton.Enabled = true;
            // The report text is discarded; the call only decides whether resuming is offered.
            if (MService.Instance.IsCorrectly)
                afterOffReport();
        }

        private void aMethodCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (aSrcBitmap != null)
                fillProcessInfo();
        }

        private void aStartButton_Click(object sender, System.EventArgs e)
        {
            MService service = MService.Instance;
            // A fresh read, so the checks below see the machine's current state.
            service.sendMsg_ReadExecInfo();
            if (!service.IsCorrectly)
                MessageBox.Show("Maszyna nie jest podłączona. Proszę sprawdzić konfigurację.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else if (!service.IsEndExecution)
                MessageBox.Show("Maszyna wykonuje zadanie. Proszę poczekać na jego zakończenie.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else
                processTabControl.SelectedTab = exeTabPage;
        }

        private void closeExeButton_Click(object sender, System.EventArgs e)
        {
            // The run tab cannot be left while a job is running.
            if (!isStarted)
                processTabControl.SelectedTab = manualTabPage;
        }

        private void revertCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            _revertDir = revertCheckBox.Checked;
            // The first point in working order: x = width when reversed, otherwise 1, always on
            // the bottom row.
            _startX = _revertDir && aSrcBitmap != null ? aSrcBitmap.Width : 1;
            _startY = 1;
            startXTextBox.Text = _startX.ToString();
            startYTextBox.Text = _startY.ToString();
        }

        private void startXTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as Backspace are accepted.
            e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar);
        }

        private void startYTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar);
        }

        /// <summary>
        /// Wartość pola przycięta do 1..max; pole puste lub błędne daje 1.
        /// </summary>
        private static int clampBox(TextBox box, int max)
        {
            int value;
            // Empty text, "abc", 0 and negative values all become 1.
            if (!int.TryParse(box.Text, out value) || value < 1)
                value = 1;
            // Capped at max: 500 in a 300 px picture becomes 300. A max below 1 still allows 1.
            value = System.Math.Min(value, System.Math.Max(1, max));
            box.Text = value.ToString();
            return value;
        }

        private void startXTextBox_Leave(object sender, System.EventArgs e)
        {
            // Without a job picture the field is limited to 1.
            _startX = clampBox(startXTextBox, aSrcBitmap != null ? aSrcBitmap.Width : 1);
        }

        private void startYTextBox_Leave(object sender, System.EventArgs e)
        {
            _startY = clampBox(startYTextBox, aSrcBitmap != null ? aSrcBitmap.Height : 1);
        }

        #endregion

        #region Po awarii zasilania, symulacja

        /// <summary>
        /// Czyta rejestry zachowane po zaniku zasilania (R10..R14, M1301) i opisuje, gdzie
        /// zatrzymało się ostatnie zadanie; przy niedokończonym zadaniu pokazuje przycisk
        /// wznowienia.
        /// </summary>
        internal string afterOffReport()
        {
            MService service = MService.Instance;
            // The button is hidden first, so it shows only when this report finds work left.
            resumeButton.Visible = resumeButton.Enabled = false;
            // Both reads must succeed before the retained registers can be used.
            if (!service.sendMsg_ReadManual(false) || !service.sendMsg_ReadAfterOffExecInfo())
                return "Błąd połączenia z maszyną. Proszę sprawdzić konfigurację.";
            IMState state = service.GetMStateCopy();
            long done = service.AfterOffMovement;
            // R13 = 0 is taken to mean that no interrupted job was retained.
            if (state.R13 == 0)
                return "Brak informacji o przerwanej pracy maszyny.";
            string text = string.Format("Ostatnie zadanie: wykonano {0} punktów.", done);
            if (aSrcBitmap != null)
            {
                // The job is rebuilt from the current picture, colour, direction and start fields,
                // so the count fits only the job that was interrupted.
                int first = firstIndex(buildJob(state.IsDBS2), _startX, _startY, _revertDir);
                // Example: first index 10 with 40 points done gives index 49 as the last point
                // struck.
                int last = (int)(first + done - 1);
                if (done > 0 && last < vector2X.Length)
                {
                    text += string.Format("\r\nOstatni wykonany punkt: x {0}, y {1} [px]; x {2:0.0}, y {3:0.0} [mm].", vector2X[last], vector2Y[last],
                        vector2X[last] * AppConfiguration.Instance.XPointSize, vector2Y[last] * AppConfiguration.Instance.YPointSize);
                }
                // Points remain after the last one struck, so resuming is offered from _runFirst.
                if (last + 1 < vector2X.Length)
                {
                    text += string.Format("\r\nDo wykonania zostało {0} punktów.", vector2X.Length - last - 1);
                    _runFirst = first;
                    resumeButton.Visible = resumeButton.Enabled = !isStarted;
                }
            }
            return text;
        }

        private void getAfterOffToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show(afterOffReport(), "Informacja o ostatnim awaryjnym zakończeniu pracy maszyny", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void resumeButton_Click(object sender, System.EventArgs e)
        {
            MService service = MService.Instance;
            if (!service.sendMsg_ReadManual(false) || !service.sendMsg_ReadAfterOffExecInfo())
                return;
            // Resumes at the point after the retained done count, measured from the _runFirst set
            // by afterOffReport.
            string error = startRun((int)(_runFirst + service.AfterOffMovement));
            resumeButton.Visible = false;
            if (error != null)
                MessageBox.Show(error, "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void simulationToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = AppConfiguration.Instance.UserAppDataPath;
                dialog.Filter = "Symulacja|*" + SimulationFileExtension;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    using (SimulationForm form = new SimulationForm())
                    {
                        // The simulation form opens the chosen file itself.
                        form.fileName = dialog.FileName;
                        form.ShowDialog(this);
                    }
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's components only on explicit disposal, then lets the base
            // Form dispose the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
