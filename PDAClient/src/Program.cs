using System;
using System.Reflection;
using System.Windows.Forms;

namespace PDAClient
{
	/// <summary>
	/// Starts the client: loads the settings, connects to the server, then opens one screen after
	/// another on one shared main menu until Exit.
	/// </summary>
	public class Program
	{
		[STAThread]
		static void Main()
		{
			Utilities.LoadSettings();
			AppObject.mCommand.GetConnect();

			MainMenu menu = CreateMenu();
			tAppSelection screenBefore = AppObject.mApplication;

			while (AppObject.mApplication != tAppSelection.eQuit && AppObject.mApplication != tAppSelection.eNone)
			{
				tAppSelection application = AppObject.mApplication;
				Form screen = CreateScreen(application, menu);

				// A screen that closes without a new choice ends the program.
				AppObject.mApplication = tAppSelection.eNone;
				Application.Run(screen);

				if (application != tAppSelection.eSettings)
					screenBefore = application;
				else if (AppObject.mApplication == tAppSelection.eNone)
					AppObject.mApplication = screenBefore;
			}

			AppObject.StopSplash();
			AppObject.mCommand.GetListObject().mSocket.QuitIt();
		}

		/// <summary>
		/// The screen for a choice, as laid out for the current platform; once it shows, the
		/// splash of the change is closed.
		/// </summary>
		public static Form CreateScreen(tAppSelection application, MainMenu menu)
		{
			Form screen = NewScreen(application, menu);
			screen.Shown += new EventHandler(Screen_Shown);
			return screen;
		}

		private static Form NewScreen(tAppSelection application, MainMenu menu)
		{
			bool pocketPC = (AppObject.mPlatformType == "Pocket PC");

			switch (application)
			{
				case tAppSelection.ePriceFix:
					return pocketPC ? (Form)new PriceFix(AppObject.mProductData, menu) : new PriceFixWider(AppObject.mProductData, menu);
				case tAppSelection.eQuickFix:
					return pocketPC ? (Form)new QuickFix(AppObject.mProductData, menu) : new QuickFixWider(AppObject.mProductData, menu);
				case tAppSelection.eCreateOrder:
					return pocketPC ? (Form)new CreateOrder(menu) : new CreateOrderWider(menu);
				case tAppSelection.eEditOrder:
					return pocketPC ? (Form)new EditOrder(menu) : new EditOrderWider(menu);
				case tAppSelection.eReceiptOrder:
					return pocketPC ? (Form)new ReceiptOrder(menu) : new ReceiptOrderWider(menu);
				case tAppSelection.eDetails:
					return new LookupForm(new ProductDetailsLookup(), menu);
				case tAppSelection.eSettings:
					return new SettingDlg(null);
				default:
					return pocketPC ? (Form)new StockTake(AppObject.mProductData, menu) : new StockTakeWider(AppObject.mProductData, menu);
			}
		}

		public static MainMenu CreateMenu()
		{
			MainMenu menu = new MainMenu();
			MenuItem choices = new MenuItem();
			choices.Text = "Menu";
			AddChoice(choices, "Stock Take", tAppSelection.eStockTake);
			AddChoice(choices, "Price Fix", tAppSelection.ePriceFix);
			AddChoice(choices, "Stock Control", tAppSelection.eQuickFix);
			AddChoice(choices, "Create Order", tAppSelection.eCreateOrder);
			AddChoice(choices, "Edit Order", tAppSelection.eEditOrder);
			AddChoice(choices, "Receipt Order", tAppSelection.eReceiptOrder);
			AddChoice(choices, "Details", tAppSelection.eDetails);
			AddChoice(choices, "Settings", tAppSelection.eSettings);
			AddChoice(choices, "Exit", tAppSelection.eQuit);
			menu.MenuItems.Add(choices);
			return menu;
		}

		private static void AddChoice(MenuItem choices, string text, tAppSelection application)
		{
			MenuItem choice = new MenuItem(text, new EventHandler(Choice_Click));
			choice.Tag = application;
			choices.MenuItems.Add(choice);
		}

		/// <summary>
		/// Like the screens' own tab buttons: records the choice, shows the splash and closes the
		/// screen that has the menu.
		/// </summary>
		private static void Choice_Click(object sender, EventArgs e)
		{
			MenuItem choice = (MenuItem)sender;
			Form screen = choice.GetMainMenu().GetForm();
			AppObject.mApplication = (tAppSelection)choice.Tag;
			AppObject.StartSplash(screen);
			screen.Close();
		}

		private static void Screen_Shown(object sender, EventArgs e)
		{
			AppObject.StopSplash();
			FollowMenu((Form)sender);
		}

		/// <summary>
		/// Mono's main menu keeps tracking the mouse on the first form it was put on, which is
		/// closed by now; it is pointed at the screen that shows it.
		/// </summary>
		private static void FollowMenu(Form screen)
		{
			if (screen.Menu == null)
				return;
			FieldInfo trackerField = typeof(Menu).GetField("tracker", BindingFlags.Instance | BindingFlags.NonPublic);
			object tracker = (trackerField != null) ? trackerField.GetValue(screen.Menu) : null;
			FieldInfo grabField = (tracker != null) ? tracker.GetType().GetField("GrabControl", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
			if (grabField != null)
				grabField.SetValue(tracker, screen);
		}
	}
}
