/*
 * Tests the picture side of the program: a histogram of brightness, the resize dialog and resize
 * step, undo and revert of filters, and rejection of a file that is not a picture. The tests build
 * small bitmaps, save them to the temp folder and load them back through MainForm.loadPicture,
 * which returns null on success. They then read private fields of the form and dialog through
 * Private to check the loaded bitmap and the list of applied steps.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace QuasaRix.Tests
{
    public class PictureTests
    {
        /// <summary>
        /// A black and white picture from rows of 0 (black) and 1 (white), top row first.
        /// </summary>
        internal static Bitmap Picture(params string[] text)
        {
            Bitmap bitmap = new Bitmap(text[0].Length, text.Length, PixelFormat.Format24bppRgb);
            for (int y = 0; y < text.Length; y++)
                for (int x = 0; x < text[y].Length; x++)
                    bitmap.SetPixel(x, y, text[y][x] == '1' ? Color.White : Color.Black);
            return bitmap;
        }

        /// <summary>
        /// Turns a bitmap into a flat int array so that Assert.Equal can compare two pictures
        /// element by element.
        /// </summary>
        internal static int[] Pixels(Bitmap bitmap)
        {
            return ImageTool.getPixels(bitmap);
        }

        /// <summary>
        /// Writes into the shared temp folder under a fixed name, so each run overwrites the file
        /// left by the run before.
        /// </summary>
        private static string Save(Bitmap bitmap, string name)
        {
            string file = Path.Combine(Path.GetTempPath(), name);
            bitmap.Save(file, MainForm.formatOf(file));
            return file;
        }

        [Fact]
        public void HistogramCountsBrightness()
        {
            Bitmap bitmap = new Bitmap(4, 1);
            bitmap.SetPixel(0, 0, Color.Black);
            bitmap.SetPixel(1, 0, Color.White);
            bitmap.SetPixel(2, 0, Color.White);
            bitmap.SetPixel(3, 0, Color.FromArgb(255, 0, 0));
            long[] histogram = ImageTool.getHistogram(bitmap);
            Assert.Equal(1, histogram[0]);
            Assert.Equal(2, histogram[255]);
            // The pure red pixel is expected in bin 76 rather than 255, so brightness weights the
            // red channel well below full strength.
            Assert.Equal(1, histogram[76]);
            Assert.Equal(4, System.Linq.Enumerable.Sum(histogram));
        }

        [Fact]
        public void ChangeSizeKeepsProportionsAndResizeApplies()
        {
            ChangeSize dialog = new ChangeSize();
            dialog.srcWidth = 200;
            dialog.srcHeight = 100;
            // Shown has to run first so the dialog takes in the source size before a new width is
            // entered.
            Private.Call(dialog, "ChangeSize_Shown", null, null);
            Private.Field<TextBox>(dialog, "widthTextBox").Text = "50";
            Private.Call(dialog, "widthTextBox_Leave", null, null);
            // A 200x100 source keeps its 2:1 ratio, so a width of 50 gives a height of 50 / 2 =
            // 25.
            Assert.Equal(25, dialog.destHeight);

            MainForm form = new MainForm();
            Assert.Null(form.loadPicture(Save(new Bitmap(200, 100), "size.png")));
            form.resizePicture(dialog.destWidth, dialog.destHeight);
            Assert.Equal(new Size(50, 25), Private.Field<Bitmap>(form, "srcBitmap").Size);
            Assert.Equal("Zmiana wymiarów 50x25", Private.Field<ListBox>(form, "filtersListBox").Items[0].ToString());
        }

        [Fact]
        public void UndoAndRevertRestoreExactPixels()
        {
            MainForm form = new MainForm();
            // The picture is saved as BMP so the reloaded pixels match exactly and can be compared
            // against later states.
            Assert.Null(form.loadPicture(Save(Picture("1100", "1010", "0011"), "undo.bmp")));
            int[] loaded = Pixels(Private.Field<Bitmap>(form, "srcBitmap"));
            TreeNode negative = new TreeNode { Tag = filters.NEGATIVE };
            form.applyFilter(negative, 0);
            int[] once = Pixels(Private.Field<Bitmap>(form, "srcBitmap"));
            form.applyFilter(new TreeNode { Tag = filters.INVERTION }, 0);
            // Undo removes only the last step (the inversion), so the bitmap equals the state
            // after the single negative and one list entry remains.
            form.undoStep();
            Assert.Equal(once, Pixels(Private.Field<Bitmap>(form, "srcBitmap")));
            Assert.Single(Private.Field<ListBox>(form, "filtersListBox").Items);
            // Revert drops every step, bringing back the pixels as loaded and an empty list.
            form.revertAll();
            Assert.Equal(loaded, Pixels(Private.Field<Bitmap>(form, "srcBitmap")));
            Assert.Empty(Private.Field<ListBox>(form, "filtersListBox").Items);
        }

        [Fact]
        public void FileThatIsNotPictureKeepsOldPicture()
        {
            MainForm form = new MainForm();
            Assert.Null(form.loadPicture(Save(Picture("10", "01"), "old.png")));
            string bad = Path.Combine(Path.GetTempPath(), "bad.png");
            File.WriteAllText(bad, "to nie jest obraz");
            // A failed load returns the error message instead of null, and the 2x2 picture loaded
            // before stays in place.
            Assert.Equal("Plik '" + bad + "' nie jest obsługiwanym obrazem.", form.loadPicture(bad));
            Assert.Equal(new Size(2, 2), Private.Field<Bitmap>(form, "srcBitmap").Size);
        }
    }
}
