// Stand-in for the Compact Framework's soft input panel (Microsoft.WindowsCE.Forms.InputPanel),
// a part of the handheld device that this machine does not have. It keeps the panel's state
// and reports it as the device would: no keyboard is drawn.
using System;
using System.ComponentModel;
using System.Drawing;

namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel : Component
	{
		private bool mEnabled;

		public event EventHandler EnabledChanged;

		/// <summary>
		/// Shows or hides the panel; a new value raises EnabledChanged.
		/// </summary>
		public bool Enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value)
					return;
				mEnabled = value;
				if (EnabledChanged != null)
					EnabledChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The panel docked at the bottom of the 240x320 screen.
		/// </summary>
		public Rectangle Bounds
		{
			get { return new Rectangle(0, 214, 240, 80); }
		}
	}
}
