/*
 * Stock take screen: shows a product's details and takes a counted quantity that either overwrites
 * or adds to the stock on hand. A ProductLocator bound to the form's boxes fills them on lookup,
 * and the shared AppObject.mProductData carries the current product. The count buttons stay
 * disabled until StockTakeWorker accepts the quantity text. Each adjustment writes back the
 * returned stock figure and, when stock control data is in use, updates it for the current
 * barcode. The tab buttons set the next mode, start the splash and close this form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace PDAClient
{
	/// <summary>
	/// Summary description for StockTake.
	/// </summary>
	public class StockTakeWider : System.Windows.Forms.Form
	{
		/// <summary>
		/// Receives the form's text boxes as its controls in the constructor, and the quantity box
		/// and label in DisableControls.
		/// </summary>
		protected ProductLocator	ProdLocator = new ProductLocator();
		protected System.Windows.Forms.TextBox m_txtDate;
		protected System.Windows.Forms.TextBox m_txtPrice;
		protected System.Windows.Forms.TextBox m_txtSOH;
		protected System.Windows.Forms.Label label4;
		protected System.Windows.Forms.Label label3;
		protected System.Windows.Forms.Label label2;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Button m_btnAppend;
		private System.Windows.Forms.TextBox m_txtQty;
		private System.Windows.Forms.Label m_lblQty;
		protected System.Windows.Forms.TextBox m_txtCost;
		protected System.Windows.Forms.Label labelCost;
		private System.Windows.Forms.Button buttonTabStockControl;
		private System.Windows.Forms.Button buttonTabStocktake;
		private System.Windows.Forms.Button buttonTabPricing;
		protected System.Windows.Forms.Label labelName;
		private ImageButton m_btnSearch;
		protected System.Windows.Forms.TextBox m_txtName;
		protected System.Windows.Forms.TextBox m_txtProduct;
		protected System.Windows.Forms.Label labelProduct;
		private System.Windows.Forms.Button buttonStockControl;
		private System.Windows.Forms.Button buttonOrdering;
		protected System.Windows.Forms.Label m_stockControlInfoLabel;
		private System.Windows.Forms.Button m_btnOverride;

		public StockTakeWider( ProductData pData, MainMenu pMenu )
		{
			mainMenu1 = pMenu;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// pData may be null, and then the boxes keep their designer defaults. A blank barcode
			// leaves the product box untouched, while the other fields are still copied.
			if( pData != null )
			{
				if( pData.mBarcode.Length > 0 )
					m_txtProduct.Text	= pData.mBarcode.Trim();
				m_txtName.Text		= pData.mDescription;
				m_txtSOH.Text		= pData.mSoh;
				m_txtPrice.Text		= pData.mPrice;
				m_txtDate.Text		= pData.mDate;
				m_txtCost.Text		= pData.mCost;
			}

			m_txtProduct.SelectAll();
			m_txtProduct.Focus();
			//
			// MainMenu
			//
			this.Menu = mainMenu1;

			ProdLocator.controlBarcode		= m_txtProduct;
			ProdLocator.controlDescription	= m_txtName;
			ProdLocator.controlSOH			= m_txtSOH;
			ProdLocator.controlPrice		= m_txtPrice;
			ProdLocator.controlDate			= m_txtDate;
			ProdLocator.controlCost			= m_txtCost;
			ProdLocator.DisableControls.Add(m_txtQty);
			ProdLocator.DisableControls.Add(m_lblQty);

			// Validation uses the shared AppObject.mProductData rather than pData, and runs after
			// the locator's controls are bound.
			ProdLocator.ValidateProduct(AppObject.mProductData);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StockTakeWider));
			this.m_txtQty = new System.Windows.Forms.TextBox();
			this.m_lblQty = new System.Windows.Forms.Label();
			this.m_btnOverride = new System.Windows.Forms.Button();
			this.m_btnAppend = new System.Windows.Forms.Button();
			this.m_txtDate = new System.Windows.Forms.TextBox();
			this.m_txtPrice = new System.Windows.Forms.TextBox();
			this.m_txtSOH = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.m_txtCost = new System.Windows.Forms.TextBox();
			this.labelCost = new System.Windows.Forms.Label();
			this.buttonTabStockControl = new System.Windows.Forms.Button();
			this.buttonTabStocktake = new System.Windows.Forms.Button();
			this.buttonTabPricing = new System.Windows.Forms.Button();
			this.labelName = new System.Windows.Forms.Label();
			this.m_btnSearch = new PDAClient.ImageButton();
			this.m_txtName = new System.Windows.Forms.TextBox();
			this.m_txtProduct = new System.Windows.Forms.TextBox();
			this.labelProduct = new System.Windows.Forms.Label();
			this.buttonStockControl = new System.Windows.Forms.Button();
			this.buttonOrdering = new System.Windows.Forms.Button();
			this.m_stockControlInfoLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_txtQty
			// 
			this.m_txtQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtQty.Location = new System.Drawing.Point(251, 108);
			this.m_txtQty.MaxLength = 6;
			this.m_txtQty.Name = "m_txtQty";
			this.m_txtQty.Size = new System.Drawing.Size(56, 21);
			this.m_txtQty.TabIndex = 2;
			this.m_txtQty.TextChanged += new System.EventHandler(this.m_txtQty_TextChanged);
			// 
			// m_lblQty
			// 
			this.m_lblQty.Enabled = false;
			this.m_lblQty.Location = new System.Drawing.Point(166, 111);
			this.m_lblQty.Name = "m_lblQty";
			this.m_lblQty.Size = new System.Drawing.Size(79, 18);
			this.m_lblQty.Text = "QTY Counted";
			// 
			// m_btnOverride
			// 
			this.m_btnOverride.Enabled = false;
			this.m_btnOverride.Location = new System.Drawing.Point(69, 208);
			this.m_btnOverride.Name = "m_btnOverride";
			this.m_btnOverride.Size = new System.Drawing.Size(84, 29);
			this.m_btnOverride.TabIndex = 3;
			this.m_btnOverride.Text = "Overwrite";
			this.m_btnOverride.Click += new System.EventHandler(this.m_btnOverride_Click);
			// 
			// m_btnAppend
			// 
			this.m_btnAppend.Enabled = false;
			this.m_btnAppend.Location = new System.Drawing.Point(223, 208);
			this.m_btnAppend.Name = "m_btnAppend";
			this.m_btnAppend.Size = new System.Drawing.Size(84, 29);
			this.m_btnAppend.TabIndex = 4;
			this.m_btnAppend.Text = "Add";
			this.m_btnAppend.Click += new System.EventHandler(this.m_btnAppend_Click);
			// 
			// m_txtDate
			// 
			this.m_txtDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtDate.Location = new System.Drawing.Point(85, 135);
			this.m_txtDate.Name = "m_txtDate";
			this.m_txtDate.ReadOnly = true;
			this.m_txtDate.Size = new System.Drawing.Size(68, 21);
			this.m_txtDate.TabIndex = 10;
			this.m_txtDate.TabStop = false;
			this.m_txtDate.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
			// 
			// m_txtPrice
			// 
			this.m_txtPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtPrice.Location = new System.Drawing.Point(85, 162);
			this.m_txtPrice.Name = "m_txtPrice";
			this.m_txtPrice.ReadOnly = true;
			this.m_txtPrice.Size = new System.Drawing.Size(68, 21);
			this.m_txtPrice.TabIndex = 11;
			this.m_txtPrice.TabStop = false;
			this.m_txtPrice.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
			// 
			// m_txtSOH
			// 
			this.m_txtSOH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtSOH.Location = new System.Drawing.Point(85, 108);
			this.m_txtSOH.Name = "m_txtSOH";
			this.m_txtSOH.ReadOnly = true;
			this.m_txtSOH.Size = new System.Drawing.Size(68, 21);
			this.m_txtSOH.TabIndex = 9;
			this.m_txtSOH.TabStop = false;
			this.m_txtSOH.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(18, 139);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 20);
			this.label4.Text = "Last Count";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(18, 165);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(71, 20);
			this.label3.Text = "Retail Price";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(20, 111);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 16);
			this.label2.Text = "QTY";
			// 
			// m_txtCost
			// 
			this.m_txtCost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtCost.Location = new System.Drawing.Point(243, 162);
			this.m_txtCost.Name = "m_txtCost";
			this.m_txtCost.ReadOnly = true;
			this.m_txtCost.Size = new System.Drawing.Size(64, 21);
			this.m_txtCost.TabIndex = 12;
			this.m_txtCost.TabStop = false;
			this.m_txtCost.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
			// 
			// labelCost
			// 
			this.labelCost.Location = new System.Drawing.Point(166, 165);
			this.labelCost.Name = "labelCost";
			this.labelCost.Size = new System.Drawing.Size(62, 20);
			this.labelCost.Text = "Unit Cost";
			// 
			// buttonTabStockControl
			// 
			this.buttonTabStockControl.Location = new System.Drawing.Point(0, 27);
			this.buttonTabStockControl.Name = "buttonTabStockControl";
			this.buttonTabStockControl.Size = new System.Drawing.Size(107, 20);
			this.buttonTabStockControl.TabIndex = 6;
			this.buttonTabStockControl.Text = "Stock Control";
			this.buttonTabStockControl.Click += new System.EventHandler(this.buttonTabStockControl_Click);
			// 
			// buttonTabStocktake
			// 
			this.buttonTabStocktake.BackColor = System.Drawing.Color.White;
			this.buttonTabStocktake.Enabled = false;
			this.buttonTabStocktake.Location = new System.Drawing.Point(107, 27);
			this.buttonTabStocktake.Name = "buttonTabStocktake";
			this.buttonTabStocktake.Size = new System.Drawing.Size(107, 20);
			this.buttonTabStocktake.TabIndex = 14;
			this.buttonTabStocktake.TabStop = false;
			this.buttonTabStocktake.Text = "Stocktake";
			// 
			// buttonTabPricing
			// 
			this.buttonTabPricing.Location = new System.Drawing.Point(214, 27);
			this.buttonTabPricing.Name = "buttonTabPricing";
			this.buttonTabPricing.Size = new System.Drawing.Size(108, 20);
			this.buttonTabPricing.TabIndex = 7;
			this.buttonTabPricing.Text = "Pricing";
			this.buttonTabPricing.Click += new System.EventHandler(this.buttonTabPricing_Click);
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(18, 84);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(61, 20);
			this.labelName.Text = "Name";
			// 
			// m_btnSearch
			// 
			this.m_btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("m_btnSearch.Image")));
			this.m_btnSearch.Location = new System.Drawing.Point(283, 51);
			this.m_btnSearch.Name = "m_btnSearch";
			this.m_btnSearch.Size = new System.Drawing.Size(24, 24);
			this.m_btnSearch.TabIndex = 1;
			this.m_btnSearch.Click += new System.EventHandler(this.m_btnSearch_Click);
			// 
			// m_txtName
			// 
			this.m_txtName.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.m_txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtName.Location = new System.Drawing.Point(85, 81);
			this.m_txtName.Name = "m_txtName";
			this.m_txtName.ReadOnly = true;
			this.m_txtName.Size = new System.Drawing.Size(222, 21);
			this.m_txtName.TabIndex = 8;
			this.m_txtName.TabStop = false;
			this.m_txtName.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
			// 
			// m_txtProduct
			// 
			this.m_txtProduct.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtProduct.Location = new System.Drawing.Point(85, 54);
			this.m_txtProduct.Name = "m_txtProduct";
			this.m_txtProduct.Size = new System.Drawing.Size(192, 21);
			this.m_txtProduct.TabIndex = 0;
			this.m_txtProduct.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtProduct_KeyPress);
			// 
			// labelProduct
			// 
			this.labelProduct.Location = new System.Drawing.Point(18, 57);
			this.labelProduct.Name = "labelProduct";
			this.labelProduct.Size = new System.Drawing.Size(61, 20);
			this.labelProduct.Text = "Product";
			// 
			// buttonStockControl
			// 
			this.buttonStockControl.BackColor = System.Drawing.Color.White;
			this.buttonStockControl.Enabled = false;
			this.buttonStockControl.Location = new System.Drawing.Point(0, 0);
			this.buttonStockControl.Name = "buttonStockControl";
			this.buttonStockControl.Size = new System.Drawing.Size(161, 27);
			this.buttonStockControl.TabIndex = 13;
			this.buttonStockControl.TabStop = false;
			this.buttonStockControl.Text = "Stock Control";
			// 
			// buttonOrdering
			// 
			this.buttonOrdering.Location = new System.Drawing.Point(161, 0);
			this.buttonOrdering.Name = "buttonOrdering";
			this.buttonOrdering.Size = new System.Drawing.Size(161, 27);
			this.buttonOrdering.TabIndex = 5;
			this.buttonOrdering.Text = "Ordering";
			this.buttonOrdering.Click += new System.EventHandler(this.buttonOrdering_Click);
			// 
			// m_stockControlInfoLabel
			// 
			this.m_stockControlInfoLabel.Location = new System.Drawing.Point(18, 188);
			this.m_stockControlInfoLabel.Name = "m_stockControlInfoLabel";
			this.m_stockControlInfoLabel.Size = new System.Drawing.Size(227, 20);
			this.m_stockControlInfoLabel.Text = "Stock Control changes will be applied";
			this.m_stockControlInfoLabel.Visible = false;
			// 
			// StockTakeWider
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(320, 270);
			this.ControlBox = false;
			this.Controls.Add(this.m_stockControlInfoLabel);
			this.Controls.Add(this.m_btnOverride);
			this.Controls.Add(this.buttonTabStockControl);
			this.Controls.Add(this.buttonTabStocktake);
			this.Controls.Add(this.buttonTabPricing);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.m_btnSearch);
			this.Controls.Add(this.m_txtProduct);
			this.Controls.Add(this.labelProduct);
			this.Controls.Add(this.buttonStockControl);
			this.Controls.Add(this.buttonOrdering);
			this.Controls.Add(this.m_txtCost);
			this.Controls.Add(this.labelCost);
			this.Controls.Add(this.m_txtDate);
			this.Controls.Add(this.m_txtPrice);
			this.Controls.Add(this.m_txtSOH);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_lblQty);
			this.Controls.Add(this.m_txtQty);
			this.Controls.Add(this.m_btnAppend);
			this.Controls.Add(this.m_txtName);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(0, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StockTakeWider";
			this.Text = "Stock Take";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.StockTake_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void StockTake_Load(object sender, System.EventArgs e)
		{
			// center form
			Utilities.OffSet(this);

			// With the PDE preference the search button is disabled, leaving Enter in the product
			// box as the only lookup route.
			if (AppObject.mSearchPreference == "PDE")
			{
				m_btnSearch.Enabled = false;
			}

			m_stockControlInfoLabel.Visible = AppObject.mUseStockControlData;
		}

		private void m_btnOverride_Click(object sender, System.EventArgs e)
		{
			string outQty = "";	  

			// The new stock figure comes back in outQty and replaces the stock box. Stock control
			// is updated by the barcode in AppObject.mProductData, not by the product box text.
			StockTakeWorker.AdjustStock(true, m_txtQty.Text, m_txtProduct.Text, m_txtSOH.Text, out outQty);
			m_txtSOH.Text	= outQty;
			if (AppObject.mUseStockControlData)
			{
				AppObject.mStockControlData.Update(AppObject.mProductData.mBarcode);
			}
			m_txtQty.Text	= "";
			m_txtProduct.SelectAll();
			m_txtProduct.Focus();
		}

		private void m_btnAppend_Click(object sender, System.EventArgs e)
		{
			string outQty = "";	  

			StockTakeWorker.AdjustStock(false, m_txtQty.Text, m_txtProduct.Text, m_txtSOH.Text, out outQty);
			m_txtSOH.Text	= outQty;
			if (AppObject.mUseStockControlData)
			{
				AppObject.mStockControlData.Update(AppObject.mProductData.mBarcode);
			}
			m_txtQty.Text	= "";
			m_txtProduct.SelectAll();
			m_txtProduct.Focus();
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			AppObject.StartSplash(this);
			Close();
		}

		private void m_btnSearch_Click(object sender, System.EventArgs e)
		{
			ProdLocator.SearchForProduct(m_txtProduct.Text, AppObject.mProductData);
			m_txtProduct.SelectAll();
		}

		private void m_txtProduct_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char key = e.KeyChar;

			// Lookup runs only on Enter with a non-empty product box; any other key is passed
			// through.
			if (m_txtProduct.Text.Length > 0)
			{
				if ('\r' == key)
				{
					ProdLocator.FindProduct(m_txtProduct.Text, AppObject.mProductData);
					m_txtProduct.SelectAll();
					m_txtProduct.Focus();
				}
			}
		}

		private void m_txtQty_TextChanged(object sender, System.EventArgs e)
		{
			bool enable = true;

			// MaxLength is 6, so the warning fires at six characters, but the text is kept and the
			// buttons are still set from it below.
			if (m_txtQty.TextLength > 5)
			{
				MessageBox.Show("You have reached the maximum length");
				m_txtQty.SelectAll();
				m_txtQty.Focus();
			}

			// Both count buttons are enabled only when GetQuantity returns non-null for the
			// current text.
			enable = (StockTakeWorker.GetQuantity(m_txtQty.Text) != null);
			m_btnOverride.Enabled	= enable;
			m_btnAppend.Enabled		= enable;
		}

		private void buttonTabStockControl_Click(object sender, System.EventArgs e)
		{
			// Each tab button sets the mode for the next screen before StartSplash and then closes
			// this form.
			AppObject.mApplication	= tAppSelection.eQuickFix;

			AppObject.StartSplash(this);
			Close();
		}

		private void buttonTabPricing_Click(object sender, System.EventArgs e)
		{
			AppObject.mApplication	= tAppSelection.ePriceFix;

			AppObject.StartSplash(this);
			Close();
		}

		private void buttonOrdering_Click(object sender, System.EventArgs e)
		{

			AppObject.mApplication	= tAppSelection.eCreateOrder;

			AppObject.StartSplash(this);
			Close();
		}

		/// <summary>
		/// Focus on a read-only field goes back to the product box with its text selected, so the
		/// next typed barcode replaces the old one.
		/// </summary>
		private void Static_OnGotFocus(object sender, System.EventArgs e)
		{
			m_txtProduct.SelectAll();
			m_txtProduct.Focus();
		}
	}
}
