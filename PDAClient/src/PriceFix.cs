/*
 * Lets the user look up a product by barcode, see its stored name, cost, markup, retail and promo
 * prices, and send a new retail price. The constructor copies any passed product data into the
 * boxes, then gives the display boxes to a ProductLocator, which fills them on each lookup. Enter
 * in the barcode box and the search button both go through that locator. The new-price box is
 * checked on every edit and turns on Update once it holds a valid price. The tab buttons set the
 * shared application selection, start the splash and close this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace PDAClient
{
	public class PriceFix : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		protected System.Windows.Forms.Label labelName;
		private ImageButton m_btnSearch;
		private System.Windows.Forms.Label labelMarkup;
		protected System.Windows.Forms.TextBox m_txtMarkup;
		private System.Windows.Forms.Button m_btnCancel;
		protected System.Windows.Forms.TextBox textCost;
		private System.Windows.Forms.Button m_btnUpdate;
		protected System.Windows.Forms.Label labelCost;
		protected System.Windows.Forms.TextBox m_txtOldPrice;
		protected System.Windows.Forms.Label labelRetail;
		protected System.Windows.Forms.TextBox textName;
		protected System.Windows.Forms.TextBox m_txtProduct;
		protected System.Windows.Forms.Label labelProduct;
		private System.Windows.Forms.Label labelNewPrice;
		private System.Windows.Forms.TextBox m_txtPrice;
		private System.Windows.Forms.Button buttonStockControl;
		private System.Windows.Forms.Button buttonOrdering;
		private System.Windows.Forms.Button buttonTabPricing;
		private System.Windows.Forms.Button buttonTabStocktake;
		private System.Windows.Forms.Button buttonTabStockControl;
		private InputPanel inputPanel1;
		protected System.Windows.Forms.TextBox m_txtPromoPrice;
		protected System.Windows.Forms.Label label1;
		protected System.Windows.Forms.Label m_stockControlInfoLabel;
		
		/// <summary>
		/// Last new-price text that parsed as a number below 10000. An edit that breaks the rule
		/// restores it, and clearing the box resets it to empty.
		/// </summary>
		string					m_lastGoodPrice;
		
		protected ProductLocator ProdLocator = new ProductLocator();
		public PriceFix(ProductData pData, MainMenu pMenu)
		{
			mainMenu1 = pMenu;

			InitializeComponent();

			m_lastGoodPrice = "";

			//add product data if applicable
			if(pData != null)
			{
				// Only a nonempty barcode is copied; the other fields are copied even when empty.
				if(pData.mBarcode.Length > 0)
                    m_txtProduct.Text = pData.mBarcode.Trim();

                textName.Text			= pData.mDescription;
                m_txtOldPrice.Text		= pData.mPrice;
				m_txtMarkup.Text		= pData.mMarkup;
				textCost.Text			= pData.mCost;
                m_txtPromoPrice.Text    = pData.mPromoPrice;
			}
			//Force the menu to show up the dirty way
			this.Menu = mainMenu1;

			//set focus to barcode entry
			m_txtProduct.SelectAll();
			m_txtProduct.Focus();

			// The locator writes lookup results into these boxes, so they must be set before
			// ValidateProduct runs below.
			ProdLocator.controlBarcode		= m_txtProduct;
			ProdLocator.controlDescription	= textName;
			ProdLocator.controlMarkup		= m_txtMarkup;
			ProdLocator.controlPrice		= m_txtOldPrice;
			ProdLocator.controlPromoPrice	= m_txtPromoPrice;
			ProdLocator.controlCost			= textCost;

			ProdLocator.DisableControls.Add(textName);
			ProdLocator.DisableControls.Add(m_txtMarkup);
			ProdLocator.DisableControls.Add(m_txtOldPrice);
			ProdLocator.DisableControls.Add(m_txtPromoPrice);
			ProdLocator.DisableControls.Add(textCost);

			// Runs the locator against the shared product data once all its controls are wired.
			ProdLocator.ValidateProduct(AppObject.mProductData);
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PriceFix));
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.labelName = new System.Windows.Forms.Label();
            this.m_btnSearch = new PDAClient.ImageButton();
            this.labelMarkup = new System.Windows.Forms.Label();
            this.m_txtMarkup = new System.Windows.Forms.TextBox();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.textCost = new System.Windows.Forms.TextBox();
            this.m_btnUpdate = new System.Windows.Forms.Button();
            this.labelCost = new System.Windows.Forms.Label();
            this.m_txtOldPrice = new System.Windows.Forms.TextBox();
            this.labelRetail = new System.Windows.Forms.Label();
            this.textName = new System.Windows.Forms.TextBox();
            this.m_txtProduct = new System.Windows.Forms.TextBox();
            this.labelProduct = new System.Windows.Forms.Label();
            this.labelNewPrice = new System.Windows.Forms.Label();
            this.m_txtPrice = new System.Windows.Forms.TextBox();
            this.buttonStockControl = new System.Windows.Forms.Button();
            this.buttonOrdering = new System.Windows.Forms.Button();
            this.buttonTabPricing = new System.Windows.Forms.Button();
            this.buttonTabStocktake = new System.Windows.Forms.Button();
            this.buttonTabStockControl = new System.Windows.Forms.Button();
            this.m_txtPromoPrice = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_stockControlInfoLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelName.Location = new System.Drawing.Point(3, 82);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(34, 20);
            this.labelName.Text = "Name";
            // 
            // m_btnSearch
            // 
            this.m_btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("m_btnSearch.Image")));
            this.m_btnSearch.Location = new System.Drawing.Point(207, 51);
            this.m_btnSearch.Name = "m_btnSearch";
            this.m_btnSearch.Size = new System.Drawing.Size(24, 24);
            this.m_btnSearch.TabIndex = 1;
            this.m_btnSearch.Click += new System.EventHandler(this.m_btnSearch_Click);
            // 
            // labelMarkup
            // 
            this.labelMarkup.Enabled = false;
            this.labelMarkup.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelMarkup.Location = new System.Drawing.Point(127, 111);
            this.labelMarkup.Name = "labelMarkup";
            this.labelMarkup.Size = new System.Drawing.Size(45, 18);
            this.labelMarkup.Text = "Markup";
            // 
            // m_txtMarkup
            // 
            this.m_txtMarkup.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_txtMarkup.Location = new System.Drawing.Point(178, 108);
            this.m_txtMarkup.MaxLength = 8;
            this.m_txtMarkup.Name = "m_txtMarkup";
            this.m_txtMarkup.ReadOnly = true;
            this.m_txtMarkup.Size = new System.Drawing.Size(50, 21);
            this.m_txtMarkup.TabIndex = 55;
            this.m_txtMarkup.TabStop = false;
            this.m_txtMarkup.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new System.Drawing.Point(147, 206);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(84, 29);
            this.m_btnCancel.TabIndex = 4;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // textCost
            // 
            this.textCost.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textCost.Location = new System.Drawing.Point(58, 108);
            this.textCost.Name = "textCost";
            this.textCost.ReadOnly = true;
            this.textCost.Size = new System.Drawing.Size(50, 21);
            this.textCost.TabIndex = 54;
            this.textCost.TabStop = false;
            this.textCost.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
            // 
            // m_btnUpdate
            // 
            this.m_btnUpdate.Enabled = false;
            this.m_btnUpdate.Location = new System.Drawing.Point(12, 206);
            this.m_btnUpdate.Name = "m_btnUpdate";
            this.m_btnUpdate.Size = new System.Drawing.Size(84, 29);
            this.m_btnUpdate.TabIndex = 3;
            this.m_btnUpdate.Text = "Update";
            this.m_btnUpdate.Click += new System.EventHandler(this.m_btnUpdate_Click);
            // 
            // labelCost
            // 
            this.labelCost.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelCost.Location = new System.Drawing.Point(3, 111);
            this.labelCost.Name = "labelCost";
            this.labelCost.Size = new System.Drawing.Size(49, 20);
            this.labelCost.Text = "Unit Cost";
            // 
            // m_txtOldPrice
            // 
            this.m_txtOldPrice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_txtOldPrice.Location = new System.Drawing.Point(58, 134);
            this.m_txtOldPrice.Name = "m_txtOldPrice";
            this.m_txtOldPrice.ReadOnly = true;
            this.m_txtOldPrice.Size = new System.Drawing.Size(50, 21);
            this.m_txtOldPrice.TabIndex = 50;
            this.m_txtOldPrice.TabStop = false;
            this.m_txtOldPrice.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
            // 
            // labelRetail
            // 
            this.labelRetail.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelRetail.Location = new System.Drawing.Point(3, 138);
            this.labelRetail.Name = "labelRetail";
            this.labelRetail.Size = new System.Drawing.Size(39, 20);
            this.labelRetail.Text = "Retail";
            // 
            // textName
            // 
            this.textName.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.textName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textName.Location = new System.Drawing.Point(48, 81);
            this.textName.Name = "textName";
            this.textName.ReadOnly = true;
            this.textName.Size = new System.Drawing.Size(183, 21);
            this.textName.TabIndex = 51;
            this.textName.TabStop = false;
            this.textName.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
            // 
            // m_txtProduct
            // 
            this.m_txtProduct.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;

            this.m_txtProduct.Location = new System.Drawing.Point(48, 54);
            this.m_txtProduct.Name = "m_txtProduct";
            this.m_txtProduct.Size = new System.Drawing.Size(153, 21);
            this.m_txtProduct.TabIndex = 0;
            this.m_txtProduct.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtProduct_KeyPress);
            // 
            // labelProduct
            // 
            this.labelProduct.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelProduct.Location = new System.Drawing.Point(3, 56);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Size = new System.Drawing.Size(47, 20);
            this.labelProduct.Text = "Product";
            // 
            // labelNewPrice
            // 
            this.labelNewPrice.Enabled = false;
            this.labelNewPrice.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelNewPrice.Location = new System.Drawing.Point(127, 138);
            this.labelNewPrice.Name = "labelNewPrice";
            this.labelNewPrice.Size = new System.Drawing.Size(52, 18);
            this.labelNewPrice.Text = "New Price";
            // 
            // m_txtPrice
            // 
            this.m_txtPrice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_txtPrice.Location = new System.Drawing.Point(178, 134);
            this.m_txtPrice.MaxLength = 8;
            this.m_txtPrice.Name = "m_txtPrice";
            this.m_txtPrice.Size = new System.Drawing.Size(50, 21);
            this.m_txtPrice.TabIndex = 2;
            this.m_txtPrice.TextChanged += new System.EventHandler(this.textNewPrice_TextChanged);
            // 
            // buttonStockControl
            // 
            this.buttonStockControl.BackColor = System.Drawing.Color.White;
            this.buttonStockControl.Enabled = false;
            this.buttonStockControl.Location = new System.Drawing.Point(0, 0);
            this.buttonStockControl.Name = "buttonStockControl";
            this.buttonStockControl.Size = new System.Drawing.Size(120, 27);
            this.buttonStockControl.TabIndex = 38;
            this.buttonStockControl.TabStop = false;
            this.buttonStockControl.Text = "Stock Control";
            // 
            // buttonOrdering
            // 
            this.buttonOrdering.Location = new System.Drawing.Point(120, 0);
            this.buttonOrdering.Name = "buttonOrdering";
            this.buttonOrdering.Size = new System.Drawing.Size(120, 27);
            this.buttonOrdering.TabIndex = 5;
            this.buttonOrdering.Text = "Ordering";
            this.buttonOrdering.Click += new System.EventHandler(this.buttonOrdering_Click);
            // 
            // buttonTabPricing
            // 
            this.buttonTabPricing.BackColor = System.Drawing.Color.White;
            this.buttonTabPricing.Enabled = false;
            this.buttonTabPricing.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonTabPricing.Location = new System.Drawing.Point(164, 27);
            this.buttonTabPricing.Name = "buttonTabPricing";
            this.buttonTabPricing.Size = new System.Drawing.Size(76, 20);
            this.buttonTabPricing.TabIndex = 61;
            this.buttonTabPricing.TabStop = false;
            this.buttonTabPricing.Text = "Pricing";
            // 
            // buttonTabStocktake
            // 
            this.buttonTabStocktake.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonTabStocktake.Location = new System.Drawing.Point(86, 27);
            this.buttonTabStocktake.Name = "buttonTabStocktake";
            this.buttonTabStocktake.Size = new System.Drawing.Size(78, 20);
            this.buttonTabStocktake.TabIndex = 7;
            this.buttonTabStocktake.Text = "Stocktake";
            this.buttonTabStocktake.Click += new System.EventHandler(this.buttonTabStocktake_Click);
            // 
            // buttonTabStockControl
            // 
            this.buttonTabStockControl.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonTabStockControl.Location = new System.Drawing.Point(0, 27);
            this.buttonTabStockControl.Name = "buttonTabStockControl";
            this.buttonTabStockControl.Size = new System.Drawing.Size(86, 20);
            this.buttonTabStockControl.TabIndex = 6;
            this.buttonTabStockControl.Text = "Stock Control";
            this.buttonTabStockControl.Click += new System.EventHandler(this.buttonTabStockControl_Click);
            // 
            // m_txtPromoPrice
            // 
            this.m_txtPromoPrice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_txtPromoPrice.Location = new System.Drawing.Point(58, 160);
            this.m_txtPromoPrice.Name = "m_txtPromoPrice";
            this.m_txtPromoPrice.ReadOnly = true;
            this.m_txtPromoPrice.Size = new System.Drawing.Size(50, 21);
            this.m_txtPromoPrice.TabIndex = 69;
            this.m_txtPromoPrice.TabStop = false;
            this.m_txtPromoPrice.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(3, 164);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 20);
            this.label1.Text = "Promo";
            // 
            // m_stockControlInfoLabel
            // 
            this.m_stockControlInfoLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.m_stockControlInfoLabel.Location = new System.Drawing.Point(4, 185);
            this.m_stockControlInfoLabel.Name = "m_stockControlInfoLabel";
            this.m_stockControlInfoLabel.Size = new System.Drawing.Size(227, 20);
            this.m_stockControlInfoLabel.Text = "Stock Control changes will be applied";
            // 
            // PriceFix
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_stockControlInfoLabel);
            this.Controls.Add(this.m_txtPromoPrice);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonTabStockControl);
            this.Controls.Add(this.buttonTabStocktake);
            this.Controls.Add(this.buttonTabPricing);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.m_btnSearch);
            this.Controls.Add(this.labelMarkup);
            this.Controls.Add(this.m_txtMarkup);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.textCost);
            this.Controls.Add(this.m_btnUpdate);
            this.Controls.Add(this.labelCost);
            this.Controls.Add(this.m_txtOldPrice);
            this.Controls.Add(this.labelRetail);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.m_txtProduct);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.m_txtPrice);
            this.Controls.Add(this.buttonStockControl);
            this.Controls.Add(this.buttonOrdering);
            this.Controls.Add(this.labelNewPrice);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PriceFix";
            this.Text = "Price Fix";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.PriceFix_Load);
            this.ResumeLayout(false);

		}
		#endregion

        private void PriceFix_Load(object sender, System.EventArgs e)
        {
            Utilities.OffSet(this);

			// A search preference of "PDE" turns off the search button; Enter in the barcode box
			// still does a lookup.
			if(AppObject.mSearchPreference == "PDE")
			{
				m_btnSearch.Enabled = false;
			}

            m_stockControlInfoLabel.Visible    = AppObject.mUseStockControlData;
        }

		#region Event Handlers

		#region Button Handlers
        private void m_btnUpdate_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Null means the text does not convert to a double, which includes an empty box.
            if (GetPrice() == null)
            {
                MessageBox.Show("Please enter a price first", "Error");
            }
            else
            {
                // On success the new price becomes the shown retail price. The entry is cleared,
                // which fires TextChanged and empties m_lastGoodPrice. The product is then looked
                // up again to refresh the boxes.
                if (AppObject.mCommand.PriceFix(m_txtProduct.Text, m_txtPrice.Text))
                {
                    //save new price into product data object
                    AppObject.mProductData.mPrice = m_txtPrice.Text;
                    m_txtOldPrice.Text = m_txtPrice.Text;
                    m_txtPrice.Text = "";
                    ProdLocator.FindProduct(m_txtProduct.Text, AppObject.mProductData);
                }
                // Runs whether or not the price change succeeded.
                if (AppObject.mUseStockControlData)
                {
                    AppObject.mStockControlData.Update(AppObject.mProductData.mBarcode);
                }

            }

            m_txtProduct.SelectAll();
            m_txtProduct.Focus();
            Cursor.Current = Cursors.Default;
        }

        private void m_btnSearch_Click(object sender, System.EventArgs e)
        {
            ProdLocator.SearchForProduct(m_txtProduct.Text, AppObject.mProductData);
            m_txtProduct.SelectAll();
            m_txtProduct.Focus();
        }
		#endregion
				
		private void m_txtProduct_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char chr = e.KeyChar;
			// A lookup happens only for Enter (character 13) with a nonempty barcode.
			if( (m_txtProduct.Text.Length > 0) && ((int)chr == 13) )
			{
				//search for product
				ProdLocator.FindProduct(m_txtProduct.Text, AppObject.mProductData);
				m_txtProduct.SelectAll();
				m_txtProduct.Focus();
			}	
		}

		private void textNewPrice_TextChanged(object sender, System.EventArgs e)
		{
			//enable the update button if the value entered is valid
			//check for valid number and length
			if(m_txtPrice.TextLength > 7)
			{
				MessageBox.Show("You have reached the maximum length");
				m_txtPrice.SelectAll();
				m_txtPrice.Focus();
			}

			if(m_txtPrice.Text.Length > 0)
			{
				// "12.5" parses and is under 10000, so it is kept and Update is turned on. "12000"
				// or "1a" puts back the previous good text, and that refires this handler. Nothing
				// here turns Update off again.
				if((GetPrice() != null) && (System.Convert.ToDouble(m_txtPrice.Text) < 10000))
				{
					m_btnUpdate.Enabled = (GetPrice() != null);
					m_lastGoodPrice = GetPrice();
				}
				else
					m_txtPrice.Text = m_lastGoodPrice;
			}
			else
				m_lastGoodPrice = "";
		}

		private void m_btnCancel_Click(object sender, System.EventArgs e)
		{
			// Only clears the new price; Update keeps its current enabled state.
			m_txtPrice.Text = "";
		}
		#region Button Handlers
		
        private void buttonTabStocktake_Click(object sender, System.EventArgs e)
        {
            // The selection must be set before StartSplash, which is passed this form before it
            // closes.
            AppObject.mApplication = tAppSelection.eStockTake;
            AppObject.StartSplash(this);
			Close();
        }

        private void buttonTabStockControl_Click(object sender, System.EventArgs e)
        {
			AppObject.mApplication = tAppSelection.eQuickFix;
			AppObject.StartSplash(this);
			Close();
        }

        private void buttonOrdering_Click(object sender, System.EventArgs e)
		{
			AppObject.mApplication = tAppSelection.eCreateOrder;
			AppObject.StartSplash(this);
			Close();
        }

		/// <summary>
		/// Read-only boxes send focus straight back to the barcode box, so typed or scanned input
		/// always lands there.
		/// </summary>
		private void Static_OnGotFocus(object sender, System.EventArgs e)
		{
			m_txtProduct.SelectAll();
			m_txtProduct.Focus();
		}
		#endregion
		
		private string GetPrice()
		{
			bool convertable;

			try
			{
				System.Convert.ToDouble(m_txtPrice.Text);
				convertable = true;
			}
			catch
			{
				convertable = false;
			}
			if(convertable)
				return m_txtPrice.Text;

			return null;
		}
		#endregion
	}
}
