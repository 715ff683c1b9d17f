/*
 * A data-entry form that lets the user change an existing order and stock on hand for one product
 * at a time. Entering or picking an order number calls LookupOrder, which finds the supplier,
 * stores its number in m_supplierNumber and enables product entry. Search then uses the
 * ProductLocator to fill the name, SOH and stocked controls, and asks AppObject.mCommand for the
 * supplier's minimum order and pack multiple. Add sends the order quantity after checking it
 * against those values, and DoUpdate sends the actual SOH and the restocking flag. The tab buttons
 * set AppObject.mApplication, start the splash and close this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ClientObjects;
using PDALib;

namespace PDAClient
{
	public class EditOrder : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.TextBox m_txtSOH;
		protected System.Windows.Forms.Label label2;
		private System.Windows.Forms.MainMenu mainMenu1;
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
		private ImageButton m_btnSearch;
		protected System.Windows.Forms.TextBox m_txtProduct;
		protected System.Windows.Forms.Label labelProduct;
		protected System.Windows.Forms.TextBox m_txtName;
		private System.Windows.Forms.Button buttonOrdering;
		private System.Windows.Forms.Button buttonStockControl;
		private System.Windows.Forms.Button buttonTabReceiptOrder;
		private System.Windows.Forms.Button buttonTabEditOrder;
		private System.Windows.Forms.Button buttonTabCreateOrder;
		private ImageButton m_btnOrderSearch;

		/// <summary>
		/// Filled by LookupOrder from GetOrderFromOrderNo and passed to Search's minimum-order
		/// query, so an order must be looked up before products are searched.
		/// </summary>
		public string m_supplierNumber;
		/// <summary>
		/// Kept as strings: Search resets both to "1", then overwrites them from
		/// GetMinOrderQtyForSupplierProduct, and Add passes them to ValidateOrderQty.
		/// </summary>
		public string m_minOrder;
		public string m_packSize;
		/// <summary>
		/// Set by QtyOrdered; when true, Add reports the send as an update rather than an addition.
		/// </summary>
		private bool m_InOrder;

		protected ProductLocator ProdLocator = new ProductLocator();

		/// <summary>
		/// The menu is stored before InitializeComponent, which does not create mainMenu1, and is
		/// then applied as this form's menu.
		/// </summary>
		public EditOrder(MainMenu pMenu)
		{
			this.mainMenu1 = pMenu;

			InitializeComponent();

			this.Menu = this.mainMenu1;

			m_txtSupplier.Text = "";
			m_InOrder = false;
			m_txtOrder.Text = "";
			m_txtOrder.SelectAll();
			m_txtOrder.Focus();


			// Product locator

			this.ProdLocator.controlBarcode = this.m_txtProduct;
			this.ProdLocator.controlDescription = this.m_txtName;
			this.ProdLocator.controlSOH = this.m_txtSOH;
			this.ProdLocator.controlStocked = this.stockedCheckBox;
			// The quantity box, Add and Update buttons, stocked box and actual-SOH box go into the
			// locator's DisableControls list; the two entry boxes also go into BlankControls.
			this.ProdLocator.DisableControls.Add(this.m_txtOrderQty);
			this.ProdLocator.DisableControls.Add(this.m_lblOrderQty);
			this.ProdLocator.DisableControls.Add(this.m_btnAdd);
			this.ProdLocator.DisableControls.Add(this.m_btnUpdate);
			this.ProdLocator.DisableControls.Add(this.stockedCheckBox);
			this.ProdLocator.DisableControls.Add(this.textBox1);
			this.ProdLocator.BlankControls.Add(this.m_txtOrderQty);
			this.ProdLocator.BlankControls.Add(this.textBox1);

			this.ProdLocator.ValidateProduct(AppObject.mProductData);

			// Product entry stays locked until LookupOrder finds an order with a non-empty
			// supplier name.
			m_txtProduct.Enabled = false;
			m_btnSearch.Enabled = false;
			m_btnAdd.Enabled = false;
			m_btnUpdate.Enabled = false;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditOrder));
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
			this.m_btnSearch = new ImageButton();
			this.m_txtProduct = new System.Windows.Forms.TextBox();
			this.labelProduct = new System.Windows.Forms.Label();
			this.m_txtName = new System.Windows.Forms.TextBox();
			this.buttonOrdering = new System.Windows.Forms.Button();
			this.buttonStockControl = new System.Windows.Forms.Button();
			this.buttonTabReceiptOrder = new System.Windows.Forms.Button();
			this.buttonTabEditOrder = new System.Windows.Forms.Button();
			this.buttonTabCreateOrder = new System.Windows.Forms.Button();
			this.m_btnOrderSearch = new ImageButton();
			this.SuspendLayout();
			// 
			// m_txtOrderQty
			// 
			this.m_txtOrderQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtOrderQty.Enabled = false;
			this.m_txtOrderQty.Location = new System.Drawing.Point(169, 176);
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
			this.m_lblOrderQty.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.m_lblOrderQty.Location = new System.Drawing.Point(107, 162);
			this.m_lblOrderQty.Name = "m_lblOrderQty";
			this.m_lblOrderQty.Size = new System.Drawing.Size(124, 21);
			this.m_lblOrderQty.Text = "Ordered Qty (Min,Mult)";
			this.m_lblOrderQty.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_btnAdd
			// 
			this.m_btnAdd.Enabled = false;
			this.m_btnAdd.Location = new System.Drawing.Point(147, 219);
			this.m_btnAdd.Name = "m_btnAdd";
			this.m_btnAdd.Size = new System.Drawing.Size(84, 29);
			this.m_btnAdd.TabIndex = 8;
			this.m_btnAdd.Text = "Add";
			this.m_btnAdd.Click += new System.EventHandler(this.m_btnAdd_Click);
			// 
			// m_txtSOH
			// 
			this.m_txtSOH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtSOH.Location = new System.Drawing.Point(48, 138);
			this.m_txtSOH.Name = "m_txtSOH";
			this.m_txtSOH.ReadOnly = true;
			this.m_txtSOH.Size = new System.Drawing.Size(48, 21);
			this.m_txtSOH.TabIndex = 14;
			this.m_txtSOH.TabStop = false;
			this.m_txtSOH.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(3, 139);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 20);
			this.label2.Text = "SOH";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label5.Location = new System.Drawing.Point(3, 56);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(84, 20);
			this.label5.Text = "Order Number";
			// 
			// m_txtOrder
			// 
			this.m_txtOrder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtOrder.Location = new System.Drawing.Point(77, 55);
			this.m_txtOrder.Name = "m_txtOrder";
			this.m_txtOrder.Size = new System.Drawing.Size(46, 21);
			this.m_txtOrder.TabIndex = 0;
			this.m_txtOrder.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtOrder_KeyPress);
			// 
			// m_txtSupplier
			// 
			this.m_txtSupplier.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtSupplier.Location = new System.Drawing.Point(159, 55);
			this.m_txtSupplier.Name = "m_txtSupplier";
			this.m_txtSupplier.ReadOnly = true;
			this.m_txtSupplier.Size = new System.Drawing.Size(72, 21);
			this.m_txtSupplier.TabIndex = 12;
			this.m_txtSupplier.TabStop = false;
			this.m_txtSupplier.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
			// 
			// m_ErrorMsgLbl
			// 
			this.m_ErrorMsgLbl.BackColor = System.Drawing.Color.Transparent;
			this.m_ErrorMsgLbl.Location = new System.Drawing.Point(12, 200);
			this.m_ErrorMsgLbl.Name = "m_ErrorMsgLbl";
			this.m_ErrorMsgLbl.Size = new System.Drawing.Size(219, 16);
			// 
			// stockedCheckBox
			// 
			this.stockedCheckBox.Checked = true;
			this.stockedCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.stockedCheckBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.stockedCheckBox.Location = new System.Drawing.Point(151, 139);
			this.stockedCheckBox.Name = "stockedCheckBox";
			this.stockedCheckBox.Size = new System.Drawing.Size(80, 20);
			this.stockedCheckBox.TabIndex = 5;
			this.stockedCheckBox.Text = "Stocked";
			this.stockedCheckBox.CheckStateChanged += new System.EventHandler(this.Static_OnGotFocus);
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox1.Location = new System.Drawing.Point(48, 176);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(48, 21);
			this.textBox1.TabIndex = 4;
			this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(3, 162);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(77, 20);
			this.label3.Text = "Actual SOH";
			// 
			// m_btnUpdate
			// 
			this.m_btnUpdate.Enabled = false;
			this.m_btnUpdate.Location = new System.Drawing.Point(12, 219);
			this.m_btnUpdate.Name = "m_btnUpdate";
			this.m_btnUpdate.Size = new System.Drawing.Size(84, 29);
			this.m_btnUpdate.TabIndex = 7;
			this.m_btnUpdate.Text = "Update";
			this.m_btnUpdate.Click += new System.EventHandler(this.m_btnUpdate_Click);
			// 
			// labelName
			// 
			this.labelName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelName.Location = new System.Drawing.Point(3, 116);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(38, 20);
			this.labelName.Text = "Name";
			// 
			// m_btnSearch
			// 
			this.m_btnSearch.Enabled = false;
			this.m_btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("m_btnSearch.Image")));
			this.m_btnSearch.Location = new System.Drawing.Point(207, 81);
			this.m_btnSearch.Name = "m_btnSearch";
			this.m_btnSearch.Size = new System.Drawing.Size(24, 24);
			this.m_btnSearch.TabIndex = 3;
			this.m_btnSearch.Click += new System.EventHandler(this.m_btnSearch_Click);
			// 
			// m_txtProduct
			// 
			this.m_txtProduct.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtProduct.Enabled = false;
			this.m_txtProduct.Location = new System.Drawing.Point(48, 82);
			this.m_txtProduct.Name = "m_txtProduct";
			this.m_txtProduct.Size = new System.Drawing.Size(153, 21);
			this.m_txtProduct.TabIndex = 2;
			this.m_txtProduct.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtProduct_KeyPress);
			// 
			// labelProduct
			// 
			this.labelProduct.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelProduct.Location = new System.Drawing.Point(3, 89);
			this.labelProduct.Name = "labelProduct";
			this.labelProduct.Size = new System.Drawing.Size(48, 20);
			this.labelProduct.Text = "Product";
			// 
			// m_txtName
			// 
			this.m_txtName.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.m_txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtName.Location = new System.Drawing.Point(48, 109);
			this.m_txtName.Name = "m_txtName";
			this.m_txtName.ReadOnly = true;
			this.m_txtName.Size = new System.Drawing.Size(183, 21);
			this.m_txtName.TabIndex = 13;
			this.m_txtName.TabStop = false;
			this.m_txtName.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
			// 
			// buttonOrdering
			// 
			this.buttonOrdering.BackColor = System.Drawing.Color.White;
			this.buttonOrdering.Enabled = false;
			this.buttonOrdering.Location = new System.Drawing.Point(120, 0);
			this.buttonOrdering.Name = "buttonOrdering";
			this.buttonOrdering.Size = new System.Drawing.Size(121, 27);
			this.buttonOrdering.TabIndex = 15;
			this.buttonOrdering.TabStop = false;
			this.buttonOrdering.Text = "Ordering";
			// 
			// buttonStockControl
			// 
			this.buttonStockControl.Location = new System.Drawing.Point(0, 0);
			this.buttonStockControl.Name = "buttonStockControl";
			this.buttonStockControl.Size = new System.Drawing.Size(120, 27);
			this.buttonStockControl.TabIndex = 9;
			this.buttonStockControl.Text = "Stock Control";
			this.buttonStockControl.Click += new System.EventHandler(this.buttonStockControl_Click);
			// 
			// buttonTabReceiptOrder
			// 
			this.buttonTabReceiptOrder.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonTabReceiptOrder.Location = new System.Drawing.Point(152, 27);
			this.buttonTabReceiptOrder.Name = "buttonTabReceiptOrder";
			this.buttonTabReceiptOrder.Size = new System.Drawing.Size(89, 20);
			this.buttonTabReceiptOrder.TabIndex = 11;
			this.buttonTabReceiptOrder.Text = "Receipt Order";
			this.buttonTabReceiptOrder.Click += new System.EventHandler(this.buttonTabReceiptOrder_Click);
			// 
			// buttonTabEditOrder
			// 
			this.buttonTabEditOrder.BackColor = System.Drawing.Color.White;
			this.buttonTabEditOrder.Enabled = false;
			this.buttonTabEditOrder.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonTabEditOrder.Location = new System.Drawing.Point(79, 27);
			this.buttonTabEditOrder.Name = "buttonTabEditOrder";
			this.buttonTabEditOrder.Size = new System.Drawing.Size(74, 20);
			this.buttonTabEditOrder.TabIndex = 16;
			this.buttonTabEditOrder.TabStop = false;
			this.buttonTabEditOrder.Text = "Edit Order";
			this.buttonTabEditOrder.Click += new System.EventHandler(this.buttonTabCreateOrder_Click);
			// 
			// buttonTabCreateOrder
			// 
			this.buttonTabCreateOrder.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonTabCreateOrder.Location = new System.Drawing.Point(0, 27);
			this.buttonTabCreateOrder.Name = "buttonTabCreateOrder";
			this.buttonTabCreateOrder.Size = new System.Drawing.Size(80, 20);
			this.buttonTabCreateOrder.TabIndex = 10;
			this.buttonTabCreateOrder.Text = "Create Order";
			this.buttonTabCreateOrder.Click += new System.EventHandler(this.buttonTabCreateOrder_Click_1);
			// 
			// m_btnOrderSearch
			// 
			this.m_btnOrderSearch.Image = ((System.Drawing.Image)(resources.GetObject("m_btnOrderSearch.Image")));
			this.m_btnOrderSearch.Location = new System.Drawing.Point(129, 53);
			this.m_btnOrderSearch.Name = "m_btnOrderSearch";
			this.m_btnOrderSearch.Size = new System.Drawing.Size(24, 24);
			this.m_btnOrderSearch.TabIndex = 1;
			this.m_btnOrderSearch.Click += new System.EventHandler(this.m_btnOrderSearch_Click);
			// 
			// EditOrder
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(240, 320);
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
			this.Name = "EditOrder";
			this.Text = "Add Product";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.AddProduct_Load);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Stops the splash that the tab handlers start before they close a form. When the
		/// preference is "PDE", the product Search button stays off, and LookupOrder follows the
		/// same rule.
		/// </summary>
		private void AddProduct_Load(object sender, System.EventArgs e)
		{
			AppObject.StopSplash();
			Utilities.OffSet(this);
			if (AppObject.mSearchPreference == "PDE") {
				m_btnSearch.Enabled = false;
			}
			m_txtOrder.SelectAll();
			m_txtOrder.Focus();
		}

		/// <summary>
		/// Three gates in order: the text parses as an int, it passes ValidateOrderQty against the
		/// minimum and pack size, and the command accepts it. The controls are cleared whether or
		/// not the command succeeds. If validation fails, they are kept and focus returns to the
		/// quantity box.
		/// </summary>
		private void Add()
		{
			Cursor.Current = Cursors.WaitCursor;
			if (IsOrderQtyEntered()) {
				if (AppObject.mProductData.ValidateOrderQty(Convert.ToInt32(GetOrderQty()), m_minOrder, m_packSize)) {
					if (AppObject.mCommand.AddProductToOrder(this.m_txtOrder.Text, this.m_txtProduct.Text, this.m_txtOrderQty.Text)) {
						if( m_InOrder )
							m_ErrorMsgLbl.Text = "Updated to " + this.m_txtOrderQty.Text + " order for " + m_txtName.Text;
						else
							m_ErrorMsgLbl.Text = "Added " + this.m_txtOrderQty.Text + " X " + m_txtName.Text;
					}
					else {
						m_ErrorMsgLbl.Text = "Did not add " + m_txtName.Text;
					}
					ProdLocator.ClearControls();
				}
				else {
					m_txtOrderQty.Focus();
				}
			}
			Cursor.Current = Cursors.Default;
		}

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
		/// UpdateSOH is called even when the actual SOH is not numeric; ActualSoh then sends "_",
		/// so only the restocking flag is reported. For example, an empty box with Stocked checked
		/// gives "Set Restocking Flag".
		/// </summary>
		private void DoUpdate()
		{
			Cursor.Current = Cursors.WaitCursor;

			if (AppObject.mCommand.UpdateSOH(m_txtOrder.Text, m_txtProduct.Text, ActualSoh(), stockedCheckBox.Checked)) {
				if (IsActualSohEntered()) {
					m_ErrorMsgLbl.Text = "Updated SOH to "+this.textBox1.Text+"\n" +(stockedCheckBox.Checked ? "Set" : "Cleared") +" Restocking Flag";
					m_txtSOH.Text = this.textBox1.Text;
				} else {
					m_ErrorMsgLbl.Text = (stockedCheckBox.Checked ? "Set" : "Cleared") +" Restocking Flag";
				}
			}
			else {
				m_ErrorMsgLbl.Text = "Did not update SOH" + m_txtName.Text;
			}
			textBox1.Text = string.Empty;
			m_txtOrderQty.Focus();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Min, pack size and both buttons are reset first, so a failed lookup leaves Add and
		/// Update disabled. If LocateProduct fails, this method writes no message. The buttons are
		/// enabled only when a non-empty minimum comes back.
		/// </summary>
		private void Search()
		{
			m_minOrder = "1";
			m_packSize = "1";
			m_lblOrderQty.Text = "Ordered Qty (Min,Mult)";
			m_btnUpdate.Enabled = false;
			m_btnAdd.Enabled = false;

			if( ProdLocator.LocateProduct(m_txtProduct.Text,AppObject.mProductData) )
			{
				if( AppObject.mCommand.GetMinOrderQtyForSupplierProduct(m_supplierNumber,AppObject.mProductData.mBarcode,out m_minOrder,out m_packSize) )
				{
					if (m_minOrder != null && m_minOrder.Length > 0)
					{
						m_lblOrderQty.Text = "Ordered Qty (" + m_minOrder + "," + m_packSize + ")";
						m_btnUpdate.Enabled = true;
						m_btnAdd.Enabled = true;
					}
					m_ErrorMsgLbl.Text = (QtyOrdered()) ? "Product already on order" : string.Empty;
					NewProduct();
				}
				else
				{
					m_ErrorMsgLbl.Text = "Product not located";
				}
			}
		}

		/// <summary>
		/// Asks UpdateQtyRecieved about this order and product with quantity "0". When the product
		/// is found on the order, the quantity already ordered is copied into the quantity box.
		/// </summary>
		private bool QtyOrdered()
		{
			Cursor.Current = Cursors.WaitCursor;
			String qtyOrdered;
			String pkSize;

			// Find qty on existing order...
			m_InOrder = AppObject.mCommand.UpdateQtyRecieved(m_txtOrder.Text, this.m_txtProduct.Text, "0", out pkSize, out qtyOrdered);

			if (m_InOrder)
				m_txtOrderQty.Text = qtyOrdered;
			Cursor.Current = Cursors.Default;

			return m_InOrder;
		}

		private void NewProduct()
		{
			this.m_txtOrderQty.Focus();
			this.m_txtOrderQty.SelectAll();
		}

		/// <summary>
		/// Key codes 9 (Tab) and 13 (Enter) start a search, but only when some product text has
		/// been typed.
		/// </summary>
		private void m_txtProduct_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			int keyChar = e.KeyChar;
			if (this.m_txtProduct.Text.Length > 0) 
				switch(keyChar) 
				{
					case 9:
					case 13:
						Search();
						break;
				}
		}

		/// <summary>
		/// Once 6 or more characters are present, any key other than Enter or Tab shows a message
		/// and reselects the text. Enter or Tab always runs DoUpdate.
		/// </summary>
		private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char keyChar = e.KeyChar;
			if (this.textBox1.Text.Length > 5 && keyChar != '\r' && keyChar != '\t') 
			{
				MessageBox.Show("You have reached the maximum length");
				this.textBox1.SelectAll();
				this.textBox1.Focus();
			} 
			else
			{
				if (keyChar == '\r' || keyChar == '\t') {
					DoUpdate();
				}

			}
		}

		/// <summary>
		/// Enter or Tab sends the quantity through Add when the box is not empty.
		/// </summary>
		private void m_txtOrderQty_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			int keyChar = e.KeyChar;
			if (this.m_txtOrderQty.Text.Length > 8)
			{
				MessageBox.Show("You have reached the maximum length");
				this.m_txtOrderQty.SelectAll();
				this.m_txtOrderQty.Focus();
			}
			else
			{
				if (this.m_txtOrderQty.Text.Length > 0) 
					if (keyChar == 13 || keyChar == 9) {
						Add();
					}
			}
		}

		private void m_txtOrderQty_TextChanged(object sender, System.EventArgs e)
		{
			// The length test comes first, so an empty box does not call GetOrderQty and does not
			// write its error message. Any other text that does not parse shows that message on
			// every change.
			this.m_btnAdd.Enabled = m_txtOrderQty.Text.Length > 0 && IsOrderQtyEntered();
		}

		private bool IsOrderQtyEntered()
		{
			return GetOrderQty() != null;
		}

		/// <summary>
		/// This returns the text only if it is a whole number, else null. A failed parse writes an
		/// error to the label, so every validity check can change the message shown.
		/// </summary>
		private string GetOrderQty()
		{
			bool valid;
			try 
			{
				// Anything Convert.ToInt32 rejects is caught. "12" returns "12", while "1.5",
				// "abc" or a value above 2147483647 returns null.
				Convert.ToInt32(m_txtOrderQty.Text);
				valid = true;
			}
			catch 
			{
				m_ErrorMsgLbl.Text = "Order quantity not specified";
				valid = false;
			}
			return valid ? m_txtOrderQty.Text : null;
		}

		private bool IsActualSohEntered()
		{
			return ActualSohEntered() != null;
		}

		/// <summary>
		/// "_" is what UpdateSOH receives when no numeric actual SOH was entered.
		/// </summary>
		private string ActualSoh()
		{
			string soh = ActualSohEntered();
			return soh == null ? "_" : soh;
		}

		private string ActualSohEntered()
		{
			bool valid;
			try 
			{
				// Unlike the order quantity, this accepts decimals, so "2.5" passes.
				Convert.ToDouble(textBox1.Text);
				valid = true;
			}
			catch 
			{
				m_ErrorMsgLbl.Text = "Actual Soh quantity not specified";
				valid = false;
			}
			return valid ? textBox1.Text : null;

		}
		/// <summary>
		/// Each tab handler selects the next application, starts the splash with this form and
		/// closes it.
		/// </summary>
		private void buttonTabReceiptOrder_Click(object sender, System.EventArgs e)
		{
			AppObject.mApplication = tAppSelection.eReceiptOrder;
			AppObject.StartSplash(this);
			this.Close();
		}
		private void buttonOrdering_Click(object sender, System.EventArgs e)
		{
		}

		private void buttonStockControl_Click(object sender, System.EventArgs e)
		{
			AppObject.mApplication = tAppSelection.eQuickFix;
			AppObject.StartSplash(this);
			this.Close();
		}

		/// <summary>
		/// Attached to the Edit Order tab button, which the designer disables; it selects
		/// eCreateOrder, as buttonTabCreateOrder_Click_1 does.
		/// </summary>
		private void buttonTabCreateOrder_Click(object sender, System.EventArgs e)
		{
			AppObject.mApplication = tAppSelection.eCreateOrder;
			AppObject.StartSplash(this);
			this.Close();
		}

		/// <summary>
		/// Enter or Tab runs LookupOrder when some order text has been typed.
		/// </summary>
		private void m_txtOrder_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char keyChar = e.KeyChar;
			if (this.m_txtOrder.Text.Length > 0) 
				if (keyChar == '\r' || keyChar == '\t')
				{
					LookupOrder();
				}
		}

		private void m_btnOrderSearch_Click(object sender, System.EventArgs e)
		{
			LookupOrder();
		}


		/// <summary>
		/// The typed text seeds a partial order search. A chosen entry replaces the box with its
		/// trimmed number, but lastOrderNo keeps the untrimmed value. If nothing is chosen, the
		/// typed text is looked up. Product entry is turned off first and turned back on only for a
		/// found order whose supplier name is not empty.
		/// </summary>
		public void LookupOrder()
		{
			string	lastOrderNo		= m_txtOrder.Text;
			
			SearchList slist = new SearchList(SearchType.SEARCH_ORDER_PARTIAL,
				7, m_txtOrder.Text, false);

			slist.ShowDialog();

			if (slist.mStrProductNo != null) 
			{
				m_txtOrder.Text	= slist.mStrProductNo.Trim();
				lastOrderNo		= slist.mStrProductNo;
			}
			slist.Dispose();

			m_txtProduct.Enabled = false;
			m_btnSearch.Enabled  = false;
			
			string supplierName;
			if( AppObject.mCommand.GetOrderFromOrderNo(lastOrderNo,out m_supplierNumber,out supplierName) )
			{
				m_txtSupplier.Text = supplierName;
				if( m_txtSupplier.Text != "" )
				{
					m_txtProduct.Enabled = true;
					m_btnSearch.Enabled  = AppObject.mSearchPreference != "PDE";
				}
			}
			else
				m_txtSupplier.Text = "";
		}

		private void buttonTabCreateOrder_Click_1(object sender, System.EventArgs e)
		{
			AppObject.mApplication = tAppSelection.eCreateOrder;
			AppObject.StartSplash(this);
			this.Close();
		}

		/// <summary>
		/// Attached to GotFocus on the read-only boxes and to the stocked box's CheckStateChanged,
		/// so focus goes back to the product box.
		/// </summary>
		private void Static_OnGotFocus(object sender, System.EventArgs e)
		{
			m_txtProduct.SelectAll();
			m_txtProduct.Focus();
		}
	}
}
