/*
 * A composite control that lays a TrackBar filling the control beside a 40-pixel TextBox docked on
 * the right. The track bar holds the value: its ValueChanged handler rewrites the text and raises
 * this control's ValueChanged. Typed text is applied only on Enter or when focus leaves the box,
 * both through textBox_Leave, after which the box shows the bar's value again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuasaRix
{
    /// <summary>
    /// Suwak z polem tekstowym pokazującym jego wartość; wpisanie liczby (Enter lub opuszczenie
    /// pola) przesuwa suwak, wartość spoza zakresu jest przycinana.
    /// </summary>
    public class TextBoxSlider : UserControl
    {
        private TrackBar trackBar;
        private TextBox textBox;

        public event EventHandler ValueChanged;

        public TextBoxSlider()
        {
            trackBar = new TrackBar();
            textBox = new TextBox();
            textBox.Dock = DockStyle.Right;
            textBox.Width = 40;
            textBox.TextAlign = HorizontalAlignment.Right;
            trackBar.Dock = DockStyle.Fill;
            trackBar.AutoSize = false;
            trackBar.Maximum = 100;
            // The initial text is set explicitly because this handler runs only when the value
            // changes, not for the starting value of 0.
            trackBar.ValueChanged += new EventHandler(trackBar_ValueChanged);
            textBox.Leave += new EventHandler(textBox_Leave);
            textBox.KeyDown += new KeyEventHandler(textBox_KeyDown);
            Controls.Add(trackBar);
            Controls.Add(textBox);
            textBox.Text = trackBar.Value.ToString();
        }

        [DefaultValue(0)]
        public int Value
        {
            get { return trackBar.Value; }
            // TrackBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so the
            // value is clamped first; with the range 0..100, setting 150 gives 100 and setting -5
            // gives 0.
            set { trackBar.Value = Math.Max(trackBar.Minimum, Math.Min(trackBar.Maximum, value)); }
        }

        [DefaultValue(0)]
        public int Minimum
        {
            get { return trackBar.Minimum; }
            set { trackBar.Minimum = value; }
        }

        [DefaultValue(100)]
        public int Maximum
        {
            get { return trackBar.Maximum; }
            set { trackBar.Maximum = value; }
        }

        public int SmallChange
        {
            get { return trackBar.SmallChange; }
            set { trackBar.SmallChange = value; }
        }

        public int LargeChange
        {
            get { return trackBar.LargeChange; }
            set { trackBar.LargeChange = value; }
        }

        public TickStyle TickStyle
        {
            get { return trackBar.TickStyle; }
            set { trackBar.TickStyle = value; }
        }

        /// <summary>
        /// Tekst pola z wartością.
        /// </summary>
        [Browsable(true)]
        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        private void trackBar_ValueChanged(object sender, EventArgs e)
        {
            textBox.Text = trackBar.Value.ToString();
            // Raised only after a real change of the bar's value, so setting Value to the value it
            // already has raises nothing.
            if (ValueChanged != null)
                ValueChanged(this, e);
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                textBox_Leave(sender, e);
        }

        private void textBox_Leave(object sender, EventArgs e)
        {
            int value;
            if (int.TryParse(textBox.Text, out value))
                Value = value;
            // Needed even when the value does not change: typing "abc" leaves Value alone, and
            // typing "150" with the bar already at 100 fires no ValueChanged, so without this line
            // the box would keep the typed text.
            textBox.Text = trackBar.Value.ToString();
        }
    }
}
