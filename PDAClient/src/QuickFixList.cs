/*
 * Lets the user attach one product to each category. The category comes from the combo box and the
 * search text from the text box. A chosen result from the search dialog is stored in the shared
 * AppObject.mStockControlData.m_quickFixList, keyed by the combo index, and the list is rebuilt
 * from that dictionary. Remove maps a row's label back to its key through StringToCategory. Layout
 * is recomputed whenever the input panel shows or hides, and mFixCode takes the text box's text on
 * close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PDAClient.products;

namespace PDAClient
{
	/// <summary>
	/// Values 0 to 6 are the categories shown in the combo box; eTypeEnd is the count that stops
	/// filling it, and eTypeProduct and eSupplierList share its value 7.
	/// </summary>
	public enum tListType
	{ 
		eTypeIEU = 0,
		eTypeClass = 1,
		eTypeBrand = 2,
		eTypeDepartment = 3,
		eTypeCompany = 4,
		eTypePricePolicy = 5,
		eTypeLocation = 6,
		eTypeEnd = 7,
		eTypeProduct = 7,
		eSupplierList = 7
	};
	
	/// <summary>
	/// Summary description for QuickFixList.
	/// </summary>
	public partial class QuickFixList : System.Windows.Forms.Form
	{
		public int mNumber;
		public string mFixCode;
		public string mProdTextName;
		protected ProductLocator ProdLocator = new ProductLocator();

		public QuickFixList()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Shows the entries already held in the shared dictionary before the combo box is
			// filled.
			RefreshListItems();

			textBox1.SelectAll();
			textBox1.Focus();
			m_inputPanel.Enabled = true;
			InputPanelChanged();

			// Fills the combo box and preselects index 3, Department.
			AddToList((int)tListType.eTypeDepartment);
			
			// Holds "Unknown" until the form closes and the handler copies the text box into it.
			mFixCode = "Unknown";

			// 表示部分はリスト表示するので下記指定が必要
			this.m_list.View = View.Details;
			this.m_list.FullRowSelect = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// The default case covers Location and any value from 7 up, so eTypeEnd also prints as
		/// "Location".
		/// </summary>
		public string CategoryToString(tListType category) 
		{
			switch (category) 
			{
                case tListType.eTypeIEU: 
					return "I.E.U.";
				
                case tListType.eTypeClass: 
					return "Class";

                case tListType.eTypeBrand: 
					return "Brand";

                case tListType.eTypeDepartment: 
					return "Department";

                case tListType.eTypeCompany: 
					return "Company";

                case tListType.eTypePricePolicy: 
					return "Price Policy";

                default: 
					return "Location";
			}
		}

		/// <summary>
		/// Inverse of CategoryToString; any unrecognised text maps to Location, key 6.
		/// </summary>
		public tListType StringToCategory(string category) 
		{
			if (category == "I.E.U.") 
			{
				return tListType.eTypeIEU;
			}
			else if (category == "Class") 
			{
				return tListType.eTypeClass;
			}
			else if (category == "Brand") 
			{
				return tListType.eTypeBrand;
			}
			else if (category == "Department") 
			{
				return tListType.eTypeDepartment;
			}
			else if (category == "Company") 
			{
				return tListType.eTypeCompany;
			}
			else if (category == "Price Policy") 
			{
				return tListType.eTypePricePolicy;
			}
			else 
			{
				return tListType.eTypeLocation;
			}
		}

		private void AddToList(int iIndex)
		{
			// Adds seven labels in enum order, so a combo index equals its category value and its
			// dictionary key.
			for (int i = 0; i < (int)tListType.eTypeEnd; i++)
				comboBox1.Items.Add(CategoryToString((tListType)i));
			// A negative index leaves nothing selected.
			if (iIndex >= 0)
				comboBox1.SelectedIndex = iIndex;
		}
	
		private void QuickFixList_Closed(object sender, EventArgs e)
		{
			mFixCode = textBox1.Text;
		}

		private void m_btnSave_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void m_btnCatSearch_Click(object sender, EventArgs e)
		{
			SearchList dlg = new SearchList(comboBox1.SelectedIndex, 1, textBox1.Text, false);
			dlg.ShowDialog();
			// Only a selection in the dialog's list stores anything; cancelling leaves the
			// dictionary unchanged.
			if (dlg.m_list.SelectedIndices.Count > 0)
			{
				textBox1.Text = dlg.mStrProductNo + " - " + dlg.mDescription;
				var dictionary = AppObject.mStockControlData.m_quickFixList;
				var keyValuePair = new KeyValuePair<string, string>(dlg.mStrProductNo, dlg.mDescription);
				// Keeps one product per category: choosing a second brand replaces the first
				// rather than adding a row.
				if (dictionary.ContainsKey(comboBox1.SelectedIndex))
					dictionary[comboBox1.SelectedIndex] = keyValuePair;
				else
					dictionary.Add(comboBox1.SelectedIndex, keyValuePair);

				RefreshListItems();
			}
			dlg.Dispose();

			textBox1.SelectAll();
			textBox1.Focus();
			m_inputPanel.Enabled = true;
		}

		public void RefreshListItems()
		{
			// The list is cleared and refilled from scratch, so it mirrors the dictionary after
			// every change.
			m_list.Items.Clear();
			this.m_list.BeginUpdate();
			foreach (var keyValuePair in AppObject.mStockControlData.m_quickFixList)
			{
				// The first column holds the category label that Remove later parses back into the
				// key.
				ListViewItem item = new ListViewItem(CategoryToString(((tListType)keyValuePair.Key)));
				item.SubItems.Add(keyValuePair.Value.Key);
				item.SubItems.Add(keyValuePair.Value.Value);
				m_list.Items.Add(item);                
			}
			this.m_list.EndUpdate();
			this.m_list.Update();
		}

		private void m_list_ItemCheckEvent(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
		}

		private void InputPanelChanged()
		{
			int iFormHeight;

			if (m_inputPanel.Enabled)
			{
				// Starts from the form height minus the panel height; on platforms other than
				// "Windows CE", the panel's top edge is used instead.
				iFormHeight = this.Height - m_inputPanel.Bounds.Height;
				if (AppObject.mPlatformType != "Windows CE")
				{
					iFormHeight = m_inputPanel.Bounds.Location.Y;
				}
				
				// Example: panel top at 188, list at Y 73, button 29 tall gives 188 − 73 − 29 − 4
				// = 82 pixels.
				this.m_list.Height = iFormHeight - this.m_list.Location.Y - m_btnSave.Bounds.Height - 4;
			}
			else
			{	
				this.m_list.Height = this.Height - this.m_list.Location.Y - 4 - m_btnSave.Bounds.Height;
				// With the panel hidden, the list is shortened by a further 24 pixels.
				this.m_list.Height -= 24;
			}
			
			// Both buttons are moved to 2 pixels below the list's new bottom edge.
			int iAdjustHeight = this.m_list.Location.Y + this.m_list.Height + 2;
			this.m_btnSave.Location = new Point(this.m_btnSave.Location.X, iAdjustHeight);
			this.m_btnRemove.Location = new Point(this.m_btnRemove.Location.X, iAdjustHeight);

			this.m_list.Refresh();
		}

		private void m_inputPanel_EnabledChanged(object sender, System.EventArgs e)
		{
			InputPanelChanged();
		}

		private void m_btnRemove_Click(object sender, System.EventArgs e)
		{
            if (m_list.SelectedIndices.Count > 0)
            {
				// Removes the dictionary entry and the list row together, so the two stay in step.
				tListType category = StringToCategory(m_list.Items[m_list.SelectedIndices[0]].Text);
				AppObject.mStockControlData.m_quickFixList.Remove((int)category);
				m_list.Items.RemoveAt(m_list.SelectedIndices[0]);
            }
        }

		private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{	int nKey;
			nKey = (int)e.KeyChar;
			
			// Character 13 (Enter) runs the same search as the search button.
			if (nKey == 13)
				this.m_btnCatSearch_Click(sender, e);
		}

		private void textBox1_GotFocus(object sender, System.EventArgs e)
		{
			this.m_inputPanel.Enabled = true;
		}

		private void textBox1_LostFocus(object sender, System.EventArgs e)
		{
			// The panel stays up while focus moves to Save or Remove, so the buttons do not shift
			// under the tap.
			if ((!m_btnSave.Focused) && (!m_btnRemove.Focused))
			{
				m_inputPanel.Enabled = false;
			}
		}
	}
}
