using System;
using System.Collections.Generic;
using QuasaRix.ZaldaDex;
using QuasaRix.ZaldaDex.Device;
using Xunit;

namespace QuasaRix.Tests
{
    [Collection("plc")]
    public class MachineTests
    {
        private readonly PlcStandIn _plc;
        private readonly MService _service = MService.Instance;

        public MachineTests(PlcStandIn plc)
        {
            _plc = plc;
            _service.connectPLC(plc.Port);
        }

        [Fact]
        public void ConnectReadsStatusAndDetails()
        {
            Assert.Equal("Maszyna podłączona, OK (" + _plc.Port + ")", _service.getConnInfo());
            List<string> info = new List<string>();
            _service.getPLCStatusInfo(info);
            Assert.Contains(".    Status: RUN, Battery status: NORMAL", info);
            Assert.Contains(".    R Registers: 4168, D Registers: 5000", info);
        }

        [Fact]
        public void RegistersRoundTrip()
        {
            short r;
            int dr;
            Assert.True(_service.sendMsg_WriteRegister(100, -5));
            Assert.True(_service.sendMsg_ReadRegister(100, out r));
            Assert.Equal(-5, r);
            // -70000 lies outside the 16-bit range, so it only comes back intact from the 32-bit D
            // register pair.
            Assert.True(_service.sendMsg_WriteDRegister(200, -70000));
            Assert.True(_service.sendMsg_ReadDRegister(200, out dr));
            Assert.Equal(-70000, dr);
        }

        [Fact]
        public void BlockWriteIsReadBack()
        {
            // MService is disconnected first, so this PLC object opens the port on its own. The
            // finally block closes that port and connects MService again, even if an assert fails.
            _service.disconnectPLC();
            PLC plc = new PLC();
            plc.connect(_plc.Port);
            try
            {
                Assert.True(plc.IsOK);
                // The values include -32768, the smallest short, so the sign survives at its
                // limit.
                List<short> values = new List<short> { 1, -2, 300, -32768 };
                Message write = plc.prepare_BlockWriteTo16BitSignedRegisterMessage(MSGS.Msg_BlockWriteTo16BitSignedRegister, 'D', 1500, values);
                plc.writeMessage(write.msg, 0, write.length);
                Assert.True(plc.waitForAMessage(ref write.response, write.respLength));
                Assert.True(plc.process_Ins16RegDataResponse(ref write.response, write.respLength, write.respLength));

                Message read = plc.prepare_ReadRegistersMessage(MSGS.Msg_Read16BitSignedRegister, 1500, 4, 'D');
                plc.writeMessage(read.msg, 0, read.length);
                Assert.True(plc.waitForAMessage(ref read.response, read.respLength));
                Assert.True(plc.process_ReadRegistersMessage(ref read.response, read.respLength, read.respLength));
                for (int i = 0; i < values.Count; i++)
                    Assert.Equal(values[i], plc.getSignedInt16CodeFromCharsCodes(ref read.response, 6 + 4 * i));
            }
            finally
            {
                plc.closePort();
                _service.connectPLC(_plc.Port);
            }
        }

        [Fact]
        public void RelaysAreSetResetAndRead()
        {
            Assert.True(_service.sendMsg_Manual(79, true));
            // The relays are read back from the machine before the copied state is checked, so the
            // result reflects the machine, not the value just sent.
            Assert.True(_service.sendMsg_ReadManual(false));
            Assert.True(_service.GetMStateCopy().M79);
            Assert.True(_service.sendMsg_Manual(79, false));
            Assert.True(_service.sendMsg_ReadManual(false));
            Assert.False(_service.GetMStateCopy().M79);
        }

        [Theory]
        [InlineData(false, false, 1)]
        [InlineData(false, true, 1)]
        [InlineData(true, false, 2)]
        [InlineData(true, true, 3)]
        public void ReadAllTurnsRelaysIntoReImpactCount(bool m1310, bool m1311, int expected)
        {
            _service.sendMsg_Manual(1310, m1310);
            _service.sendMsg_Manual(1311, m1311);
            RegistersConf.Instance.ResetInfo();
            RegistersConf.Instance.ReadAll(_plc.Port);
            Assert.Equal(expected, RegistersConf.Instance.GetZReImpact(_plc.Port));
        }

        [Fact]
        public void SettingsAreReadAgainAfterAFailedRead()
        {
            _plc.Stop();
            RegistersConf.Instance.ResetInfo();
            Assert.Throws<Exception>(() => RegistersConf.Instance.ReadAll(_plc.Port));
            _plc.Start();
            Assert.True(_service.sendMsg_WriteDRegister(3303, 900));
            Assert.Equal(900, AppConfiguration.Instance.EngraveSpeed);
        }

        [Fact]
        public void ConfigurationDialogIsPaintedWhileTheMachineCannotBeRead()
        {
            _plc.Stop();
            RegistersConf.Instance.ResetInfo();
            using (ConfigForm form = new ConfigForm())
            {
                form.Show();
                form.Refresh();
                System.Windows.Forms.Application.DoEvents();
                Assert.True(form.Visible);
            }
            _plc.Start();
        }

        [Fact]
        public void SettingIsWrittenToMachineAndRefusedWhileItWorks()
        {
            // Setting EngraveSpeed must write D3303 at once.
            AppConfiguration.Instance.EngraveSpeed = 900;
            int speed;
            Assert.True(_service.sendMsg_ReadDRegister(3303, out speed));
            Assert.Equal(900, speed);

            _service.sendMsg_ResetProgram();
            _service.sendMsg_InitializeStart(0, 0, 1);
            // The exec info is read after the start so the program sees the machine working. The
            // setter must then throw the message below. The last two calls put the machine back
            // for the other tests.
            _service.sendMsg_ReadExecInfo();
            Exception refused = Assert.Throws<Exception>(() => AppConfiguration.Instance.EngraveSpeed = 700);
            Assert.StartsWith("Maszyna znajduje się w trybie pracy", refused.Message);
            _service.sendMsg_ResetProgram();
            _service.sendMsg_ReadExecInfo();
        }

        [Theory]
        [InlineData("badsum")]
        [InlineData("short")]
        public void BadReplyIsRefusedAndTheNextExchangeReconnects(string fault)
        {
            _plc.Command(fault);
            Assert.False(_service.sendMsg_ReadExecInfo(true));
            Assert.False(_service.IsCorrectly);
            Assert.True(_service.sendMsg_ReadExecInfo());
            Assert.True(_service.IsCorrectly);
        }

        [Fact]
        public void ProgramConnectsAgainWhenStandInReturns()
        {
            _plc.Stop();
            Assert.False(_service.sendMsg_ReadExecInfo());
            Assert.Equal("Maszyna rozłączona (" + _plc.Port + ")", _service.getConnInfo());
            _plc.Start();
            // No connect call is made after Start, so getConnInfo alone must find the machine
            // again.
            Assert.Equal("Maszyna podłączona, OK (" + _plc.Port + ")", _service.getConnInfo());
        }
    }
}
