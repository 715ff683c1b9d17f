/*
 * A form for receiving stock against an order: the user picks an order, then scans or types
 * products from it, and each received quantity goes to AppObject.mCommand.UpdateQtyRecieved. An
 * order is accepted through the Return key in the order box or through the order search dialog.
 * Each route checks the order with GetOrderFromOrderNo, shows or hides the product controls with
 * EnableProduct, and rebuilds ProdLocator.source for that order. A located product reaches
 * NewProduct, which either sends the quantity at once (Auto checked) or waits for the user to
 * press Receive or Return. Every send passes the quantity checks in isReceivedQtyInvalid first.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using PDAClient;
using Microsoft.WindowsCE.Forms;

namespace PDAClient
{
	public class ReceiptOrderWider : System.Windows.Forms.Form
	{
		#region Attributes
		protected System.Windows.Forms.TextBox textBox3;
		protected System.Windows.Forms.Label label2;
		protected System.Windows.Forms.TextBox textBox2;
		protected System.Windows.Forms.Label label1;
		private System.Windows.Forms.MainMenu mainMenu1;
		protected System.Windows.Forms.TextBox m_txtProduct;
		private System.Windows.Forms.TextBox m_txtOrder;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox m_txtReceivedQty;
		private InputPanel inputPanel1;
		private System.Windows.Forms.Label m_lblReceivedQty;
		private System.Windows.Forms.Button m_btnReceive;
		private System.Windows.Forms.CheckBox IsAutoAppend;
		private System.Windows.Forms.Label m_ErrorMsgLbl;
		private ImageButton m_btnSearch;
		private ImageButton m_btnOrderSearch;
		private System.Windows.Forms.Button buttonTabCreateOrder;
		private System.Windows.Forms.Button buttonTabEditOrder;
		private System.Windows.Forms.Button buttonTabReceiptOrder;
		private System.Windows.Forms.Button buttonStockControl;
		private System.Windows.Forms.Button buttonOrdering;

		/// <summary>
		/// Wired in the constructor to the barcode, description and received boxes, plus the
		/// controls it disables or blanks.
		/// </summary>
		protected ProductLocator ProdLocator = new ProductLocator();
		public ArrayList m_orders = new ArrayList();

		#endregion Attributes

		#region Construction

		public ReceiptOrderWider(MainMenu pMenu)
		{
			//
			// Required for Windows Form Designer support
			//
			mainMenu1 = pMenu;
			InitializeComponent();
			
			this.Menu = mainMenu1;
			this.m_txtOrder.SelectAll();
			this.m_txtOrder.Focus();
			// Product controls stay hidden until an order number has been accepted.
			EnableProduct( false );

			ProdLocator.controlBarcode = this.m_txtProduct;
			ProdLocator.controlDescription = this.textBox2;
			ProdLocator.controlSOH = this.textBox3;
			ProdLocator.DisableControls.Add(this.m_lblReceivedQty);
			ProdLocator.DisableControls.Add(this.m_btnReceive);
			ProdLocator.BlankControls.Add(m_txtReceivedQty);
			ProdLocator.ValidateProduct(AppObject.mProductData);

			// The source is bound to the order text it is given, so it is rebuilt each time a new
			// order is entered.
			ProdLocator.source = new PDAClient.products.ProductsInOrderSource(m_txtOrder.Text);			
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{	
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReceiptOrderWider));
			this.m_txtReceivedQty = new System.Windows.Forms.TextBox();
			this.m_lblReceivedQty = new System.Windows.Forms.Label();
			this.m_btnReceive = new System.Windows.Forms.Button();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.m_txtProduct = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.m_txtOrder = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.IsAutoAppend = new System.Windows.Forms.CheckBox();
			this.m_ErrorMsgLbl = new System.Windows.Forms.Label();
			this.m_btnSearch = new PDAClient.ImageButton();
			this.m_btnOrderSearch = new PDAClient.ImageButton();
			this.buttonTabCreateOrder = new System.Windows.Forms.Button();
			this.buttonTabEditOrder = new System.Windows.Forms.Button();
			this.buttonTabReceiptOrder = new System.Windows.Forms.Button();
			this.buttonStockControl = new System.Windows.Forms.Button();
			this.buttonOrdering = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_txtReceivedQty
			// 
			this.m_txtReceivedQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtReceivedQty.Enabled = false;
			this.m_txtReceivedQty.Location = new System.Drawing.Point(176, 165);
			this.m_txtReceivedQty.MaxLength = 8;
			this.m_txtReceivedQty.Name = "m_txtReceivedQty";
			this.m_txtReceivedQty.ReadOnly = true;
			this.m_txtReceivedQty.Size = new System.Drawing.Size(48, 21);
			this.m_txtReceivedQty.TabIndex = 4;
			this.m_txtReceivedQty.Text = "1";
			this.m_txtReceivedQty.TextChanged += new System.EventHandler(this.m_txtReceivedQty_TextChanged);
			this.m_txtReceivedQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtReceivedQty_KeyPress);
			// 
			// m_lblReceivedQty
			// 
			this.m_lblReceivedQty.Enabled = false;
			this.m_lblReceivedQty.Location = new System.Drawing.Point(138, 170);
			this.m_lblReceivedQty.Name = "m_lblReceivedQty";
			this.m_lblReceivedQty.Size = new System.Drawing.Size(32, 16);
			this.m_lblReceivedQty.Text = "New";
			// 
			// m_btnReceive
			// 
			this.m_btnReceive.Enabled = false;
			this.m_btnReceive.Location = new System.Drawing.Point(240, 204);
			this.m_btnReceive.Name = "m_btnReceive";
			this.m_btnReceive.Size = new System.Drawing.Size(64, 29);
			this.m_btnReceive.TabIndex = 5;
			this.m_btnReceive.Text = "Receive";
			this.m_btnReceive.Click += new System.EventHandler(this.m_btnUpdate_Click);
			// 
			// textBox3
			// 
			this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox3.Location = new System.Drawing.Point(70, 166);
			this.textBox3.Name = "textBox3";
			this.textBox3.ReadOnly = true;
			this.textBox3.Size = new System.Drawing.Size(48, 21);
			this.textBox3.TabIndex = 11;
			this.textBox3.TabStop = false;
			this.textBox3.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 167);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 20);
			this.label2.Text = "Received";
			// 
			// textBox2
			// 
			this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox2.Location = new System.Drawing.Point(57, 138);
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.textBox2.Size = new System.Drawing.Size(247, 21);
			this.textBox2.TabIndex = 10;
			this.textBox2.TabStop = false;
			this.textBox2.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
			// 
			// m_txtProduct
			// 
			this.m_txtProduct.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtProduct.Enabled = false;
			this.m_txtProduct.Location = new System.Drawing.Point(57, 114);
			this.m_txtProduct.Name = "m_txtProduct";
			this.m_txtProduct.Size = new System.Drawing.Size(217, 21);
			this.m_txtProduct.TabIndex = 2;
			this.m_txtProduct.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtProduct_KeyPress);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 115);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 20);
			this.label1.Text = "Product";
			// 
			// m_txtOrder
			// 
			this.m_txtOrder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtOrder.Location = new System.Drawing.Point(8, 71);
			this.m_txtOrder.Name = "m_txtOrder";
			this.m_txtOrder.Size = new System.Drawing.Size(162, 21);
			this.m_txtOrder.TabIndex = 0;
			this.m_txtOrder.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtOrder_KeyPress);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 51);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(309, 20);
			this.label6.Text = "Order No., Invoice No. or Description";
			// 
			// IsAutoAppend
			// 
			this.IsAutoAppend.Location = new System.Drawing.Point(246, 166);
			this.IsAutoAppend.Name = "IsAutoAppend";
			this.IsAutoAppend.Size = new System.Drawing.Size(58, 20);
			this.IsAutoAppend.TabIndex = 6;
			this.IsAutoAppend.Text = "Auto";
			this.IsAutoAppend.CheckStateChanged += new System.EventHandler(this.IsAutoAppend_CheckStateChanged);
			// 
			// m_ErrorMsgLbl
			// 
			this.m_ErrorMsgLbl.BackColor = System.Drawing.Color.White;
			this.m_ErrorMsgLbl.Location = new System.Drawing.Point(8, 192);
			this.m_ErrorMsgLbl.Name = "m_ErrorMsgLbl";
			this.m_ErrorMsgLbl.Size = new System.Drawing.Size(226, 68);
			// 
			// m_btnSearch
			// 
			this.m_btnSearch.Enabled = false;
			this.m_btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("m_btnSearch.Image")));
			this.m_btnSearch.Location = new System.Drawing.Point(280, 111);
			this.m_btnSearch.Name = "m_btnSearch";
			this.m_btnSearch.Size = new System.Drawing.Size(24, 24);
			this.m_btnSearch.TabIndex = 3;
			this.m_btnSearch.Click += new System.EventHandler(this.m_btnSearch_Click);
			// 
			// m_btnOrderSearch
			// 
			this.m_btnOrderSearch.Image = ((System.Drawing.Image)(resources.GetObject("m_btnOrderSearch.Image")));
			this.m_btnOrderSearch.Location = new System.Drawing.Point(176, 68);
			this.m_btnOrderSearch.Name = "m_btnOrderSearch";
			this.m_btnOrderSearch.Size = new System.Drawing.Size(24, 24);
			this.m_btnOrderSearch.TabIndex = 1;
			this.m_btnOrderSearch.Click += new System.EventHandler(this.m_btnOrderSearch_Click);
			// 
			// buttonTabCreateOrder
			// 
			this.buttonTabCreateOrder.Location = new System.Drawing.Point(0, 27);
			this.buttonTabCreateOrder.Name = "buttonTabCreateOrder";
			this.buttonTabCreateOrder.Size = new System.Drawing.Size(107, 20);
			this.buttonTabCreateOrder.TabIndex = 8;
			this.buttonTabCreateOrder.Text = "Create Order";
			this.buttonTabCreateOrder.Click += new System.EventHandler(this.buttonTabCreateOrder_Click);
			// 
			// buttonTabEditOrder
			// 
			this.buttonTabEditOrder.Location = new System.Drawing.Point(107, 27);
			this.buttonTabEditOrder.Name = "buttonTabEditOrder";
			this.buttonTabEditOrder.Size = new System.Drawing.Size(107, 20);
			this.buttonTabEditOrder.TabIndex = 9;
			this.buttonTabEditOrder.Text = "Edit Order";
			this.buttonTabEditOrder.Click += new System.EventHandler(this.buttonTabEditOrder_Click);
			// 
			// buttonTabReceiptOrder
			// 
			this.buttonTabReceiptOrder.BackColor = System.Drawing.Color.White;
			this.buttonTabReceiptOrder.Enabled = false;
			this.buttonTabReceiptOrder.Location = new System.Drawing.Point(214, 27);
			this.buttonTabReceiptOrder.Name = "buttonTabReceiptOrder";
			this.buttonTabReceiptOrder.Size = new System.Drawing.Size(108, 20);
			this.buttonTabReceiptOrder.TabIndex = 13;
			this.buttonTabReceiptOrder.TabStop = false;
			this.buttonTabReceiptOrder.Text = "Receipt Order";
			// 
			// buttonStockControl
			// 
			this.buttonStockControl.Location = new System.Drawing.Point(0, 0);
			this.buttonStockControl.Name = "buttonStockControl";
			this.buttonStockControl.Size = new System.Drawing.Size(161, 27);
			this.buttonStockControl.TabIndex = 7;
			this.buttonStockControl.Text = "Stock Control";
			this.buttonStockControl.Click += new System.EventHandler(this.buttonStockControl_Click);
			// 
			// buttonOrdering
			// 
			this.buttonOrdering.BackColor = System.Drawing.Color.White;
			this.buttonOrdering.Enabled = false;
			this.buttonOrdering.Location = new System.Drawing.Point(161, 0);
			this.buttonOrdering.Name = "buttonOrdering";
			this.buttonOrdering.Size = new System.Drawing.Size(161, 27);
			this.buttonOrdering.TabIndex = 12;
			this.buttonOrdering.TabStop = false;
			this.buttonOrdering.Text = "Ordering";
			// 
			// ReceiptOrderWider
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(320, 320);
			this.ControlBox = false;
			this.Controls.Add(this.buttonTabCreateOrder);
			this.Controls.Add(this.buttonTabEditOrder);
			this.Controls.Add(this.buttonTabReceiptOrder);
			this.Controls.Add(this.buttonStockControl);
			this.Controls.Add(this.buttonOrdering);
			this.Controls.Add(this.m_btnOrderSearch);
			this.Controls.Add(this.IsAutoAppend);
			this.Controls.Add(this.m_txtOrder);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.textBox3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.m_btnSearch);
			this.Controls.Add(this.m_txtProduct);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_lblReceivedQty);
			this.Controls.Add(this.m_txtReceivedQty);
			this.Controls.Add(this.m_btnReceive);
			this.Controls.Add(this.m_ErrorMsgLbl);
			this.Location = new System.Drawing.Point(0, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReceiptOrderWider";
			this.Text = "Receipt Order";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.ReceiptOrder_Load);
			this.ResumeLayout(false);

		}

		#endregion Construction

		#region event handling

		private void ReceiptOrder_Load(object sender, System.EventArgs e)
		{
			Utilities.OffSet(this);

			// Same search-preference rule that EnableProduct applies to the search button.
			if (AppObject.mSearchPreference == "PDE")
			{
				m_btnSearch.Enabled = false;
			}

			m_txtProduct.Focus();
		}

		private void m_btnUpdate_Click(object sender, System.EventArgs e)
		{
			TryAppend();
		}

		/// <summary>
		/// Sends order, product and quantity; on success textBox3 shows received over ordered, e.g.
		/// "3/10". On failure textBox3 keeps its old text.
		/// </summary>
		private bool QtyReceived(string newQty)
		{
			Cursor.Current = Cursors.WaitCursor;
			string sQtyReceived;
			string sQtyOrdered;
			bool bRet;
			bRet = AppObject.mCommand.UpdateQtyRecieved(m_txtOrder.Text 
				, m_txtProduct.Text 
				, newQty
				, out sQtyReceived
				, out sQtyOrdered);
			if(bRet)
			{
				textBox3.Text =	sQtyReceived + "/" + sQtyOrdered;
			}
			Cursor.Current = Cursors.Default;
			return bRet;
		}

		private bool Append()
		{
			if( isReceivedQtyInvalid() )
				return false;

			return QtyReceived(m_txtReceivedQty.Text);
		}

		/// <summary>
		/// Quantity resets to "1" for each new product. With Auto checked, that 1 is sent straight
		/// away.
		/// </summary>
		void NewProduct()
		{
			m_txtReceivedQty.Text = "1";

			bool bScannedProductAdded;
			if (IsAutoAppend.Checked)
			{
				bScannedProductAdded = TryAppend();
			}
			else
			{
				// Without Auto, "0" is sent so the current received/ordered figures appear, then
				// the user types the real quantity.
				bScannedProductAdded = QtyReceived("0");
				this.m_txtReceivedQty.Focus();
				this.m_txtReceivedQty.SelectAll();
			}

			// An invalid quantity makes TryAppend return true, so this message appears only when
			// the send itself fails.
			if (!bScannedProductAdded)
				m_ErrorMsgLbl.Text = "Product not on this invoice";
		}

		private void m_btnSearch_Click(object sender, System.EventArgs e)
		{
			Search();
		}

		void Search()
		{		
			if( this.ProdLocator.LocateProduct(m_txtProduct.Text, AppObject.mProductData) )
				NewProduct();		
		}

		/// <summary>
		/// More than 5 characters is taken as a barcode scanned into the wrong box; the text moves
		/// to the product box. Otherwise the text must parse as a number.
		/// </summary>
		private bool isReceivedQtyInvalid()
		{
			if (m_txtReceivedQty.Text.Length <= 0)
			{
				m_ErrorMsgLbl.Text = "No Received Quantity Specified";
				return true;
			}
			else if (m_txtReceivedQty.Text.Length > 5)
			{
				m_ErrorMsgLbl.Text = "Barcode scanned into Received Quantity";
				m_txtProduct.Text = m_txtReceivedQty.Text;
				m_txtProduct.Focus();
				m_txtProduct.SelectAll();
				return true;
			}
			return GetReceivedQty() == null;
		}

		/// <summary>
		/// Returns true when the quantity is invalid, so NewProduct does not report the product as
		/// missing. After a send attempt the quantity goes back to "1".
		/// </summary>
		private bool TryAppend()
		{
			if( isReceivedQtyInvalid() )
				return true;

			bool qtyReceived = QtyReceived(m_txtReceivedQty.Text);

			if (qtyReceived)
			{
				// textBox3 now holds the received/ordered pair, giving e.g. "Received 3/10 items
				// of" followed by the description.
				m_ErrorMsgLbl.Text = "Received " + textBox3.Text + " items of " + this.textBox2.Text;
				ProdLocator.ClearControls();				
			}

			m_txtReceivedQty.Text = "1";
			return qtyReceived;
		}

		private void m_txtProduct_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			int key = e.KeyChar;
			// Tab or Return starts a search only when the product box is not empty.
			if (m_txtProduct.Text.Length > 0)
				switch(key)
				{
					case (char)(System.Windows.Forms.Keys.Tab):
					case (char)(System.Windows.Forms.Keys.Return):
						Search();
						break;
				}
		}

		private void m_txtReceivedQty_TextChanged(object sender, System.EventArgs e)
		{
			// Receive is enabled only while the quantity parses as a number.
			m_btnReceive.Enabled = GetReceivedQty() != null;
		}

		private void m_txtReceivedQty_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char key = e.KeyChar;

			// Once the box already holds 6 or more characters, any key but Return brings up the
			// warning.
			if (m_txtReceivedQty.Text.Length > 5 && key != (char)(System.Windows.Forms.Keys.Return))	// 6th key press
			{
				MessageBox.Show("You have reached the maximum length");
				m_txtReceivedQty.SelectAll();
				m_txtReceivedQty.Focus();
			}
			else if (key == (char)(System.Windows.Forms.Keys.Return))
				TryAppend();
		}

		private string GetReceivedQty()
		{
			bool canConvert;
			try
			{
				Convert.ToDouble(m_txtReceivedQty.Text);
				canConvert = true;
			}
			catch
			{
				canConvert = false;
			}

			if (canConvert)
				return m_txtReceivedQty.Text;
			else
				return null;
		}

		private void m_btnOrderSearch_Click(object sender, System.EventArgs e)
		{			
			LookupOrders();			
		}

		/// <summary>
		/// Each tab button records the next application choice, starts the splash with this form
		/// and closes this form.
		/// </summary>
		private void buttonTabCreateOrder_Click(object sender, System.EventArgs e)
		{
			AppObject.mApplication = tAppSelection.eCreateOrder;
			AppObject.StartSplash( this );
			this.Close();
		}

		private void buttonStockControl_Click(object sender, System.EventArgs e)
		{
			AppObject.mApplication = tAppSelection.eQuickFix;
			AppObject.StartSplash( this );
			this.Close();
		}

		private void buttonTabEditOrder_Click(object sender, System.EventArgs e)
		{
			AppObject.mApplication = tAppSelection.eEditOrder;
			AppObject.StartSplash( this );
			this.Close();
		}

		/// <summary>
		/// The dialog's chosen text becomes the order number. Product controls are enabled if any
		/// returned order resolves; if none does, they are left as they were.
		/// </summary>
		public void LookupOrders()
		{
			SearchList usrDialog = new SearchList(10, 7, m_txtOrder.Text, true);
			usrDialog.ShowDialog();
			m_txtOrder.Text = usrDialog.mStrProductNo;
			string strSupplierName, strSupplierNo;
			foreach (string orderNo in usrDialog.m_orders )
			{
				if (AppObject.mCommand.GetOrderFromOrderNo(
				     orderNo
					, out strSupplierName
					, out strSupplierNo))
				{
					EnableProduct(true);
					break;
				}
			}
			// Disposed only after mStrProductNo and m_orders have been read.
			usrDialog.Dispose();

			ProdLocator.source = new PDAClient.products.ProductsInOrderSource(m_txtOrder.Text);
		}

		private void m_txtOrder_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char	key = e.KeyChar;
			if (key == (char)(System.Windows.Forms.Keys.Return))
			{
				string	strSupplierName;
				string	strSupplierNo;
				// Unlike LookupOrders, an unknown order here hides the product controls again.
				if (AppObject.mCommand.GetOrderFromOrderNo(m_txtOrder.Text, out strSupplierName, out strSupplierNo))	
				{
					EnableProduct(true);
				}
				else
					EnableProduct(false);

				ProdLocator.source = new PDAClient.products.ProductsInOrderSource(m_txtOrder.Text);
			}
		}

		/// <summary>
		/// Shows or hides the whole product group; the search button also stays disabled under the
		/// "PDE" preference.
		/// </summary>
		void EnableProduct(bool enable)
		{		
			m_txtProduct.Enabled	= enable;
			m_btnSearch.Enabled		= enable && AppObject.mSearchPreference != "PDE";
			label1.Visible			= enable;
			m_txtProduct.Visible	= enable;
			textBox2.Visible		= enable;
			m_btnSearch.Visible		= enable;
			label2.Visible			= enable;
			textBox3.Visible		= enable;
			m_lblReceivedQty.Visible= enable;
			m_txtReceivedQty.Visible= enable;
			IsAutoAppend.Visible	= enable;
			m_btnReceive.Visible	= enable;
		}

		/// <summary>
		/// Read-only boxes pass focus back to the product box.
		/// </summary>
		private void Static_OnGotFocus(object sender, EventArgs e)
		{
			m_txtProduct.SelectAll();
			m_txtProduct.Focus();
		}

		/// <summary>
		/// Toggling Auto returns focus to the product box for the next scan.
		/// </summary>
		private void IsAutoAppend_CheckStateChanged(object sender, System.EventArgs e)
		{
			m_txtProduct.SelectAll();
			m_txtProduct.Focus();
		}


		#endregion event handling
}
}
