using System;
using System.Windows.Forms;

namespace PDAClient
{
	/// <summary>
	/// Summary description for ProductData.
	/// </summary>
	public class ProductData
	{
        // Used to determine if searching worked or not
        public bool     mIsValidProduct	= false;
        public string   mBarcode		= string.Empty;      // Should be numeric
        public string   mNumber			= string.Empty;      // Is TIC number
        public string   mDescription	= string.Empty;      // Description
        public string   mSoh			= string.Empty;      // Qty
        public string   mMarkup			= string.Empty;      // Unknown
        public string   mCost			= string.Empty;      // Unit Cost
        public string   mPrice			= string.Empty;      // Unit Rrp
        public string   mDate			= string.Empty;      // DateTime
        public string   mOrderedQty	    = string.Empty;      // Based on barcode
        public string   mRecievedQty    = string.Empty;      // Based on barcode
        public bool     mIsStocked      = false;			 // Stock control
        public string   mMinOrder;                           // Ordering
        public string   mOrderPackSize;                      // Ordering
        public string   mPromoPrice     = string.Empty;      // Price Fix

		public ProductData()
		{
		}

		/// <summary>
		/// A minimum or multiple of 0 or 1 turns that check off, and a quantity of 0 or less always
		/// passes. With minimum 6 and multiple 6: 4 fails, 12 passes, 15 fails.
		/// </summary>
		private static bool IsOrderQtyValid(int qtyToOrder, int minOrderQty, int orderMultiple)
		{
			if (minOrderQty > 1 && qtyToOrder > 0 && minOrderQty > qtyToOrder)
			{
				return false;
			}
			if (orderMultiple > 1 && qtyToOrder > 0 && (qtyToOrder % orderMultiple) > 0)
			{
				return false;
			}
			
			return true;
		}

		public bool ValidateOrderQty(int qtyToOrder, string minOrder, string packSize)
		{
			// Convert.ToInt32 turns a null string into 0, which passes that check; non-numeric
			// text throws FormatException.
			if (!ProductData.IsOrderQtyValid(qtyToOrder, Convert.ToInt32(minOrder), Convert.ToInt32(packSize)))
			{
				// Shows the message itself, so callers only need the false result to stop the
				// order.
				MessageBox.Show(string.Format("Invalid order quantity: order quantity must be at least {0} and must be a multiple of {1} for this product.", minOrder, packSize));
				return false;
			}
			
			return true;
		}
	}
}
