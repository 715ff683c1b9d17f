/*
 * Fills a list view with product matches. The first overload uses a new ProductSource; the second
 * asks the given source for matches and adds one row per key, with the key's value as the second
 * column. It then selects the first row, focuses the list and clears the shared command.
 */
using System.Windows.Forms;
using PDAClient.products;

namespace PDAClient
{
	/// <summary>
	/// Summary description for ProductListWorker.
	/// </summary>
	public class ProductListWorker
	{
		public ProductListWorker()
		{
		}

		public static void SendRequest(int mNumber, string mMatchPattern, ListView m_lstProducts)
		{
			SendRequest(mNumber, mMatchPattern, new ProductSource(), m_lstProducts);
		}

		public static void SendRequest(int mNumber, string mMatchPattern, IProductSource source, ListView m_lstProducts)
		{
			Cursor.Current = Cursors.WaitCursor;
			var matches = source.Matches(mNumber, mMatchPattern);
			foreach (var key in matches.AllKeys)
			{
				ListViewItem item = new ListViewItem(key);
				item.SubItems.Add(matches.Get(key));
				m_lstProducts.Items.Add(item);
			}
			m_lstProducts.Update();
			// With no matches there is no row 0 to select.
			if (m_lstProducts.Items.Count > 0)
				m_lstProducts.Items[0].Selected = true;
			Cursor.Current = Cursors.Default;
			m_lstProducts.Focus();
			AppObject.mCommand.ClearIt();
		}
	}
}
