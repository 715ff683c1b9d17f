/*
 * Fills a ListView from a list request: each key becomes a row and its value the second column.
 * The list object is fetched before GetList fills it, and ClearIt runs only after all rows are
 * copied. The first value starting with the upper-cased pattern is selected and scrolled into
 * view.
 */
using System;
using System.Windows.Forms;
using PDAClient;

namespace PDAClient
{
	public class SearchListWorker
	{
		public SearchListWorker()
		{
		}
		public static void SendRequest(Int32 mChoice, Int32 mNumber, string mMatchPattern, ListView m_lstProducts)
		{
			Cursor.Current = Cursors.WaitCursor;
			ClientProtocol searchList = AppObject.mCommand.GetListObject();
			AppObject.mCommand.GetList(mChoice, mMatchPattern, mNumber);
			string[] searchListKeys = searchList.AllKeys;
			

			string searchListValue = null;
			int		i =	0;
			int		firstMatch = -1;
			
			// BeginUpdate/EndUpdate stop the list redrawing on every added row.
			m_lstProducts.BeginUpdate();
			foreach(string searchListString in searchListKeys)
			{				
				ListViewItem item=new ListViewItem(searchListString);
				
				searchListValue = searchList.Get(searchListString);				
				item.SubItems.Add(searchListValue);
				
				m_lstProducts.Items.Add(item);
				
				// Only the first match counts, and an empty pattern selects nothing. The value
				// itself is not upper-cased, so the comparison is case-sensitive on that side.
				if ((firstMatch == -1) && (mMatchPattern.Length > 0) && (searchListValue.StartsWith(mMatchPattern.ToUpper())))  
				{
					firstMatch = i;   
				}                
				
				i++;
			}
			m_lstProducts.EndUpdate();			        
			m_lstProducts.Update();			
			Cursor.Current = Cursors.Default;			
			if (m_lstProducts.Items.Count > 0)
			{
				if (firstMatch >= 0)
				{
					m_lstProducts.Items[firstMatch].Selected = true;
					m_lstProducts.EnsureVisible(firstMatch);
				}
			}
			
			m_lstProducts.Focus();			
			AppObject.mCommand.ClearIt();			
		}
	}
}
