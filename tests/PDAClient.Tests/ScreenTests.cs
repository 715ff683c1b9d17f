/*
 * Drives the main menu through every choice on both platforms, checking that each opens the
 * expected form type and leaves no SplashScreen open. On Windows CE the screens are the "Wider"
 * forms, whose first control sits lower by Utilities.mOffset once shown. A second test checks that
 * the PDE search preference disables a screen's search button.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PDAClient.Tests
{
	public class ScreenTests
	{
		[Theory]
		[InlineData("Pocket PC", "")]
		[InlineData("Windows CE", "Wider")]
		public void EveryMenuChoiceOpensItsScreenAndLeavesNoSplash(string platform, string suffix)
		{
			string before = AppObject.mPlatformType;
			AppObject.mPlatformType = platform;
			try
			{
				MainMenu menu = Program.CreateMenu();
				Form screen = Program.CreateScreen(AppObject.mApplication = tAppSelection.eStockTake, menu);
				screen.Show();
				foreach (MenuItem choice in menu.MenuItems[0].MenuItems)
				{
					Assert.Same(screen, menu.GetForm());
					choice.PerformClick();
					// After a choice, the screen that hosted the menu must be disposed or hidden.
					Assert.True(screen.IsDisposed || !screen.Visible);
					if (AppObject.mApplication == tAppSelection.eQuit)
						break;

					screen = Program.CreateScreen(AppObject.mApplication, menu);
					// Top is read before Show, so the comparison below catches the shift applied
					// when the form is shown.
					int top = screen.Controls[0].Top;
					screen.Show();
					Application.DoEvents();

					Assert.Equal(Expected(AppObject.mApplication, suffix), screen.GetType().Name);
					Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is SplashScreen);
					if (screen is SettingDlg)
					{
						// The settings dialog is closed and a fresh stock take screen takes its
						// place before the next choice is clicked.
						screen.Close();
						screen = Program.CreateScreen(tAppSelection.eStockTake, menu);
						screen.Show();
					}
					else
					{
						Assert.Equal(top + (suffix == "" ? 0 : Utilities.mOffset), screen.Controls[0].Top);
					}
				}
				// Fails if the choices ran out without one selecting eQuit.
				Assert.Equal(tAppSelection.eQuit, AppObject.mApplication);
				AppObject.StopSplash();
			}
			finally
			{
				AppObject.mPlatformType = before;
			}
		}

		private static string Expected(tAppSelection application, string suffix)
		{
			switch (application)
			{
				case tAppSelection.eDetails: return "LookupForm";
				case tAppSelection.eSettings: return "SettingDlg";
				case tAppSelection.eQuickFix: return "QuickFix" + suffix;
				// Other choices are named after the enum value without its leading "e": eStockTake
				// gives "StockTake", or "StockTakeWider" on Windows CE.
				default: return application.ToString().Substring(1) + suffix;
			}
		}

		[Fact]
		public void PdePreferenceTurnsTheSearchButtonOff()
		{
			string before = AppObject.mSearchPreference;
			try
			{
				AppObject.mSearchPreference = "PDE";
				StockTake screen = new StockTake(null, new MainMenu());
				screen.Show();
				Assert.False(Ui.Get<ImageButton>(screen, "m_btnSearch").Enabled);
				screen.Close();
			}
			finally
			{
				AppObject.mSearchPreference = before;
			}
		}
	}
}
