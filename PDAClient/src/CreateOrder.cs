/*
 * Drives a handheld screen that creates a supplier order and adds products to it. A supplier is
 * picked through a SearchList dialog, and Create asks AppObject.mCommand for a new order, which
 * fills the order number and turns on product entry. Scanning or searching a product runs it
 * through ProductLocator, which fills the name, SOH and stocked controls. The search also fetches
 * the minimum order and multiple, and checks whether the product is already on the order. Add
 * validates the quantity against those values before sending it, and Update sends actual SOH and
 * the restocking flag. The tab buttons set AppObject.mApplication and close the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using PDALib;

namespace PDAClient
{
	public class CreateOrder : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.TextBox textBox3;
		protected System.Windows.Forms.Label label2;
 		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Button m_btnAdd;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox m_txtSupplier;
        private System.Windows.Forms.TextBox m_txtOrderNo;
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
		private System.Windows.Forms.Button buttonTabStockControl;
        private PDAClient.ImageButton m_btnSupplierSearch;

        /// <summary>
        /// Holds the selected supplier code. LookupSupplier sets it, or sets it to "" when nothing
        /// is picked, and the Create click falls back to the typed text only while it is null.
        /// </summary>
        public string m_supplierNumber;
        /// <summary>
        /// Reset to "1" by each Search, then replaced by the out values of
        /// GetMinOrderQtyForSupplierProduct; Add passes both to ValidateOrderQty.
        /// </summary>
        public string m_minOrder;
        public string m_packSize;
        private System.Windows.Forms.Button m_btnCreateOrder;
        /// <summary>
        /// Set by QtyOrdered during Search; Add reads it to report "Updated to" instead of "Added".
        /// </summary>
        private bool m_InOrder;
		protected ProductLocator ProdLocator = new ProductLocator();

		/// <summary>
		/// InitializeComponent must run before any control is touched. ValidateProduct is called
		/// before the four controls below are disabled, so product entry and both action buttons
		/// end up off until an order exists, whatever that call set.
		/// </summary>
		public CreateOrder(MainMenu pMenu)
		{
			mainMenu1 = pMenu;
			InitializeComponent();
			this.Menu = mainMenu1;

			m_txtOrderNo.Text = "";
			m_InOrder = false;

            m_txtSupplier.Text = "";
            m_txtSupplier.SelectAll();
            m_txtSupplier.Focus();

			ProdLocator.controlBarcode		= this.m_txtProduct;
			ProdLocator.controlDescription	= this.m_txtName;
			ProdLocator.controlSOH			= this.textBox3;
			ProdLocator.controlStocked		= this.stockedCheckBox;

			ProdLocator.DisableControls.Add( this.m_txtOrderQty );
			ProdLocator.DisableControls.Add( this.m_lblOrderQty );
			ProdLocator.DisableControls.Add( this.m_btnAdd );
			ProdLocator.DisableControls.Add( this.m_btnUpdate );
			ProdLocator.DisableControls.Add( this.stockedCheckBox );
			ProdLocator.DisableControls.Add( this.textBox1 );

			ProdLocator.BlankControls.Add( this.m_txtOrderQty );
			ProdLocator.BlankControls.Add( this.textBox1 );

			ProdLocator.ValidateProduct(AppObject.mProductData);

            m_txtProduct.Enabled = false;
            m_btnSearch.Enabled = false;
            m_btnAdd.Enabled = false;
            m_btnUpdate.Enabled = false;

		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

        /// <summary>
        /// Besides layout, this wires Static_OnGotFocus to the read-only boxes and to the stocked
        /// checkbox's CheckStateChanged, so focusing them or toggling the flag sends focus back to
        /// the product box.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateOrder));
            this.m_txtOrderQty = new System.Windows.Forms.TextBox();
            this.m_lblOrderQty = new System.Windows.Forms.Label();
            this.m_btnAdd = new System.Windows.Forms.Button();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.m_txtSupplier = new System.Windows.Forms.TextBox();
            this.m_txtOrderNo = new System.Windows.Forms.TextBox();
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
            this.buttonTabStockControl = new System.Windows.Forms.Button();
            this.m_btnSupplierSearch = new PDAClient.ImageButton();
            this.m_btnCreateOrder = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_txtOrderQty
            // 
            this.m_txtOrderQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtOrderQty.Enabled = false;
            this.m_txtOrderQty.Location = new System.Drawing.Point(169, 215);
            this.m_txtOrderQty.MaxLength = 8;
            this.m_txtOrderQty.Name = "m_txtOrderQty";
            this.m_txtOrderQty.Size = new System.Drawing.Size(62, 21);
            this.m_txtOrderQty.TabIndex = 7;
            this.m_txtOrderQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtOrderQty_KeyPress);
            this.m_txtOrderQty.TextChanged += new System.EventHandler(this.m_txtOrderQty_TextChanged);
            // 
            // m_lblOrderQty
            // 
            this.m_lblOrderQty.Enabled = false;
            this.m_lblOrderQty.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.m_lblOrderQty.Location = new System.Drawing.Point(107, 195);
            this.m_lblOrderQty.Name = "m_lblOrderQty";
            this.m_lblOrderQty.Size = new System.Drawing.Size(124, 21);
            this.m_lblOrderQty.Text = "Ordered Qty (Min,Mult)";
            this.m_lblOrderQty.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_btnAdd
            // 
            this.m_btnAdd.Enabled = false;
            this.m_btnAdd.Location = new System.Drawing.Point(147, 258);
            this.m_btnAdd.Name = "m_btnAdd";
            this.m_btnAdd.Size = new System.Drawing.Size(84, 29);
            this.m_btnAdd.TabIndex = 9;
            this.m_btnAdd.Text = "Add";
            this.m_btnAdd.Click += new System.EventHandler(this.m_btnAdd_Click);
            // 
            // textBox3
            // 
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox3.Location = new System.Drawing.Point(48, 169);
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(48, 21);
            this.textBox3.TabIndex = 15;
            this.textBox3.TabStop = false;
            this.textBox3.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(3, 174);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 20);
            this.label2.Text = "SOH";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(3, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 20);
            this.label5.Text = "Supplier";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(107, 87);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 16);
            this.label6.Text = "Order Number";
            // 
            // m_txtSupplier
            // 
            this.m_txtSupplier.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtSupplier.Location = new System.Drawing.Point(48, 54);
            this.m_txtSupplier.Name = "m_txtSupplier";
            this.m_txtSupplier.Size = new System.Drawing.Size(153, 21);
            this.m_txtSupplier.TabIndex = 0;
            this.m_txtSupplier.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtSupplier_KeyPress);
            // 
            // m_txtOrderNo
            // 
            this.m_txtOrderNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtOrderNo.Location = new System.Drawing.Point(184, 82);
            this.m_txtOrderNo.Name = "m_txtOrderNo";
            this.m_txtOrderNo.ReadOnly = true;
            this.m_txtOrderNo.Size = new System.Drawing.Size(47, 21);
            this.m_txtOrderNo.TabIndex = 13;
            this.m_txtOrderNo.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
            // 
            // m_ErrorMsgLbl
            // 
            this.m_ErrorMsgLbl.BackColor = System.Drawing.Color.Transparent;
            this.m_ErrorMsgLbl.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.m_ErrorMsgLbl.Location = new System.Drawing.Point(12, 239);
            this.m_ErrorMsgLbl.Name = "m_ErrorMsgLbl";
            this.m_ErrorMsgLbl.Size = new System.Drawing.Size(219, 20);
            // 
            // stockedCheckBox
            // 
            this.stockedCheckBox.Checked = true;
            this.stockedCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.stockedCheckBox.Location = new System.Drawing.Point(151, 169);
            this.stockedCheckBox.Name = "stockedCheckBox";
            this.stockedCheckBox.Size = new System.Drawing.Size(80, 20);
            this.stockedCheckBox.TabIndex = 5;
            this.stockedCheckBox.Text = "Stocked";
            this.stockedCheckBox.CheckStateChanged += new System.EventHandler(this.Static_OnGotFocus);
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Location = new System.Drawing.Point(48, 215);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(48, 21);
            this.textBox1.TabIndex = 6;
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(0, 196);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 20);
            this.label3.Text = "Actual SOH";
            // 
            // m_btnUpdate
            // 
            this.m_btnUpdate.Enabled = false;
            this.m_btnUpdate.Location = new System.Drawing.Point(12, 258);
            this.m_btnUpdate.Name = "m_btnUpdate";
            this.m_btnUpdate.Size = new System.Drawing.Size(84, 29);
            this.m_btnUpdate.TabIndex = 8;
            this.m_btnUpdate.Text = "Update";
            this.m_btnUpdate.Click += new System.EventHandler(this.m_btnUpdate_Click);
            // 
            // labelName
            // 
            this.labelName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelName.Location = new System.Drawing.Point(3, 147);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(49, 20);
            this.labelName.Text = "Name";
            // 
            // m_btnSearch
            // 
            this.m_btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("m_btnSearch.Image")));
            this.m_btnSearch.Location = new System.Drawing.Point(207, 112);
            this.m_btnSearch.Name = "m_btnSearch";
            this.m_btnSearch.Size = new System.Drawing.Size(24, 24);
            this.m_btnSearch.TabIndex = 4;
            this.m_btnSearch.Click += new System.EventHandler(this.m_btnSearch_Click);
            // 
            // m_txtProduct
            // 
            this.m_txtProduct.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtProduct.Location = new System.Drawing.Point(48, 115);
            this.m_txtProduct.Name = "m_txtProduct";
            this.m_txtProduct.Size = new System.Drawing.Size(153, 21);
            this.m_txtProduct.TabIndex = 3;
            this.m_txtProduct.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtProduct_KeyPress);
            // 
            // labelProduct
            // 
            this.labelProduct.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelProduct.Location = new System.Drawing.Point(3, 120);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Size = new System.Drawing.Size(48, 20);
            this.labelProduct.Text = "Product";
            // 
            // m_txtName
            // 
            this.m_txtName.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.m_txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtName.Location = new System.Drawing.Point(48, 142);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.ReadOnly = true;
            this.m_txtName.Size = new System.Drawing.Size(183, 21);
            this.m_txtName.TabIndex = 14;
            this.m_txtName.TabStop = false;
            this.m_txtName.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
            // 
            // buttonOrdering
            // 
            this.buttonOrdering.BackColor = System.Drawing.Color.White;
            this.buttonOrdering.Location = new System.Drawing.Point(120, 0);
            this.buttonOrdering.Name = "buttonOrdering";
            this.buttonOrdering.Size = new System.Drawing.Size(121, 27);
            this.buttonOrdering.TabIndex = 16;
            this.buttonOrdering.TabStop = false;
            this.buttonOrdering.Text = "Ordering";
            // 
            // buttonStockControl
            // 
            this.buttonStockControl.Location = new System.Drawing.Point(0, 0);
            this.buttonStockControl.Name = "buttonStockControl";
            this.buttonStockControl.Size = new System.Drawing.Size(120, 27);
            this.buttonStockControl.TabIndex = 10;
            this.buttonStockControl.Text = "Stock Control";
            this.buttonStockControl.Click += new System.EventHandler(this.buttonStockControl_Click);
            // 
            // buttonTabReceiptOrder
            // 
            this.buttonTabReceiptOrder.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonTabReceiptOrder.Location = new System.Drawing.Point(152, 27);
            this.buttonTabReceiptOrder.Name = "buttonTabReceiptOrder";
            this.buttonTabReceiptOrder.Size = new System.Drawing.Size(89, 20);
            this.buttonTabReceiptOrder.TabIndex = 12;
            this.buttonTabReceiptOrder.Text = "Receipt Order";
            this.buttonTabReceiptOrder.Click += new System.EventHandler(this.buttonTabReceiptOrder_Click);
            // 
            // buttonTabEditOrder
            // 
            this.buttonTabEditOrder.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonTabEditOrder.Location = new System.Drawing.Point(79, 27);
            this.buttonTabEditOrder.Name = "buttonTabEditOrder";
            this.buttonTabEditOrder.Size = new System.Drawing.Size(74, 20);
            this.buttonTabEditOrder.TabIndex = 11;
            this.buttonTabEditOrder.Text = "Edit Order";
            this.buttonTabEditOrder.Click += new System.EventHandler(this.buttonTabEditOrder_Click);
            // 
            // buttonTabStockControl
            // 
            this.buttonTabStockControl.BackColor = System.Drawing.Color.White;
            this.buttonTabStockControl.Enabled = false;
            this.buttonTabStockControl.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonTabStockControl.Location = new System.Drawing.Point(0, 27);
            this.buttonTabStockControl.Name = "buttonTabStockControl";
            this.buttonTabStockControl.Size = new System.Drawing.Size(80, 20);
            this.buttonTabStockControl.TabIndex = 17;
            this.buttonTabStockControl.TabStop = false;
            this.buttonTabStockControl.Text = "Create Order";
            // 
            // m_btnSupplierSearch
            // 
            this.m_btnSupplierSearch.Image = ((System.Drawing.Image)(resources.GetObject("m_btnSupplierSearch.Image")));
            this.m_btnSupplierSearch.Location = new System.Drawing.Point(207, 52);
            this.m_btnSupplierSearch.Name = "m_btnSupplierSearch";
            this.m_btnSupplierSearch.Size = new System.Drawing.Size(24, 24);
            this.m_btnSupplierSearch.TabIndex = 1;
            this.m_btnSupplierSearch.Click += new System.EventHandler(this.m_btnSupplierSearch_Click);
            // 
            // m_btnCreateOrder
            // 
            this.m_btnCreateOrder.Location = new System.Drawing.Point(12, 82);
            this.m_btnCreateOrder.Name = "m_btnCreateOrder";
            this.m_btnCreateOrder.Size = new System.Drawing.Size(84, 24);
            this.m_btnCreateOrder.TabIndex = 2;
            this.m_btnCreateOrder.Text = "Create";
            this.m_btnCreateOrder.Click += new System.EventHandler(this.m_btnCreateOrder_Click);
            // 
            // CreateOrder
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_txtOrderQty);
            this.Controls.Add(this.m_btnCreateOrder);
            this.Controls.Add(this.m_btnSupplierSearch);
            this.Controls.Add(this.buttonTabStockControl);
            this.Controls.Add(this.buttonTabEditOrder);
            this.Controls.Add(this.buttonTabReceiptOrder);
            this.Controls.Add(this.buttonStockControl);
            this.Controls.Add(this.buttonOrdering);
            this.Controls.Add(this.m_btnSearch);
            this.Controls.Add(this.m_txtProduct);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.m_txtName);
            this.Controls.Add(this.stockedCheckBox);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_btnUpdate);
            this.Controls.Add(this.m_txtOrderNo);
            this.Controls.Add(this.m_txtSupplier);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_lblOrderQty);
            this.Controls.Add(this.m_btnAdd);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.m_ErrorMsgLbl);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateOrder";
            this.Text = "Add Product";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.AddProduct_Load);
            this.ResumeLayout(false);

        }	

		/// <summary>
		/// Clears the splash shown by the screen that opened this form, and keeps the search button
		/// off under the PDE search preference.
		/// </summary>
		private void AddProduct_Load(object sender, System.EventArgs e)
		{
			AppObject.StopSplash();
			Utilities.OffSet(this);

			// if preference search, you can't use btn search
			if (AppObject.mSearchPreference == "PDE")
			{
				m_btnSearch.Enabled = false;
			}

			m_txtSupplier.SelectAll();
			m_txtSupplier.Focus();
		}

		/// <summary>
		/// GetOrderQty runs twice here, once through IsOrderQtyEntered and once for the number.
		/// Text such as "abc" sets the error label and adds nothing. A quantity rejected by
		/// ValidateOrderQty returns focus to the box and keeps the product shown. Any attempt that
		/// reaches the server, whether or not it succeeds, clears the product controls.
		/// </summary>
		private void Add()
		{
			Cursor.Current = Cursors.WaitCursor;

			if (IsOrderQtyEntered())
			{
				if (!AppObject.mProductData.ValidateOrderQty(Convert.ToInt32(GetOrderQty()), m_minOrder, m_packSize))
				{
					m_txtOrderQty.Focus();
				}
				else
				{
					// The quantity goes to the server as typed text, not as the parsed integer.
					if (AppObject.mCommand.AddProductToOrder(m_txtOrderNo.Text, m_txtProduct.Text, m_txtOrderQty.Text))
					{
						if (m_InOrder)
						{
							m_ErrorMsgLbl.Text = "Updated to " + m_txtOrderQty.Text + " order for " + m_txtName.Text;
						}
						else
						{
							m_ErrorMsgLbl.Text = "Added " + m_txtOrderQty.Text + " X " + m_txtName.Text;
						}
					}
					else
					{
						m_ErrorMsgLbl.Text = "Did not add " + m_txtName.Text;
					}

					ProdLocator.ClearControls();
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
		/// UpdateSOH is called even when actual SOH is blank; ActualSoh then sends "_", and its
		/// error text is overwritten by the result message below. For example, entering 7 with the
		/// flag checked reports "Updated SOH to 7" and "Set Restocking Flag", and copies 7 into the
		/// SOH display.
		/// </summary>
		private void DoUpdate()
		{
			Cursor.Current = Cursors.WaitCursor;

			// call the db to update SOH
			if (AppObject.mCommand.UpdateSOH(m_txtOrderNo.Text, m_txtProduct.Text, ActualSoh(), stockedCheckBox.Checked))
			{
				if (IsActualSohEntered())
				{
					m_ErrorMsgLbl.Text = "Updated SOH to " + textBox1.Text + "\n" + (stockedCheckBox.Checked ? "Set" : "Cleared") + " Restocking Flag";
					textBox3.Text = textBox1.Text;
				}
				else
				{
					m_ErrorMsgLbl.Text = (stockedCheckBox.Checked ? "Set" : "Cleared") + " Restocking Flag";
				}
			}
			else
			{
				m_ErrorMsgLbl.Text = "Did not update SOH" + m_txtName.Text;
			}

			textBox1.Text = string.Empty;
			m_txtOrderQty.Focus();

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Defaults are reset first so that a product with no supplier minimum keeps "(Min,Mult)"
		/// and the value 1 for both. The minimum is looked up with the barcode loaded by
		/// LocateProduct, not the raw text typed.
		/// </summary>
		private void Search()
		{
            m_minOrder = "1";
            m_packSize = "1";
            m_lblOrderQty.Text = "Ordered Qty (Min,Mult)";

            if (ProdLocator.LocateProduct(m_txtProduct.Text, AppObject.mProductData))
            {
                // Out parameters are always assigned by the callee, so the "1" defaults are
                // replaced here whether the call returns true or false.
                if (AppObject.mCommand.GetMinOrderQtyForSupplierProduct(m_supplierNumber, AppObject.mProductData.mBarcode, out m_minOrder, out m_packSize))
                {
                    if ((m_minOrder != null) && (m_minOrder.Length > 0))
                    {
                        m_lblOrderQty.Text = "Ordered Qty (" + m_minOrder + "," + m_packSize + ")";
                    }
                }
                m_ErrorMsgLbl.Text = QtyOrdered() ? "Product already on order" : String.Empty;

                NewProduct();
            }
            else
            {
                m_ErrorMsgLbl.Text = "Product not located";
            }
		}

		/// <summary>
		/// Queries the order by calling UpdateQtyRecieved with a received quantity of "0". When the
		/// product is on the order, the ordered quantity prefills the box, which raises TextChanged
		/// and enables Add.
		/// </summary>
		private bool QtyOrdered()
		{
			Cursor.Current = Cursors.WaitCursor;
            string receivedQty;
            string orderQty;
            m_InOrder = AppObject.mCommand.UpdateQtyRecieved(m_txtOrderNo.Text, m_txtProduct.Text, "0", out receivedQty, out orderQty);
            if (m_InOrder)
            {
                m_txtOrderQty.Text = orderQty;
            }

			Cursor.Current = Cursors.Default;

			return (m_InOrder);
		}

		/// <summary>
		/// Setup things for a new product.
		/// </summary>
		private void NewProduct()
		{
			// set the focus on the order qty
			m_txtOrderQty.Focus();
			m_txtOrderQty.SelectAll();
		}

		/// <summary>
		/// Search for the product when tab or enter is pressed.
		/// </summary>
		private void m_txtProduct_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			int c = (int)e.KeyChar;

			if (m_txtProduct.Text.Length > 0)
			{			
				switch (c)
				{
					case 9 :	// tab
					case 13 :	// cr
						Search();
						break;
				}
			}
		}

		/// <summary>
		/// Enter runs the same DoUpdate as the Update button.
		/// </summary>
		private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char c = e.KeyChar;

			// The length is checked before the key is applied, so this fires when a seventh key is
			// pressed on six characters; Enter on a full box still updates.
			if (textBox1.Text.Length > 5 && c != 13)
			{
				MessageBox.Show("You have reached the maximum length");
				textBox1.SelectAll();
				textBox1.Focus();

				return;
			}

			//Return
			if (c == 13)
			{
				DoUpdate();
			}
		}

		/// <summary>
		/// The length is checked before the key is applied, and MaxLength is 8. Unlike the SOH box
		/// this handler does not return, so Enter on a full box shows the message and then still
		/// adds.
		/// </summary>
		private void m_txtOrderQty_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			int c = (int)e.KeyChar;

			if (m_txtOrderQty.Text.Length > 7)
			{
				MessageBox.Show("You have reached the maximum length");
				m_txtOrderQty.SelectAll();
				m_txtOrderQty.Focus();
			}

			//Return
			if (m_txtOrderQty.Text.Length > 0 && c == 13)
			{
				Add();
			}
		}

		/// <summary>
		/// The empty check short-circuits, so clearing the box does not post an error. Non-integer
		/// text such as "1a" disables Add and shows the error at once.
		/// </summary>
		private void m_txtOrderQty_TextChanged(object sender, System.EventArgs e)
		{
			m_btnAdd.Enabled = m_txtOrderQty.Text.Length > 0 && IsOrderQtyEntered();
		}

		private bool IsOrderQtyEntered()
		{
			return ( GetOrderQty() != null );
		}

		/// <summary>
		/// Returns the box text unchanged when Convert.ToInt32 accepts it, else null.
		/// Convert.ToInt32 throws on "" or non-digits, and the catch turns that into the error
		/// message.
		/// </summary>
		private string GetOrderQty()
		{
			bool valid;

			try
			{
				Convert.ToInt32( m_txtOrderQty.Text );
				valid = true;
			}
			catch
			{
				m_ErrorMsgLbl.Text = "Order quantity not specified";
				valid = false;
			}
			
			return (true == valid ? m_txtOrderQty.Text : null);
		}

		private bool IsActualSohEntered()
		{
			return ( ActualSohEntered() != null );
		}

		/// <summary>
		/// Substitutes "_" when the SOH box does not parse, so UpdateSOH always receives a string.
		/// </summary>
		private string ActualSoh()
		{
			string soh = ActualSohEntered();

			return (soh == null ? "_" : soh);
		}

		private string ActualSohEntered()
		{
			bool valid;

			try
			{
				Convert.ToDouble( textBox1.Text );
				valid = true;
			}
			catch
			{
				m_ErrorMsgLbl.Text = "Actual Soh quantity not specified";
				valid = false;
			}
			
			return (true == valid ? textBox1.Text : null);
		}

        /// <summary>
        /// Each tab button sets the next mode, shows the splash and closes this form;
        /// AddProduct_Load's StopSplash is the matching call on this side.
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

        private void buttonTabEditOrder_Click(object sender, System.EventArgs e)
        {
            AppObject.mApplication = tAppSelection.eEditOrder;
            AppObject.StartSplash(this);
            this.Close();
        }

        /// <summary>
        /// On success the supplier box shows the returned supplier name, and the search button
        /// follows the same PDE rule as Load. On failure the supplier is cleared and product entry
        /// is turned off again.
        /// </summary>
        private void m_btnCreateOrder_Click(object sender, System.EventArgs e)
        {
            if (m_supplierNumber == null)
            {
                m_supplierNumber = m_txtSupplier.Text;
            }

            string ordernumber;
            string suppliername;
            if (AppObject.mCommand.CreateOrderFromSupplierCode(m_supplierNumber, out ordernumber, out suppliername))
            {
                m_txtOrderNo.Text = ordernumber;
                m_txtSupplier.Text = suppliername; 
                m_txtProduct.Enabled = true;
                m_btnSearch.Enabled = AppObject.mSearchPreference != "PDE";
            }
            else
            {
                m_txtSupplier.Text = "";
                m_supplierNumber = null;
                m_txtSupplier.SelectAll();
                m_txtSupplier.Focus();
                m_txtProduct.Enabled = false;
                m_btnSearch.Enabled = false;
            }
        }

        private void m_txtSupplier_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            char c = e.KeyChar;

            // Lookup 
            if ((m_txtSupplier.Text.Length > 0) && (c == 13))	// enter key
            {
                LookupSupplier();
            }
        }

        private void m_btnSupplierSearch_Click(object sender, System.EventArgs e)
        {
            LookupSupplier();
        }

        /// <summary>
        /// Opens a modal SearchList seeded with the typed text and reads the chosen code from
        /// mStrProductNo. The box shows "code - description", and the Create button is enabled only
        /// when a code comes back. The dialog is disposed after its results are read.
        /// </summary>
        public void LookupSupplier()
        {
            SearchList ol = new SearchList((int)tCallType.eLookupSupplier, 7, m_txtSupplier.Text, false);

            ol.ShowDialog();

            if (ol.mStrProductNo != null && !ol.mStrProductNo.Equals(""))
            {
                m_txtSupplier.Text = ol.mStrProductNo.Trim() + " - " + ol.mDescription.Trim();
                m_supplierNumber = ol.mStrProductNo;
                m_btnCreateOrder.Enabled = true;
            }
            else
            {
                m_btnCreateOrder.Enabled = false;
                m_supplierNumber = "";
            }
            ol.Dispose();
        }

        /// <summary>
        /// Focus is given to the product box even while it is disabled before an order exists.
        /// </summary>
        private void Static_OnGotFocus(object sender, System.EventArgs e)
        {
            m_txtProduct.SelectAll();
            m_txtProduct.Focus();
        }
    }
}
