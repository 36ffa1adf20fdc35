using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace QuasaRix.ImageEditor.FloodFiller
{
    /// <summary>
    /// Wypełnianie kolejką odcinków: każdy punkt wypełnia cały poziomy odcinek pikseli w
    /// tolerancji, a odcinki czekają w kolejce na sprawdzenie wierszy nad i pod nimi. Piksele
    /// (B, G, R, A) są czytane blokiem przed wypełnianiem i zapisywane po nim, więc obraz można
    /// rysować w trakcie (UpdateScreen).
    /// </summary>
    public class QueueLinearFloodFiller : AbstractFloodFiller
    {
        private FloodFillRangeQueue ranges = new FloodFillRangeQueue();
        private bool[] pixelsChecked;
        private byte[] startColor = new byte[3];
        private int width;
        private int height;
        private byte[] bits;
        private int stride;

        public QueueLinearFloodFiller(AbstractFloodFiller configSource) : base(configSource)
        {
        }

        public override void FloodFill(Point pt)
        {
            width = bitmap.Bitmap.Width;
            height = bitmap.Bitmap.Height;
            pixelsChecked = new bool[width * height];
            BitmapData data = bitmap.Bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            stride = data.Stride;
            bits = new byte[stride * height];
            Marshal.Copy(data.Scan0, bits, 0, bits.Length);
            bitmap.Bitmap.UnlockBits(data);
            int idx = CoordsToByteIndex(pt.X, pt.Y);
            startColor[0] = bits[idx + 2];
            startColor[1] = bits[idx + 1];
            startColor[2] = bits[idx];

            LinearFill(pt.X, pt.Y);
            while (ranges.Count > 0)
            {
                FloodFillRange range = ranges.Dequeue();
                int upY = range.Y - 1;
                int downY = range.Y + 1;
                for (int x = range.StartX; x <= range.EndX; x++)
                {
                    if (upY >= 0 && !pixelsChecked[width * upY + x] && CheckPixel(x, upY))
                        LinearFill(x, upY);
                    if (downY < height && !pixelsChecked[width * downY + x] && CheckPixel(x, downY))
                        LinearFill(x, downY);
                }
            }
            data = bitmap.Bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            Marshal.Copy(bits, 0, data.Scan0, bits.Length);
            bitmap.Bitmap.UnlockBits(data);
        }

        /// <summary>
        /// Wypełnia odcinek wiersza y na lewo i na prawo od x i dodaje go do kolejki.
        /// </summary>
        private void LinearFill(int x, int y)
        {
            int left = x;
            do
            {
                FillPixel(left, y);
                left--;
            } while (left >= 0 && !pixelsChecked[width * y + left] && CheckPixel(left, y));
            left++;

            int right = x + 1;
            while (right < width && !pixelsChecked[width * y + right] && CheckPixel(right, y))
            {
                FillPixel(right, y);
                right++;
            }
            right--;

            FloodFillRange range = new FloodFillRange(left, right, y);
            ranges.Enqueue(ref range);
        }

        private void FillPixel(int x, int y)
        {
            int idx = CoordsToByteIndex(x, y);
            bits[idx] = fillColor.B;
            bits[idx + 1] = fillColor.G;
            bits[idx + 2] = fillColor.R;
            bits[idx + 3] = fillColor.A;
            pixelsChecked[width * y + x] = true;
            if (updateScreen != null)
                updateScreen(ref x, ref y);
        }

        private bool CheckPixel(int x, int y)
        {
            int idx = CoordsToByteIndex(x, y);
            return System.Math.Abs(bits[idx + 2] - startColor[0]) <= tolerance[0]
                && System.Math.Abs(bits[idx + 1] - startColor[1]) <= tolerance[1]
                && System.Math.Abs(bits[idx] - startColor[2]) <= tolerance[2];
        }

        private int CoordsToByteIndex(int x, int y)
        {
            return stride * y + x * 4;
        }
    }
}
