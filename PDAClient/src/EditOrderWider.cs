/*
 * Form for adding products to an existing order and correcting a product's stock on hand on a
 * Windows CE device. LookupOrder first resolves an order number, fills in the supplier and unlocks
 * product entry. Search then finds the product through ProdLocator, fetches the supplier's minimum
 * and multiple, and checks whether the product is already on the order. Add checks the quantity
 * against those values and sends it through AppObject.mCommand, while DoUpdate sends the actual
 * stock on hand and the stocked flag. These steps pass state through m_supplierNumber, m_minOrder,
 * m_packSize and m_InOrder, so the lookup must come before the search and the search before Add.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ClientObjects;

namespace PDAClient
{
	public class EditOrderWider : System.Windows.Forms.Form
	{
		#region Fields
		private MainMenu mainMenu1;
		protected System.Windows.Forms.TextBox m_txtSOH;
		protected System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button m_btnAdd;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox m_txtOrder;
		private System.Windows.Forms.TextBox m_txtSupplier;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		private System.Windows.Forms.TextBox m_txtOrderQty;
		private System.Windows.Forms.Label m_lblOrderQty;
		private System.Windows.Forms.Label m_ErrorMsgLbl;
		protected System.Windows.Forms.TextBox textBox1;
		protected System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button m_btnUpdate;
		private System.Windows.Forms.CheckBox stockedCheckBox;
		protected System.Windows.Forms.Label labelName;
		private PDAClient.ImageButton m_btnSearch;
		protected System.Windows.Forms.TextBox m_txtProduct;
		protected System.Windows.Forms.Label labelProduct;
		protected System.Windows.Forms.TextBox m_txtName;
		private System.Windows.Forms.Button buttonOrdering;
		private System.Windows.Forms.Button buttonStockControl;
		private System.Windows.Forms.Button buttonTabReceiptOrder;
		private System.Windows.Forms.Button buttonTabEditOrder;
		private System.Windows.Forms.Button buttonTabCreateOrder;
		private PDAClient.ImageButton m_btnOrderSearch;
		/// <summary>
		/// Supplier number filled in by LookupOrder and passed by Search when fetching the minimum
		/// order quantity.
		/// </summary>
		public string m_supplierNumber;
		/// <summary>
		/// Minimum order and multiple for the current product; Search resets both to "1" and then
		/// overwrites them from the supplier lookup, and Add checks the quantity against them.
		/// </summary>
		public string m_minOrder;
		public string m_packSize;
		/// <summary>
		/// True when the last Search found the product already on the order; Add uses it only to
		/// choose between update and addition wording.
		/// </summary>
		private bool m_InOrder=false;
		protected ProductLocator ProdLocator=new ProductLocator();
		#endregion

		#region Construction/Destruction //====================================
		public EditOrderWider(System.Windows.Forms.MainMenu pMenu)
		{
			// Required for Windows Form Designer support
			mainMenu1 = pMenu;
			InitializeComponent();
			this.Menu = mainMenu1;
			m_txtSupplier.Text="";
			m_InOrder=false;
			m_txtOrder.Text="";
			m_txtOrder.SelectAll();
			m_txtOrder.Focus();

			// ProdLocator is given the controls that show product details, plus the controls to
			// disable and to blank, before ValidateProduct runs against the shared product data.
			ProdLocator.controlBarcode=m_txtProduct;
			ProdLocator.controlDescription=m_txtName;
			ProdLocator.controlSOH=m_txtSOH;
			ProdLocator.controlStocked=stockedCheckBox;

			ProdLocator.DisableControls.Add(m_txtOrderQty);
			ProdLocator.DisableControls.Add(m_lblOrderQty);
			ProdLocator.DisableControls.Add(m_btnAdd);
			ProdLocator.DisableControls.Add(m_btnUpdate);
			ProdLocator.DisableControls.Add(stockedCheckBox);
			ProdLocator.DisableControls.Add(textBox1);

			ProdLocator.BlankControls.Add(m_txtOrderQty);
			ProdLocator.BlankControls.Add(textBox1);
			ProdLocator.ValidateProduct(AppObject.mProductData);
            // Set after ValidateProduct, so product entry and both action buttons start disabled
            // whatever state it left them in; only a successful LookupOrder re-enables product
            // entry.
            m_txtProduct.Enabled = false;
			m_btnSearch.Enabled=false;
			m_btnAdd.Enabled=false;
			m_btnUpdate.Enabled=false;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
		#endregion
		#region WindowsOnly //=================================================
		#region Designer Generated Code //===============
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditOrderWider));
            this.m_txtOrderQty = new System.Windows.Forms.TextBox();
            this.m_lblOrderQty = new System.Windows.Forms.Label();
            this.m_btnAdd = new System.Windows.Forms.Button();
            this.m_txtSOH = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.m_txtOrder = new System.Windows.Forms.TextBox();
            this.m_txtSupplier = new System.Windows.Forms.TextBox();
            this.m_ErrorMsgLbl = new System.Windows.Forms.Label();
            this.stockedCheckBox = new System.Windows.Forms.CheckBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_btnUpdate = new System.Windows.Forms.Button();
            this.labelName = new System.Windows.Forms.Label();
            this.m_btnSearch = new PDAClient.ImageButton();
            this.m_txtProduct = new System.Windows.Forms.TextBox();
            this.labelProduct = new System.Windows.Forms.Label();
            this.m_txtName = new System.Windows.Forms.TextBox();
            this.buttonOrdering = new System.Windows.Forms.Button();
            this.buttonStockControl = new System.Windows.Forms.Button();
            this.buttonTabReceiptOrder = new System.Windows.Forms.Button();
            this.buttonTabEditOrder = new System.Windows.Forms.Button();
            this.buttonTabCreateOrder = new System.Windows.Forms.Button();
            this.m_btnOrderSearch = new PDAClient.ImageButton();
            this.SuspendLayout();
            // 
            // m_txtOrderQty
            // 
            this.m_txtOrderQty.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_txtOrderQty.Enabled = false;
            this.m_txtOrderQty.Location = new System.Drawing.Point(243, 165);
            this.m_txtOrderQty.MaxLength = 8;
            this.m_txtOrderQty.Name = "m_txtOrderQty";
            this.m_txtOrderQty.Size = new System.Drawing.Size(62, 21);
            this.m_txtOrderQty.TabIndex = 6;
            this.m_txtOrderQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtOrderQty_KeyPress);
            this.m_txtOrderQty.TextChanged += new System.EventHandler(this.m_txtOrderQty_TextChanged);
            // 
            // m_lblOrderQty
            // 
            this.m_lblOrderQty.Enabled = false;
            this.m_lblOrderQty.Location = new System.Drawing.Point(157, 142);
            this.m_lblOrderQty.Name = "m_lblOrderQty";
            this.m_lblOrderQty.Size = new System.Drawing.Size(147, 21);
            this.m_lblOrderQty.Text = "Ordered Qty (Min,Mult)";
            this.m_lblOrderQty.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_btnAdd
            // 
            this.m_btnAdd.Enabled = false;
            this.m_btnAdd.Location = new System.Drawing.Point(221, 192);
            this.m_btnAdd.Name = "m_btnAdd";
            this.m_btnAdd.Size = new System.Drawing.Size(84, 29);
            this.m_btnAdd.TabIndex = 8;
            this.m_btnAdd.Text = "Add";
            this.m_btnAdd.Click += new System.EventHandler(this.m_btnAdd_Click);
            // 
            // m_txtSOH
            // 
            this.m_txtSOH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_txtSOH.Location = new System.Drawing.Point(70, 138);
            this.m_txtSOH.Name = "m_txtSOH";
            this.m_txtSOH.ReadOnly = true;
            this.m_txtSOH.Size = new System.Drawing.Size(48, 21);
            this.m_txtSOH.TabIndex = 14;
            this.m_txtSOH.TabStop = false;
            this.m_txtSOH.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 143);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 20);
            this.label2.Text = "SOH";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 59);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 20);
            this.label5.Text = "Order Number";
            // 
            // m_txtOrder
            // 
            this.m_txtOrder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_txtOrder.Location = new System.Drawing.Point(106, 58);
            this.m_txtOrder.Name = "m_txtOrder";
            this.m_txtOrder.Size = new System.Drawing.Size(60, 21);
            this.m_txtOrder.TabIndex = 0;
            this.m_txtOrder.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtOrder_KeyPress);
            // 
            // m_txtSupplier
            // 
            this.m_txtSupplier.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_txtSupplier.Location = new System.Drawing.Point(206, 58);
            this.m_txtSupplier.Name = "m_txtSupplier";
            this.m_txtSupplier.ReadOnly = true;
            this.m_txtSupplier.Size = new System.Drawing.Size(99, 21);
            this.m_txtSupplier.TabIndex = 12;
            this.m_txtSupplier.TabStop = false;
            this.m_txtSupplier.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
            // 
            // m_ErrorMsgLbl
            // 
            this.m_ErrorMsgLbl.BackColor = System.Drawing.Color.Transparent;
            this.m_ErrorMsgLbl.Location = new System.Drawing.Point(16, 224);
            this.m_ErrorMsgLbl.Name = "m_ErrorMsgLbl";
            this.m_ErrorMsgLbl.Size = new System.Drawing.Size(288, 16);
            // 
            // stockedCheckBox
            // 
            this.stockedCheckBox.Checked = true;
            this.stockedCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.stockedCheckBox.Location = new System.Drawing.Point(134, 168);
            this.stockedCheckBox.Name = "stockedCheckBox";
            this.stockedCheckBox.Size = new System.Drawing.Size(80, 20);
            this.stockedCheckBox.TabIndex = 5;
            this.stockedCheckBox.Text = "Stocked";
            this.stockedCheckBox.CheckStateChanged += new System.EventHandler(this.Static_OnGotFocus);
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBox1.Location = new System.Drawing.Point(70, 165);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(48, 21);
            this.textBox1.TabIndex = 4;
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(-1, 170);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 20);
            this.label3.Text = "Actual SOH";
            // 
            // m_btnUpdate
            // 
            this.m_btnUpdate.Enabled = false;
            this.m_btnUpdate.Location = new System.Drawing.Point(70, 192);
            this.m_btnUpdate.Name = "m_btnUpdate";
            this.m_btnUpdate.Size = new System.Drawing.Size(84, 29);
            this.m_btnUpdate.TabIndex = 7;
            this.m_btnUpdate.Text = "Update";
            this.m_btnUpdate.Click += new System.EventHandler(this.m_btnUpdate_Click);
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(15, 116);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(49, 20);
            this.labelName.Text = "Name";
            // 
            // m_btnSearch
            // 
            this.m_btnSearch.Enabled = false;
            this.m_btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("m_btnSearch.Image")));
            this.m_btnSearch.Location = new System.Drawing.Point(280, 84);
            this.m_btnSearch.Name = "m_btnSearch";
            this.m_btnSearch.Size = new System.Drawing.Size(24, 24);
            this.m_btnSearch.TabIndex = 3;
            this.m_btnSearch.Click += new System.EventHandler(this.m_btnSearch_Click);
            // 
            // m_txtProduct
            // 
            this.m_txtProduct.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_txtProduct.Enabled = false;
            this.m_txtProduct.Location = new System.Drawing.Point(70, 84);
            this.m_txtProduct.Name = "m_txtProduct";
            this.m_txtProduct.Size = new System.Drawing.Size(204, 21);
            this.m_txtProduct.TabIndex = 2;
            this.m_txtProduct.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtProduct_KeyPress);
            // 
            // labelProduct
            // 
            this.labelProduct.Location = new System.Drawing.Point(15, 89);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Size = new System.Drawing.Size(61, 20);
            this.labelProduct.Text = "Product";
            // 
            // m_txtName
            // 
            this.m_txtName.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.m_txtName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_txtName.Location = new System.Drawing.Point(70, 111);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.ReadOnly = true;
            this.m_txtName.Size = new System.Drawing.Size(234, 21);
            this.m_txtName.TabIndex = 13;
            this.m_txtName.TabStop = false;
            this.m_txtName.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
            // 
            // buttonOrdering
            // 
            this.buttonOrdering.BackColor = System.Drawing.Color.White;
            this.buttonOrdering.Enabled = false;
            this.buttonOrdering.Location = new System.Drawing.Point(161, 0);
            this.buttonOrdering.Name = "buttonOrdering";
            this.buttonOrdering.Size = new System.Drawing.Size(161, 27);
            this.buttonOrdering.TabIndex = 15;
            this.buttonOrdering.TabStop = false;
            this.buttonOrdering.Text = "Ordering";
            // 
            // buttonStockControl
            // 
            this.buttonStockControl.Location = new System.Drawing.Point(0, 0);
            this.buttonStockControl.Name = "buttonStockControl";
            this.buttonStockControl.Size = new System.Drawing.Size(161, 27);
            this.buttonStockControl.TabIndex = 9;
            this.buttonStockControl.Text = "Stock Control";
            this.buttonStockControl.Click += new System.EventHandler(this.buttonStockControl_Click);
            // 
            // buttonTabReceiptOrder
            // 
            this.buttonTabReceiptOrder.Location = new System.Drawing.Point(214, 27);
            this.buttonTabReceiptOrder.Name = "buttonTabReceiptOrder";
            this.buttonTabReceiptOrder.Size = new System.Drawing.Size(108, 20);
            this.buttonTabReceiptOrder.TabIndex = 11;
            this.buttonTabReceiptOrder.Text = "Receipt Order";
            this.buttonTabReceiptOrder.Click += new System.EventHandler(this.buttonTabReceiptOrder_Click);
            // 
            // buttonTabEditOrder
            // 
            this.buttonTabEditOrder.BackColor = System.Drawing.Color.White;
            this.buttonTabEditOrder.Enabled = false;
            this.buttonTabEditOrder.Location = new System.Drawing.Point(107, 27);
            this.buttonTabEditOrder.Name = "buttonTabEditOrder";
            this.buttonTabEditOrder.Size = new System.Drawing.Size(107, 20);
            this.buttonTabEditOrder.TabIndex = 16;
            this.buttonTabEditOrder.TabStop = false;
            this.buttonTabEditOrder.Text = "Edit Order";
            this.buttonTabEditOrder.Click += new System.EventHandler(this.buttonTabCreateOrder_Click);
            // 
            // buttonTabCreateOrder
            // 
            this.buttonTabCreateOrder.Location = new System.Drawing.Point(0, 27);
            this.buttonTabCreateOrder.Name = "buttonTabCreateOrder";
            this.buttonTabCreateOrder.Size = new System.Drawing.Size(107, 20);
            this.buttonTabCreateOrder.TabIndex = 10;
            this.buttonTabCreateOrder.Text = "Create Order";
            this.buttonTabCreateOrder.Click += new System.EventHandler(this.buttonTabCreateOrder_Click_1);
            // 
            // m_btnOrderSearch
            // 
            this.m_btnOrderSearch.Image = ((System.Drawing.Image)(resources.GetObject("m_btnOrderSearch.Image")));
            this.m_btnOrderSearch.Location = new System.Drawing.Point(172, 55);
            this.m_btnOrderSearch.Name = "m_btnOrderSearch";
            this.m_btnOrderSearch.Size = new System.Drawing.Size(24, 24);
            this.m_btnOrderSearch.TabIndex = 1;
            this.m_btnOrderSearch.Click += new System.EventHandler(this.m_btnOrderSearch_Click);
            // 
            // EditOrderWider
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(320, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_txtOrderQty);
            this.Controls.Add(this.m_btnOrderSearch);
            this.Controls.Add(this.buttonTabCreateOrder);
            this.Controls.Add(this.buttonTabEditOrder);
            this.Controls.Add(this.buttonTabReceiptOrder);
            this.Controls.Add(this.buttonStockControl);
            this.Controls.Add(this.buttonOrdering);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.m_btnSearch);
            this.Controls.Add(this.m_txtProduct);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.m_txtName);
            this.Controls.Add(this.stockedCheckBox);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_btnUpdate);
            this.Controls.Add(this.m_ErrorMsgLbl);
            this.Controls.Add(this.m_txtSupplier);
            this.Controls.Add(this.m_txtOrder);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.m_txtSOH);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_lblOrderQty);
            this.Controls.Add(this.m_btnAdd);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditOrderWider";
            this.Text = "Add Product";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.AddProduct_Load);
            this.ResumeLayout(false);

		}
		#endregion
		private void AddProduct_Load(object sender, System.EventArgs e)
		{
			AppObject.StopSplash();

			Utilities.OffSet(this);
			// With the "PDE" search preference, the product search button stays disabled from load
			// onward, an order lookup included.
			if(AppObject.mSearchPreference=="PDE")
			{
				m_btnSearch.Enabled = false;
			}

			m_txtOrder.SelectAll();
			m_txtOrder.Focus();

		}

		/// <summary>
		/// Runs only when the quantity box parses as an integer. If ValidateOrderQty rejects it
		/// against m_minOrder and m_packSize, focus returns to the box and nothing is sent.
		/// Otherwise AddProductToOrder receives the order, barcode and quantity text, m_InOrder
		/// picks the message wording, and ProdLocator clears its controls whether or not the call
		/// succeeded.
		/// </summary>
		private void Add()
		{
			Cursor.Current=Cursors.WaitCursor;
			if ( IsOrderQtyEntered() )
			{
				if(AppObject.mProductData.ValidateOrderQty(Convert.ToInt32(GetOrderQty()),m_minOrder,m_packSize)==false)
				{
					m_txtOrderQty.Focus();
				}
				else
				{
				if ( AppObject.mCommand.AddProductToOrder( m_txtOrder.Text,
															m_txtProduct.Text,
															m_txtOrderQty.Text) )
				{
					if (this.m_InOrder==true)
					{
						this.m_ErrorMsgLbl.Text="Updated to "+this.m_txtOrderQty.Text+" order for "+m_txtName.Text;
					}
					else
					{
						this.m_ErrorMsgLbl.Text="Added "+this.m_txtOrderQty.Text+" X "+m_txtName.Text;
					}
				}
				else
				{
					this.m_ErrorMsgLbl.Text="Did not add "+m_txtName.Text;
				}
				ProdLocator.ClearControls();
				}
			}
			Cursor.Current=Cursors.Default;
		}
		#region Events
		private void m_btnUpdate_Click(object sender, System.EventArgs e)
		{
			DoUpdate();
		}
		private void m_btnAdd_Click(object sender, System.EventArgs e)
		{
			Add();
		}

		private void m_btnSearch_Click(object sender, System.EventArgs e)
		{
			Search();
		}

		/// <summary>
		/// UpdateSOH is called even when the actual SOH box is not numeric; ActualSoh then sends
		/// "_" and only the restocking flag message is shown. Example: "12" with Stocked ticked
		/// shows "Updated SOH to 12" and "Set Restocking Flag" and copies 12 into the SOH box. In
		/// every case the actual SOH box is emptied and focus moves to the quantity box.
		/// </summary>
		private void DoUpdate()
		{
			Cursor.Current=Cursors.WaitCursor;
			if ( AppObject.mCommand.UpdateSOH(m_txtOrder.Text,
												m_txtProduct.Text,
												ActualSoh(), stockedCheckBox.Checked) )
			{
				if ( IsActualSohEntered() )
				{
					m_ErrorMsgLbl.Text = "Updated SOH to " + 
											textBox1.Text + "\n" +
											((stockedCheckBox.Checked) ? "Set" : "Cleared") +
											" Restocking Flag";
					m_txtSOH.Text = textBox1.Text;				
				}
				else
				{
					this.m_ErrorMsgLbl.Text = ((stockedCheckBox.Checked) 
												? "Set" : "Cleared") +
												" Restocking Flag";
				}
			}
			else
			{
				m_ErrorMsgLbl.Text = "Did not update SOH" + m_txtName.Text;
			}

			textBox1.Text = string.Empty;
			m_txtOrderQty.Focus();
			Cursor.Current=Cursors.Default;
		}

		/// <summary>
		/// Resets the minimum and multiple to "1" and disables Add and Update, so a failed locate
		/// leaves nothing to submit. The buttons come back only when the supplier lookup returns a
		/// non-empty minimum; a minimum of 6 and a multiple of 12 make the label read "Ordered Qty
		/// (6,12)". If the supplier lookup fails, the on-order check is skipped.
		/// </summary>
		private void Search()
		{

			this.m_minOrder="1";
			this.m_packSize="1";
			this.m_lblOrderQty.Text="Ordered Qty (Min,Mult)";
			m_btnUpdate.Enabled=false;
			m_btnAdd.Enabled=false;

			if ( ProdLocator.LocateProduct(m_txtProduct.Text,AppObject.mProductData) )
			{

				if (AppObject.mCommand.GetMinOrderQtyForSupplierProduct(
					this.m_supplierNumber,
					AppObject.mProductData.mBarcode,
					out m_minOrder,
					out m_packSize)==true)
				{
					if (m_minOrder!=null)
					{if (m_minOrder.Length>0)
					{
						this.m_lblOrderQty.Text="Ordered Qty ("+
							m_minOrder+
							","+
							m_packSize+
							")";
						this.m_btnUpdate.Enabled=true;
						this.m_btnAdd.Enabled=true;
					}}
				}
				else
				{
					m_ErrorMsgLbl.Text = "Product not located";
					return;
				}

				if (QtyOrdered()==true)
				{
					this.m_ErrorMsgLbl.Text="Product already on order";
				}
				else
				{
					this.m_ErrorMsgLbl.Text=string.Empty;
				}
				NewProduct(); 
			}
		}

		/// <summary>
		/// Calls UpdateQtyRecieved with a quantity of "0" and treats its result as whether the
		/// product is already on the order. When it is, the returned quantity goes into the order
		/// quantity box for editing, and the result is kept in m_InOrder for Add.
		/// </summary>
		private Boolean QtyOrdered()
		{
			Cursor.Current=Cursors.WaitCursor;
			string strPreorder;
			string val;

			this.m_InOrder= AppObject.mCommand.UpdateQtyRecieved(m_txtOrder.Text,
				m_txtProduct.Text,
				"0",
				out strPreorder,
				out val);
			if (this.m_InOrder==true)
			{
				this.m_txtOrderQty.Text=val;
			}
			Cursor.Current=Cursors.Default;
			return this.m_InOrder;
		}

		private void NewProduct()
		{

			m_txtOrderQty.Focus();
			m_txtOrderQty.SelectAll();
		}

		/// <summary>
		/// Enter (13) or Tab (9) in a non-empty product box starts Search.
		/// </summary>
		private void m_txtProduct_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			int key = (int)e.KeyChar;
			if ( m_txtProduct.Text.Length > 0 )
			{
				switch( key )
				{
					// Tab
					case 9:
					// Carriage return
					case 13:
						Search();
						break;
				}
			}
		}

		/// <summary>
		/// Once the box holds six or more characters, any key other than Enter or Tab shows a
		/// message and reselects the text, returning before the update. Enter or Tab runs DoUpdate
		/// even when the box is empty.
		/// </summary>
		private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char key = e.KeyChar;

			if ( textBox1.Text.Length > 5 && key != 13 && key != 9 )
			{
				MessageBox.Show("You have reached the maximum length");
				textBox1.SelectAll();
				textBox1.Focus();
				return;
			}

			if ( key ==  13 || key == 9 )
			{
				DoUpdate();
			}
		}

		/// <summary>
		/// Enter or Tab runs Add only when the quantity box is non-empty.
		/// </summary>
		void m_txtOrderQty_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			int key = (int)e.KeyChar;

			if ( m_txtOrderQty.Text.Length > 8)
			{
				MessageBox.Show("You have reached the maximum length");
				m_txtOrderQty.SelectAll();
				m_txtOrderQty.Focus();
				return;
			}

			if ( m_txtOrderQty.Text.Length > 0 )
			{
				if ( key == 13  || key == 9 )
				{
					Add();
				}
			}
		}

		private void m_txtOrderQty_TextChanged(object sender, System.EventArgs e)
		{
			// Empty text short-circuits, so the parse and its error message are skipped; otherwise
			// Add is enabled only for integer text.
			this.m_btnAdd.Enabled = this.m_txtOrderQty.Text.Length > 0 && this.IsOrderQtyEntered();
		}

		private Boolean IsOrderQtyEntered()
		{
			return (this.GetOrderQty() != null);
		}

		/// <summary>
		/// Returns the raw text when Convert.ToInt32 accepts it and null otherwise, including
		/// values beyond the Int32 range. A failed parse also writes an error into the message
		/// label, so the TextChanged handler shows it on every non-numeric edit.
		/// </summary>
		private String GetOrderQty()
		{
			Boolean bOK;
			try
			{
				Convert.ToInt32(m_txtOrderQty.Text);
				bOK = true;
			}
			catch
			{
				m_ErrorMsgLbl.Text = "Order quantity not specified";
				bOK = false;
			}

			if ( bOK )
			{
				return m_txtOrderQty.Text;
			}
			else
			{
				return null;
			}
		}

		private Boolean IsActualSohEntered()
		{
			return ( this.ActualSohEntered() != null );
		}

		/// <summary>
		/// Returns the entered text, or "_" when it does not parse, so UpdateSOH always receives a
		/// value.
		/// </summary>
		private String ActualSoh()
		{
			String strSoh = this.ActualSohEntered();
			if ( strSoh == null )
			{
				return "_";
			}
			else
			{
				return strSoh;
			}
		}

		private String ActualSohEntered()
		{
			Boolean bOK;
			try
			{
				Convert.ToDouble(textBox1.Text);
				bOK = true;
			}
			catch
			{
				m_ErrorMsgLbl.Text = "Actual Soh quantity not specified";
				bOK = false;
			}

			if ( bOK )
			{
				return textBox1.Text;
			}
			else
			{
				return null;
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// Records the chosen screen in AppObject.mApplication, starts the splash and closes this
		/// form; the other screen buttons follow the same pattern.
		/// </summary>
		private void buttonTabReceiptOrder_Click(object sender, System.EventArgs e)
		{
			AppObject.mApplication=tAppSelection.eReceiptOrder;
			AppObject.StartSplash(this);
			this.Close();
		}

		private void buttonOrdering_Click(object sender, System.EventArgs e)
		{
		
		}

		private void buttonStockControl_Click(object sender, System.EventArgs e)
		{
			AppObject.mApplication=tAppSelection.eQuickFix;
			AppObject.StartSplash(this);
			this.Close();
		}

		/// <summary>
		/// Also wired to the Edit Order button, which the designer leaves disabled.
		/// </summary>
		private void buttonTabCreateOrder_Click(object sender, System.EventArgs e)
		{
			AppObject.mApplication=tAppSelection.eCreateOrder;
			AppObject.StartSplash(this);
			this.Close();
		}

		/// <summary>
		/// Enter or Tab in a non-empty order box opens the order lookup.
		/// </summary>
		private void m_txtOrder_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char key = e.KeyChar;

			if ( m_txtOrder.Text.Length > 0 )
			{
				if ( key == 13  || key == 9 )
				{
					LookupOrder();					
				}
			}
		}

		private void m_btnOrderSearch_Click(object sender, System.EventArgs e)
		{
			LookupOrder();
		}
		/// <summary>
		/// Opens a modal partial-order search seeded with the typed text. A selection replaces the
		/// box with its trimmed value; a cancelled dialog leaves the typed text to be looked up.
		/// Product entry is disabled first and re-enabled only when GetOrderFromOrderNo succeeds
		/// with a non-empty supplier name, and that call also sets m_supplierNumber for later
		/// searches.
		/// </summary>
		public void LookupOrder()
		{
			string lastOrder=m_txtOrder.Text;
			SearchList sl= new SearchList(SearchType.SEARCH_ORDER_PARTIAL,7,m_txtOrder.Text,false);
			sl.ShowDialog();
			if (sl.mStrProductNo!=null )
			{
				m_txtOrder.Text=sl.mStrProductNo.Trim();
				lastOrder=sl.mStrProductNo;
			}
			sl.Dispose();
			m_txtProduct.Enabled = false;
			m_btnSearch.Enabled = false;

			string supplierName;
			if (AppObject.mCommand.GetOrderFromOrderNo( lastOrder,
				out m_supplierNumber, out supplierName))

			{
				m_txtSupplier.Text = supplierName;

				if ( m_txtSupplier.Text != "" )
				{

					m_txtProduct.Enabled = true;
					m_btnSearch.Enabled = AppObject.mSearchPreference != "PDE";
				}
			}
			else
			{
				m_txtSupplier.Text = "";
			}
		}

		private void buttonTabCreateOrder_Click_1(object sender, System.EventArgs e)
		{
			AppObject.mApplication=tAppSelection.eCreateOrder;
			AppObject.StartSplash(this);
			this.Close();
		}

		/// <summary>
		/// Handler for the read-only fields' focus and the Stocked box's state change, sending
		/// focus back to the product box.
		/// </summary>
		private void Static_OnGotFocus(object sender, System.EventArgs e)
		{
			m_txtProduct.SelectAll();
			m_txtProduct.Focus();
		}
	}
}
