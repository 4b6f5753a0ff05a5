using System.Windows.Forms;

namespace WorldAtlas
{
    /// <summary>
    /// The picture control of the form: a PictureBox that stretches its Image over its size.
    /// </summary>
    public class DrawImage : PictureBox
    {
        public DrawImage()
        {
            SizeMode = PictureBoxSizeMode.StretchImage;
        }
    }
}
