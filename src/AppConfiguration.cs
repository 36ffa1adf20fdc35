/*
 * Holds the engraving program's settings in one lazily created shared instance: folder paths, the
 * serial port name, axis drive geometry, image point sizes, editor tool options and a text writer
 * for logging machine messages. The component-model attributes on each property (Category,
 * DisplayName, Description, Browsable, ReadOnly, DefaultValue) control how a property grid shows
 * it. Impact, reimpact, field and speed settings are not stored here; their accessors forward to
 * RegistersConf.Instance keyed by COMAddress, so they follow whichever port name is current. The
 * axis fields feed derived read-only values and the lists of allowed point sizes, all recomputed
 * on every read.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing;
using System.IO;
using QuasaRix.ZaldaDex;
using QuasaRix.Tools;

namespace QuasaRix
{
    /// <summary>
    /// This is a singleton.
    /// </summary>
    public class AppConfiguration
    {
        /// <summary>
        /// Versja aplikacji.
        /// </summary>
        public const string AppVersion = "v.1.9.0";

        /// <summary>
        /// Owner aplikacji.
        /// </summary>
        public const string OwnerName = "Contoso Engraving Ltd";

        /// <summary>
        /// Max xy image map siże for application. In the inch.
        /// 425.19 mm = 16.74 inch = 10 709 pixels (dla 640 DPI)
        /// </summary>
        public const int AppImageMaxXYSize = 10800;

        /// <summary>
        /// Metric inch multiplier.
        /// </summary>
        public const double MetricInch = 25.4;

        /// <summary>
        /// Used both as the initial value of _comAddress and in the DefaultValue attribute on
        /// COMAddress, so changing it changes both.
        /// </summary>
        public const string DefaultCOMAddress = "COM170";

        /// <summary>
        /// Cuts results to 8 decimal places so that products of the per-microstep distance lose
        /// their floating-point tails and list entries compare equal to point sizes stored
        /// elsewhere.
        /// </summary>
        public static double Round(double val)
        {
            return Math.Round(val, 8);
        }

        /// <summary>
        /// Created on the first read of Instance and then shared by every caller.
        /// </summary>
        private static AppConfiguration _instance;

        /// <summary>
        /// The path fields start empty and are only filled through their setters; nothing in this
        /// class works them out.
        /// </summary>
        private string _appWorkingPath = "";
        private string _executablePath = "";
        
        private string _commonAppDataPath = "";
        private string _localUserAppDataPath = "";
        private string _userAppDataPath = "";

        /// <summary>
        /// Key passed to every RegistersConf call below, so changing it switches which machine's
        /// register values are read and written.
        /// </summary>
        private string _comAddress = AppConfiguration.DefaultCOMAddress;

        /// <summary>
        /// Kept only in this object, unlike the Z impact values that go through RegistersConf;
        /// there is no range check.
        /// </summary>
        private int _zBasePoint;

        //range 0..255
        private int _zImpactReversing = 3;

        //manual speed in microsteps/s
        private int _xyManualSpeed = 240;

        //axis parameters X
        private double _xAngleRevolution = 1.8;
        /// <summary>
        /// With the 1.8° step angle, 16 microsteps give 360 / 1.8 * 16 = 3200 microsteps per
        /// revolution, and a 5.0 mm belt pitch on 24 teeth moves 120 mm per revolution, so one
        /// microstep is 120 / 3200 = 0.0375 mm and the 0.225 mm default point spans 6 microsteps.
        /// </summary>
        private int _xMicrostep = 16;
        private double _xBeltGraduation = 5.0;
        private int _xCogWheel = 24;
        private double _xPointSize = 0.225;

        //axis parameters Y
        private double _yAngleRevolution = 1.8;
        /// <summary>
        /// The Y defaults are the same as X, so both axes start with 0.0375 mm per microstep and
        /// the same list of allowed point sizes.
        /// </summary>
        private int _yMicrostep = 16;
        private double _yBeltGraduation = 5.0;
        private int _yCogWheel = 24;
        private double _yPointSize = 0.225;

        //editor
        private int _editorWidth = 640;
        /// <summary>
        /// Editor size defaults to 640 x 480; neither setter checks the value.
        /// </summary>
        private int _editorHeight = 480;

        //magic wand tolerance
        private int _magicWandToleranceR = 15;
        //magic wand tolerance
        private int _magicWandToleranceG = 15;
        //magic wand tolerance
        private int _magicWandToleranceB = 15;
        //tool Rubber size
        private int _toolRubberSize = 16;
		//tool Rubber type is circle (true)/square (false)
		private bool _toolRubberCSType = true;
        //background color XYZ
        private int _bckgndColorR = 0;
        //background color XYZ
        private int _bckgndColorG = 0;
        //background color XYZ
        private int _bckgndColorB = 0;
        //tool text font
        private Font _textFont;
        //tool Magic Wand
        private bool _useToolMagicWand = true;
        //tool Rubber
        private bool _useToolRubber = false;
        //tool text
        private bool _useToolText = false;
        //tool text - is transparent (range 0-100%)
        private int _textOpacity = 100;
        //tool text - text
        private string _textText = "Tekst";
        //tool text - text color
        private Color _textColor = Color.White;
        //tool text - text background color
        private Color _textBackColor = Color.Black;

        //communication file
        private bool _commFileCreate;
        /// <summary>
        /// Starts null and is only stored and returned; nothing in this class builds the name.
        /// </summary>
        private string _commFileName;
        /// <summary>
        /// Null until a caller assigns it through CommFile; storeFatekMsg does nothing while it is
        /// null, and this class never opens or closes the writer itself.
        /// </summary>
        private TextWriter _commFile;

        //external editor
        private string _externalEditor = "PhotoScape.exe";

        /// <summary>
        /// The constructor is private, so Instance is the only way to get an object of this class.
        /// </summary>
        private AppConfiguration()
        {
        }

        //instance for singleton
        public static AppConfiguration Instance
        {
            get
            {
                // The first read creates the object with every field at its initial value; later
                // reads return that same object.
                if (_instance == null)
                {
                    _instance = new AppConfiguration();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Hidden from the property grid; each read builds a new ArrayList of boxed doubles.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public ArrayList XSizePoint
        {
            get
            {
                ArrayList result = new ArrayList();

                //resolution per revolution
                double scale = 360.0 / this.XAngleRevolution * this.XMicrostep;
                //millimeters of one revolution
                double revolution = this.XBeltGraduation * this.XCogWheel;
                //millimeters per one microstep
                revolution /= scale;
                // The per-microstep distance is rounded once before the multiples are formed, so
                // every entry is a rounded multiple of the same base value.
                revolution = Round(revolution);
                // Tries the first 50 multiples of one microstep. With the defaults the base is
                // 0.0375 mm, so the candidates run 0.0375, 0.075, ... 1.875 and the filter keeps
                // 18 of them, from 0.0375 up to 18 * 0.0375 = 0.675 (19 * 0.0375 = 0.7125 is over
                // the limit). If the step angle is zero, the scale becomes infinite in double
                // arithmetic, every size is 0 and the list comes back empty.
                for (int i = 0; i < 50; i++)
                {
                    double size = revolution * (i + 1);
                    size = Round(size);
                    // These bounds match normalizePointSize, so every listed size is also a value
                    // the point-size setters accept unchanged.
                    if ((size >= 0.02) && (size <= 0.7))
                    {
                        result.Add(size);
                    }
                }
                return result;            
            }
        }

        /// <summary>
        /// Same calculation as XSizePoint, using the Y angle, microstep, belt pitch and cog wheel.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public ArrayList YSizePoint
        {
            get
            {
                ArrayList result = new ArrayList();

                //resolution per revolution
                double scale = 360.0 / this.YAngleRevolution * this.YMicrostep;
                //millimeters of one revolution
                double revolution = this.YBeltGraduation * this.YCogWheel;
                //millimeters per one microstep
                revolution /= scale;
                revolution = Round(revolution);
                for (int i = 0; i < 50; i++)
                {
                    double size = revolution * (i + 1);
                    size = Round(size);
                    if ((size >= 0.02) && (size <= 0.7))
                    {
                        result.Add(size);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Clamps the value in place to the range 0.02 to 0.7 mm, for example 1.0 becomes 0.7 and
        /// 0.01 becomes 0.02. It does not snap the value to a multiple of the microstep distance.
        /// </summary>
        public static void normalizePointSize(ref double pointSize)
        {
            if (pointSize < 0.02)
                pointSize = 0.02;
            if (pointSize > 0.7)
                pointSize = 0.7;
        }

        #region App configuration
        /// <summary>
        /// ReadOnly(true) only stops editing in the property grid; the public setter still lets
        /// code assign the path.
        /// </summary>
        [Category("System")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Description("Katalog startowy aplikacji.")]
        [DisplayName("Katalog startowy aplikacji")]
        public string AppWorkingPath
        {
            get { return _appWorkingPath; }
            set { _appWorkingPath = value; }
        }

        [Category("System")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Description("Katalog z plikami wykonywalnymi aplikacji.")]
        [DisplayName("Katalog z plikami wykonywalnymi aplikacji")]
        public string ExecutablePath
        {
            get { return _executablePath; }
            set { _executablePath = value; }
        }

        [Category("System")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Description("Katalog danych aplikacji - all users.")]
        [DisplayName("Katalog danych aplikacji - all users")]
        public string CommonAppDataPath
        {
            get { return _commonAppDataPath; }
            set { _commonAppDataPath = value; }
        }

        [Category("System")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Description("Katalog danych aplikacji - non roaming user.")]
        [DisplayName("Katalog danych aplikacji - non roaming user")]
        public string LocalUserAppDataPath
        {
            get { return _localUserAppDataPath; }
            set { _localUserAppDataPath = value; }
        }

        [Category("System")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Description("Katalog danych aplikacji - current user. W tym katalogu tworzone i usuwane są pliki robocze aplikacji.")]
        [DisplayName("Katalog danych aplikacji - current user")]
        public string UserAppDataPath
        {
            get { return _userAppDataPath; }
            set { _userAppDataPath = value; }
        }

        /// <summary>
        /// Hidden from the grid; the value is stored as given and is not checked against any port
        /// list.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(DefaultCOMAddress)]
        public string COMAddress
        {
            get { return _comAddress; }
            set { _comAddress = value; }
        }
        #endregion

        #region Parametry kucia punktowego

        [Category("Parametry kucia punktowego")]
        [Browsable(false)]
        [ReadOnly(true)]
        [DisplayName("Próba igiełkowania w [mikrokrok]")]
        [Description("Przemieszczenie w ruchu igiełkowania w osi Z podane w [mikrokrok]. Siła uderzenia w ruchu manualnym.")]
        [DefaultValue(3)]
        public int ZManualImpact
        {
            get 
            { 
                // Both accessors forward to RegistersConf using the current COMAddress; nothing is
                // cached in this object.
                return RegistersConf.Instance.GetZManualImpact(this.COMAddress); 
            }
            set 
            {
                RegistersConf.Instance.SetZManualImpact(this.COMAddress, value);
            }
        }

        [Category("Parametry kucia punktowego")]
        [Browsable(false)]
        [ReadOnly(true)]
        [DisplayName("Próba igiełkowania (-) w [mikrokrok]")]
        [Description("Przemieszczenie w ruchu igiełkowania w osi Z podane w [mikrokrok] w kierunku od płyty kamiennej. Cofnięcie narzędzia w ruchu manualnym.")]
        [DefaultValue(3)]
        public int ZManualReversing
        {
            // Same forwarding as ZManualImpact, but for the reversing register.
            get { return RegistersConf.Instance.GetZManualReversing(this.COMAddress); }
            set
            {
                RegistersConf.Instance.SetZManualReversing(this.COMAddress, value);
            }

        }

        [Category("Parametry kucia punktowego")]
        [Browsable(false)]
        [ReadOnly(true)]
        [DisplayName("Bazowanie głowicy kującej (+/-) w [mikrokrok]")]
        [Description("Przemieszczenie w ruchu igiełkowania w osi Z podane w [mikrokrok] - ustalenie punktu bazowego głowicy kującej.")]
        [DefaultValue(0)]
        public int ZBasePoint
        {
            // Plain stored value; the display name allows movement in both directions, and the
            // setter accepts negative numbers.
            get { return _zBasePoint; }
            set { _zBasePoint = value; }
        }


        [Category("Parametry kucia punktowego")]
        [Browsable(false)]
        [ReadOnly(true)]
        [DisplayName("Bazowanie głowicy kującej - siła testowego uderzenia w [mikrokrok]")]
        [Description("Przemieszczenie w ruchu igiełkowania w osi Z podane w [mikrokrok] - siła testowego uderzenia. Siła ta będzie użyta w ruchu automatycznym.")]
        [DefaultValue(3)]
        public int ZImpactReversing
        {
            get { return _zImpactReversing; }
            set
            {
                // The value is adjusted in place by RegistersConf.normalizeImpact and then kept in
                // this object rather than in RegistersConf.
                RegistersConf.normalizeImpact(ref value);
                _zImpactReversing = value;
            }

        }

        [Category("Parametry kucia punktowego")]
        [Browsable(false)]
        [ReadOnly(false)]
        [DisplayName("Ruch igiełkowania w [mikrokrok]")]
        [Description("Przemieszczenie w ruchu igiełkowania w osi Z podane w [mikrokrok]. Siła uderzenia.")]
        [DefaultValue(3)]
        public int ZImpact
        {
            get 
            { 
                return RegistersConf.Instance.GetZImpact(this.COMAddress); 
            }
            set 
            { 
                // The order is impact, then manual impact, then manual reversing, all with the
                // same value, so setting ZImpact also overwrites whatever ZManualImpact and
                // ZManualReversing held.
                RegistersConf.Instance.SetZImpact(this.COMAddress, value);
                RegistersConf.Instance.SetZManualImpact(this.COMAddress, value);
                RegistersConf.Instance.SetZManualReversing(this.COMAddress, value);
            }
        }

        [Category("Parametry kucia")]
        [Browsable(true)]
        [ReadOnly(false)]
        [DisplayName("Ruch igiełkowania w [mikrokrok]")]
        [Description("Przemieszczenie w ruchu igiełkowania w osi Z podane w [mikrokrok]. Siła uderzenia.")]
        [DefaultValue(3)]
        [FormTools.MachineSetting]
        public int EngraveZImpact
        {
            // This uses a different RegistersConf pair from ZImpact, so changing one does not
            // change the other.
            get { return RegistersConf.Instance.GetEngraveZImpact(this.COMAddress); }
            set { RegistersConf.Instance.SetEngraveZImpact(this.COMAddress, value); }
        }

        [Category("Parametry kucia")]
        [Browsable(true)]
        [ReadOnly(false)]
        [DisplayName("Ilość powtórzeń uderzeń [1/2/3]")]
        [Description("Ilość powtórzeń uderzeń jednego punktu kucia [1/2/3]")]
        [DefaultValue(1)]
        [FormTools.MachineSetting]
        public int ZReimpact
        {
            // Forwarded as given; the 1/2/3 range in the display text is not checked in this
            // setter.
            get { return RegistersConf.Instance.GetZReImpact(this.COMAddress); }
            set { RegistersConf.Instance.SetZReImpact(this.COMAddress, value); }
        }

        [Category("Parametry kucia")]
        [Browsable(true)]
        [ReadOnly(false)]
        [DisplayName("Szerokość pola punktu w [mikrokrok]")]
        [Description("Szerokość pola identyfikującego punkt igiełkowania w ruchu poziomym i pionowym. [ciąg 2,4,6,8]")]
        [DefaultValue(4)]
        [FormTools.MachineSetting]
        public int EngraveImpactField
        {
            // Forwarded as given; the 2, 4, 6, 8 sequence in the description is not checked here.
            get { return RegistersConf.Instance.GetEngraveImpactField(this.COMAddress); }
            set { RegistersConf.Instance.SetEngraveImpactField(this.COMAddress, value); }
        }

        [Category("Parametry kucia")]
        [Browsable(true)]
        [ReadOnly(false)]
        [DisplayName("Prędkość kucia w [mikrokrok/s]")]
        [Description("Prędkość kucia w [mikrokrok/s]")]
        [DefaultValue(640)]
        [FormTools.MachineSetting]
        public int EngraveSpeed
        {
            // Forwarded to RegistersConf keyed by COMAddress, with no check in this class.
            get { return RegistersConf.Instance.GetEngraveSpeed(this.COMAddress); }
            set { RegistersConf.Instance.SetEngraveSpeed(this.COMAddress, value); }
        }

        [Category("Parametry kucia")]
        [Browsable(true)]
        [ReadOnly(true)]
        [DisplayName("Ilość wykonanych punktów")]
        [Description("Ilość wykonanych punktów podczas ostatniego kucia.")]
        [FormTools.MachineSetting]
        public int EngravePointsNo
        {
            // There is no setter; the count is read from RegistersConf on every access.
            get { return RegistersConf.Instance.GetEngravePointsNo(this.COMAddress); }
        }
        #endregion


        #region Parametry pozostałe
        [Category("Parametry pozostałe")]
        [Browsable(true)]
        [ReadOnly(false)]
        [DisplayName("Prędkość przesuwu w osi X w [mikrokrok/s] w ruchu nastawnym")]
        [Description("Prędkość przesuwu w osi X podana jako ilość mikrokroków do wykonania na sekundę.")]
        [DefaultValue(800)]
        [FormTools.MachineSetting]
        public int XManualSpeed
        {
            // The X and Y setup speeds live in RegistersConf, while the fine XYManualSpeed below
            // is stored in this object.
            get { return RegistersConf.Instance.GetXManualSpeed(this.COMAddress); }
            set { RegistersConf.Instance.SetXManualSpeed(this.COMAddress, value); }
        }
        [Category("Parametry pozostałe")]
        [Browsable(true)]
        [ReadOnly(false)]
        [DisplayName("Prędkość przesuwu w osi Y w [mikrokrok/s] w ruchu nastawnym")]
        [Description("Prędkość przesuwu w osi Y podana jako ilość mikrokroków do wykonania na sekundę.")]
        [DefaultValue(800)]
        [FormTools.MachineSetting]
        public int YManualSpeed
        {
            get { return RegistersConf.Instance.GetYManualSpeed(this.COMAddress); }
            set { RegistersConf.Instance.SetYManualSpeed(this.COMAddress, value); }
        }

        [Category("Parametry pozostałe")]
        [Browsable(false)]
        [ReadOnly(false)]
        [DisplayName("Prędkość przesuwu w osi X, Y w [mikrokrok/s] w ruchu dokładnym")]
        [Description("Prędkość przesuwu w osi X, Y podana jako ilość mikrokroków do wykonania na sekundę.")]
        [DefaultValue(240)]
        public int XYManualSpeed
        {
            get { return _xyManualSpeed; }
            set
            {
                // Clamps to the range 1 to RegistersConf.ManualXYMaxSpeed, so 0 or a negative
                // number becomes 1 and anything above the maximum becomes the maximum.
                if (value < 1)
                    value = 1;
                if (value > RegistersConf.ManualXYMaxSpeed)
                    value = RegistersConf.ManualXYMaxSpeed;
                _xyManualSpeed = value;
            }
        }
        #endregion
        #region Konfiguracja osi X/Y

        [Category("System - parametry maszyny")]
        [Browsable(true)]
        [ReadOnly(false)]
        [DisplayName("X:Min. kąt obrotu osi silnika (°/krok)")]
        [Description("Wskazuje wartość kąta obrotu osi silnika przypadającą na jeden jego krok.")]
        [DefaultValue(1.8)]
        [TypeConverter(typeof(QuasaRix.AngleConverter))]
        public double XAngleRevolution
        {
            get { return _xAngleRevolution; }
            set
            {
                // Stored with no check. It is the divisor in XResolution and XSizePoint, so a zero
                // makes the resolution infinite.
                _xAngleRevolution = value;
            }

        }

        [Category("System - parametry maszyny")]
        [Browsable(true)]
        [ReadOnly(false)]
        [DisplayName("X:Mikrokrok. (1/n)")]
        [Description("Dzieli pojedynczy krok silnika krokowego napędu osi na (n) części. Parametr ma wpływ na pracę napędu osi (cichsza i bardziej płynna praca).")]
        [DefaultValue(16)]
        [TypeConverter(typeof(QuasaRix.STEPConverter))]
        public int XMicrostep
        {
            get { return _xMicrostep; }
            set
            {
                // Stored with no check; it multiplies the resolution, so 32 instead of 16 halves
                // the millimetres per microstep.
                _xMicrostep = value;
            }

        }

        [Category("System - parametry maszyny")]
        [Browsable(true)]
        [ReadOnly(false)]
        [DisplayName("X:Podziałka napędowego pasa zębatego osi X. (mm)")]
        [Description("Podziałka pasa zębatego podana w (mm). Parametr określa odstęp pomiędzy kolejnymi zębami pasa.")]
        [DefaultValue(5.0)]
        public double XBeltGraduation
        {
            get { return _xBeltGraduation; }
            set
            {
                // Clamps the belt pitch to the range 2 to 20 mm.
                if (value < 2.0)
                    value = 2.0;
                if (value > 20.0)
                    value = 20.0;
                _xBeltGraduation = value;
            }

        }

        [Category("System - parametry maszyny")]
        [Browsable(true)]
        [ReadOnly(false)]
        [DisplayName("X:Ilość zębów w kole napędowym osi.")]
        [Description("Ilość zębów koła napędowego osi X.")]
        [DefaultValue(24)]
        public int XCogWheel
        {
            get { return _xCogWheel; }
            set
            {
                // Clamps the tooth count to the range 12 to 60. Together with the pitch limits,
                // XPass stays between 24 and 1200 mm per revolution.
                if (value < 12)
                    value = 12;
                if (value > 60)
                    value = 60;
                _xCogWheel = value;
            }

        }

        [Category("Konfiguracja osi X/Y")]
        [Browsable(true)]
        [ReadOnly(false)]
        [DisplayName("X: Zakładany rozmiar 1 punktu obrazu. (mm)")]
        [Description("Wymiar 1 punktu obrazu podany w (mm) w osi X. Parametr bezpośrednio wpływa na rozdzielczość wykuwanego obrazu.")]
        [DefaultValue(0.225)]
        [TypeConverter(typeof(QuasaRix.PtSizeXConverter))]
        public double XPointSize
        {
            get { return _xPointSize; }
            set 
            {
                // Clamped to 0.02 to 0.7 mm. A value that is not a multiple of the microstep
                // distance is still stored as given.
                AppConfiguration.normalizePointSize(ref value);
                _xPointSize = value; 
            }
        }

        [Category("Konfiguracja osi X/Y")]
        [Browsable(false)]
        [ReadOnly(true)]
        [DisplayName("Rozdzielczość obrazu. (DPI)")]
        [Description("Rozdzielczość obrazu podana w punktach/cal.")]
        public double XDPISkala
        {
            // Points per inch from the point size. With the default, 25.4 / 0.225 ≈ 112.89.
            get { return Formatter.toDoublePercentage(AppConfiguration.MetricInch / this._xPointSize); }
        }

        [Category("Konfiguracja osi X/Y")]
        [Browsable(false)]
        [ReadOnly(true)]
        [DisplayName("Rozdzielczość napędu. (mikrokrok/obrót)")]
        [Description("Rozdzielczość skonfigurowanego napędu osi X w (mikrokrok/obrót).")]
        public double XResolution
        {
            // Microsteps per motor revolution: full steps per turn times microsteps, for example
            // 360 / 1.8 * 16 = 3200.
            get { return 360.0 / this._xAngleRevolution  * this._xMicrostep; }
        }

        [Category("Konfiguracja osi X/Y")]
        [Browsable(false)]
        [ReadOnly(true)]
        [DisplayName("Przesuw w osi X. (mm/obrót)")]
        [Description("Przesuw w osi X w (mm) przypadający na jeden obrót osi silnika.")]
        public double XPass
        {
            // Millimetres of travel per motor revolution: belt pitch times teeth, for example 5.0
            // * 24 = 120.
            get { return this._xBeltGraduation * this._xCogWheel; }
        }

        [Category("Konfiguracja osi X/Y")]
        [Browsable(false)]
        [ReadOnly(true)]
        [DisplayName("Dokładność w osi X. (mm/mikrokrok)")]
        [Description("Dokładność w osi X w (mm) na jeden mikrokrok napędu.")]
        public double XPrecision
        {
            get { return Formatter.toDoublePercentage(this.XPass / this.XResolution); }
        }

        [Category("Konfiguracja osi X/Y")]
        [Browsable(false)]
        [ReadOnly(true)]
        [DisplayName("Rozdzielczość fizyczna obrazu w osi X. (mikrokrok/punkt)")]
        [Description("Rozdzielczość fizyczna obrazu w osi X - przypadająca ilość mikrokroków napędu osi X na jeden punkt obrazu.")]
        public double XPhisicalPrecision
        {
            // Microsteps per image point, based on the formatted XPrecision; with raw defaults
            // this is 0.225 / 0.0375 = 6.
            get { return Formatter.toDoublePercentage(this._xPointSize / this.XPrecision); }
        }

        
        [Category("System - parametry maszyny")]
        [Browsable(true)]
        [ReadOnly(false)]
        [DisplayName("Y:Min. kąt obrotu osi silnika (°/krok)")]
        [Description("Wskazuje wartość kąta obrotu osi silnika przypadającą na jeden jego krok.")]
        [DefaultValue(1.8)]
        [TypeConverter(typeof(QuasaRix.AngleConverter))]
        public double YAngleRevolution
        {
            get { return _yAngleRevolution; }
            set
            {
                // Stored with no check, like XAngleRevolution; it is the divisor in YResolution
                // and YSizePoint.
                _yAngleRevolution = value;
            }

        }

        [Category("System - parametry maszyny")]
        [Browsable(true)]
        [ReadOnly(false)]
        [DisplayName("Y:Mikrokrok. (1/n)")]
        [Description("Dzieli pojedynczy krok silnika krokowego napędu osi na (n) części. Parametr ma wpływ na pracę napędu osi (cichsza i bardziej płynna praca).")]
        [DefaultValue(16)]
        [TypeConverter(typeof(QuasaRix.STEPConverter))]
        public int YMicrostep
        {
            get { return _yMicrostep; }
            set
            {
                // Stored with no check; it scales YResolution.
                _yMicrostep = value;
            }

        }

        [Category("System - parametry maszyny")]
        [Browsable(true)]
        [ReadOnly(false)]
        [DisplayName("Y:Podziałka napędowego pasa zębatego osi Y. (mm)")]
        [Description("Podziałka pasa zębatego podana w (mm). Parametr określa odstęp pomiędzy kolejnymi zębami pasa.")]
        [DefaultValue(5.0)]
        public double YBeltGraduation
        {
            get { return _yBeltGraduation; }
            set
            {
                // Same 2 to 20 mm clamp as the X belt pitch.
                if (value < 2.0)
                    value = 2.0;
                if (value > 20.0)
                    value = 20.0;
                _yBeltGraduation = value;
            }

        }

        [Category("System - parametry maszyny")]
        [Browsable(true)]
        [ReadOnly(false)]
        [DisplayName("Y:Ilość zębów w kole napędowym osi.")]
        [Description("Ilość zębów koła napędowego osi Y.")]
        [DefaultValue(24)]
        public int YCogWheel
        {
            get { return _yCogWheel; }
            set
            {
                // Same 12 to 60 clamp as the X cog wheel.
                if (value < 12)
                    value = 12;
                if (value > 60)
                    value = 60;
                _yCogWheel = value;
            }

        }

        [Category("Konfiguracja osi X/Y")]
        [Browsable(true)]
        [ReadOnly(false)]
        [DisplayName("Y: Zakładany rozmiar 1 punktu obrazu. (mm)")]
        [Description("Wymiar 1 punktu obrazu podany w (mm) w osi Y. Parametr bezpośrednio wpływa na rozdzielczość wykuwanego obrazu.")]
        [DefaultValue(0.225)]
        [TypeConverter(typeof(QuasaRix.PtSizeYConverter))]
        public double YPointSize
        {
            get { return _yPointSize; }
            set
            {
                // Uses the same clamp as XPointSize, so both axes share the 0.02 to 0.7 mm limits.
                AppConfiguration.normalizePointSize(ref value);
                _yPointSize = value;
            }
        }

        [Category("Konfiguracja osi X/Y")]
        [Browsable(false)]
        [ReadOnly(true)]
        [DisplayName("Rozdzielczość obrazu. (DPI)")]
        [Description("Rozdzielczość obrazu podana w punktach/cal.")]
        public double YDPISkala
        {
            // Same formula as XDPISkala, using the Y point size.
            get { return Formatter.toDoublePercentage(AppConfiguration.MetricInch / this._yPointSize); }
        }

        [Category("Konfiguracja osi X/Y")]
        [Browsable(false)]
        [ReadOnly(true)]
        [DisplayName("Rozdzielczość napędu. (mikrokrok/obrót)")]
        [Description("Rozdzielczość skonfigurowanego napędu osi Y w (mikrokrok/obrót).")]
        public double YResolution
        {
            // Same as XResolution for Y: 3200 with the defaults.
            get { return 360.0 / this._yAngleRevolution * this._yMicrostep; }
        }

        [Category("Konfiguracja osi X/Y")]
        [Browsable(false)]
        [ReadOnly(true)]
        [DisplayName("Przesuw w osi Y. (mm/obrót)")]
        [Description("Przesuw w osi Y w (mm) przypadający na jeden obrót osi silnika.")]
        public double YPass
        {
            get { return this._yBeltGraduation * this._yCogWheel; }
        }

        [Category("Konfiguracja osi X/Y")]
        [Browsable(false)]
        [ReadOnly(true)]
        [DisplayName("Dokładność w osi Y. (mm/mikrokrok)")]
        [Description("Dokładność w osi Y w (mm) na jeden mikrokrok napędu.")]
        public double YPrecision
        {
            // Same as XPrecision for Y: 0.0375 mm from the raw defaults.
            get { return Formatter.toDoublePercentage(this.YPass / this.YResolution); }
        }

        [Category("Konfiguracja osi X/Y")]
        [Browsable(false)]
        [ReadOnly(true)]
        [DisplayName("Rozdzielczość fizyczna obrazu w osi Y. (mikrokrok/punkt)")]
        [Description("Rozdzielczość fizyczna obrazu w osi Y - przypadająca ilość mikrokroków napędu osi Y na jeden punkt obrazu.")]
        public double YPhisicalPrecision
        {
            // Same as XPhisicalPrecision for Y: 6 microsteps per point with raw defaults.
            get { return Formatter.toDoublePercentage(this._yPointSize / this.YPrecision); }
        }
        #endregion

        #region Configuration for applications tools

        [Category("Editor")]
        [Browsable(false)]
        public int EditorWidth
        {
            // The editor properties are hidden from the grid and only store and return their
            // values, with no checks.
            get { return _editorWidth; }
            set { _editorWidth = value; }
        }

        [Category("Editor")]
        [Browsable(false)]
        public int EditorHeight
        {
            get { return _editorHeight; }
            set { _editorHeight = value; }
        }

        [Category("Editor")]
        [Browsable(false)]
        public int MagicWandToleranceR
        {
            // The wand tolerance is kept as three separate channel values; the green and blue ones
            // follow the same pattern.
            get { return _magicWandToleranceR; }
            set { _magicWandToleranceR = value; }
        }

        [Category("Editor")]
        [Browsable(false)]
        public int MagicWandToleranceG
        {
            get { return _magicWandToleranceG; }
            set { _magicWandToleranceG = value; }
        }

        [Category("Editor")]
        [Browsable(false)]
        public int MagicWandToleranceB
        {
            get { return _magicWandToleranceB; }
            set { _magicWandToleranceB = value; }
        }

        [Category("Editor")]
        [Browsable(false)]
        public int ToolRubberSize
        {
            // Rubber size defaults to 16 and is not checked.
            get { return _toolRubberSize; }
            set { _toolRubberSize = value; }
        }

        [Category("Editor")]
        [Browsable(false)]
		/// 
		/// <summary> tool Rubber type is circle (true)/square (false) </summary>
		///
		public bool ToolRubberCSType
        {
			// true means a circle, false a square.
			get { return _toolRubberCSType; }
            set { _toolRubberCSType = value; }
        }


        [Category("Editor")]
        [Browsable(false)]
        public int BckgndColorR
        {
            // The background colour is stored as three int components, not as a Color, and none of
            // them is clamped to 0 to 255.
            get { return _bckgndColorR; }
            set { _bckgndColorR = value; }
        }

        [Category("Editor")]
        [Browsable(false)]
        public int BckgndColorG
        {
            get { return _bckgndColorG; }
            set { _bckgndColorG = value; }
        }

        [Category("Editor")]
        [Browsable(false)]
        public int BckgndColorB
        {
            get { return _bckgndColorB; }
            set { _bckgndColorB = value; }
        }

        [Category("Editor")]
        [Browsable(false)]
        public bool UseToolMagicWand
        {
            // The three tool flags are stored separately; nothing here stops more than one being
            // true at the same time.
            get { return _useToolMagicWand; }
            set { _useToolMagicWand = value; }
        }

        [Category("Editor")]
        [Browsable(false)]
        public bool UseToolRubber
        {
            get { return _useToolRubber; }
            set { _useToolRubber = value; }
        }

        [Category("Editor")]
        [Browsable(false)]
        public bool UseToolText
        {
            get { return _useToolText; }
            set { _useToolText = value; }
        }


        [Category("Editor")]
        [Browsable(false)]
        public int TextOpacity
        {
            // The field comment gives a 0 to 100 range, but the setter does not enforce it.
            get { return _textOpacity; }
            set { _textOpacity = value; }
        }

        [Category("Editor")]
        [Browsable(false)]
        public string TextText
        {
            get { return _textText; }
            set { _textText = value; }
        }

        [Category("Editor")]
        [Browsable(false)]
        public Font TextFont
        {
            // Null until assigned, because the field has no initial value.
            get { return _textFont; }
            set { _textFont = value; }
        }

        [Category("Editor")]
        [Browsable(false)]
        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        [Category("Editor")]
        [Browsable(false)]
        public Color TextBackColor
        {
            get { return _textBackColor; }
            set { _textBackColor = value; }
        }
        #endregion

        #region Communication file
        [Category("System")]
        [Browsable(true)]
        [ReadOnly(false)]
        [DisplayName("Utwórz testowy plik komunikacji z maszyną.")]
        [Description("Tworzy plik komunikacji z maszyną - po ponownym uruchomieniu aplikacji.")]
        public bool CommFileCreate
        {
            // Only stores the flag; this class never opens a file because of it.
            get { return _commFileCreate; }
            set { _commFileCreate = value; }
        }


        [Category("System")]
        [Browsable(true)]
        [ReadOnly(true)]
        [DisplayName("Nazwa pliku komunikacji z maszyną.")]
        [Description("Nazwa bieżącego pliku komunikacji z maszyną.")]
        public string CommFileName
        {
            // Shown read-only in the grid, but it can be set from code.
            get { return _commFileName; }
            set { _commFileName = value; }
        }

        [Category("System")]
        [Browsable(false)]
        public TextWriter CommFile
        {
            // The only way to give storeFatekMsg a writer; whoever assigns it is responsible for
            // closing it.
            get { return _commFile; }
            set { _commFile = value; }
        }

        public void storeFatekMsg(string msg)
        {
            // Any exception from writing or flushing is swallowed, so logging never interrupts the
            // caller.
            try
            {
                // With no writer assigned, the message is dropped without any output.
                if (this._commFile != null)
                {
                    // Each line is the local time with milliseconds, a space, then the message,
                    // for example "14:03:07.125 msg".
                    _commFile.WriteLine(String.Format("{0} {1}", DateTime.Now.ToString("HH:mm:ss.fff"), msg));
                    // Flushed after every line so the file is up to date even if the writer is
                    // never closed.
                    _commFile.Flush();
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region external editor
        [Category("Editor")]
        [Browsable(false)]
        public string ExternalEditor
        {
            // Holds only a program name, defaulting to PhotoScape.exe; the value is not checked.
            get { return _externalEditor; }
            set { this._externalEditor = value; }
        }

        #endregion
    }
}
