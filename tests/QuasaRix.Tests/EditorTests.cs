/*
 * Tests the image editor. Flood fill must stay within its colour tolerance. A text outline drawn
 * with the mouse must vanish when released off the picture. EditableBitmap must keep a bitmap's
 * pixels. The main form's external-editor hook must bring a changed picture back, or return an
 * error naming the editor. The external-editor tests set the shared AppConfiguration singleton and
 * write the same temp file.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QuasaRix.ImageEditor.FloodFiller;
using Xunit;

namespace QuasaRix.Tests
{
    public class EditorTests
    {
        [Fact]
        public void FloodFillStopsAtToleranceEdge()
        {
            Bitmap picture = new Bitmap(5, 2, PixelFormat.Format24bppRgb);
            int[] reds = { 100, 110, 112, 200, 100 };
            for (int x = 0; x < 5; x++)
                for (int y = 0; y < 2; y++)
                    picture.SetPixel(x, y, Color.FromArgb(reds[x], 50, 50));
            // Green and blue are 50 everywhere, so only the first tolerance value matters.
            QueueLinearFloodFiller filler = new QueueLinearFloodFiller(null);
            filler.Bitmap = new EditableBitmap(picture, picture.PixelFormat);
            filler.FillColor = Color.Blue;
            filler.Tolerance = new byte[] { 12, 0, 0 };
            // The fill starts at (0,1), on the bottom row. 110 and 112 lie within 12 of 100, so
            // columns 0–2 fill. 200 does not, and it walls off column 4, even though that column
            // is 100 again. So only pixels joined to the start are reached.
            filler.FloodFill(new Point(0, 1));
            Bitmap result = filler.Bitmap.Bitmap;
            for (int y = 0; y < 2; y++)
            {
                Assert.Equal(new[] { true, true, true, false, false }, Enumerable.Range(0, 5).Select(x => result.GetPixel(x, y).ToArgb() == Color.Blue.ToArgb()));
                // The pixel at the edge keeps its own colour, and the check runs on both rows, so
                // the fill spread vertically too.
                Assert.Equal(Color.FromArgb(200, 50, 50).ToArgb(), result.GetPixel(3, y).ToArgb());
            }
        }

        [Fact]
        public void TextOutlineIsErasedWhenReleasedOutsideThePicture()
        {
            using (ImageEditor.EditorForm editor = new ImageEditor.EditorForm())
            {
                editor.source = new Bitmap(60, 40, PixelFormat.Format24bppRgb);
                Private.Call(editor, "EditorForm_Load", null, null);
                Private.Field<RadioButton>(editor, "textRadioButton").Checked = true;
                Bitmap picture = Private.Field<QuasaRix.FormTools.PicturePanel>(editor, "panel").Image.Bitmap;
                int[] before = PictureTests.Pixels(picture);
                // Pressing at (2,2) and releasing at (100,100), outside the 60×40 picture, must
                // leave every pixel as it was before the press.
                Private.Call(editor, "panel_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
                Private.Call(editor, "panel_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
                Assert.Equal(before, PictureTests.Pixels(picture));
            }
        }

        [Fact]
        public void EditableBitmapHoldsTheBitmapsPixels()
        {
            Bitmap picture = PictureTests.Picture("101", "011");
            picture.SetPixel(1, 1, Color.FromArgb(10, 20, 30));
            // The bitmap is converted to 32 bpp with its pixels, including the odd colour at
            // (1,1), unchanged.
            EditableBitmap editable = new EditableBitmap(picture, PixelFormat.Format32bppArgb);
            Assert.Equal(PixelFormat.Format32bppArgb, editable.Bitmap.PixelFormat);
            Assert.Equal(PictureTests.Pixels(picture), PictureTests.Pixels(editable.Bitmap));
        }

        [Fact]
        public void ExternalEditorChangeComesBack()
        {
            AppConfiguration.Instance.UserAppDataPath = Path.GetTempPath();
            // The script under stubs/bin stands in for the editor. The test expects the saved
            // picture "10","01" to come back as "01","10".
            AppConfiguration.Instance.ExternalEditor = Path.Combine(PlcStandIn.Root, "stubs", "bin", "external-editor");
            MainForm form = new MainForm();
            string file = Path.Combine(Path.GetTempPath(), "external.png");
            PictureTests.Picture("10", "01").Save(file);
            Assert.Null(form.loadPicture(file));
            // Null means success. The edit also becomes the first entry in the filter list, which
            // a later undo or replay can use.
            Assert.Null(form.externalEdit());
            Assert.Equal(PictureTests.Pixels(PictureTests.Picture("01", "10")), PictureTests.Pixels(Private.Field<Bitmap>(form, "srcBitmap")));
            Assert.Equal("Edytor zewnętrzny", Private.Field<ListBox>(form, "filtersListBox").Items[0].ToString());
        }

        [Fact]
        public void EditorThatCannotStartIsNamed()
        {
            AppConfiguration.Instance.UserAppDataPath = Path.GetTempPath();
            AppConfiguration.Instance.ExternalEditor = "/brak/edytora";
            MainForm form = new MainForm();
            string file = Path.Combine(Path.GetTempPath(), "external.png");
            PictureTests.Picture("10", "01").Save(file);
            form.loadPicture(file);
            // A path that cannot start gives a message naming it. No filter entry is added.
            Assert.Equal("Nie można uruchomić edytora zewnętrznego '/brak/edytora'.", form.externalEdit());
            Assert.Empty(Private.Field<ListBox>(form, "filtersListBox").Items);
        }
    }
}
