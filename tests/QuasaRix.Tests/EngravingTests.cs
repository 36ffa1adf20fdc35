using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QuasaRix.ZaldaDex;
using Xunit;

namespace QuasaRix.Tests
{
    [Collection("plc")]
    public class EngravingTests
    {
        private readonly PlcStandIn _plc;

        public EngravingTests(PlcStandIn plc)
        {
            _plc = plc;
            MService.Instance.connectPLC(plc.Port);
            MService.Instance.sendMsg_Manual(81, false);
            _plc.ClearStruck();
        }

        /// <summary>
        /// The picture is put straight into the private field aSrcBitmap. The revert handler is
        /// then called directly, because setting Checked to the value it already has raises no
        /// CheckedChanged event.
        /// </summary>
        internal static MainForm Form(Bitmap picture, bool white = true, bool revert = false)
        {
            MainForm form = new MainForm();
            form.Show();
            Private.Field<CheckBox>(form, "aMethodCheckBox").Checked = white;
            form.GetType().GetField("aSrcBitmap", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, picture);
            Private.Field<CheckBox>(form, "revertCheckBox").Checked = revert;
            Private.Call(form, "revertCheckBox_CheckedChanged", null, null);
            return form;
        }

        /// <summary>
        /// Points of the colour in the picture, x from 1 and y from the bottom.
        /// </summary>
        internal static List<Point> Expected(Bitmap picture, bool white)
        {
            List<Point> points = new List<Point>();
            for (int y = 0; y < picture.Height; y++)
                for (int x = 0; x < picture.Width; x++)
                    if ((picture.GetPixel(x, y).R > 127) == white)
                        points.Add(new Point(x + 1, picture.Height - y));
            return points;
        }

        internal static void Run(MainForm form, int first)
        {
            Assert.Null(form.startRun(first));
            PlcStandIn.Pump(() => !Private.Field<bool>(form, "isStarted"), 120);
            System.Threading.Thread.Sleep(100);
        }

        [Fact]
        public void MovesLandOnEachPointInRowOrder()
        {
            // The strings are rows from the top. So the bottom row "1000" gives (1,1), "1001"
            // gives (1,2) and (4,2), and the top "0110" gives (2,3) and (3,3).
            Bitmap picture = PictureTests.Picture("0110", "1001", "1000");
            List<Point> points = MainForm.jobPoints(picture, true, false);
            Assert.Equal(new[] { new Point(1, 1), new Point(1, 2), new Point(4, 2), new Point(2, 3), new Point(3, 3) }, points);
            // With the last flag true, every second row runs right to left: (4,2) before (1,2),
            // and (3,3) before (2,3).
            Assert.Equal(new[] { new Point(1, 1), new Point(4, 2), new Point(1, 2), new Point(3, 3), new Point(2, 3) }, MainForm.jobPoints(picture, true, true));
            // (2,2) is not a point, so firstIndex gives 2, the index of (4,2), the next point in
            // row order. (2,3) is itself a point, at index 3.
            Assert.Equal(2, MainForm.firstIndex(points, 2, 2, false));
            Assert.Equal(3, MainForm.firstIndex(points, 2, 3, false));

            MainForm form = Form(picture);
            form.buildJob(false);
            int[] xs = Private.Field<int[]>(form, "vector1X"), ys = Private.Field<int[]>(form, "vector1Y");
            for (int i = 0; i < points.Count; i++)
            {
                // Each move is relative, so the sums of the first i+1 steps give point i's offset
                // from (1,1). For example, (4,2) needs 18 in x and 6 in y.
                Assert.Equal((points[i].X - 1) * 6, xs.Take(i + 1).Sum());
                Assert.Equal((points[i].Y - 1) * 6, ys.Take(i + 1).Sum());
            }
            form.buildJob(true);
            // With true, the y steps 0,6,0,6,0 (one row up at each row change) go into
            // vector1YPri, and vector1Y stays all zero.
            Assert.Equal(new[] { 0, 6, 0, 6, 0 }, Private.Field<int[]>(form, "vector1YPri"));
            Assert.All(Private.Field<int[]>(form, "vector1Y"), y => Assert.Equal(0, y));
            form.Dispose();
        }

        [Theory]
        [InlineData(true, false, false)]
        [InlineData(false, true, false)]
        [InlineData(true, false, true)]
        public void JobStrikesEveryPointOfTheColourOnce(bool white, bool revert, bool dbs2)
        {
            // Relay 81 follows dbs2 for this case. It is cleared again at the end, but only if the
            // asserts pass.
            MService.Instance.sendMsg_Manual(81, dbs2);
            Bitmap picture = new Bitmap(50, 45);
            using (Graphics g = Graphics.FromImage(picture))
            {
                g.Clear(Color.Black);
                g.FillEllipse(Brushes.White, 2, 3, 34, 40);
            }
            using (MainForm form = Form(picture, white, revert))
            {
                Run(form, 0);
                List<Point> struck = _plc.Struck();
                // The ellipse gives well over 750 points of either colour, so the job is long and
                // not a trivial one.
                Assert.True(Expected(picture, white).Count > 750);
                Assert.Equal(Expected(picture, white).OrderBy(p => p.X * 1000 + p.Y), struck.OrderBy(p => p.X * 1000 + p.Y));
                Assert.StartsWith("Zakończono", Private.Field<Label>(form, "aLabel1").Text);
            }
            MService.Instance.sendMsg_Manual(81, false);
        }

        [Fact]
        public void RunFromStartPointStrikesTheRestOnly()
        {
            Bitmap picture = PictureTests.Picture("1111", "1111", "1111");
            using (MainForm form = Form(picture))
            {
                // In the all-ones 4×3 picture, (3,2) comes after the four points of row 1 and
                // after (1,2) and (2,2), so the run starts at index 6 and the six remaining points
                // are struck.
                Run(form, MainForm.firstIndex(MainForm.jobPoints(picture, true, false), 3, 2, false));
                Assert.Equal(new[] { new Point(3, 2), new Point(4, 2), new Point(1, 3), new Point(2, 3), new Point(3, 3), new Point(4, 3) },
                    _plc.Struck().Select(p => new Point(p.X + 1, p.Y + 1)));
            }
        }

        [Fact]
        public void ConvenientStopKeepsTheNextPoint()
        {
            _plc.Command("rate 50");
            Bitmap picture = new Bitmap(30, 30);
            using (Graphics g = Graphics.FromImage(picture))
                g.Clear(Color.White);
            using (MainForm form = Form(picture))
            {
                Assert.Null(form.startRun(0));
                // Once more than 20 points are struck, the stop is requested. The count of 21 to
                // 40 shows the run ends soon, not at once and not at the end of the 900 points.
                PlcStandIn.Pump(() => _plc.Struck().Count > 20);
                form.convenientStopRun();
                PlcStandIn.Pump(() => !Private.Field<bool>(form, "isStarted"));
                int done = _plc.Struck().Count;
                Assert.InRange(done, 21, 40);
                // The done count doubles as the index of the first unstruck point, whose
                // coordinates must be left in the start boxes.
                Point next = MainForm.jobPoints(picture, true, false)[done];
                Assert.Equal(next.X.ToString(), Private.Field<TextBox>(form, "startXTextBox").Text);
                Assert.Equal(next.Y.ToString(), Private.Field<TextBox>(form, "startYTextBox").Text);
            }
            _plc.Command("rate 400");
        }
    }
}
