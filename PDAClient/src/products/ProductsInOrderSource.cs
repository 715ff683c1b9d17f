using System.Collections.Specialized;

namespace PDAClient.products
{
	/// <summary>
	/// Lists the products on one order that match a pattern.
	/// </summary>
	public class ProductsInOrderSource : IProductSource
	{
		private string mOrderNo;

		public ProductsInOrderSource (string orderNo)
		{
			mOrderNo = orderNo;
		}

		/// <summary>
		/// The shared command object is refilled by the request, so the returned collection holds
		/// its results.
		/// </summary>
		public NameValueCollection Matches (int mNumber, string mMatchPattern)
		{
			ClientProtocol collection = AppObject.mCommand.GetListObject ();
			AppObject.mCommand.GetProductInOrderList (mOrderNo, mMatchPattern, mNumber);
			return collection;
		}
	}
}
