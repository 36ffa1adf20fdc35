/*
 * Lets the user edit the shared AppConfiguration singleton in a property grid, choose the
 * machine's serial port and test the connection. The constructor binds the grid to the singleton
 * and registers it with the form's error provider. Load fills the port list, selects the stored
 * address, then clears _initialization, so only later user selections clear and re-read the
 * RegistersConf data and store the new address. The reset button writes fixed values into the same
 * singleton. The test button connects through the MService singleton, shows its status lines and
 * then re-reads the registers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using QuasaRix.ZaldaDex;
namespace QuasaRix {
    public partial class ConfigForm : Form {

        /// <summary>
        /// Stays true until Load has filled and selected the port list, so the SelectedIndexChanged
        /// raised there neither re-reads registers nor rewrites COMAddress; nothing sets it back to
        /// true.
        /// </summary>
        private bool _initialization = true;

        public ConfigForm() {
            InitializeComponent();
            FormTools.SettingErrorProvider.Register(AppConfiguration.Instance);
            // The grid is handed the singleton itself, so edits made in the grid and values set by
            // the buttons act on the same object.
            this.propertyGrid.SelectedObject = AppConfiguration.Instance;
        }



        /// <summary>
        /// Bound to the close button; the dialog always ends with OK, whether or not anything was
        /// edited.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;             
            this.Close();
        }

        /// <summary>
        /// Restores fixed values for the X and Y axes, the Z settings, manual XY speed and
        /// CommFileCreate; COMAddress and any other properties keep their current values.
        /// </summary>
        private void companyButton_Click(object sender, EventArgs e) {
            AppConfiguration c = AppConfiguration.Instance;

            c.XAngleRevolution = 1.8;
            c.XMicrostep = 16;
            c.XBeltGraduation = 5.0;
            c.XCogWheel = 24;
            c.XPointSize = 0.225;

            c.YAngleRevolution = 1.8;
            c.YMicrostep = 16;
            c.YBeltGraduation = 5.0;
            c.YCogWheel = 24;
            c.YPointSize = 0.225;

            c.ZBasePoint = 0;
            c.ZImpactReversing = 3;
            c.XYManualSpeed = 240;

            c.CommFileCreate = false;    

            // The grid does not notice changes made to its object from code, so it is redrawn by
            // hand.
            this.propertyGrid.Refresh();
        }

        /// <summary>
        /// Lists every port the system reports and notes whether the stored COMAddress is among
        /// them, e.g. ports COM1 and COM3 with stored COM5 gives the list COM1, COM3, COM5.
        /// </summary>
        private void ConfigForm_Load(object sender, EventArgs e) {
            bool found = false;
            string[] portNames = System.IO.Ports.SerialPort.GetPortNames();
            for (int x = 0; x < portNames.Length; x++) {
                if (portNames[x].Equals(AppConfiguration.Instance.COMAddress)) {
                    found = true;
                }
                comComboBox.Items.Add(portNames[x]);
            }
            if (!found) {
                //gdy nie znajdzie portu prawdopodobnie jest podany absolutny podanie w AppConfig,
                //wiec mimo wszystko chcemy to zobaczyc
                comComboBox.Items.Add(AppConfiguration.Instance.COMAddress);
            }
            // Raises SelectedIndexChanged, which is ignored here because _initialization is still
            // true.
            comComboBox.SelectedItem = AppConfiguration.Instance.COMAddress;

            _initialization = false;
        }

        /// <summary>
        /// Runs on user selection only: clears the register info, tries to read all registers from
        /// the chosen port and ignores any exception, then stores the port name even if the read
        /// failed.
        /// </summary>
        private void comComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (!_initialization) {
                RegistersConf.Instance.ResetInfo();
                try {
                    RegistersConf.Instance.ReadAll(comComboBox.SelectedItem.ToString());
                } catch (Exception) {
                }
                AppConfiguration.Instance.COMAddress = comComboBox.SelectedItem.ToString();
                this.propertyGrid.Refresh();
            }
        }

        /// <summary>
        /// Whether connectPLC succeeded is judged afterwards by IsCorrectly, which chooses between
        /// the status message and the connection-problem message.
        /// </summary>
        private void testButton_Click(object sender, EventArgs e) {
            MService mService = MService.Instance;
            mService.connectPLC(AppConfiguration.Instance.COMAddress);
            try {
                if (mService.IsCorrectly) {
                    List<string> info = new List<string>();
                    mService.getPLCStatusInfo(info);
                    string s = "";
                    // Each status line is followed by CRLF, e.g. ["A", "B"] gives "A\r\nB\r\n".
                    for (int x = 0; x < info.Count; x++) {
                        s += info[x]+"\r\n";
                    }
                    // The port shown is read back from the grid's selected object, which is the
                    // AppConfiguration singleton.
                    MessageBox.Show("Port [" + ((AppConfiguration)this.propertyGrid.SelectedObject).COMAddress + "] został poprawnie otwarty.\r\n\r\n"+s, "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    try {
                        // After a successful test the registers are re-read from the combo's
                        // current port; failures here are ignored so the success message still
                        // stands.
                        RegistersConf.Instance.ReadAll(comComboBox.SelectedItem.ToString());
                    } catch (Exception) {
                    }
                } else {
                    MessageBox.Show("Wystąpił problem z połączeniem [" + ((AppConfiguration)this.propertyGrid.SelectedObject).COMAddress + "].", "Błąd połączenia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            } catch (Exception) { 
                MessageBox.Show("Nie można otworzyć portu !\r\n\r\nProszę sprawdzić:\r\n  1). Przewód USB łączący komputer z maszyną.\r\n  2). Wybrany numer portu użyty do skonfigurowania połączenia.\r\n  3). Czy port nie jest zajęty przez inne oprogramowanie ?", "Błąd połączenia", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
            this.propertyGrid.Refresh();
        }


    }
}
