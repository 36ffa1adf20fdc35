/*
 * Previews brightness, contrast, threshold, histogram stretch and halftone dithering on a bitmap,
 * for a caller that sets SrcBitmap before showing the form. Load clones the source into the
 * preview, finds the lowest and highest used grey levels, sets the stretch sliders to them, fills
 * the dithering list and renders once. Each control change calls filter, which applies the whole
 * chain again to a fresh clone of _src through ImageFilter.useEffect and redraws the histogram
 * strip. After OK the caller reads the chosen settings from the public getters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using QuasaRix.Tools;
namespace QuasaRix {
    public partial class ImgComplForm : Form {



        /// <summary>
        /// Must be set before the form loads: Load and filter call Clone on it, which throws on
        /// null.
        /// </summary>
        public Bitmap SrcBitmap {
            get {
                return this._src;
            }
            set {
                this._src = value;
            }
        }

        public int Brightness {
            get {
                return this.brightnessBoxSlider.Value;
            }
        }

        public int Contrast {
            get {
                return this.contrastBoxSlider.Value;
            }
        }

        public int Prog {
            get {
                return this.progBoxSlider.Value;
            }
        }

        public int HistogramD {
            get {
                return this.histVDBoxSlider.Value;
            }
        }

        public int HistogramT {
            get {
                return this.histVTBoxSlider.Value;
            }
        }

        public bool IsHalfTone {
            get {
                return this.halftoneCheckBox.Checked;
            }
        }

        public int HalfTone {
            get {
                return this.halftoneBoxSlider.Value;
            }
        }

        /// <summary>
        /// Maps the combo's current text to a filter value; STUCKI when nothing matches.
        /// </summary>
        public filters HalfToneFilter {
            get {
                return getDitheringFilter();
            }
        }

        /// <summary>
        /// Lowest grey level with a non-zero histogram count, found in Load; VMax is the highest.
        /// </summary>
        public int VMin {
            get {
                return _vmin;
            }
        }

        public int VMax {
            get {
                return _vmax;
            }
        }

        /// <summary>
        /// True only when the lower stretch slider has moved off VMin, e.g. VMin 12 and slider 12
        /// gives false and no lower stretch is requested; IsHistT does the same for VMax.
        /// </summary>
        public bool IsHistD {
            get {
                return !(this.HistogramD == this.VMin);
            }
        }

        public bool IsHistT {
            get {
                return !(this.HistogramT == this.VMax);
            }
        }


        public ImgComplForm() {
            InitializeComponent();
            
            //wypelnienie pustym obrazem
            hPictureBox.Image = new Bitmap(hPictureBox.Width,hPictureBox.Height);
        }

        private void ImgComplForm_Load(object sender, EventArgs e) {
            scalablePictureBox.Picture = (Bitmap)this.SrcBitmap.Clone();

            //pobranie histogramu jasnosci - d
            long[] values = ImageTool.getHistogram((Bitmap)scalablePictureBox.PictureBox.Image);
            
            //wyliczenie - t
            int vmin = 0;
            // Trace: counts zero for levels 0 to 11 and 241 to 255 give vmin 12 and vmax 240.
            int vmax = 255;
            for (int x = 0; x < 256; x++) {
                if (values[x] != 0)break;
                vmin++;
            }
            for (int x = 255; x >= 0; x--) {
                if (values[x] != 0) break;
                vmax--;
            }
            this._vmin = vmin;
            this._vmax = vmax;

            //inicjalizacja boxslidera dla jasnosci
            this.histVDBoxSlider.Value = _vmin;
            // Starting the sliders at the detected bounds makes IsHistD and IsHistT false until
            // the user moves them.
            this.histVTBoxSlider.Value = _vmax;


            this.halftoneComboBox.Items.Add(ImageFilter.filterName(filters.ATKINSON));
            this.halftoneComboBox.Items.Add(ImageFilter.filterName(filters.FLOYD_STEINBERG));
            this.halftoneComboBox.Items.Add(ImageFilter.filterName(filters.FAN));
            this.halftoneComboBox.Items.Add(ImageFilter.filterName(filters.JARVIS));
            this.halftoneComboBox.Items.Add(ImageFilter.filterName(filters.SIERRA3));
            this.halftoneComboBox.Items.Add(ImageFilter.filterName(filters.SHIAUFAN5));
            this.halftoneComboBox.Items.Add(ImageFilter.filterName(filters.BAYER8));
            this.halftoneComboBox.Items.Add(ImageFilter.filterName(filters.BAYER16));
            this.halftoneComboBox.Items.Add(ImageFilter.filterName(filters.STUCKI));
            // Index 8 is STUCKI, the last item added, which matches getDitheringFilter's default.
            this.halftoneComboBox.SelectedIndex = 8;

            filter();
        }

        private void contrastBoxSlider_ValueChanged(object sender, EventArgs e) {
            filter();
        }

        private void histVDBoxSlider_ValueChanged(object sender, EventArgs e) {
            filter();
        }

        private void histVTBoxSlider_ValueChanged(object sender, EventArgs e) {
            filter();
        }

        private void halftoneBoxSlider_ValueChanged(object sender, EventArgs e) {
            filter();
        }

        private void halftoneCheckBox_CheckedChanged(object sender, EventArgs e) {
            filter();
        }

        /// <summary>
        /// Changing the dithering choice re-renders only while halftoning is checked.
        /// </summary>
        private void halftoneComboBox_TextChanged(object sender, EventArgs e) {
            if (this.halftoneCheckBox.Checked) {
                filter();
            }
        }

        private void halftoneComboBox_SelectedValueChanged(object sender, EventArgs e) {
            if (this.halftoneCheckBox.Checked) {
                filter();
            }
        }

        /// <summary>
        /// Compares the selected item with each name from ImageFilter.filterName; STUCKI has no
        /// branch and comes from the default, as does a null selection before Load fills the list.
        /// </summary>
        private filters getDitheringFilter() {
            filters halftoneFilter = filters.STUCKI;
            if (halftoneComboBox.SelectedItem != null) {
                if (halftoneComboBox.SelectedItem.Equals(ImageFilter.filterName(filters.ATKINSON))) {
                    halftoneFilter = filters.ATKINSON;
                } else if (halftoneComboBox.SelectedItem.Equals(ImageFilter.filterName(filters.FLOYD_STEINBERG))) {
                    halftoneFilter = filters.FLOYD_STEINBERG;
                } else if (halftoneComboBox.SelectedItem.Equals(ImageFilter.filterName(filters.FAN))) {
                    halftoneFilter = filters.FAN;
                } else if (halftoneComboBox.SelectedItem.Equals(ImageFilter.filterName(filters.JARVIS))) {
                    halftoneFilter = filters.JARVIS;
                } else if (halftoneComboBox.SelectedItem.Equals(ImageFilter.filterName(filters.SIERRA3))) {
                    halftoneFilter = filters.SIERRA3;
                } else if (halftoneComboBox.SelectedItem.Equals(ImageFilter.filterName(filters.SHIAUFAN5))) {
                    halftoneFilter = filters.SHIAUFAN5;
                } else if (halftoneComboBox.SelectedItem.Equals(ImageFilter.filterName(filters.BAYER8))) {
                    halftoneFilter = filters.BAYER8;
                } else if (halftoneComboBox.SelectedItem.Equals(ImageFilter.filterName(filters.BAYER16))) {
                    halftoneFilter = filters.BAYER16;
                }
            }
            return halftoneFilter;
        }

        /// <summary>
        /// Starting from a fresh clone of _src each time keeps adjustments from piling up: moving
        /// brightness twice applies only its latest value, together with all the other current
        /// settings.
        /// </summary>
        private void filter() {
            filters halftoneFilter = getDitheringFilter();

            scalablePictureBox.Picture = new ImageFilter().useEffect((Bitmap)this._src.Clone(), contrastBoxSlider.Value, brightnessBoxSlider.Value, progBoxSlider.Value, IsHistD, histVDBoxSlider.Value, IsHistT, histVTBoxSlider.Value, IsHalfTone, halftoneBoxSlider.Value, halftoneFilter);
            // The histogram is taken from the new preview image and drawn into hPictureBox's own
            // bitmap, so the control needs Refresh to show it.
            ImageTool.refreshHistogram((Bitmap)scalablePictureBox.PictureBox.Image, (Bitmap)hPictureBox.Image);
            hPictureBox.Refresh();
        }

        /// <summary>
        /// Only the OK result is returned; the caller reads the settings through the properties,
        /// since no property exposes the preview bitmap.
        /// </summary>
        private void imgComplButton_Click(object sender, EventArgs e) {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void brightnessBoxSlider_ValueChanged(object sender, EventArgs e) {
            filter();
        }

        private void progBoxSlider_ValueChanged(object sender, EventArgs e) {
            filter();
        }
    }
    

}
