using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QAlbum;
using QuasaRix.ZaldaDex;
using Xunit;

namespace QuasaRix.Tests
{
    [Collection("plc")]
    public class AfterOffTests
    {
        private readonly PlcStandIn _plc;
        private readonly MService _service = MService.Instance;

        /// <summary>
        /// Runs before every test, so each one starts connected, with relay 81 cleared and an empty
        /// list of struck points.
        /// </summary>
        public AfterOffTests(PlcStandIn plc)
        {
            _plc = plc;
            _service.connectPLC(plc.Port);
            _service.sendMsg_Manual(81, false);
            _plc.ClearStruck();
        }

        /// <summary>
        /// Bitmap pixels start transparent, so the picture is cleared to white. The job then treats
        /// every pixel as a point.
        /// </summary>
        private static Bitmap White(int width, int height)
        {
            Bitmap picture = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(picture))
                g.Clear(Color.White);
            return picture;
        }

        [Theory]
        [InlineData(true, "wykonano 5 punktów.\r\nOstatni wykonany punkt: x 1, y 2 [px]", 7)]
        [InlineData(false, "wykonano 4 punktów.\r\nOstatni wykonany punkt: x 4, y 1 [px]", 8)]
        public void ReportNamesThePointOfKeptRegisters(bool m1301, string expected, int left)
        {
            // The program state is reset before the registers are written and reset again at the
            // end, so the hand-written values never reach the next test.
            _service.sendMsg_ResetProgram();
            _service.sendMsg_WriteRegister(10, 12);
            _service.sendMsg_WriteRegister(12, 1);
            _service.sendMsg_WriteRegister(13, 1);
            _service.sendMsg_WriteRegister(14, 5);
            // The white 4×3 picture has 12 points in row order from the bottom: (1,1)…(4,1), then
            // (1,2)…. With relay 1301 set, the value 5 counts as five done points, leaving 7, and
            // the last is the fifth point, (1,2). Cleared, only four count, leaving 8, and the
            // last is (4,1).
            _service.sendMsg_Manual(1301, m1301);
            using (MainForm form = EngravingTests.Form(White(4, 3)))
            {
                string report = form.afterOffReport();
                Assert.Contains(expected, report);
                Assert.Contains(string.Format("Do wykonania zostało {0} punktów.", left), report);
                Assert.True(Private.Field<Button>(form, "resumeButton").Enabled);
            }
            _service.sendMsg_ResetProgram();
        }

        [Fact]
        public void ResumeAfterPowerLossStrikesOnlyTheRest()
        {
            _plc.Command("rate 100");
            Bitmap picture = White(30, 30);
            using (MainForm form = EngravingTests.Form(picture))
            {
                Assert.Null(form.startRun(0));
                int runStart = 0;
                // The second cut falls in the resumed run.
                for (int cut = 1; cut <= 2; cut++)
                {
                    // Each pass waits until more than 100 points have been struck since the
                    // current run began, then cuts power and waits for the form to see the run
                    // stop.
                    PlcStandIn.Pump(() => _plc.Struck().Count > runStart + 100);
                    _plc.Command("poweroff 2");
                    PlcStandIn.Pump(() => !Private.Field<bool>(form, "isStarted"));
                    int before = _plc.Struck().Count;
                    System.Threading.Thread.Sleep(1000);
                    // The report may only be read after the connection is made again. It must
                    // count just the points struck in this stretch (before − runStart), not the
                    // total.
                    Assert.True(_service.connectPLC(_plc.Port));
                    Assert.Contains(string.Format("wykonano {0} punktów", before - runStart), form.afterOffReport());
                    Private.Call(form, "resumeButton_Click", null, null);
                    runStart = before;
                }
                // After the second resume the run goes on to the end. A report taken then must
                // leave the resume button disabled.
                PlcStandIn.Pump(() => !Private.Field<bool>(form, "isStarted"));
                System.Threading.Thread.Sleep(100);
                form.afterOffReport();
                Assert.False(Private.Field<Button>(form, "resumeButton").Enabled);
            }
            _plc.Command("rate 400");
            List<Point> struck = _plc.Struck();
            // 30×30 white pixels give 900 points, so an equal count shows that nothing was struck
            // twice or skipped. Sorting both lists by X·1000+Y makes the order of striking
            // irrelevant; the key is unique while Y stays below 1000.
            Assert.Equal(900, struck.Count);
            Assert.Equal(EngravingTests.Expected(picture, true).OrderBy(p => p.X * 1000 + p.Y), struck.OrderBy(p => p.X * 1000 + p.Y));
        }

        [Fact]
        public void ReplayFileShowsTheStruckPoints()
        {
            Bitmap picture = PictureTests.Picture("1001", "0110", "0001");
            using (MainForm form = EngravingTests.Form(picture))
            {
                EngravingTests.Run(form, 0);
                string file = form.writeSimulationFile(_plc.Struck().Count);
                SimulationForm replay = new SimulationForm();
                replay.fileName = file;
                Private.Call(replay, "readFile");
                Bitmap shown = (Bitmap)Private.Field<ScalablePictureBox>(replay, "scalablePictureBox").Picture;
                // Replaying must draw the same pixels as the original picture. The file is deleted
                // only if the asserts before it pass.
                Assert.Equal(PictureTests.Pixels(picture), PictureTests.Pixels(shown));
                File.Delete(file);
            }
        }
    }
}
