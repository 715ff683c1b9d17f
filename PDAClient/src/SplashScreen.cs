/*
 * Shows a full-screen startup form carrying a caller-supplied main menu; StartSplash creates,
 * shows and paints it at once, and StopSplash detaches that menu before closing and disposing the
 * form.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace PDAClient
{
	/// <summary>
	/// Summary description for SplashScreen.
	/// </summary>
	public class SplashScreen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SplashScreen
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "SplashScreen";
			this.Text = "SplashScreen";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
		}

		public SplashScreen(System.Windows.Forms.MainMenu pMenu)
		{
			mainMenu1 = pMenu;
			Menu = mainMenu1;
			InitializeComponent();
		}

		public static SplashScreen StartSplash(System.Windows.Forms.MainMenu pMenu) 
		{ 
			SplashScreen tmp = new SplashScreen(pMenu);
			tmp.Show();
			// Update paints the form right away, before the caller goes on with its startup work.
			tmp.Update();
			return tmp; 
		} 

		public static void StopSplash(SplashScreen screen) 
		{ 
			if (screen != null) 
			{ 
				screen.Menu = null;
				screen.Close(); 
				screen.Dispose(); 
				// This clears only the local parameter; the caller's variable still refers to the
				// disposed form.
				screen = null;
			} 
		} 
	}
}
