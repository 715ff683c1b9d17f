/*
 * Shows a Windows CE form for changing a product's retail price. The constructor fills the
 * read-only detail boxes from an optional ProductData, hands those boxes to a ProductLocator and
 * has it refresh them from the shared AppObject.mProductData. Lookups then go through the same
 * locator, on Enter in the product box or through the search button. Each edit of the new price is
 * checked and rolled back to the last accepted value if it fails. Update sends barcode and price
 * through AppObject.mCommand.PriceFix and on success writes the price back into the shared product
 * data. The tab buttons switch AppObject.mApplication, start the splash and close this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PDAClient
{
	public class PriceFixWider : System.Windows.Forms.Form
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
		protected System.Windows.Forms.TextBox m_txtPromoPrice;
		protected System.Windows.Forms.Label labelProduct;
		private System.Windows.Forms.Label labelNewPrice;
		private System.Windows.Forms.TextBox m_txtPrice;
		private System.Windows.Forms.Button buttonStockControl;
		private System.Windows.Forms.Button buttonOrdering;
		private System.Windows.Forms.Button buttonTabPricing;
		private System.Windows.Forms.Button buttonTabStocktake;
		private System.Windows.Forms.Button buttonTabStockControl;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        protected System.Windows.Forms.Label labelPromo;
        protected System.Windows.Forms.Label m_stockControlInfoLabel;

        protected ProductLocator ProdLocator = new ProductLocator();
        /// <summary>
        /// Last text in m_txtPrice that parsed as a number below 10000; an edit that fails the
        /// check is replaced by this value, and it resets to empty when the box is cleared.
        /// </summary>
        private string m_lastGoodPrice;
		public PriceFixWider(ProductData pData, MainMenu pMenu)
		{
			mainMenu1	= pMenu;
			InitializeComponent();

            m_lastGoodPrice = "";

            // pData may be null, leaving every box empty; a blank barcode is not copied, so the
            // product box keeps its empty text.
            if (pData != null)
			{
				if (pData.mBarcode.Length > 0)
					m_txtProduct.Text		= pData.mBarcode.Trim();
				textName.Text		= pData.mDescription;
				m_txtOldPrice.Text	= pData.mPrice;
				m_txtMarkup.Text	= pData.mMarkup;
				textCost.Text		= pData.mCost;
                m_txtPromoPrice.Text= pData.mPromoPrice;
            }

			// Set the menu.
			this.Menu = mainMenu1;

            m_txtProduct.SelectAll();
			m_txtProduct.Focus();

            // These assignments must come before the ValidateProduct call below, which fills the
            // boxes it has been given.
            ProdLocator.controlBarcode = m_txtProduct;
            ProdLocator.controlDescription = textName;
            ProdLocator.controlMarkup = m_txtMarkup;
            ProdLocator.controlPrice = m_txtOldPrice;
            ProdLocator.controlCost = textCost;
            ProdLocator.controlPromoPrice = m_txtPromoPrice;

            ProdLocator.DisableControls.Add(textName);
            ProdLocator.DisableControls.Add(m_txtMarkup);
            ProdLocator.DisableControls.Add(m_txtOldPrice);
            ProdLocator.DisableControls.Add(textCost);
            ProdLocator.DisableControls.Add(m_txtPromoPrice);

            // populate controls that just became disabled
            ProdLocator.ValidateProduct(AppObject.mProductData);

        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// Update starts disabled and is only enabled once a valid new price is typed; the
		/// read-only boxes have TabStop off and send focus back to the product box through
		/// Static_OnGotFocus.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PriceFixWider));
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.labelName = new System.Windows.Forms.Label();
            this.m_btnSearch = new ImageButton();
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
            this.labelPromo = new System.Windows.Forms.Label();
            this.m_stockControlInfoLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(13, 84);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(61, 20);
            this.labelName.Text = "Name";
            // 
            // m_btnSearch
            // 
            this.m_btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("m_btnSearch.Image")));
            this.m_btnSearch.Location = new System.Drawing.Point(269, 52);
            this.m_btnSearch.Name = "m_btnSearch";
            this.m_btnSearch.Size = new System.Drawing.Size(24, 24);
            this.m_btnSearch.TabIndex = 1;
            this.m_btnSearch.Click += new System.EventHandler(this.m_btnSearch_Click);
            // 
            // labelMarkup
            // 
            this.labelMarkup.Location = new System.Drawing.Point(161, 111);
            this.labelMarkup.Name = "labelMarkup";
            this.labelMarkup.Size = new System.Drawing.Size(53, 18);
            this.labelMarkup.Text = "Markup";
            // 
            // m_txtMarkup
            // 
            this.m_txtMarkup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtMarkup.Location = new System.Drawing.Point(229, 108);
            this.m_txtMarkup.MaxLength = 8;
            this.m_txtMarkup.Name = "m_txtMarkup";
            this.m_txtMarkup.ReadOnly = true;
            this.m_txtMarkup.Size = new System.Drawing.Size(64, 21);
            this.m_txtMarkup.TabIndex = 55;
            this.m_txtMarkup.TabStop = false;
            this.m_txtMarkup.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new System.Drawing.Point(200, 207);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(84, 29);
            this.m_btnCancel.TabIndex = 4;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // textCost
            // 
            this.textCost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textCost.Location = new System.Drawing.Point(80, 108);
            this.textCost.Name = "textCost";
            this.textCost.ReadOnly = true;
            this.textCost.Size = new System.Drawing.Size(72, 21);
            this.textCost.TabIndex = 54;
            this.textCost.TabStop = false;
            this.textCost.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
            // 
            // m_btnUpdate
            // 
            this.m_btnUpdate.Enabled = false;
            this.m_btnUpdate.Location = new System.Drawing.Point(68, 207);
            this.m_btnUpdate.Name = "m_btnUpdate";
            this.m_btnUpdate.Size = new System.Drawing.Size(84, 29);
            this.m_btnUpdate.TabIndex = 3;
            this.m_btnUpdate.Text = "Update";
            this.m_btnUpdate.Click += new System.EventHandler(this.m_btnUpdate_Click);
            // 
            // labelCost
            // 
            this.labelCost.Location = new System.Drawing.Point(13, 111);
            this.labelCost.Name = "labelCost";
            this.labelCost.Size = new System.Drawing.Size(61, 20);
            this.labelCost.Text = "Unit Cost";
            // 
            // m_txtOldPrice
            // 
            this.m_txtOldPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtOldPrice.Location = new System.Drawing.Point(80, 135);
            this.m_txtOldPrice.Name = "m_txtOldPrice";
            this.m_txtOldPrice.ReadOnly = true;
            this.m_txtOldPrice.Size = new System.Drawing.Size(72, 21);
            this.m_txtOldPrice.TabIndex = 50;
            this.m_txtOldPrice.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
            // 
            // labelRetail
            // 
            this.labelRetail.Location = new System.Drawing.Point(13, 138);
            this.labelRetail.Name = "labelRetail";
            this.labelRetail.Size = new System.Drawing.Size(61, 20);
            this.labelRetail.Text = "Retail";
            // 
            // textName
            // 
            this.textName.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.textName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textName.Location = new System.Drawing.Point(80, 81);
            this.textName.Name = "textName";
            this.textName.ReadOnly = true;
            this.textName.Size = new System.Drawing.Size(213, 21);
            this.textName.TabIndex = 61;
            this.textName.TabStop = false;
            this.textName.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
            // 
            // m_txtProduct
            // 
            this.m_txtProduct.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtProduct.Location = new System.Drawing.Point(80, 54);
            this.m_txtProduct.Name = "m_txtProduct";
            this.m_txtProduct.Size = new System.Drawing.Size(183, 21);
            this.m_txtProduct.TabIndex = 0;
            this.m_txtProduct.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtProduct_KeyPress);
            // 
            // labelProduct
            // 
            this.labelProduct.Location = new System.Drawing.Point(13, 57);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Size = new System.Drawing.Size(61, 20);
            this.labelProduct.Text = "Product";
            // 
            // labelNewPrice
            // 
            this.labelNewPrice.Location = new System.Drawing.Point(161, 138);
            this.labelNewPrice.Name = "labelNewPrice";
            this.labelNewPrice.Size = new System.Drawing.Size(62, 18);
            this.labelNewPrice.Text = "New Price";
            // 
            // m_txtPrice
            // 
            this.m_txtPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtPrice.Location = new System.Drawing.Point(229, 135);
            this.m_txtPrice.MaxLength = 8;
            this.m_txtPrice.Name = "m_txtPrice";
            this.m_txtPrice.Size = new System.Drawing.Size(64, 21);
            this.m_txtPrice.TabIndex = 2;
            this.m_txtPrice.TextChanged += new System.EventHandler(this.textNewPrice_TextChanged);
            // 
            // buttonStockControl
            // 
            this.buttonStockControl.BackColor = System.Drawing.Color.White;
            this.buttonStockControl.Enabled = false;
            this.buttonStockControl.Location = new System.Drawing.Point(0, 0);
            this.buttonStockControl.Name = "buttonStockControl";
            this.buttonStockControl.Size = new System.Drawing.Size(161, 27);
            this.buttonStockControl.TabIndex = 60;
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
            // buttonTabPricing
            // 
            this.buttonTabPricing.BackColor = System.Drawing.Color.White;
            this.buttonTabPricing.Enabled = false;
            this.buttonTabPricing.Location = new System.Drawing.Point(214, 27);
            this.buttonTabPricing.Name = "buttonTabPricing";
            this.buttonTabPricing.Size = new System.Drawing.Size(108, 20);
            this.buttonTabPricing.TabIndex = 61;
            this.buttonTabPricing.Text = "Pricing";
            // 
            // buttonTabStocktake
            // 
            this.buttonTabStocktake.Location = new System.Drawing.Point(107, 27);
            this.buttonTabStocktake.Name = "buttonTabStocktake";
            this.buttonTabStocktake.Size = new System.Drawing.Size(107, 20);
            this.buttonTabStocktake.TabIndex = 7;
            this.buttonTabStocktake.Text = "Stocktake";
            this.buttonTabStocktake.Click += new System.EventHandler(this.buttonTabStocktake_Click);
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
            // m_txtPromoPrice
            // 
            this.m_txtPromoPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txtPromoPrice.Location = new System.Drawing.Point(80, 162);
            this.m_txtPromoPrice.Name = "m_txtPromoPrice";
            this.m_txtPromoPrice.ReadOnly = true;
            this.m_txtPromoPrice.Size = new System.Drawing.Size(72, 21);
            this.m_txtPromoPrice.TabIndex = 69;
            this.m_txtPromoPrice.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
            // 
            // labelPromo
            // 
            this.labelPromo.Location = new System.Drawing.Point(13, 165);
            this.labelPromo.Name = "labelPromo";
            this.labelPromo.Size = new System.Drawing.Size(61, 20);
            this.labelPromo.Text = "Promo";
            // 
            // m_stockControlInfoLabel
            // 
            this.m_stockControlInfoLabel.Location = new System.Drawing.Point(13, 188);
            this.m_stockControlInfoLabel.Name = "m_stockControlInfoLabel";
            this.m_stockControlInfoLabel.Size = new System.Drawing.Size(227, 20);
            this.m_stockControlInfoLabel.Text = "Stock Control changes will be applied";
            // 
            // PriceFixWider
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(324, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_txtPromoPrice);
            this.Controls.Add(this.labelPromo);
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
            this.Controls.Add(this.labelNewPrice);
            this.Controls.Add(this.m_txtPrice);
            this.Controls.Add(this.buttonStockControl);
            this.Controls.Add(this.buttonOrdering);
            this.Controls.Add(this.m_stockControlInfoLabel);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PriceFixWider";
            this.Text = "Price Fix";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.PriceFix_Load);
            this.ResumeLayout(false);

		}

        void PriceFix_Load(object sender, System.EventArgs e)
        {
            Utilities.OffSet(this);

            // With the "PDE" preference the search button is disabled, so products can only be
            // looked up by pressing Enter in the product box.
            if (AppObject.mSearchPreference == "PDE")
            {
                m_btnSearch.Enabled = false;
            }

            m_stockControlInfoLabel.Visible = AppObject.mUseStockControlData;
        }

        private void m_btnUpdate_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // GetPrice returns null for empty or unparsable text, so pressing Update with no entry
            // only shows the message.
            if (this.GetPrice() == null)
            {
                MessageBox.Show("Please enter a price first", "Error");
            }
            else
            {
                // On success the accepted price becomes the shown retail price and the entry is
                // cleared; clearing raises TextChanged, which resets m_lastGoodPrice, then
                // FindProduct reloads the boxes for the same barcode.
                if (AppObject.mCommand.PriceFix(m_txtProduct.Text,m_txtPrice.Text))
                {
                    AppObject.mProductData.mPrice = m_txtPrice.Text;
                    m_txtOldPrice.Text = m_txtPrice.Text;
                    m_txtPrice.Text = "";

                    ProdLocator.FindProduct(m_txtProduct.Text, AppObject.mProductData);
                }

                // The stock-control update runs whenever that option is on, whether or not
                // PriceFix succeeded.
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
             ProdLocator.SearchForProduct(m_txtProduct.Text, AppObject.mProductData );

            m_txtProduct.SelectAll();
            m_txtProduct.Focus();
        }

        private void m_txtProduct_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            char c = e.KeyChar;

            // Character 13 is Enter; it triggers a lookup only when the product box holds text.
            if (m_txtProduct.Text.Length > 0 && c == (char)13)
            {
                ProdLocator.FindProduct(m_txtProduct.Text, AppObject.mProductData );

                m_txtProduct.SelectAll();
                m_txtProduct.Focus();
            }
        }

        /// <summary>
        /// Works out whether the new price is kept or rolled back. For example, typing "12.5"
        /// enables Update and stores it; adding "x" fails to parse and restores "12.5"; "10000"
        /// parses but is not below 10000 and is also restored. Setting Text here raises this
        /// handler again with the restored value, which then passes.
        /// </summary>
        private void textNewPrice_TextChanged(object sender, System.EventArgs e)
        {
            // MaxLength is 8, so this warns once the eighth character has been entered.
            if (m_txtPrice.TextLength > 7)
            {
                MessageBox.Show("You have reached the maximum length");
                m_txtPrice.SelectAll();
                m_txtPrice.Focus();
            }

                if (this.m_txtPrice.Text.Length > 0)
                {
                    if (this.GetPrice() != null)
                    {
                        if (Convert.ToDouble(this.m_txtPrice.Text) < 10000)
                        {
                            this.m_btnUpdate.Enabled = (this.GetPrice() != null);
                            m_lastGoodPrice = this.GetPrice();
                        }
                        else
                        {
                            this.m_txtPrice.Text = m_lastGoodPrice;
                        }
                    }
                    else
                    {
                        this.m_txtPrice.Text = m_lastGoodPrice;
                    }
                }
                else
                {
                    m_lastGoodPrice = "";
                }
        }

        /// <summary>
        /// Clears only the new price; the product and its details stay loaded.
        /// </summary>
        private void m_btnCancel_Click(object sender, System.EventArgs e)
        {
            m_txtPrice.Text = "";
        }

        /// <summary>
        /// Each tab button records the chosen application, shows the splash with this form as
        /// argument, then closes this form.
        /// </summary>
        private void buttonTabStocktake_Click(object sender, EventArgs e)
        {
            AppObject.mApplication = tAppSelection.eStockTake;
            AppObject.StartSplash(this);
            Close();
        }

        private void buttonTabStockControl_Click(object sender, EventArgs e)
        {
            AppObject.mApplication = tAppSelection.eQuickFix;
            AppObject.StartSplash(this);
            Close();
        }

        private void buttonOrdering_Click(object sender, EventArgs e)
        {
            AppObject.mApplication = tAppSelection.eCreateOrder;
            AppObject.StartSplash(this);
            Close();
        }

        /// <summary>
        /// Focus landing on a read-only box is sent back to the product box with its text selected,
        /// so the next input replaces it.
        /// </summary>
        private void Static_OnGotFocus(object sender, EventArgs e)
        {
            m_txtProduct.SelectAll();
            m_txtProduct.Focus();
        }

        private string GetPrice()
        {
            bool validPrice;
            try
            {
                Convert.ToDouble(this.m_txtPrice.Text);
                validPrice = true;
            }
            catch
            {
                validPrice = false;
            }

            if (validPrice)
            {
                return this.m_txtPrice.Text;
            }

            return null;
        }
	}
}
