// Stand-in for the outside control QAlbum.ScalablePictureBox, which no package registry here
// serves: it shows Picture scaled to fit the control, keeping its proportions.
using System.Drawing;
using System.Windows.Forms;

namespace QAlbum
{
    public class ScalablePictureBox : UserControl
    {
        private readonly PictureBox _pictureBox;

        public ScalablePictureBox()
        {
            _pictureBox = new PictureBox();
            _pictureBox.Dock = DockStyle.Fill;
            _pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(_pictureBox);
        }

        /// <summary>
        /// The shown bitmap; it is the Image of PictureBox.
        /// </summary>
        public Image Picture
        {
            get { return _pictureBox.Image; }
            set { _pictureBox.Image = value; }
        }

        /// <summary>
        /// The inner PictureBox that draws the picture.
        /// </summary>
        public PictureBox PictureBox
        {
            get { return _pictureBox; }
        }
    }
}
