using System;
using System.Windows.Forms;
using Nini.Config;

namespace QuasaRix
{
    /// <summary>
    /// Klasa natywna okna służącego do ręcznego ustawienia głowicy na skład
    /// </summary>
    public partial class XYMoveForm : Form
    {
        /// <summary>
        /// Manual speeds read from the machine at load and written back on close. Zero in either
        /// field means they were not captured, which blocks every later speed write in this form.
        /// </summary>
        private int _oldX;
        private int _oldY;

        #region konstruktor i inne metody systemowe

        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        public XYMoveForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Procedura wywoływana przy załadowaniu okna
        /// </summary>
        /// <param name="sender">Źródło zdarzenia</param>
        /// <param name="e">Argumenty zdarzenia</param>
        private void XYMoveForm_Load(object sender, EventArgs e)
        {
            // Refresh runs first so that a missing connection is retried and the buttons get their
            // enabled state before the speed registers are read.
            mRefreshButton_Click(sender, e);
            ZaldaDex.MService service = ZaldaDex.MService.Instance;
            try
            {
                if (service.IsCorrectly == true)
                {
                    this._oldX = ZaldaDex.RegistersConf.GetXManualSpeed(service);
                    this._oldY = ZaldaDex.RegistersConf.GetYManualSpeed(service);
                    // If either stored speed is zero, the slider stays disabled and the configured
                    // speed is never applied.
                    if (this._oldX != 0 && this._oldY != 0)
                    {
                        int newSpeed = AppConfiguration.Instance.XYManualSpeed;
                        // newSpeed is passed by ref, so whatever the X setter leaves in it goes to
                        // the Y setter and to the slider.
                        ZaldaDex.RegistersConf.SetXManualSpeed(service, ref newSpeed);
                        ZaldaDex.RegistersConf.SetYManualSpeed(service, ref newSpeed);
                        // This replaces the 1..400 range from the designer. It is set before Value
                        // so that a saved speed above 400 fits.
                        vTextBoxSlider.Minimum = 10;
                        vTextBoxSlider.Maximum = ZaldaDex.RegistersConf.ManualXYMaxSpeed;
                        vTextBoxSlider.Value = newSpeed;
                        vTextBoxSlider.Text = newSpeed.ToString();
                        vTextBoxSlider.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                service.setError("XYMoveForm.Load", ex);
            }
        }

        /// <summary>
        /// Procedura wywoływana przy zamknięciu okna
        /// </summary>
        /// <param name="sender">Źródło zdarzenia</param>
        /// <param name="e">Argumenty zdarzenia</param>
        private void XYMoveForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            ZaldaDex.MService service = ZaldaDex.MService.Instance;
            try
            {
                // Reading the manual state first means stop messages go only to the directions
                // that are currently active.
                if (service.IsCorrectly == true && service.sendMsg_ReadManual(false) == true)
                {
                    // Every active direction gets its stop even when an earlier one fails; if any
                    // fails, the old speeds are not restored.
                    bool tmpSendStop = true;
                    ZaldaDex.State.IMState manual = service.GetMStateCopy();
                    if (manual.M70)
                    {
                        tmpSendStop = service.sendMsg_Manual(70, false);
                    }

                    if (manual.M71)
                    {
                        tmpSendStop = service.sendMsg_Manual(71, false) && tmpSendStop;
                    }

                    if (manual.M72)
                    {
                        tmpSendStop = service.sendMsg_Manual(72, false) && tmpSendStop;
                    }

                    if (manual.M73)
                    {
                        tmpSendStop = service.sendMsg_Manual(73, false) && tmpSendStop;
                    }

                    if (manual.M74)
                    {
                        tmpSendStop = service.sendMsg_Manual(74, false) && tmpSendStop;
                    }

                    if (manual.M75)
                    {
                        tmpSendStop = service.sendMsg_Manual(75, false) && tmpSendStop;
                    }

                    if (manual.M76)
                    {
                        tmpSendStop = service.sendMsg_Manual(76, false) && tmpSendStop;
                    }

                    if (manual.M77)
                    {
                        tmpSendStop = service.sendMsg_Manual(77, false) && tmpSendStop;
                    }

                    // Old speeds are restored only when every stop succeeded and the speeds were
                    // captured at load.
                    if (tmpSendStop == true && this._oldX != 0 && this._oldY != 0)
                    {
                        ZaldaDex.RegistersConf.SetXManualSpeed(service, ref this._oldX);
                        ZaldaDex.RegistersConf.SetYManualSpeed(service, ref this._oldY);
                    }
                }
            }
            catch (Exception ex)
            {
                service.setError("MainForm.XYMove.Close", ex);
            }
        }

        /// <summary>
        /// Procedura obsługuje zdarzenie naciśnięcia przycisku zamknięcia okna
        /// </summary>
        /// <param name="sender">Źródło zdarzenia</param>
        /// <param name="e">Argumenty zdarzenia</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Close raises FormClosed, which stops any running move.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        /// <summary>
        /// Aktualizuje wygląd okna z bieżącym stanem zdalnego sterownika
        /// </summary>
        /// <param name="sender">Źródło zdarzenia</param>
        /// <param name="e">Argumenty zdarzenia</param>
        private void mRefreshButton_Click(object sender, EventArgs e)
        {
            ZaldaDex.MService service = ZaldaDex.MService.Instance;
            try
            {
                if (service.IsCorrectly == false)
                {
                    service.connectPLC(service.COMAddress);
                }
                else
                {
                    if (service.sendMsg_ReadExecInfo())
                    {
                        service.sendMsg_ReadManual(false);
                    }
                }
            }
            catch (Exception ex)
            {
                service.setError("XYForm.Refresh", ex);
            }

            if (service.IsCorrectly == false)
            {
                // Every move and key handler ends with a refresh, so this message appears after
                // each action while the machine is disconnected.
                MessageBox.Show("Błąd połączenia z maszyną. Proszę sprawdzić konfigurację.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            bool corr = service.IsCorrectly;
            ZaldaDex.State.IMState manual = service.GetMStateCopy();
            // Top, bottom and diagonal moves also need flag M80. Left, right and the X lock need
            // only a live connection and a finished execution.
            this.sTopButton.Enabled = corr && service.IsEndExecution && manual.M80;
            this.sLTopButton.Enabled = corr && service.IsEndExecution && manual.M80;
            this.sLeftButton.Enabled = corr && service.IsEndExecution;
            this.sLBottomButton.Enabled = corr && service.IsEndExecution && manual.M80;
            this.sBottomButton.Enabled = corr && service.IsEndExecution && manual.M80;
            this.sRBottomButton.Enabled = corr && service.IsEndExecution && manual.M80;
            this.sRightButton.Enabled = corr && service.IsEndExecution;
            this.sRTopButton.Enabled = corr && service.IsEndExecution && manual.M80;
            this.xBlockButton.Enabled = corr && service.IsEndExecution;
            // "#" marks an active flag. Top=70, right-top=71, right=72, right-bottom=73,
            // bottom=74, left-bottom=75, left=76, left-top=77, X lock=79.
            this.sTopLabel.Text = (service.IsEndExecution && corr == true && manual.M70) ? "#" : "";
            this.sLTopLabel.Text = (service.IsEndExecution && corr == true && manual.M77) ? "#" : "";
            // The button's Enabled value already includes the connection and execution checks.
            this.sLeftLabel.Text = (this.sLeftButton.Enabled && corr == true && manual.M76) ? "#" : "";
            this.sLBottomLabel.Text = (service.IsEndExecution && corr == true && manual.M75) ? "#" : "";
            this.sBottomLabel.Text = (service.IsEndExecution && corr == true && manual.M74) ? "#" : "";
            this.sRBottomLabel.Text = (service.IsEndExecution && corr == true && manual.M73) ? "#" : "";
            this.sRightLabel.Text = (this.sRightButton.Enabled && corr == true && manual.M72) ? "#" : "";
            this.sRTopLabel.Text = (service.IsEndExecution && corr == true && manual.M71) ? "#" : "";
            this.xBlockLabel.Text = (this.xBlockButton.Enabled && corr == true && manual.M79) ? "#" : "";
        }

        /// <summary>
        /// Sterownie zewnętrznym urządzeniem
        /// </summary>
        /// <param name="mFlag">Flaga ruchu zewnętrznego urządzenia</param>
        /// <param name="flagValue">Wartość flagi przy wciśnięciu przycisku w oknie</param>
        private void manual(int mFlag, bool flagValue)
        {
            ZaldaDex.MService service = ZaldaDex.MService.Instance;
            try
            {
                if (service.IsCorrectly == true)
                {
                    // The state is read again here so that the toggle below works from the
                    // machine's current flags, not a stale copy.
                    service.sendMsg_ReadManual(false);
                    ZaldaDex.State.IMState manual = service.GetMStateCopy();
                    bool flag;
                    if (mFlag != 78)
                    {
                        // flagValue is used only for flags missing from the switch. For the
                        // listed flags the current state is inverted, so a button click toggles.
                        // For example, with M70 set, the top button sends (70, false).
                        flag = flagValue;
                        switch (mFlag)
                        {
                            case 70: flag = manual.M70; break;
                            case 71: flag = manual.M71; break;
                            case 72: flag = manual.M72; break;
                            case 73: flag = manual.M73; break;
                            case 74: flag = manual.M74; break;
                            case 75: flag = manual.M75; break;
                            case 76: flag = manual.M76; break;
                            case 77: flag = manual.M77; break;
                            case 79: flag = manual.M79; break;
                            case 80: flag = manual.M80; break;
                        }
                        service.sendMsg_Manual(mFlag, !flag);
                    }
                    else
                    {
                        // Flag 78 is set and then polled. The loop ends only when a read fails or
                        // M78 reads as cleared.
                        flag = service.sendMsg_Manual(78, true);
                        while (flag)
                        {
                            flag = service.sendMsg_ReadManual(false);
                            if (flag && !service.GetMStateCopy().M78)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                service.setError("XYMoveForm.MoveManual", ex);
            }
            // The view is refreshed even when sending threw an exception.
            this.mRefreshButton_Click(null, null);
        }

        /// <summary>
        /// Ruch w lewy górą
        /// </summary>
        /// <param name="sender">Źródło zdarzenia</param>
        /// <param name="e">Argumenty zdarzenia</param>
        private void sLTopButton_Click(object sender, EventArgs e)
        {
            this.manual(77, false);
        }

        /// <summary>
        /// Ruch w prawy górą
        /// </summary>
        /// <param name="sender">Źródło zdarzenia</param>
        /// <param name="e">Argumenty zdarzenia</param>
        private void sRTopButton_Click(object sender, EventArgs e)
        {
            this.manual(71, false);
        }

        /// <summary>
        /// Ruch w prawy dołem
        /// </summary>
        /// <param name="sender">Źródło zdarzenia</param>
        /// <param name="e">Argumenty zdarzenia</param>
        private void sRBottomButton_Click(object sender, EventArgs e)
        {
            this.manual(73, false);
        }

        /// <summary>
        /// Ruch w lewy dołem
        /// </summary>
        /// <param name="sender">Źródło zdarzenia</param>
        /// <param name="e">Argumenty zdarzenia</param>
        private void sLBottomButton_Click(object sender, EventArgs e)
        {
            this.manual(75, false);
        }

        /// <summary>
        /// Ruch w górę
        /// </summary>
        /// <param name="sender">Źródło zdarzenia</param>
        /// <param name="e">Argumenty zdarzenia</param>
        private void sTopButton_Click(object sender, EventArgs e)
        {
            this.manual(70, false);
        }

        /// <summary>
        /// Ruch w prawo
        /// </summary>
        /// <param name="sender">Źródło zdarzenia</param>
        /// <param name="e">Argumenty zdarzenia</param>
        private void sRightButton_Click(object sender, EventArgs e)
        {
            this.manual(72, false);
        }

        /// <summary>
        /// Ruch w dół
        /// </summary>
        /// <param name="sender">Źródło zdarzenia</param>
        /// <param name="e">Argumenty zdarzenia</param>
        private void sBottomButton_Click(object sender, EventArgs e)
        {
            this.manual(74, false);
        }

        /// <summary>
        /// Ruch w lewo
        /// </summary>
        /// <param name="sender">Źródło zdarzenia</param>
        /// <param name="e">Argumenty zdarzenia</param>
        private void sLeftButton_Click(object sender, EventArgs e)
        {
            this.manual(76, false);
        }

        /// <summary>
        /// Włączenie blokady ruchu w osi X
        /// </summary>
        /// <param name="sender">Źródło zdarzenia</param>
        /// <param name="e">Argumenty zdarzenia</param>
        private void xBlockButton_Click(object sender, EventArgs e)
        {
            this.manual(79, false);
        }

        /// <summary>
        /// Sterowanie zewnętrznym urządzeniem za pomocą klawiatury
        /// </summary>
        /// <param name="mFlag">Flaga odwzorowująca ruch przycisku</param>
        /// <param name="flagValue">Wartość flagi przy wciśnięciu przycisku w oknie</param>
        private void manualForKeys(int mFlag, bool flagValue)
        {
            ZaldaDex.MService service = ZaldaDex.MService.Instance;
            try
            {
                if (service.IsCorrectly == true)
                {
                    // Keys send the value directly rather than toggling. A key press sends true
                    // and its release sends false, so the move lasts only while the key is held.
                    service.sendMsg_Manual(mFlag, flagValue);
                }
            }
            catch (Exception ex)
            {
                service.setError("XYMoveForm.MoveKeys", ex);
            }
            this.mRefreshButton_Click(null, null);
        }

        /// <summary>
        /// Procedura obsługująca zdarzenie włączenia sterownika za pomocą klawiatury
        /// </summary>
        /// <param name="msg">Obiekt Message zawierający komunikat</param>
        /// <param name="keyData">Wartości bitowe, które reprezentują wciśnięty klawisz</param>
        /// <returns>True, jeśli klawisz został obsłużony</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // keyData includes modifier keys, so Shift+arrow or Ctrl+arrow is not matched here and
            // goes to the base handler.
            int mFlag = 0;
            Button button = null;
            switch (keyData)
            {
                case Keys.Left: mFlag = 76; button = this.sLeftButton; break;
                case Keys.Right: mFlag = 72; button = this.sRightButton; break;
                case Keys.Up: mFlag = 70; button = this.sTopButton; break;
                case Keys.Down: mFlag = 74; button = this.sBottomButton; break;
            }
            // Returning true consumes the arrow key, so it does not move focus between buttons. A
            // held key repeats this call, resending true each time. The move is sent only while
            // the matching button is enabled, so keys obey the same conditions as the buttons.
            if (mFlag != 0)
            {
                if (button.Enabled)
                {
                    this.manualForKeys(mFlag, true);
                }
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Procedura obsługująca zdarzenie zwolnienia klawisza
        /// </summary>
        /// <param name="sender">Obiekt sterowany</param>
        /// <param name="e">Argumenty zdarzenia</param>
        private void XYMoveForm_KeyUp(object sender, KeyEventArgs e)
        {
            int mFlag = 0;
            // KeyCode ignores modifiers, so releasing an arrow while a modifier is held still
            // sends the stop even though the press was not sent. KeyPreview in the designer makes
            // the form receive this event whatever control has focus.
            if (e.KeyCode.Equals(Keys.Left))
            {
                mFlag = 76;
            }
            else if (e.KeyCode.Equals(Keys.Right))
            {
                mFlag = 72;
            }
            else if (e.KeyCode.Equals(Keys.Up))
            {
                mFlag = 70;
            }
            else if (e.KeyCode.Equals(Keys.Down))
            {
                mFlag = 74;
            }
            if (mFlag != 0)
            {
                e.Handled = true;
                this.manualForKeys(mFlag, false);
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Procedura wywoływana w momencie przesunięcia suwaka zmiany szybkości sterowania
        /// ręcznego
        /// </summary>
        /// <param name="sender">Źródło zdarzenia</param>
        /// <param name="e">Argumenty zdarzenia</param>
        private void vTextBoxSlider_ValueChanged(object sender, EventArgs e)
        {
            // Without captured speeds, moving the slider writes nothing to the machine and saves
            // nothing to the settings.
            if (this._oldX != 0 && this._oldY != 0)
            {
                ZaldaDex.MService service = ZaldaDex.MService.Instance;
                try
                {
                    int newSpeed = this.vTextBoxSlider.Value;
                    ZaldaDex.RegistersConf.SetXManualSpeed(service, ref newSpeed);
                    ZaldaDex.RegistersConf.SetYManualSpeed(service, ref newSpeed);
                    // The value saved is the one left in newSpeed after both ref setters, which
                    // may differ from the slider value.
                    AppConfiguration.Instance.XYManualSpeed = newSpeed;
                }
                catch (Exception ex)
                {
                    service.setError("XYMoveForm.Slider", ex);
                }
            }
        }

        /// <summary>
        /// Metoda zwalniająca wykorzystywane komponenty
        /// </summary>
        /// <param name="disposing">true, jeśli zarządzane komponenty powinny być zwolnione; w przeciwnym przypadku - false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
