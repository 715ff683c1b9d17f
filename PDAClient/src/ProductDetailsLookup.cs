using System;
using System.Windows.Forms;

namespace PDAClient
{
	/// <summary>
	/// The Details screen's lookup: shows everything the server holds on one product.
	/// </summary>
	public class ProductDetailsLookup : ILookup
	{
		private MainMenu mMainMenu;

		public string Title
		{
			get { return "Details"; }
		}

		public string ValuePrompt
		{
			get { return "Scan or enter a product"; }
		}

		public string ExecuteLabel
		{
			get { return "Find"; }
		}

		public MainMenu MainMenu
		{
			set { mMainMenu = value; }
		}

		public Form NextDialog
		{
			get { return null; }
		}

		/// <summary>
		/// Returns the product's details as lines of text, so the form stays open for the next
		/// scan.
		/// </summary>
		public string Run(string lookupValue)
		{
			ProductData product = AppObject.mProductData;
			if (!AppObject.mCommand.GetProductDetails(lookupValue, product))
				return "<Unknown Product>";

			return "Number: " + product.mNumber + "\n"
				+ product.mDescription + "\n"
				+ "SOH: " + product.mSoh + "\n"
				+ "Price: " + product.mPrice + "\n"
				+ "Promo Price: " + product.mPromoPrice + "\n"
				+ "Unit Cost: " + product.mCost + "\n"
				+ "Markup: " + product.mMarkup + "\n"
				+ "Last Count: " + product.mDate + "\n"
				+ "Stocked: " + (product.mIsStocked ? "Yes" : "No");
		}
	}
}
