/*
 * Receives goods against an order on a handheld form: the user enters or looks up an order, then
 * scans or types products, and each receipt is sent through AppObject.mCommand with the returned
 * counts shown. Confirming an order shows and enables the product section and rebuilds
 * ProdLocator's source from the order text. A located product either posts a quantity of one at
 * once when Auto is checked, or first posts zero to fetch current counts and then waits for a
 * quantity. The tab buttons set AppObject.mApplication, start the splash and close the form.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Net.Sockets;

namespace PDAClient
{
	/// <summary>
	/// ReceiptOrder
	/// </summary>
	public class ReceiptOrder : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.TextBox textBox3;
		protected System.Windows.Forms.Label label2;
		protected System.Windows.Forms.TextBox textBox2;
		protected System.Windows.Forms.Label label1;
		private System.Windows.Forms.MainMenu mainMenu1;
		protected System.Windows.Forms.TextBox m_txtProduct;
		private System.Windows.Forms.TextBox m_txtOrder;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox m_txtReceivedQty;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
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
		/// Holds the product lookup state; the constructor wires it to the barcode, description and
		/// count boxes, and its source is replaced whenever an order is entered or picked.
		/// </summary>
		protected ProductLocator ProdLocator = new ProductLocator();
		public ArrayList m_orders = new ArrayList();

		#region Form_Event_Handlers
		/// <summary>
		/// pMenu becomes the form's menu; the product section starts hidden and disabled until an
		/// order is confirmed, and focus starts on the order box.
		/// </summary>
		public ReceiptOrder(MainMenu pMenu)
		{
			mainMenu1 = pMenu;
			InitializeComponent();

			Menu = mainMenu1;

			m_txtOrder.SelectAll();
			m_txtOrder.Focus();
			EnableProduct(false);

			this.ProdLocator.controlBarcode    = m_txtProduct;
			this.ProdLocator.controlDescription = textBox2;
			this.ProdLocator.controlSOH        = textBox3;
			this.ProdLocator.DisableControls.Add(this.m_lblReceivedQty);
			this.ProdLocator.DisableControls.Add(this.m_btnReceive);
			this.ProdLocator.BlankControls.Add(this.m_txtReceivedQty);
			ProdLocator.ValidateProduct( AppObject.mProductData );
			// Built from whatever the order box holds now; m_txtOrder_KeyPress and LookupOrders
			// replace it once an order is entered.
			ProdLocator.source = new PDAClient.products.ProductsInOrderSource(m_txtOrder.Text);
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReceiptOrder));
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
			this.m_txtReceivedQty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_txtReceivedQty.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_txtReceivedQty.Enabled = false;
			this.m_txtReceivedQty.Location = new System.Drawing.Point(57, 155);
			this.m_txtReceivedQty.MaxLength = 8;
			this.m_txtReceivedQty.Name = "m_txtReceivedQty";
			this.m_txtReceivedQty.ReadOnly = true;
			this.m_txtReceivedQty.Size = new System.Drawing.Size(38, 21);
			this.m_txtReceivedQty.TabIndex = 11;
			this.m_txtReceivedQty.TabStop = false;
			this.m_txtReceivedQty.Text = "1";
			this.m_txtReceivedQty.TextChanged += new System.EventHandler(this.m_txtReceivedQty_TextChanged);
			this.m_txtReceivedQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtReceivedQty_KeyPress);
			// 
			// m_lblReceivedQty
			// 
			this.m_lblReceivedQty.Enabled = false;
			this.m_lblReceivedQty.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.m_lblReceivedQty.Location = new System.Drawing.Point(105, 158);
			this.m_lblReceivedQty.Name = "m_lblReceivedQty";
			this.m_lblReceivedQty.Size = new System.Drawing.Size(25, 17);
			this.m_lblReceivedQty.Text = "New";
			this.m_lblReceivedQty.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_btnReceive
			// 
			this.m_btnReceive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnReceive.Enabled = false;
			this.m_btnReceive.Location = new System.Drawing.Point(170, 182);
			this.m_btnReceive.Name = "m_btnReceive";
			this.m_btnReceive.Size = new System.Drawing.Size(64, 29);
			this.m_btnReceive.TabIndex = 5;
			this.m_btnReceive.Text = "Receive";
			this.m_btnReceive.Click += new System.EventHandler(this.m_btnUpdate_Click);
			// 
			// textBox3
			// 
			this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBox3.Location = new System.Drawing.Point(134, 155);
			this.textBox3.Name = "textBox3";
			this.textBox3.ReadOnly = true;
			this.textBox3.Size = new System.Drawing.Size(38, 21);
			this.textBox3.TabIndex = 4;
			this.textBox3.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(8, 158);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 20);
			this.label2.Text = "Received";
			// 
			// textBox2
			// 
			this.textBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBox2.Location = new System.Drawing.Point(57, 126);
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.textBox2.Size = new System.Drawing.Size(177, 21);
			this.textBox2.TabIndex = 10;
			this.textBox2.TabStop = false;
			this.textBox2.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
			// 
			// m_txtProduct
			// 
			this.m_txtProduct.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_txtProduct.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_txtProduct.Location = new System.Drawing.Point(57, 102);
			this.m_txtProduct.Name = "m_txtProduct";
			this.m_txtProduct.Size = new System.Drawing.Size(147, 21);
			this.m_txtProduct.TabIndex = 2;
			this.m_txtProduct.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtProduct_KeyPress);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(8, 105);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 18);
			this.label1.Text = "Product";
			// 
			// m_txtOrder
			// 
			this.m_txtOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_txtOrder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_txtOrder.Location = new System.Drawing.Point(8, 71);
			this.m_txtOrder.Name = "m_txtOrder";
			this.m_txtOrder.Size = new System.Drawing.Size(196, 21);
			this.m_txtOrder.TabIndex = 0;
			this.m_txtOrder.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtOrder_KeyPress);
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label6.Location = new System.Drawing.Point(8, 51);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(226, 20);
			this.label6.Text = "Order No., Invoice No. or Description";
			// 
			// IsAutoAppend
			// 
			this.IsAutoAppend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.IsAutoAppend.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.IsAutoAppend.Location = new System.Drawing.Point(186, 155);
			this.IsAutoAppend.Name = "IsAutoAppend";
			this.IsAutoAppend.Size = new System.Drawing.Size(51, 20);
			this.IsAutoAppend.TabIndex = 6;
			this.IsAutoAppend.Text = "Auto";
			this.IsAutoAppend.CheckStateChanged += new System.EventHandler(this.IsAutoAppend_CheckStateChanged);
			// 
			// m_ErrorMsgLbl
			// 
			this.m_ErrorMsgLbl.BackColor = System.Drawing.Color.White;
			this.m_ErrorMsgLbl.Location = new System.Drawing.Point(8, 180);
			this.m_ErrorMsgLbl.Name = "m_ErrorMsgLbl";
			this.m_ErrorMsgLbl.Size = new System.Drawing.Size(164, 68);
			// 
			// m_btnSearch
			// 
			this.m_btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnSearch.Enabled = false;
			this.m_btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("m_btnSearch.Image")));
			this.m_btnSearch.Location = new System.Drawing.Point(210, 99);
			this.m_btnSearch.Name = "m_btnSearch";
			this.m_btnSearch.Size = new System.Drawing.Size(24, 24);
			this.m_btnSearch.TabIndex = 3;
			this.m_btnSearch.Click += new System.EventHandler(this.m_btnSearch_Click);
			// 
			// m_btnOrderSearch
			// 
			this.m_btnOrderSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnOrderSearch.Image = ((System.Drawing.Image)(resources.GetObject("m_btnOrderSearch.Image")));
			this.m_btnOrderSearch.Location = new System.Drawing.Point(210, 68);
			this.m_btnOrderSearch.Name = "m_btnOrderSearch";
			this.m_btnOrderSearch.Size = new System.Drawing.Size(24, 24);
			this.m_btnOrderSearch.TabIndex = 1;
			this.m_btnOrderSearch.Click += new System.EventHandler(this.m_btnOrderSearch_Click);
			// 
			// buttonTabCreateOrder
			// 
			this.buttonTabCreateOrder.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonTabCreateOrder.Location = new System.Drawing.Point(-1, 27);
			this.buttonTabCreateOrder.Name = "buttonTabCreateOrder";
			this.buttonTabCreateOrder.Size = new System.Drawing.Size(80, 20);
			this.buttonTabCreateOrder.TabIndex = 8;
			this.buttonTabCreateOrder.Text = "Create Order";
			this.buttonTabCreateOrder.Click += new System.EventHandler(this.buttonTabCreateOrder_Click);
			// 
			// buttonTabEditOrder
			// 
			this.buttonTabEditOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.buttonTabEditOrder.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonTabEditOrder.Location = new System.Drawing.Point(79, 27);
			this.buttonTabEditOrder.Name = "buttonTabEditOrder";
			this.buttonTabEditOrder.Size = new System.Drawing.Size(74, 20);
			this.buttonTabEditOrder.TabIndex = 9;
			this.buttonTabEditOrder.Text = "Edit Order";
			this.buttonTabEditOrder.Click += new System.EventHandler(this.buttonTabEditOrder_Click);
			// 
			// buttonTabReceiptOrder
			// 
			this.buttonTabReceiptOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonTabReceiptOrder.BackColor = System.Drawing.Color.White;
			this.buttonTabReceiptOrder.Enabled = false;
			this.buttonTabReceiptOrder.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonTabReceiptOrder.Location = new System.Drawing.Point(152, 27);
			this.buttonTabReceiptOrder.Name = "buttonTabReceiptOrder";
			this.buttonTabReceiptOrder.Size = new System.Drawing.Size(88, 20);
			this.buttonTabReceiptOrder.TabIndex = 13;
			this.buttonTabReceiptOrder.TabStop = false;
			this.buttonTabReceiptOrder.Text = "Receipt Order";
			// 
			// buttonStockControl
			// 
			this.buttonStockControl.Location = new System.Drawing.Point(-1, 0);
			this.buttonStockControl.Name = "buttonStockControl";
			this.buttonStockControl.Size = new System.Drawing.Size(120, 27);
			this.buttonStockControl.TabIndex = 7;
			this.buttonStockControl.Text = "Stock Control";
			this.buttonStockControl.Click += new System.EventHandler(this.buttonStockControl_Click);
			// 
			// buttonOrdering
			// 
			this.buttonOrdering.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOrdering.BackColor = System.Drawing.Color.White;
			this.buttonOrdering.Enabled = false;
			this.buttonOrdering.Location = new System.Drawing.Point(119, 0);
			this.buttonOrdering.Name = "buttonOrdering";
			this.buttonOrdering.Size = new System.Drawing.Size(121, 27);
			this.buttonOrdering.TabIndex = 12;
			this.buttonOrdering.TabStop = false;
			this.buttonOrdering.Text = "Ordering";
			// 
			// ReceiptOrder
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(240, 320);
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
			this.Name = "ReceiptOrder";
			this.Text = "Receipt Order";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.ReceiptOrder_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void ReceiptOrder_Load(object sender, System.EventArgs e)
		{
			Utilities.OffSet(this);
			// With the "PDE" preference the search button stays disabled; EnableProduct applies
			// the same test, so showing the section later does not turn it back on.
			if(AppObject.mSearchPreference == "PDE")
			{
				m_btnSearch.Enabled=false;
			}
			m_txtProduct.Focus();
		}

		#endregion

		private void m_btnUpdate_Click(object sender, System.EventArgs e)
		{
			TryAppend(); // attempt append
		}

		#region Network_handlers

		// this will return false if the Message received is not OK
		private bool QtyReceived(string newQty)
		{
			// do Network stuff to change things
			System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.WaitCursor; 
			string rctNo, rctQty;
			// Sends the order text, product text and quantity; on success the two returned values
			// are shown as "rctNo/rctQty" in textBox3, which TryAppend then quotes in its status
			// message.
			bool ok = AppObject.mCommand.UpdateQtyRecieved( m_txtOrder.Text, m_txtProduct.Text, newQty, out rctNo, out rctQty);
			if (ok)
			{
				textBox3.Text = rctNo + "/" + rctQty;
			}
			System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.Default; 
			return ok;
		}

		#endregion

		/// <summary>
		/// Same check-then-send as TryAppend, but without the status message or the quantity reset.
		/// </summary>
		private bool Append()
		{
			if(isReceivedQtyInvalid())
			{
				// no need to do the network call as we won't get through
				return false;
			}
			// we need to send the message here
			return QtyReceived( m_txtReceivedQty.Text);
		}

		/// <summary>
		/// Runs after a product is located. With Auto checked the default quantity of one is posted
		/// at once; otherwise a zero quantity is sent so the current counts appear in textBox3
		/// before the user types the real amount.
		/// </summary>
		private void NewProduct()
		{
			// we reset the left over stuff too
			m_txtReceivedQty.Text = "1";
			bool ok;
			if (IsAutoAppend.Checked)
			{
				ok = TryAppend();
			}
			else
			{
				ok = QtyReceived("0");
				m_txtReceivedQty.Focus();
				m_txtReceivedQty.SelectAll();
			}
			// TryAppend returns true for an invalid quantity, so this message only follows a
			// failed update call.
			if (!ok) m_ErrorMsgLbl.Text = "Product not on this invoice";
		}
		
		private void m_btnSearch_Click(object sender, System.EventArgs e)
		{
			Search();
		}

		private void Search()
		{
			// NewProduct runs only when ProdLocator finds the typed or scanned code in
			// AppObject.mProductData.
			if ( ProdLocator.LocateProduct(m_txtProduct.Text, AppObject.mProductData) )
			{
				NewProduct();
			}
		}


		private bool isReceivedQtyInvalid()
		{
			if( m_txtReceivedQty.Text.Length<=0)
			{
				m_ErrorMsgLbl.Text = "No Received Quantity Specified";
				return true;
			}
			else if(m_txtReceivedQty.Text.Length > 5)
			{
				// we have one of those funny Barcodes cause the received box is too long
				m_ErrorMsgLbl.Text = "Barcode scanned into Received Quantity";
				// A long entry such as a 13-digit scan is moved to the product box and focused so
				// the user can search it there.
				m_txtProduct.Text = m_txtReceivedQty.Text; // copy to the product box
				m_txtProduct.Focus();
				m_txtProduct.SelectAll();
				return true;
			}
			return (GetReceivedQty() == null);
		}

		private bool TryAppend()
		{
			if( isReceivedQtyInvalid() ) 
			{
				return true; // true to indicate do not get the extra message
			}
			bool ok = QtyReceived( m_txtReceivedQty.Text ); // attempt append
			if (ok)
			{
				m_ErrorMsgLbl.Text = "Received " + textBox3.Text + " items of " + textBox2.Text;
				// reset
				ProdLocator.ClearControls();
			}
			// Reset on success and failure alike, so the next product defaults to one.
			m_txtReceivedQty.Text = "1";
			return ok;
		}
		private void m_txtProduct_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Keys.Tab and Keys.Enter cast to 9 and 13, matching the tab and carriage-return
			// characters; an empty product box ignores both.
			int i = (int) e.KeyChar;
			if(m_txtProduct.Text.Length>0)
			{
				switch(i)
				{
					case (int) System.Windows.Forms.Keys.Tab:
					case (int) System.Windows.Forms.Keys.Enter:
						Search();
						break;
				}
			}
		}

		private void  m_txtReceivedQty_TextChanged(object sender, System.EventArgs e)
		{
			m_btnReceive.Enabled = (GetReceivedQty() != null);	
		}

		private void m_txtReceivedQty_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char c = e.KeyChar;

			// Checked before the key is applied, so this fires only once the text is already six
			// or more characters long; Enter still goes through.
			if(m_txtReceivedQty.Text.Length>5 && c != '\r')
			{
				MessageBox.Show("You have reached the maximum length");
				m_txtReceivedQty.SelectAll();
				m_txtReceivedQty.Focus();
				return;
			}
				
			switch(c)
			{
				case '\r': // Recognised for a carriage return
					// Enter in the quantity box submits the same way as the Receive button.
					TryAppend();
					break;
				default:
					break;
			}
		}

		private String GetReceivedQty()
		{
			bool isNumeric;
			try
			{
				// Parsed only as a test; the text itself, not the number, is what gets sent.
				Convert.ToDouble(m_txtReceivedQty.Text);
				isNumeric=true;
			}
			catch 
			{
				isNumeric=false;
			}
			return isNumeric? m_txtReceivedQty.Text : null;
		}

		private void m_btnOrderSearch_Click(object sender, System.EventArgs e)
		{
			LookupOrders();
		}

		private void buttonTabCreateOrder_Click(object sender, System.EventArgs e)
		{
			// The next application is set before StartSplash is given this form and the form
			// closes.
			AppObject.mApplication=tAppSelection.eCreateOrder; // switch to create order 
			AppObject.StartSplash( this );
			Close();
		}


		private void buttonStockControl_Click(object sender, System.EventArgs e)
		{
			AppObject.mApplication=tAppSelection.eQuickFix; // switch to stock control
			AppObject.StartSplash( this );
			Close();
		}

		private void buttonTabEditOrder_Click(object sender, System.EventArgs e)
		{
			AppObject.mApplication=tAppSelection.eEditOrder; // switch to edit order
			AppObject.StartSplash( this );
			Close();
		}

		public void LookupOrders()
		{
			// we now need to select the order
			SearchList sr = new SearchList(10, 7, m_txtOrder.Text, true);
			// Modal, so the order text and m_orders below are read only after the user closes the
			// list.
			sr.ShowDialog();
			m_txtOrder.Text = sr.mStrProductNo;

			// Product entry is enabled on the first order the server confirms; if none confirm,
			// the section keeps its previous state.
			foreach( String s in sr.m_orders )
			{
				string order, desc;
				if ( AppObject.mCommand.GetOrderFromOrderNo( s, out order, out desc ) )
				{
					EnableProduct(true);
					break;
				}
			}
			sr.Dispose();
			ProdLocator.source = new PDAClient.products.ProductsInOrderSource(m_txtOrder.Text);
		}

		private void m_txtOrder_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char c = e.KeyChar;

			switch(c)
			{
				case '\r': // Recognised for a carriage return
					string order, desc;
					// Entry is turned off when the order is not found, but the product source is
					// still rebuilt from the typed text.
					if ( AppObject.mCommand.GetOrderFromOrderNo( m_txtOrder.Text, out order, out desc ) )
					{
						EnableProduct(true);
					}
					else
						EnableProduct(false);
					ProdLocator.source = new PDAClient.products.ProductsInOrderSource(m_txtOrder.Text);
					break;
			}



		}

		/// <summary>
		/// Shows or hides the whole product section; m_txtReceivedQty keeps the enabled and
		/// read-only state the designer gave it.
		/// </summary>
		private void EnableProduct(bool enable)
		{
			m_txtProduct.Enabled = enable;
			m_btnSearch.Enabled = enable && AppObject.mSearchPreference != "PDE";
			label1.Visible = enable;
			m_txtProduct.Visible = enable;
			textBox2.Visible = enable;
			m_btnSearch.Visible = enable;
			label2.Visible = enable;
			textBox3.Visible = enable;
			m_lblReceivedQty.Visible = enable;
			m_txtReceivedQty.Visible = enable;
			IsAutoAppend.Visible = enable;
			m_btnReceive.Visible = enable;
		}

		private void Static_OnGotFocus(object sender, System.EventArgs e)
		{
			// textBox2 and textBox3 are display-only, so focusing them sends the user back to the
			// product box with its text selected for the next scan.
			this.m_txtProduct.SelectAll();
			this.m_txtProduct.Focus();
		}

		private void IsAutoAppend_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Toggling Auto returns focus to the product box so scanning can continue.
			this.m_txtProduct.SelectAll();
			this.m_txtProduct.Focus();
		}

	}//end class
}// end namespace
