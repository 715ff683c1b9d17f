/*
 * Routes the client's product, stock, pricing, order, label and list requests through one object,
 * each method passing its arguments to a single ClientProtocol instance and returning its result.
 * Only logon changes its input, upper-casing the credentials, and only the two list fetches do
 * extra work, clearing earlier state first. Because that one instance is shared, socket and list
 * state persist between calls, and GetListObject hands out the same instance so callers can read
 * what the last fetch left.
 */
using System;
using System.Windows.Forms;

namespace PDAClient
{
	/// <summary>
	/// Summary description for CommandIf.
	/// </summary>
	public class  CommandIf
	{
		/// <summary>
		/// Created with the CommandIf and never replaced, so every call on one CommandIf goes
		/// through the same socket and shares the same held state.
		/// </summary>
		private ClientProtocol			mProtocol	= new ClientProtocol();

		public CommandIf()
		{
		}

		public bool GetConnect()
		{
			return mProtocol.mSocket.Connect();
		}

		/// <summary>
		/// Logon is attempted only when the socket connect returns true, so a failed connect
		/// reports false without sending credentials. Both values are upper-cased before sending,
		/// so "bob" and "pw1" go out as "BOB" and "PW1". A null user or password throws from
		/// ToUpper, but only after a successful connect.
		/// </summary>
		public bool GetConnect(string pUser, string pPass)
		{
			bool isAccepted = false;

			if (mProtocol.mSocket.Connect())
			{
				isAccepted = mProtocol.IsLogonOk(pUser.ToUpper(), pPass.ToUpper());
			}

			return isAccepted;
		}

		public bool GetDisconnect()
		{
			return mProtocol.mSocket.Disconnect();
		}
	
		public bool GetProductDetails(string pNumber, ProductData Product)
		{
			return mProtocol.GetProductDetails(pNumber, Product);
		}

		public bool GetProductDetails(string pNumber, out string pBarcode, out string pPNumber,
                   out string pDesc, out string pQty, out string pPrice, out string pMarkup,
                   out string pCost, out string pDate, out bool isStocked, out string pPromoPrice )
		{
			return mProtocol.GetProductDetails(pNumber, out pBarcode, out pPNumber,
				out pDesc, out pQty, out pPrice, out pMarkup, out pCost, out pDate, out isStocked, out pPromoPrice);
		}

		public bool StockTake(string pBarcode, string pSoh, bool bOverride)
		{
			return mProtocol.StockTake(pBarcode, pSoh, bOverride);
		}

		public bool PriceFix(string pBarcode, string pPrice)
		{
			return mProtocol.PriceFix(pBarcode, pPrice);
		}

		public bool GetProductInOrder(string pBarcode, string pOrderQty)
		{
			return mProtocol.GetProductInOrder(pBarcode, pOrderQty);
		}

		public bool AddProductToOrder(string orderNo, string pBarcode, string pOrderQty)
		{
			return mProtocol.AddProductToOrder(orderNo, pBarcode, pOrderQty);
		}

		public bool UpdateQtyRecieved(string orderNo, string pBarcode, string NewQty,
									  out string received, out string ordered)
		{
			return mProtocol.UpdateQtyRecieved(orderNo, pBarcode, NewQty,
				out received, out ordered);
		}

		public bool UpdateSOH(string orderNo, string pBarcode, string SOH, bool isStocked)
		{
			return mProtocol.UpdateSOH(orderNo, pBarcode, SOH, isStocked);
		}

		public bool UpdateQtyOrdered(string inParameter, out string outParameter )
		{
			return mProtocol.UpdateQtyOrdered(inParameter, out outParameter);
		}

		public bool GetOrderFromInvoiceNo(string invoiceNo, out string orderNo, out string supplierCode, out string supplierName)
		{
			return mProtocol.GetOrderFromInvoiceNo(invoiceNo, out orderNo, out supplierCode, out supplierName);
		}

		public bool GetOrderFromOrderNo(string orderNo, out string supplierCode, out string supplierName)
		{
			return mProtocol.GetOrderFromOrderNo(orderNo, out supplierCode, out supplierName);
		}

		public bool GetMinOrderQtyForSupplierProduct(string supplierCode, string pBarcode, out string minOrderQty, out string packSize)
		{
			return mProtocol.GetMinOrderQtyForSupplierProduct(supplierCode, pBarcode, out minOrderQty, out packSize);
		}

		public bool CreateOrderFromSupplierCode(string supplierCode, out string orderNo, out string supplierName)
		{
			return mProtocol.CreateOrderFromSupplierCode(supplierCode, out orderNo, out supplierName);
		}

		public bool QueueLabels(string pBarcode, string pNumber, int pType)
		{
			return mProtocol.QueueLabels(pBarcode, pNumber, pType);
		}

		/// <summary>
		/// Returns a reference to the shared protocol object itself, so list results filled by
		/// GetList or GetProductInOrderList are read from it directly.
		/// </summary>
		public ClientProtocol GetListObject()
		{
			return mProtocol;
		}

		public bool QuickFix(string pBarcode, int pType, string pNumber, string pStocked )
		{
			return mProtocol.QuickFix(pBarcode, pType, pNumber, pStocked);
		}

		// Generic values(mNumber, mDesc, mBarcode)
		public bool GetList(int iType, string pMatchPattern, int iNumber)
		{
			// Clears the protocol's held state before each fetch, so the new request starts from
			// what ClearIt leaves rather than from a previous list.
			ClearIt();
			return mProtocol.GetList(iType, pMatchPattern, iNumber);
		}

		public bool GetProductInOrderList(string orderNo, string pMatchPattern, int iNumber)
		{
			ClearIt();
			return mProtocol.GetProductInOrderList(orderNo, pMatchPattern, iNumber);
		}

		public void ClearIt()
		{
			mProtocol.ClearIt();
		}
	}
}
