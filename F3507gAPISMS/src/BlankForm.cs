/*
 * Builds a window with a top banner over a filling body panel, then swaps in banner side images
 * from a Custom Graphics folder beside the executable.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace F3507gAPI_SMS
{
	public partial class BlankForm : Form
	{
		public BlankForm()
		{
			InitializeComponent();
			// Must follow InitializeComponent, which creates the picture boxes this fills.
			LoadCustomImages();
		}

		private void LoadCustomImages()
        {
			// Banner_Left
			try
            {
				string img = Path.Combine(Application.StartupPath, @"Custom Graphics\Banner_Left.png");
				if (File.Exists(img))
				{
					Image image = Image.FromFile(img);
					// Only images of exactly 158 by 28 are used; any failure keeps the designer
					// image.
					if ((image.Width == 158) && (image.Height == 28))
                    {
						this.pictureBoxLeft.Image = image;
                    }
				}
			}
			catch { }

			// Banner_Right
			try
			{
				string img = Path.Combine(Application.StartupPath, @"Custom Graphics\Banner_Right.png");
				if (File.Exists(img))
				{
					Image image = Image.FromFile(img);
					if ((image.Width == 158) && (image.Height == 28))
					{
						this.pictureBoxRight.Image = image;
					}
				}
			}
			catch { }
		}
	}

}
