using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace QuasaRix
{
    /// <summary>
    /// Histogram jasności obrazu i dostęp do jego pikseli.
    /// </summary>
    public class ImageTool
    {
        /// <summary>
        /// Jasność piksela 0xRRGGBB: 0.299 R + 0.587 G + 0.114 B, w zakresie 0..255.
        /// </summary>
        internal static int brightness(int rgb)
        {
            return (((rgb >> 16) & 0xFF) * 299 + ((rgb >> 8) & 0xFF) * 587 + (rgb & 0xFF) * 114) / 1000;
        }

        /// <summary>
        /// Liczba pikseli o każdej z 256 jasności.
        /// </summary>
        public static long[] getHistogram(Bitmap src)
        {
            long[] values = new long[256];
            foreach (int rgb in getPixels(src))
                values[brightness(rgb)]++;
            return values;
        }

        /// <summary>
        /// Rysuje histogram jasności src w dest: biały słupek na każdy poziom jasności, wysokość
        /// względem najliczniejszego poziomu, na czarnym tle.
        /// </summary>
        public static void refreshHistogram(Bitmap src, Bitmap dest)
        {
            long[] values = getHistogram(src);
            long max = 1;
            foreach (long v in values)
                max = Math.Max(max, v);
            using (Graphics g = Graphics.FromImage(dest))
            {
                g.Clear(Color.Black);
                for (int x = 0; x < 256; x++)
                {
                    int left = x * dest.Width / 256;
                    int width = Math.Max(1, (x + 1) * dest.Width / 256 - left);
                    int height = (int)(values[x] * dest.Height / max);
                    g.FillRectangle(Brushes.White, left, dest.Height - height, width, height);
                }
            }
        }

        /// <summary>
        /// Piksele obrazu jako 0xRRGGBB, wiersz po wierszu.
        /// </summary>
        internal static int[] getPixels(Bitmap src)
        {
            int w = src.Width, h = src.Height;
            BitmapData data = src.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            byte[] bytes = new byte[data.Stride * h];
            Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
            src.UnlockBits(data);
            int[] pixels = new int[w * h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int i = y * data.Stride + x * 3;
                    pixels[y * w + x] = (bytes[i + 2] << 16) | (bytes[i + 1] << 8) | bytes[i];
                }
            return pixels;
        }

        /// <summary>
        /// Nowa 24-bitowa bitmapa z pikseli 0xRRGGBB.
        /// </summary>
        internal static Bitmap toBitmap(int[] pixels, int w, int h)
        {
            Bitmap dest = new Bitmap(w, h, PixelFormat.Format24bppRgb);
            BitmapData data = dest.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            byte[] bytes = new byte[data.Stride * h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int i = y * data.Stride + x * 3, rgb = pixels[y * w + x];
                    bytes[i] = (byte)rgb;
                    bytes[i + 1] = (byte)(rgb >> 8);
                    bytes[i + 2] = (byte)(rgb >> 16);
                }
            Marshal.Copy(bytes, 0, data.Scan0, bytes.Length);
            dest.UnlockBits(data);
            return dest;
        }
    }
}
