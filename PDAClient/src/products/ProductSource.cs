using System.Collections.Specialized;

namespace PDAClient.products
{
	/// <summary>
	/// This class will provide a way to provide a list based
	/// on some matching pattern from the collection/xmlprotocol object.
	/// </summary>
    public class ProductSource : IProductSource
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ProductSource ()
		{
		}
		
		/// <summary>
		/// return the matches found to the pattern.
		/// </summary>
		public NameValueCollection Matches (int mNumber, string mMatchPattern)
		{
			// This is the shared command object, so the list request below refills it and the
			// returned collection holds those results.
			ClientProtocol collection = AppObject.mCommand.GetListObject ();
			//Get the list of results from the server.... send the message
			AppObject.mCommand.GetList ((int)tListType.eTypeProduct, mMatchPattern, mNumber);
			return collection;
		}		
	}
}
