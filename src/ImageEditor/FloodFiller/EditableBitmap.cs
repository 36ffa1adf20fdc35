using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace QuasaRix.ImageEditor.FloodFiller
{
    /// <summary>
    /// Kopia bitmapy w 32-bitowym formacie, którą edytor zmienia: wypełnianie czyta i zapisuje
    /// jej piksele blokiem (LockBits), gumka i tekst rysują po niej. Formaty inne niż 32-bitowe
    /// są zamieniane na 32 bity ARGB.
    /// </summary>
    public class EditableBitmap : IDisposable
    {
        private Bitmap _bitmap;

        public EditableBitmap(Bitmap source, PixelFormat format)
        {
            if ((format & PixelFormat.Indexed) != 0 || Image.GetPixelFormatSize(format) != 32)
                format = PixelFormat.Format32bppArgb;
            _bitmap = new Bitmap(source.Width, source.Height, format);
            using (Graphics g = Graphics.FromImage(_bitmap))
            {
                g.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height));
            }
        }

        public Bitmap Bitmap
        {
            get { return _bitmap; }
        }

        public void Dispose()
        {
            _bitmap.Dispose();
        }
    }
}
