/*
 * Tests ImageFilter's operations on small solid or patterned bitmaps: neighbourhood averaging,
 * slider-driven point operations, error diffusion, ordered dithering and the chained quick
 * adjustment useEffect. The last test runs the main form end to end. Filters are applied, saved as
 * a named user filter, and replayed after revertAll. The filter must be written to the INI file by
 * saveSettings, and a new form must read it back.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nini.Config;
using Xunit;

namespace QuasaRix.Tests
{
    public class FilterTests
    {
        private static Bitmap Gray(int width, int height, int level)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(Color.FromArgb(level, level, level));
            return bitmap;
        }

        [Fact]
        public void EveryOperationHasItsOwnName()
        {
            var values = System.Enum.GetValues(typeof(filters)).Cast<filters>().ToList();
            // Every value of the filters enum must map to a different filterName, so two
            // operations never share a name.
            Assert.Equal(values.Count, values.Select(ImageFilter.filterName).Distinct().Count());
        }

        [Fact]
        public void KernelFilterAveragesNeighbours()
        {
            Bitmap center = PictureTests.Picture("000", "010", "000");
            // Every pixel's 3×3 neighbourhood includes the white centre, so each becomes 255/9,
            // truncated to 28 (0x1C), edges included.
            int[] result = PictureTests.Pixels(new ImageFilter().useFilter(center, filters.BOX, 0));
            Assert.All(result, p => Assert.Equal(0x1C1C1C, p));
        }

        [Fact]
        public void PointOperationUsesSliderValue()
        {
            // A gray of 100 with slider 20 must give 151 (0x97) in every channel.
            Assert.All(PictureTests.Pixels(new ImageFilter().useFilter(Gray(2, 2, 100), filters.BRIGHTNESS, 20)), p => Assert.Equal(0x979797, p));
            // At threshold 99, the gray of 100 turns white. At threshold 100 it turns black, so
            // only values above the threshold become white.
            Assert.All(PictureTests.Pixels(new ImageFilter().useFilter(Gray(2, 2, 100), filters.BIN255_TOZERO, 99)), p => Assert.Equal(0xFFFFFF, p));
            Assert.All(PictureTests.Pixels(new ImageFilter().useFilter(Gray(2, 2, 100), filters.BIN255_TOZERO, 100)), p => Assert.Equal(0, p));
        }

        [Fact]
        public void ErrorDiffusionLeavesBlackAndWhiteKeepingTone()
        {
            int[] result = PictureTests.Pixels(new ImageFilter().useFilter(Gray(20, 20, 64), filters.FLOYD_STEINBERG, 0));
            Assert.All(result, p => Assert.True(p == 0 || p == 0xFFFFFF));
            // A gray of 64 is about a quarter of 255, so about 100 of the 400 pixels should end up
            // white. The range 80–120 allows for diffusion error.
            Assert.InRange(result.Count(p => p != 0), 80, 120);
        }

        [Fact]
        public void OrderedDitheringFollowsBayerMatrix()
        {
            int[] result = PictureTests.Pixels(new ImageFilter().useFilter(Gray(4, 4, 128), filters.BAYER2, 0));
            // On a gray of 128, the 2×2 matrix makes the first row alternate white and black. Half
            // of the 16 pixels end up white.
            Assert.Equal(new[] { 0xFFFFFF, 0, 0xFFFFFF, 0 }, result.Take(4).ToArray());
            Assert.Equal(8, result.Count(p => p != 0));
        }

        [Fact]
        public void QuickAdjustChainsContrastBrightnessStretchAndThreshold()
        {
            Bitmap picture = Gray(2, 1, 100);
            picture.SetPixel(1, 0, Color.FromArgb(200, 200, 200));
            // With these arguments nothing changes, so the pixels of 100 and 200 come back as they
            // went in.
            int[] same = PictureTests.Pixels(new ImageFilter().useEffect(picture, 100, 0, 0, false, 0, false, 255, false, 250, filters.STUCKI));
            Assert.Equal(PictureTests.Pixels(picture), same);
            // Setting both flags with 100 and 200 stretches that range to full scale, so 100
            // becomes black and 200 white.
            int[] stretched = PictureTests.Pixels(new ImageFilter().useEffect(picture, 100, 0, 0, true, 100, true, 200, false, 250, filters.STUCKI));
            Assert.Equal(new[] { 0, 0xFFFFFF }, stretched);
            // With 20 and 160, the 100 pixel ends up black and the 200 pixel white.
            int[] threshold = PictureTests.Pixels(new ImageFilter().useEffect(picture, 100, 20, 160, false, 0, false, 255, false, 250, filters.STUCKI));
            Assert.Equal(new[] { 0, 0xFFFFFF }, threshold);
            // With the halftone flag set, the uniform gray becomes only black and white pixels,
            // with 40–60 of the 100 white.
            int[] halftone = PictureTests.Pixels(new ImageFilter().useEffect(Gray(10, 10, 100), 100, 0, 0, false, 0, false, 255, true, 200, filters.BAYER4));
            Assert.All(halftone, p => Assert.True(p == 0 || p == 0xFFFFFF));
            Assert.InRange(halftone.Count(p => p != 0), 40, 60);
        }

        [Fact]
        public void UserFilterReplaysItsStepsAndSurvivesIni()
        {
            // The INI file is written fresh, so the form starts with no user filters from earlier
            // runs.
            File.WriteAllText(MainForm.IniFileName, "[Machine]\nPortAddress=brak\n");
            MainForm form = new MainForm();
            form.Show();
            Bitmap picture = Gray(3, 3, 90);
            form.loadPicture(SaveTemp(picture));
            form.applyFilter(new TreeNode { Tag = filters.BRIGHTNESS }, 30);
            form.applyFilter(new TreeNode { Tag = filters.NEGATIVE }, 0);
            form.saveUserFilter("Moj");
            // The result of applying the two steps by hand is kept to compare against the replay.
            int[] byHand = PictureTests.Pixels(Private.Field<Bitmap>(form, "srcBitmap"));
            form.revertAll();
            TreeNode root = Private.Field<TreeNode>(form, "userTreeNodeRoot");
            // Applying the saved node after revertAll must replay BRIGHTNESS 30 and NEGATIVE in
            // order and give the same pixels.
            form.applyFilter(root.Nodes.Cast<TreeNode>().Single(n => n.Text == "Moj"), 0);
            Assert.Equal(byHand, PictureTests.Pixels(Private.Field<Bitmap>(form, "srcBitmap")));
            form.saveSettings();
            form.Dispose();

            // The filter is stored as "name:value" steps joined by ";" in the UserFilters section.
            Assert.Equal("BRIGHTNESS:30;NEGATIVE:0", new IniConfigSource(MainForm.IniFileName).Configs["UserFilters"].Get("Moj", null));
            MainForm again = new MainForm();
            again.Show();
            Assert.Contains("Moj", Private.Field<TreeNode>(again, "userTreeNodeRoot").Nodes.Cast<TreeNode>().Select(n => n.Text));
            again.Dispose();
        }

        private static string SaveTemp(Bitmap bitmap)
        {
            // The file name is fixed, so each call overwrites the same temp file.
            string file = Path.Combine(Path.GetTempPath(), "user-filter.png");
            bitmap.Save(file);
            return file;
        }
    }
}
