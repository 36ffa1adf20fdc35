using System.Drawing;

namespace QuasaRix.ImageEditor.FloodFiller
{
    /// <summary>
    /// Wypełnianie kolejką odcinków: każdy punkt wypełnia cały poziomy odcinek pikseli w
    /// tolerancji, a odcinki czekają w kolejce na sprawdzenie wierszy nad i pod nimi.
    /// </summary>
    public class QueueLinearFloodFiller : AbstractFloodFiller
    {
        private FloodFillRangeQueue ranges = new FloodFillRangeQueue();
        private bool[] pixelsChecked;
        private byte[] startColor = new byte[3];
        private int width;
        private int height;

        public QueueLinearFloodFiller(AbstractFloodFiller configSource) : base(configSource)
        {
        }

        public override void FloodFill(Point pt)
        {
            width = bitmap.Bitmap.Width;
            height = bitmap.Bitmap.Height;
            pixelsChecked = new bool[width * height];
            int idx = CoordsToByteIndex(pt.X, pt.Y);
            startColor[0] = bitmap.Bits[idx + 2];
            startColor[1] = bitmap.Bits[idx + 1];
            startColor[2] = bitmap.Bits[idx];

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
            bitmap.Bits[idx] = fillColor.B;
            bitmap.Bits[idx + 1] = fillColor.G;
            bitmap.Bits[idx + 2] = fillColor.R;
            if (bitmap.PixelFormatSize == 4)
                bitmap.Bits[idx + 3] = fillColor.A;
            pixelsChecked[width * y + x] = true;
            if (updateScreen != null)
                updateScreen(ref x, ref y);
        }

        private bool CheckPixel(int x, int y)
        {
            int idx = CoordsToByteIndex(x, y);
            return System.Math.Abs(bitmap.Bits[idx + 2] - startColor[0]) <= tolerance[0]
                && System.Math.Abs(bitmap.Bits[idx + 1] - startColor[1]) <= tolerance[1]
                && System.Math.Abs(bitmap.Bits[idx] - startColor[2]) <= tolerance[2];
        }

        private int CoordsToByteIndex(int x, int y)
        {
            return bitmap.Stride * y + x * bitmap.PixelFormatSize;
        }
    }
}
