/*
 * Holds summary data about a processed image for display in a property grid. This data includes
 * pixel and millimetre size strings, counts of white and black points, and a fill percentage and
 * time estimate computed on each read. Callers push raw counts and dimensions in through setters.
 * PXTime also reads machine settings from AppConfiguration.Instance, and any exception while
 * building the estimate turns it into 0 min. Non-browsable properties carry millimetre sizes, Z
 * positions and the white/black choice that decides which count PXImgPercentage measures.
 */
using System;
using System.ComponentModel;
using QuasaRix.Tools;

namespace QuasaRix
{
	public class ProcessInfo
	{
		#region varaibles
		private string _pxPictureSize;
		private string _mmPictureSize;
		private double _mmXPicture;
		private double _mmYPicture;
		private double _mmZPosWhite;
		private double _mmZPosBlack;
		private long _pxWhitePointsNo;
		private long _pxBlackPointsNo;
		private bool _isAutoSpeed;
		private long _width;
		private long _height;
		private bool _significantWhite = true;
		private bool _imgTxtMode = true;
		#endregion

		public ProcessInfo()
		{
		}
		#region Properties
		/// <summary>
		/// Write-only, and _width and _height are read only by PXTime, so both must be set before
		/// that estimate reflects the image; unset they stay 0.
		/// </summary>
		public long PXPictureWidth { set {_width = value;}}
		public long PXPictureHeight{ set{_height = value;}}
		[Description("Wymiary obrazu szerokość, wysokość podane w [px]")]
		[Browsable(true)]
		[Category("Obraz")]
		[ReadOnly(true)]
		[DisplayName("Wymiary obrazu x,y w [px]")]
		public string PXPictureSize {
			get { return _pxPictureSize; }
			set { _pxPictureSize = value; }
		}
				
		[Browsable(true)]
		[Description("Wymiary obrazu szerokość, wysokość podane w [mm]. Zależne od ustawień maszyny.")]
		[Category("Obraz")]
		[ReadOnly(true)]
		[DisplayName("Wymiary obrazu x,y w [mm]")]
		public string MMPictureSize {
			get { return _mmPictureSize; }
			set { _mmPictureSize = value; }
		}
		[Description("Ilość punktów białych znajdujących się na obrazie.")]
		[Browsable(true)]
		[Category("Obraz")]
		[ReadOnly(true)]
		[DisplayName("Ilość punktów białych obrazu")]
		public long PXWhitePointsNo {
			get { return _pxWhitePointsNo; }
			set { _pxWhitePointsNo = value; }
		}
		[Description("Ilość punktów czarnych znajdujących się na obrazie.")]
		[Browsable(true)]
		[Category("Obraz")]
		[ReadOnly(true)]
		[DisplayName("Ilość punktów czarnych obrazu")]
		public long PXBlackPointsNo {
			get { return _pxBlackPointsNo; }
			set { _pxBlackPointsNo = value; }
		}
		[Description("Procent wypełnienia obrazu podany w procentach dla wybranej operacji wykuwania obrazu kolorem białym lub czarnym.")]
		[Browsable(true)]
		[Category("Obraz")]
		[ReadOnly(true)]
		[DisplayName("Wypełnienie obrazu w [%]")]
		public double PXImgPercentage {
			get { 
				// With no counted points the ratio would be 0/0, so 0 is returned instead of NaN.
				if(_pxWhitePointsNo+_pxBlackPointsNo == 0)return 0;
				if(_significantWhite) return Formatter.toDoublePercentage((double)_pxWhitePointsNo/ (_pxWhitePointsNo+ _pxBlackPointsNo) * 100);
				else return Formatter.toDoublePercentage((double)_pxBlackPointsNo / (_pxWhitePointsNo+ _pxBlackPointsNo) * 100);
			}
		}
		[Description("Przybliżony - oszacowany maksymalny czas kucia.")]
		[Browsable(true)]
		[Category("Obraz")]
		[ReadOnly(true)]
		[DisplayName("Szacowany czas kucia")]
		public string PXTime {
			get {
				double result = 0;
				try{
				// Seeds the total with a fixed 0.12 per pixel of width, so a width of 1000 adds
				// 120 before the per-point term.
				result = _width*0.12;//procedury opuszczania + naciągania na prędkości
				double tempMMStep = AppConfiguration.Instance.YPass/AppConfiguration.Instance.YResolution;
 				// tempMMStep first holds YPass / YResolution, and YPointSize is then divided by
 				// that value to give the per-point factor used below.
 				tempMMStep = AppConfiguration.Instance.YPointSize/tempMMStep;
 				double engraveSpeed = AppConfiguration.Instance.EngraveSpeed;
				// Casting _width to double makes the whole product floating point, so large width
				// times height values are not multiplied as long.
				result+= (double)_width* _height * tempMMStep /engraveSpeed;
				// Divides the accumulated total by 60, matching the "min" label on the returned
				// string.
				result /=60;
				}
				catch (Exception ){//w przypadku niepowodzenia przypisz 0
					result = 0;
				}
				
				// The cast to long truncates, so 12.9 is shown as "12 min".
				return String.Format("{0} min", ((long) result));
			}
		}
		[Browsable(false)]
		public double MMXPicture{
			get{return _mmXPicture;}
			set{_mmXPicture = value;}
		}
		[Browsable(false)]
		public double MMYPicture{
			get{return _mmYPicture;}
			set{_mmYPicture = value;}
		}
		[Browsable(false)]
		public double MMZPosWhite{
			get{return _mmZPosWhite;}
			set{_mmZPosWhite = value;}
		}
		[Browsable(false)]
		public double MMZPosBlack{
			get{return _mmZPosBlack;}
			set{_mmZPosBlack = value;}
		}
		/// <summary>
		/// Defaults to true; selects whether PXImgPercentage reports the white or the black share.
		/// </summary>
		[Browsable(false)]
		public bool SignificantWhite{
			get{return _significantWhite;}
			set{_significantWhite = value;}
		}
		[Description("Automatyczna korekcja prędkości dla kucia liniowego.")]
		[Category("Obraz")]
		[ReadOnly(false)]
		[Browsable(false)]
		[DisplayName("Korekcja prędkości")]
		public bool AutoSpeed{
			get{return _isAutoSpeed;}
			set{_isAutoSpeed = value;}
		}
		#endregion

	}
}
