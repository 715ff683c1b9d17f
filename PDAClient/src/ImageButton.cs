/*
 * Draws its image centred in a one-pixel border, greyed through ControlPaint while disabled.
 * Changing the image or the enabled state repaints the button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PDAClient
{
	/// <summary>
	/// A button that shows only its image, greyed while it is disabled.
	/// </summary>
	public class ImageButton : System.Windows.Forms.Control
	{
		private Image mImage;

		public Image Image
		{
			get { return mImage; }
			set
			{
				mImage = value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (mImage != null)
			{
				// The spare room is halved to centre the image: a 16-pixel image in a 24-pixel
				// button starts at 4, and a larger image gets a negative offset and is clipped.
				int x = (Width - mImage.Width) / 2;
				int y = (Height - mImage.Height) / 2;
				if (Enabled)
					e.Graphics.DrawImage(mImage, x, y);
				else
					ControlPaint.DrawImageDisabled(e.Graphics, mImage, x, y, BackColor);
			}
			using (Pen pen = new Pen(Enabled ? SystemColors.ControlDarkDark : SystemColors.GrayText))
			{
				e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
			}
			base.OnPaint(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			Invalidate();
			base.OnEnabledChanged(e);
		}
	}
}
