/*
 * Modal pick list of the server's records of one list type, filled on Load through FillList, which
 * ProductList overrides with its own source. OK or a double-click leaves the chosen key and name
 * in the public fields and the keys in m_orders; Cancel leaves them unset.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace PDAClient
{
	/// <summary>
	/// Pick list of the server's records of one list type; the chosen row's key and name are left
	/// in mStrProductNo and mDescription, both null when nothing was chosen.
	/// </summary>
	public class SearchList : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ListView m_list;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Button m_btnOk;
		private System.Windows.Forms.Button m_btnCancel;

		public string mStrProductNo;
		public string mDescription;
		/// <summary>
		/// Holds the keys of the ticked rows, or just the chosen key when no row is ticked.
		/// </summary>
		public ArrayList m_orders = new ArrayList();

		protected int mListType;
		protected int mNumber;
		protected string mPattern;

		public SearchList(int listType, int number, string pattern, bool multiSelect)
		{
			mListType = listType;
			mNumber = number;
			mPattern = pattern;

			InitializeComponent();

			// Ticked rows let several records be chosen at once.
			m_list.CheckBoxes = multiSelect;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_list = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.m_btnOk = new System.Windows.Forms.Button();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_list
			// 
			this.m_list.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_list.Columns.Add(this.columnHeader1);
			this.m_list.Columns.Add(this.columnHeader2);
			this.m_list.FullRowSelect = true;
			this.m_list.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_list.HideSelection = false;
			this.m_list.Location = new System.Drawing.Point(8, 8);
			this.m_list.MultiSelect = false;
			this.m_list.Name = "m_list";
			this.m_list.Size = new System.Drawing.Size(224, 248);
			this.m_list.TabIndex = 0;
			this.m_list.View = System.Windows.Forms.View.Details;
			this.m_list.DoubleClick += new System.EventHandler(this.m_btnOk_Click);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "ID";
			this.columnHeader1.Width = 100;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Name";
			this.columnHeader2.Width = 120;
			// 
			// m_btnOk
			// 
			this.m_btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_btnOk.Location = new System.Drawing.Point(8, 264);
			this.m_btnOk.Name = "m_btnOk";
			this.m_btnOk.Size = new System.Drawing.Size(84, 29);
			this.m_btnOk.TabIndex = 1;
			this.m_btnOk.Text = "OK";
			this.m_btnOk.Click += new System.EventHandler(this.m_btnOk_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnCancel.Location = new System.Drawing.Point(148, 264);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(84, 29);
			this.m_btnCancel.TabIndex = 2;
			this.m_btnCancel.Text = "Cancel";
			this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
			// 
			// SearchList
			// 
			this.AcceptButton = this.m_btnOk;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.m_btnCancel);
			this.Controls.Add(this.m_btnOk);
			this.Controls.Add(this.m_list);
			this.Location = new System.Drawing.Point(0, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchList";
			this.Text = "Search";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.SearchList_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void SearchList_Load(object sender, System.EventArgs e)
		{
			FillList();
		}

		/// <summary>
		/// Asks the server for the rows that match the pattern.
		/// </summary>
		protected virtual void FillList()
		{
			SearchListWorker.SendRequest(mListType, mNumber, mPattern, m_list);
		}

		/// <summary>
		/// Ticking A and C with nothing highlighted gives key A and m_orders A, C. With nothing
		/// highlighted or ticked the key stays null and m_orders stays empty, yet the result is
		/// still OK.
		/// </summary>
		private void m_btnOk_Click(object sender, System.EventArgs e)
		{
			if (m_list.SelectedItems.Count > 0)
			{
				mStrProductNo = m_list.SelectedItems[0].Text;
				// Each row needs a second column, its name, filled in by the worker.
				mDescription = m_list.SelectedItems[0].SubItems[1].Text;
			}

			foreach (ListViewItem item in m_list.Items)
			{
				if (item.Checked)
				{
					m_orders.Add(item.Text);
					// With no row highlighted the first ticked row is the one chosen.
					if (mStrProductNo == null)
					{
						mStrProductNo = item.Text;
						mDescription = item.SubItems[1].Text;
					}
				}
			}
			// With nothing ticked the chosen row stands for the selection.
			if (m_orders.Count == 0 && mStrProductNo != null)
				m_orders.Add(mStrProductNo);

			DialogResult = DialogResult.OK;
			Close();
		}

		private void m_btnCancel_Click(object sender, System.EventArgs e)
		{
			// Callers that look at the list's selection see nothing chosen.
			m_list.SelectedItems.Clear();
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
