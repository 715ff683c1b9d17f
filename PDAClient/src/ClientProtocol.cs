/*
 * Builds key/value requests for each server command, sends them as XML over a ClientSocket, and
 * parses the reply back into the same inherited collection. Each command method clears the
 * collection, adds "CommandId" and its fields, then calls ProcessMessage. Callers read the results
 * through the indexer. Standard replies count as success only when "Status" starts with "Ok". List
 * replies are parsed with XmlDataToCollection instead. Because one collection holds first the
 * request and then the reply, results must be read before the next command clears it.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using WirelessLib;

namespace PDAClient
{
	/// <summary>
	/// This class extends the xml protocol class to implement all the 
	/// specific functionality needed to process the commands requested by the
	/// client application.
	/// </summary>
	public class ClientProtocol : XmlProtocol
	{
		/// <summary>
		/// Created in the constructor and used by every command on this instance for both sending
		/// and receiving.
		/// </summary>
		public ClientSocket mSocket;

		public ClientProtocol ()
		{
			mSocket = new ClientSocket ();
		}

		/// <summary>
		/// Returns this same instance, so a caller holding it sees the list rows that a later
		/// GetList call parses into the collection.
		/// </summary>
		public ClientProtocol GetListObject ()
		{
			return this;
		}

		public void ClearIt ()
		{
			Clear ();
		}

		public Boolean CommandParse (string pMessage)
		{
			return XmlToCollection (pMessage);
		}

		public Boolean CheckPriceParse (
			out string pNumber,
			out string pBarcode,
			out string pName,
			out string pSoh,
			out string pPrice,
			out string pMarkup,
			out string pCost,
			out string pDate,
			out Boolean isStocked,
			out string pPromoPrice)
		{
			pNumber = this ["Number"];
			pName = this ["Name"];
			pPrice = this ["Price"];
			pMarkup = this ["Markup"];
			pCost = this ["Cost"];
			pSoh = this ["Soh"];
			pDate = this ["Date"];
			pBarcode = this ["Barcode"];
			// A missing key gives null here, which does not equal "Yes", so isStocked becomes
			// false.
			isStocked = (this ["IsStocked"] == "Yes");
			pPromoPrice = this ["PromoPrice"];

			// Only Number, Name and Price decide success; the other outputs may still be null.
			return ((pNumber != null) && (pName != null) && (pPrice != null));
		}

		public Boolean GetStatus ()
		{
			Boolean lReturn = false;
			// For example, "Ok" or "Ok saved" gives true, while "Error" or a missing Status gives
			// false.
			if ((this ["Status"] != null) && (this ["Status"].StartsWith ("Ok")))
				lReturn = true;

			return lReturn;
		}

		public void AddBarcode (string pBarcode)
		{
			string value;

			// With preference "PDE", barcode "9300" is sent as "/9300"; any other preference sends
			// it unchanged.
			switch (AppObject.mSearchPreference) {
			case "PDE":
				value = "/" + pBarcode;
				break;

			case "STANDARD":
			default:
				value = pBarcode;
				break;
			}

			Add ("Barcode", value);
		}

		protected Boolean ProcessStandard (string stRxMessage)
		{
			Boolean bReturn = false;

			// Clearing first means the collection holds only reply fields afterwards, with no
			// request fields mixed in.
			Clear ();
			if (XmlToCollection (stRxMessage))
				bReturn = GetStatus ();
			else
				MessageBox.Show ("Error occurred. Unsuccessful update.", " Error");

			return bReturn;
		}

		protected Boolean ProcessList (string stRxMessage)
		{
			Clear ();
			return XmlDataToCollection (stRxMessage);
		}

		protected Boolean ProcessMessage (int iTimeOut, Boolean bIsStandardMsg)
		{
			Boolean bReturn = false;
			string stTxMessage = null;
			string stRxMessage = null;

			stTxMessage = CollectionToXml ();
			if (mSocket.Send (stTxMessage)) {
				Thread.Sleep (2);
				stRxMessage = mSocket.Receive (iTimeOut);
				// If the reply is null or empty, nothing is parsed: the result stays false and the
				// collection still holds the request just sent.
				if ((stRxMessage != null) && (stRxMessage.Length > 0)) {
					if (bIsStandardMsg == true)
						bReturn = ProcessStandard (stRxMessage);
					else
						bReturn = ProcessList (stRxMessage);
				}
			} else {
				bReturn = false;
			}
			return bReturn;
		}

		protected Boolean ProcessMessage (int iTimeOut)
		{
			return ProcessMessage (iTimeOut, true);
		}

		public Boolean IsLogonOk (string pUser, string pPass)
		{
			Clear ();
			Add ("CommandId", "Logon");
			Add ("User", pUser);
			Add ("Pass", pPass);
			return ProcessMessage (1);
		}

		public Boolean StockTake (string pBarcode, string pSoh, Boolean bOverride)
		{
			Clear ();
			Add ("CommandId", "StockTake");
			AddBarcode (pBarcode);
			Add ("Soh", pSoh);
			// An override sends "0" and a plain adjustment sends "1"; StockTakeWorker then
			// computes the new stock on hand locally from the same flag.
			Add ("SohAdjust", (bOverride == true) ? "0" : "1");
			return ProcessMessage (0);
		}

		public Boolean GetProductDetails (string pNumber, ProductData Product)
		{
			// The out arguments write straight into the ProductData fields, and the assignment
			// stores the result in mIsValidProduct before returning it.
			return Product.mIsValidProduct = GetProductDetails (pNumber,
                out Product.mBarcode,
                out Product.mNumber,
                out Product.mDescription,
                out Product.mSoh,
                out Product.mPrice,
                out Product.mMarkup,
                out Product.mCost,
                out Product.mDate,
                out Product.mIsStocked,
                out Product.mPromoPrice);
		}

		public Boolean GetProductDetails (
			string pNumber,
			out string pBarcode,
			out string pPNumber,
			out string pDesc,
			out string pQty,
			out string pPrice,
			out string pMarkup,
			out string pCost,
			out string pDate,
			out Boolean isStocked,
			out string pPromoPrice)
		{
			Boolean result = false;

			Clear ();
			Add ("CommandId", "ProductDetails");
			AddBarcode (pNumber);
			// The result reflects only the reply status, so a true result can still leave some
			// outputs null.
			result = ProcessMessage (0);

			if (result) {
				// The order of arguments matters: pPNumber fills Number, pDesc fills Name and pQty
				// fills Soh.
				CheckPriceParse (
					out pPNumber, 
					out pBarcode, 
					out pDesc, 
					out pQty, 
					out pPrice, 
					out pMarkup, 
					out pCost, 
					out pDate, 
					out isStocked,
					out pPromoPrice);
			} else {
				// On failure, every string output is set to an empty string rather than null.
				pPNumber = string.Empty;
				pBarcode = string.Empty;
				pDesc = string.Empty;
				pQty = string.Empty;
				pPrice = string.Empty;
				pMarkup = string.Empty;
				pCost = string.Empty;
				pDate = string.Empty;
				isStocked = false;
				pPromoPrice = string.Empty;
			}
			return result;
		}

		public Boolean PriceFix (string pBarcode, string pPrice)
		{
			Clear ();
			Add ("CommandId", "PriceFix");
			AddBarcode (pBarcode);
			Add ("Price", pPrice);
			return ProcessMessage (0);
		}

		public Boolean GetProductInOrder (string pBarcode, string pOrderQty)
		{
			Clear ();
			Add ("CommandId", "GetProductInOrder");
			AddBarcode (pBarcode);
			Add ("OrderQty", pOrderQty);
			return ProcessMessage (0);
		}

		public Boolean AddProductToOrder (string orderNo, string pBarcode, string pOrderQty)
		{
			Clear ();
			Add ("CommandId", "AddProductToOrder");
			Add ("OrderNo", orderNo);
			AddBarcode (pBarcode);
			Add ("OrderQty", pOrderQty);
			return ProcessMessage (0);
		}

		public Boolean UpdateQtyRecieved (
			string orderNo,
			string pBarcode,
			string NewQty,
			out string received,
			out string ordered)
		{
			Boolean result = false;

			Clear ();
			Add ("CommandId", "UpdateQtyRecieved");
			Add ("OrderNo", orderNo);
			// Here the barcode is added directly, without the "/" prefix that AddBarcode gives
			// under the "PDE" preference.
			Add ("Barcode", pBarcode);
			Add ("ReceivedQty", NewQty);
			result = ProcessMessage (0);
			// These are read even on failure. If the send fails or no reply arrives, the
			// collection still holds the request, so received returns the NewQty that was sent.
			received = this ["ReceivedQty"];
			ordered = this ["OrderedQty"];

			return result;
		}

		public Boolean UpdateSOH (
			string orderNo,
			string pBarcode,
			string SOH,
			Boolean isStocked)
		{
			Clear ();
			Add ("CommandId", "UpdateSOH");
			Add ("OrderNo", orderNo);
			Add ("Barcode", pBarcode);
			Add ("SOH", SOH);
			Add ("IsStocked", isStocked ? "Yes" : "No");
			return ProcessMessage (0);
		}

		public Boolean UpdateQtyOrdered (string inParameter, out string outParameter)
		{
			Boolean result = false;

			Clear ();
			Add ("CommandId", "UpdateQtyOrdered");
			Add ("inParameter", inParameter);
			result = ProcessMessage (0);
			// Read whatever the result. With no reply, "outParameter" was never added, so the
			// indexer lookup finds no such key.
			outParameter = this ["outParameter"];

			return result;

		}

		public Boolean GetOrderFromInvoiceNo (
			string invoiceNo,
			out string orderNo,
			out string supplierCode,
			out string supplierName)
		{
			Boolean result = false;

			Clear ();
			Add ("CommandId", "GetOrderFromInvoiceNo");
			Add ("InvoiceNo", invoiceNo);
			result = ProcessMessage (0);
			// Outputs are taken from the reply even when the result is false, and the caller must
			// check the result before using them.
			orderNo = this ["OrderNo"];
			supplierCode = this ["SupplierCode"];
			supplierName = this ["SupplierName"];

			return result;
		}

		public Boolean GetOrderFromOrderNo (
			string orderNo,
			out string supplierCode,
			out string supplierName)
		{
			Boolean result = false;

			Clear ();
			Add ("CommandId", "GetOrderFromOrderNo");
			Add ("OrderNo", orderNo);
			result = ProcessMessage (0);
			supplierCode = this ["SupplierCode"];
			supplierName = this ["SupplierName"];

			return result;
		}

		public Boolean CreateOrderFromSupplierCode (
			string supplierCode,
			out string orderNo,
			out string supplierName)
		{
			Boolean result = false;

			Clear ();
			Add ("CommandId", "CreateOrderFromSupplierCode");
			Add ("SupplierCode", supplierCode);
			result = ProcessMessage (0);
			supplierName = this ["SupplierName"];
			orderNo = this ["OrderNo"];

			return result;
		}

		public Boolean QuickFix (string pBarcode, int pChangeType, string pValue, string pStocked)
		{
			Clear ();
			Add ("CommandId", "QuickFix");
			AddBarcode (pBarcode);
			// ChangeType and Type go over the wire as decimal strings, for example 3 becomes "3".
			Add ("ChangeType", pChangeType.ToString ());
			Add ("ChangeValue", pValue);
			Add ("Stocked", pStocked);

			return ProcessMessage (0);
		}

		public Boolean QueueLabels (string pBarcode, string pNumber, int pType)
		{
			Clear ();
			Add ("CommandId", "QueueLabels");
			AddBarcode (pBarcode);
			Add ("Number", pNumber);
			Add ("Type", pType.ToString ());
			Add ("MyName", AppObject.mPdaName);

			return ProcessMessage (0);
		}

		public Boolean GetList (int iType, string pMatchPattern, int iNumber)
		{
			Clear ();
			Add ("CommandId", "GetList");
			// An empty pattern is sent as a single space; a null pattern would throw on Length.
			if (pMatchPattern.Length == 0)
				pMatchPattern = " ";

			Add ("Pattern", pMatchPattern);
			Add ("Number", iNumber.ToString ());
			Add ("Type", iType.ToString ());
			// List requests wait with a timeout value of 500 and are parsed as list data, not
			// status replies.
			return ProcessMessage (500, false);
		}

		public Boolean GetProductInOrderList (string orderNo, string pMatchPattern, int iNumber)
		{
			Clear ();
			Add ("CommandId", "GetProductInOrderList");
			if (pMatchPattern.Length == 0)
				pMatchPattern = " ";

			Add ("Pattern", pMatchPattern);
			Add ("Number", iNumber.ToString ());
			Add ("OrderNo", orderNo.ToString ());
			return ProcessMessage (500, false);
		}

		public Boolean GetMinOrderQtyForSupplierProduct (
			string supplierCode,
			string barcode,
			out string pMinOrder,
			out string pPackSize)
		{
			Boolean result = false;

			Clear ();
			// The command name on the wire is "GetMinOrderQty". The pack size comes back under the
			// key "OrderPackSize".
			Add ("CommandId", "GetMinOrderQty");
			AddBarcode (barcode);
			Add ("SupplierCode", supplierCode);
			result = ProcessMessage (0);

			pMinOrder = this ["MinOrder"];
			pPackSize = this ["OrderPackSize"];

			return result;
		}
	}
}
