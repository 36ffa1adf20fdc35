using System.Drawing;

namespace QuasaRix.ImageEditor.FloodFiller
{
    /// <summary>
    /// Ustawienia wypełniania obszaru: bitmapa, kolor, tolerancja R, G, B i odświeżanie ekranu.
    /// </summary>
    public abstract class AbstractFloodFiller
    {
        protected EditableBitmap bitmap;
        protected byte[] tolerance = new byte[] { 25, 25, 25 };
        protected Color fillColor = Color.Magenta;
        protected UpdateScreenDelegate updateScreen;

        /// <summary>
        /// Przejmuje ustawienia innego wypełniacza; null zostawia ustawienia domyślne.
        /// </summary>
        public AbstractFloodFiller(AbstractFloodFiller configSource)
        {
            if (configSource != null)
            {
                this.Bitmap = configSource.Bitmap;
                this.FillColor = configSource.FillColor;
                this.Tolerance = configSource.Tolerance;
                this.UpdateScreen = configSource.UpdateScreen;
            }
        }

        public EditableBitmap Bitmap
        {
            get { return bitmap; }
            set { bitmap = value; }
        }

        public Color FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        /// <summary>
        /// Dopuszczalna różnica składowych R, G, B (indeksy 0, 1, 2) od koloru klikniętego punktu.
        /// </summary>
        public byte[] Tolerance
        {
            get { return tolerance; }
            set { tolerance = value; }
        }

        public UpdateScreenDelegate UpdateScreen
        {
            get { return updateScreen; }
            set { updateScreen = value; }
        }

        public abstract void FloodFill(Point pt);
    }
}
