using System;
using System.Windows.Forms;

namespace PDAClient
{
	/// <summary>
	/// This class does the workload required to perform a StockTake activity.
	/// It will validate the quantity make the call up to the server 
	/// and then update the stock on hand stored in the current product data.
	/// </summary>
	public class StockTakeWorker
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public StockTakeWorker ()
		{
		}

		/// <summary>
		/// Return the quantity if it is valid
		/// </summary>
		/// <param name="quantity">the quantity to be checked.</param>
		public static String GetQuantity (string quantity)
		{
			Boolean isNumber = true;
			
			try	{
				// Only used to test that the text parses as a 32-bit integer; null converts to 0
				// and so passes.
				Convert.ToInt32 (quantity);
				isNumber = true;
			} catch {
				isNumber = false;
			}

			if (isNumber)
				return quantity; 
			else return null;
		}

		/// <summary>
		/// This will make the server side call and perform the adjustment of stock held.
		/// If bIsOverride is true, then the currentqty will be replaced with quantity, otherwise it will 
		/// be adjusted by the ammount of quantity.
		/// If the call was made to the server and unsuccessful message so displayed to user.
		/// </summary>
		public static Boolean AdjustStock (Boolean bIsOverride, String quantity, String barcode, String CurrQty, out String NewQty)
		{
			Cursor.Current = Cursors.WaitCursor;
			int lNewQty = 0;
			Boolean bReturn = true;
			NewQty = "";
			// The quantity is checked before the server call so nothing is sent for text that is
			// not a number.
			if (StockTakeWorker.GetQuantity (quantity) == null) {
				Cursor.Current = Cursors.Default;
				MessageBox.Show ("Please enter a quantity first", "Error");
				bReturn = false;
			} else {

				// With override the count replaces stock, otherwise it is added.
				if (AppObject.mCommand.StockTake (barcode, quantity, bIsOverride)) {
					if (bIsOverride)
						lNewQty = Convert.ToInt32 (quantity);
					else
						lNewQty = Convert.ToInt32 (CurrQty) + Convert.ToInt32 (quantity);

					NewQty = lNewQty.ToString ();
					// The cached product is updated only after the server reports success.
					AppObject.mProductData.mSoh = NewQty;
				} else {
					MessageBox.Show ("Error occurred, request unsuccessful.", "Error");
					bReturn = false;
				}
				Cursor.Current = Cursors.Default;
			}

			return bReturn;
		}
	}
}
