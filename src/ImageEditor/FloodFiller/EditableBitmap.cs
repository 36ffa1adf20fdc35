using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace QuasaRix.ImageEditor.FloodFiller
{
    /// <summary>
    /// Kopia bitmapy, której piksele leżą w tablicy Bits: Bitmap i Bits dzielą tę samą pamięć,
    /// więc wypełnianie czyta i zapisuje bajty bez GetPixel/SetPixel. Formaty z paletą są
    /// zamieniane na 32 bity ARGB.
    /// </summary>
    public class EditableBitmap : IDisposable
    {
        private Bitmap _bitmap;
        private byte[] _bits;
        private int _stride;
        private int _pixelFormatSize;
        private GCHandle _handle;

        public EditableBitmap(Bitmap source, PixelFormat format)
        {
            if ((format & PixelFormat.Indexed) != 0 || Image.GetPixelFormatSize(format) < 24)
                format = PixelFormat.Format32bppArgb;
            _pixelFormatSize = Image.GetPixelFormatSize(format) / 8;
            _stride = (source.Width * _pixelFormatSize + 3) / 4 * 4;
            _bits = new byte[_stride * source.Height];
            _handle = GCHandle.Alloc(_bits, GCHandleType.Pinned);
            _bitmap = new Bitmap(source.Width, source.Height, _stride, format, _handle.AddrOfPinnedObject());
            using (Graphics g = Graphics.FromImage(_bitmap))
            {
                g.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height));
            }
        }

        public Bitmap Bitmap
        {
            get { return _bitmap; }
        }

        /// <summary>
        /// Bajty pikseli w kolejności B, G, R(, A), wiersz po wierszu co Stride bajtów.
        /// </summary>
        public byte[] Bits
        {
            get { return _bits; }
        }

        public int Stride
        {
            get { return _stride; }
        }

        /// <summary>
        /// Liczba bajtów jednego piksela (3 lub 4).
        /// </summary>
        public int PixelFormatSize
        {
            get { return _pixelFormatSize; }
        }

        public void Dispose()
        {
            _bitmap.Dispose();
            if (_handle.IsAllocated)
                _handle.Free();
        }
    }
}
