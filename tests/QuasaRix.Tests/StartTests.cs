using System.IO;
using System.Linq;
using Nini.Config;
using QuasaRix.ZaldaDex;
using QuasaRix.ZaldaDex.Device;
using Xunit;

namespace QuasaRix.Tests
{
    [Collection("plc")]
    public class StartTests
    {
        private readonly PlcStandIn _plc;

        public StartTests(PlcStandIn plc)
        {
            _plc = plc;
        }

        [Fact]
        public void CommLogHoldsEachFrameWhenOpen()
        {
            StringWriter log = new StringWriter();
            // While CommFile is set, every frame sent and received is written to it; the finally
            // block clears it so later tests do not write into this writer.
            AppConfiguration.Instance.CommFile = log;
            try
            {
                Assert.True(MService.Instance.sendMsg_ReadExecInfo());
            }
            finally
            {
                AppConfiguration.Instance.CommFile = null;
            }
            Assert.Contains("Msg_ReadExecInfo -> <STX>014606R0000075<ETX>", log.ToString());
            // Lines with -> hold the sent frame and lines with <- hold the reply, followed by the
            // result of the exchange.
            Assert.Contains("Msg_ReadExecInfo <- <STX>0146", log.ToString());
            Assert.Contains("OK: True", log.ToString());
        }

        [Fact]
        public void AppIniIsReadAtStartAndWrittenOnClose()
        {
            File.WriteAllText(MainForm.IniFileName, "[Machine]\nPortAddress=" + _plc.Port + "\nXYManualSpeed=300\n[UserFilters]\nJasno=BRIGHTNESS:20\n");
            IConfig machine = new IniConfigSource(MainForm.IniFileName).Configs["Machine"];
            AppConfiguration.Instance.XYManualSpeed = machine.GetInt("XYManualSpeed", 240);
            Assert.Equal(300, AppConfiguration.Instance.XYManualSpeed);

            MainForm form = new MainForm();
            form.Show();
            AppConfiguration.Instance.XYManualSpeed = 321;
            // Closing the form writes the current settings back to the INI file, so the speed
            // changed after Show must appear as 321 while the port and the user filter stay
            // unchanged.
            form.Close();

            IniConfigSource written = new IniConfigSource(MainForm.IniFileName);
            Assert.Equal(321, written.Configs["Machine"].GetInt("XYManualSpeed", 0));
            Assert.Equal(_plc.Port, written.Configs["Machine"].Get("PortAddress", null));
            Assert.Equal("BRIGHTNESS:20", written.Configs["UserFilters"].Get("Jasno", null));
            Assert.True(MService.Instance.connectPLC(_plc.Port));
        }

        [Fact]
        public void RealTimeTimerMeasuresShortSleep()
        {
            Time.RealTimeTimer timer = new Time.RealTimeTimer();
            timer.Start();
            System.Threading.Thread.Sleep(100);
            timer.Stop();
            // Duration is in seconds; the range accepts a 100 ms sleep with a little timer slack
            // below it and scheduling delay above it.
            Assert.InRange(timer.Duration, 0.09, 0.5);
        }

        [Fact]
        public void ConvertersOfferTheSettingsValues()
        {
            var points = new PtSizeXConverter().GetStandardValues(null);
            // The offered X point sizes are exactly the configured list, from 0.0375 up to 0.675.
            Assert.Equal(AppConfiguration.Instance.XSizePoint.Count, points.Count);
            Assert.Equal(0.0375, (double)points[0]);
            Assert.Equal(0.675, (double)points[points.Count - 1]);
            Assert.Contains(AppConfiguration.Instance.YPointSize, new PtSizeYConverter().GetStandardValues(null).Cast<double>());
            Assert.Contains(16, new STEPConverter().GetStandardValues(null).Cast<int>());
            Assert.Contains(1.8, new AngleConverter().GetStandardValues(null).Cast<double>());
            Assert.Equal(2.5, new DoubleConverter().ConvertFromInvariantString("2.5"));
        }
    }
}
