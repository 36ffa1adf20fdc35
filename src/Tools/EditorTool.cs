/*
 * Finds the tight box around the pixels a string actually inks. It draws the text in black on a
 * white scratch bitmap sized from MeasureString times the caller's scale, then moves each edge
 * inward until it meets a non-white pixel. The box is divided back by the scale, so it is in the
 * caller's unscaled units.
 */
using System.Drawing;
using System.Windows.Forms;

namespace QuasaRix.Tools
{
#region EditorTool class
    public class EditorTool
    {
        public static RectangleF getTextDrawingArea(
            ref Graphics g, string text,Font font, System.Drawing.Imaging.PixelFormat format)
        {
            SizeF size = g.MeasureString(text, font);
            // Only the diagonal matrix entries M11 and M22 are read and used as horizontal and
            // vertical scale.
            SizeF resolution = new SizeF(g.Transform.Elements[0], g.Transform.Elements[3
            ]);
            size.Width = size.Width * resolution.Width;
            size.Height = size.Height * resolution.Height;
            Size intSize = size.ToSize();
            // Size.IsEmpty holds only when both truncated dimensions are 0; then nothing is drawn
            // and a zero rectangle is returned.
            if (intSize.IsEmpty)
                return new RectangleF(0, 0, 0, 0);

            // Inclusive pixel bounds of the scratch bitmap, tightened by the four scans below.
            int left = 0,
                right = intSize.Width - 1,
                top = 0,
                bottom = intSize.Height - 1;

            using (Bitmap bmp = new Bitmap(intSize.Width, intSize.Height))
            using (StringFormat gFormat = new StringFormat())
            {
                
                // Copying g's DPI makes point-sized fonts render at the same pixel size as they
                // would on g.
                bmp.SetResolution(g.DpiX, g.DpiY);
                gFormat.Alignment = StringAlignment.Near;
                gFormat.LineAlignment = StringAlignment.Near;

                using (Graphics gTemp = Graphics.FromImage(bmp))
                {
                    gTemp.SmoothingMode = g.SmoothingMode;
                    gTemp.TextRenderingHint = g.TextRenderingHint;
                    gTemp.Clear(Color.White);
                    // The same scale used to enlarge the measured size is applied here, so the
                    // drawn text fills the enlarged bitmap.
                    gTemp.ScaleTransform(resolution.Width, resolution.Height);
                    gTemp.DrawString(text, font, Brushes.Black, new PointF(0, 0), gFormat);
                    Color tempColor;
                    int x, y;
                    // Each all-white column moves left one step right, and the goto leaves at the
                    // first inked column. On a blank bitmap left stops at right, so the result is
                    // one pixel wide.
                    for (x = left; x < right; x++)
                    {
                        for (y = top; y <= bottom; y++)
                        {
                            tempColor = bmp.GetPixel(x, y);
                            if (tempColor.ToArgb() != Color.White.ToArgb())
                                goto out_left_loop;
                        }
                        left++;
                    }
                out_left_loop:
                    for (x = right; x > left; x--)
                    {
                        for (y = top; y <= bottom; y++)
                        {
                            tempColor = bmp.GetPixel(x, y);
                            if (tempColor.ToArgb() != Color.White.ToArgb())
                                goto out_right_loop;
                        }
                        right--;
                    }
                // The top and bottom scans only check the columns between the left and right edges
                // found above.
                out_right_loop:
                    for (y = top; y < bottom; y++)
                    {
                        for (x = left; x <= right; x++)
                        {
                            tempColor = bmp.GetPixel(x, y);
                            if (tempColor.ToArgb() != Color.White.ToArgb())
                                goto out_top_loop;
                        }
                        top++;
                    }
                out_top_loop:
                    for (y = bottom; y > top; y--)
                    {
                        for (x = left; x <= right; x++)
                        {
                            tempColor = bmp.GetPixel(x, y);
                            if (tempColor.ToArgb() != Color.White.ToArgb())
                                goto out_bottom_loop;
                        }
                        bottom--;
                    }
                out_bottom_loop:;
                }
            }

            PointF location = new PointF(left, top);
            // Adding 1 turns inclusive bounds into a count: left 2 and right 5 give a width of 4
            // pixels, which is 2 units at scale 2.
            SizeF areaSize = new SizeF(right - left + 1, bottom - top + 1);
            return new RectangleF(location.X / resolution.Width, location.Y / resolution.Height,
                areaSize.Width / resolution.Width, areaSize.Height / resolution.Height);
        }

    }
#endregion

}
