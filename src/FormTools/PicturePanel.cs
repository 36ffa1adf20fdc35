using System.Drawing;
using System.Windows.Forms;
using QuasaRix.ImageEditor.FloodFiller;

namespace QuasaRix.FormTools
{
    /// <summary>
    /// Przewijany panel rysujący obraz edytora od lewego górnego rogu.
    /// </summary>
    public class PicturePanel : Panel
    {
        private EditableBitmap _image;

        public PicturePanel()
        {
            AutoScroll = true;
            DoubleBuffered = true;
        }

        public EditableBitmap Image
        {
            get { return _image; }
            set { _image = value; Invalidate(); }
        }

        /// <summary>
        /// Maluje jeden piksel w punkcie (x, y) obszaru klienta, bez przerysowania całości.
        /// </summary>
        public void SetPixel(Brush brush, int x, int y)
        {
            using (Graphics g = CreateGraphics())
            {
                g.FillRectangle(brush, x, y, 1, 1);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_image != null)
                e.Graphics.DrawImageUnscaled(_image.Bitmap, AutoScrollPosition.X, AutoScrollPosition.Y);
        }
    }
}
