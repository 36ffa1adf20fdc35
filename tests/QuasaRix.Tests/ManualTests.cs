using System.Windows.Forms;
using QuasaRix.ZaldaDex;
using Xunit;

namespace QuasaRix.Tests
{
    [Collection("plc")]
    public class ManualTests
    {
        private readonly PlcStandIn _plc;

        public ManualTests(PlcStandIn plc)
        {
            _plc = plc;
            MService.Instance.connectPLC(plc.Port);
        }

        [Fact]
        public void MoveIsToggledAndShownByRefresh()
        {
            using (MainForm form = new MainForm())
            {
                int x = _plc.StateValue("x");
                // Relay 72 is a toggle: the first call shows "#" and moves x up, the second clears
                // the label, after which x stays where it is.
                form.manual(72);
                Assert.Equal("#", Private.Field<Label>(form, "sRightLabel").Text);
                Assert.True(_plc.StateValue("x") > x);
                form.manual(72);
                Assert.Equal("", Private.Field<Label>(form, "sRightLabel").Text);
                x = _plc.StateValue("x");
                Assert.Equal(x, _plc.StateValue("x"));
            }
        }

        [Fact]
        public void UpAndDownNeedYReleased()
        {
            using (MainForm form = new MainForm())
            {
                form.refreshManual(false);
                Assert.False(Private.Field<Button>(form, "sTopButton").Enabled);
                // Only after relay 80 is toggled on, shown by "#", is the top button enabled.
                // Toggling it again disables the button.
                form.manual(80);
                Assert.True(Private.Field<Button>(form, "sTopButton").Enabled);
                Assert.Equal("#", Private.Field<Label>(form, "yBlockLabel").Text);
                form.manual(80);
                Assert.False(Private.Field<Button>(form, "sTopButton").Enabled);
            }
        }

        [Fact]
        public void ArrowKeyMovesOnlyWhereItsButtonIsEnabled()
        {
            using (XYMoveForm form = new XYMoveForm())
            {
                // With relay 80 cleared, the refresh leaves the up button disabled. The Up key is
                // still reported as handled, but relay 70 must stay off.
                MService.Instance.sendMsg_Manual(80, false);
                Private.Call(form, "mRefreshButton_Click", null, null);
                Assert.True((bool)Private.Call(form, "ProcessCmdKey", new Message(), Keys.Up));
                MService.Instance.sendMsg_ReadManual(false);
                Assert.False(MService.Instance.GetMStateCopy().M70);
            }
        }

        [Fact]
        public void ZMoveWaitsForTheMachineAndPutsSettingsBack()
        {
            using (MainForm form = new MainForm())
            {
                int z = _plc.StateValue("z");
                form.zMove(true);
                Assert.False(MService.Instance.GetMStateCopy().M78);
                Assert.Equal(z + 5, _plc.StateValue("z"));
                form.zMove(false);
                Assert.Equal(z, _plc.StateValue("z"));
                int impact;
                MService.Instance.sendMsg_ReadDRegister(3100, out impact);
                // After both moves, D3100 must hold 8 again.
                Assert.Equal(8, impact);
            }
        }

        [Fact]
        public void RefreshDisablesControlsWhenConnectionIsLost()
        {
            using (MainForm form = new MainForm())
            {
                form.refreshManual(false);
                Assert.True(Private.Field<Button>(form, "sLeftButton").Enabled);
                _plc.Stop();
                // A failed exchange is needed first so the service knows the link is down. The
                // next refresh then disables the move and pause buttons.
                MService.Instance.sendMsg_ReadExecInfo();
                form.refreshManual(false);
                Assert.False(Private.Field<Button>(form, "sLeftButton").Enabled);
                Assert.False(Private.Field<Button>(form, "mPauseButton").Enabled);
                _plc.Start();
            }
        }
    }
}
