using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DralaDex
{
    /// <summary>
    /// Shows one picture file, e.g. the newest screenshot of a session (ctlGrid). The file is read
    /// into memory, so it stays free while the window is open.
    /// </summary>
    public partial class ImageViewer : Form
    {
        private string imagePath;

        public ImageViewer(string path)
        {
            InitializeComponent();
            imagePath = path;
            this.Text = Path.GetFileName(path);
        }

        private void ImageViewer_Load(object sender, EventArgs e)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(imagePath)))
                using (Image img = Image.FromStream(ms))
                {
                    pictureBox1.Image = new Bitmap(img);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(imagePath + "\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
            }
        }

        private void ImageViewer_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (pictureBox1.Image != null) pictureBox1.Image.Dispose();
        }
    }
}
