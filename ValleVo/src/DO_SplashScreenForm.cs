using System.Drawing;
using System.Windows.Forms;

namespace ValleVo
{
    /// <summary>
    /// The picture shown while the program starts; the main window closes it when it is ready.
    /// </summary>
    public class DO_SplashScreenForm : Form
    {
        public DO_SplashScreenForm()
        {
            PictureBox picture = new PictureBox();
            picture.Dock = DockStyle.Fill;
            picture.SizeMode = PictureBoxSizeMode.StretchImage;
            picture.Image = global::ValleVo.Properties.Resources.LaunchPadSplashScreen;
            this.Controls.Add(picture);
            this.ClientSize = new Size(400, 240);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
        }
    }
}
