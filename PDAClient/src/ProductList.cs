using System;
using System.Drawing;
using System.Windows.Forms;
using PDAClient.products;

namespace PDAClient
{
	/// <summary>
	/// Product pick list filled from a product source.
	/// </summary>
	public class ProductList : SearchList, ISelectItem
	{
		private IProductSource mSource;

		public ProductList(string pattern, int number, IProductSource source)
			: base((int)tListType.eTypeProduct, number, pattern, false)
		{
			mSource = source;
			Text = "Products";
		}

		protected override void FillList()
		{
			ProductListWorker.SendRequest(mNumber, mPattern, mSource, m_list);
		}

		/// <summary>
		/// Shows the list; returns 1 with the chosen product's key, or 0 when none was chosen.
		/// </summary>
		public int Select(out string selection)
		{
			ShowDialog();
			selection = mStrProductNo;
			return (selection != null) ? 1 : 0;
		}
	}

	/// <summary>
	/// The product pick list laid out for the Windows CE screen.
	/// </summary>
	public class ProductListWider : ProductList
	{
		public ProductListWider(string pattern, int number, IProductSource source)
			: base(pattern, number, source)
		{
			ClientSize = new Size(320, 320);
		}

		protected override void OnLoad(EventArgs e)
		{
			Utilities.OffSet(this);
			base.OnLoad(e);
		}
	}
}
