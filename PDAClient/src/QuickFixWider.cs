/*
 * Stock-control screen that edits settings shared through AppObject.mStockControlData: mark as
 * stocked, queue labels with product and shelf counts, and quick fix. Load copies the shared
 * values into the controls. Closed and Update copy them back, so edits survive when a tab button
 * closes the form. A ProductLocator is wired to the barcode and description boxes and looks up
 * products into AppObject.mProductData. The tab and ordering buttons store a different
 * AppObject.mApplication value and close the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Collections;

namespace PDAClient
{
	public class QuickFixWider : System.Windows.Forms.Form
	{
    public System.Windows.Forms.CheckBox checkBoxMarkStocked;
    private System.Windows.Forms.MainMenu mainMenu1;
    public System.Windows.Forms.CheckBox checkBoxQueueLabels;
    private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
    private System.Windows.Forms.Button buttonTabStockControl;
    private System.Windows.Forms.Button buttonTabStocktake;
    private System.Windows.Forms.Button buttonTabPricing;
    private ImageButton m_btnSearch;
    protected System.Windows.Forms.TextBox m_txtProduct;
    protected System.Windows.Forms.Label labelProduct;
    private System.Windows.Forms.Button buttonStockControl;
    private System.Windows.Forms.Button buttonOrdering;
    public System.Windows.Forms.CheckBox checkBoxQuickFix;
		private System.Windows.Forms.Button m_btnUpdate;
    private ImageButton m_btnCatSearch;
    private System.Windows.Forms.TextBox textBoxShelfCount;
    protected System.Windows.Forms.Label labelShelf;
    protected System.Windows.Forms.Label labelLabelProd;
    private System.Windows.Forms.TextBox textBoxProdCount;
    protected System.Windows.Forms.Label labelName;
    protected System.Windows.Forms.TextBox m_txtName;
    /// <summary>
    /// Never shown or enabled; it holds the stocked state for the locator and is copied to and from
    /// m_hiddenStocked.
    /// </summary>
    public System.Windows.Forms.CheckBox hiddenStockedCheckBox;
    /// <summary>
    /// Needs the control references set in the constructor before any FindProduct or
    /// SearchForProduct call.
    /// </summary>
    protected ProductLocator ProdLocator = new ProductLocator();
    /// <summary>
    /// Its state is stored in AppObject.mUseStockControlData rather than in the stock-control data
    /// itself.
    /// </summary>
    public System.Windows.Forms.CheckBox checkBoxKeepSettings;

		public QuickFixWider(ProductData pData, MainMenu pMenu)
		{
			// Required for Windows Form Designer support
			mainMenu1 = pMenu;
			InitializeComponent();

			if (pData != null)
			{
				// The barcode is copied, trimmed, only when non-empty; the description is copied
				// as given.
				if (pData.mBarcode.Length > 0)
				{
					m_txtProduct.Text = pData.mBarcode.Trim();
				}
				m_txtName.Text = pData.mDescription;
			}
			this.Menu = mainMenu1;
			m_txtProduct.SelectAll();
			m_txtProduct.Focus();
      // The wiring must follow InitializeComponent because the locator keeps references to these
      // controls. Validation then runs on AppObject.mProductData, not on pData.
      ProdLocator.controlBarcode = m_txtProduct;
      ProdLocator.controlDescription = m_txtName;
      ProdLocator.controlStocked = this.hiddenStockedCheckBox;
      ProdLocator.DisableControls.Add(this.hiddenStockedCheckBox);
      ProdLocator.ValidateProduct(AppObject.mProductData);
      // This uses the shared m_queueLabels value because Load has not yet copied the settings into
      // the checkboxes.
      this.UpdateLabelVisibility();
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickFixWider));
      this.checkBoxMarkStocked = new System.Windows.Forms.CheckBox();
      this.checkBoxQueueLabels = new System.Windows.Forms.CheckBox();
      this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
      this.buttonTabStockControl = new System.Windows.Forms.Button();
      this.buttonTabStocktake = new System.Windows.Forms.Button();
      this.buttonTabPricing = new System.Windows.Forms.Button();
      this.m_btnSearch = new PDAClient.ImageButton();
      this.m_txtProduct = new System.Windows.Forms.TextBox();
      this.labelProduct = new System.Windows.Forms.Label();
      this.buttonStockControl = new System.Windows.Forms.Button();
      this.buttonOrdering = new System.Windows.Forms.Button();
      this.checkBoxQuickFix = new System.Windows.Forms.CheckBox();
      this.m_btnUpdate = new System.Windows.Forms.Button();
      this.m_btnCatSearch = new PDAClient.ImageButton();
      this.textBoxShelfCount = new System.Windows.Forms.TextBox();
      this.labelShelf = new System.Windows.Forms.Label();
      this.labelLabelProd = new System.Windows.Forms.Label();
      this.textBoxProdCount = new System.Windows.Forms.TextBox();
      this.labelName = new System.Windows.Forms.Label();
      this.m_txtName = new System.Windows.Forms.TextBox();
      this.hiddenStockedCheckBox = new System.Windows.Forms.CheckBox();
      this.checkBoxKeepSettings = new System.Windows.Forms.CheckBox();
      this.SuspendLayout();
      // 
      // checkBoxMarkStocked
      // 
      this.checkBoxMarkStocked.BackColor = System.Drawing.Color.White;
      this.checkBoxMarkStocked.Checked = true;
      this.checkBoxMarkStocked.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxMarkStocked.Location = new System.Drawing.Point(12, 54);
      this.checkBoxMarkStocked.Name = "checkBoxMarkStocked";
      this.checkBoxMarkStocked.Size = new System.Drawing.Size(144, 20);
      this.checkBoxMarkStocked.TabIndex = 6;
      this.checkBoxMarkStocked.Text = "Mark as Stocked";
      this.checkBoxMarkStocked.CheckStateChanged += new System.EventHandler(this.checkBoxMarkStocked_CheckStateChanged);
      // 
      // checkBoxQueueLabels
      // 
      this.checkBoxQueueLabels.Location = new System.Drawing.Point(12, 89);
      this.checkBoxQueueLabels.Name = "checkBoxQueueLabels";
      this.checkBoxQueueLabels.Size = new System.Drawing.Size(103, 20);
      this.checkBoxQueueLabels.TabIndex = 9;
      this.checkBoxQueueLabels.Text = "Queue Labels";
      this.checkBoxQueueLabels.CheckStateChanged += new System.EventHandler(this.checkBoxQueueLabels_CheckStateChanged);
      // 
      // buttonTabStockControl
      // 
      this.buttonTabStockControl.BackColor = System.Drawing.Color.White;
      this.buttonTabStockControl.Enabled = false;
      this.buttonTabStockControl.Location = new System.Drawing.Point(-2, 27);
      this.buttonTabStockControl.Name = "buttonTabStockControl";
      this.buttonTabStockControl.Size = new System.Drawing.Size(107, 20);
      this.buttonTabStockControl.TabIndex = 14;
      this.buttonTabStockControl.TabStop = false;
      this.buttonTabStockControl.Text = "Stock Control";
      // 
      // buttonTabStocktake
      // 
      this.buttonTabStocktake.Location = new System.Drawing.Point(105, 27);
      this.buttonTabStocktake.Name = "buttonTabStocktake";
      this.buttonTabStocktake.Size = new System.Drawing.Size(107, 20);
      this.buttonTabStocktake.TabIndex = 4;
      this.buttonTabStocktake.Text = "Stocktake";
      this.buttonTabStocktake.Click += new System.EventHandler(this.buttonTabStocktake_Click);
      // 
      // buttonTabPricing
      // 
      this.buttonTabPricing.Location = new System.Drawing.Point(212, 27);
      this.buttonTabPricing.Name = "buttonTabPricing";
      this.buttonTabPricing.Size = new System.Drawing.Size(108, 20);
      this.buttonTabPricing.TabIndex = 5;
      this.buttonTabPricing.Text = "Pricing";
      this.buttonTabPricing.Click += new System.EventHandler(this.buttonTabPricing_Click);
      // 
      // m_btnSearch
      // 
      this.m_btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("m_btnSearch.Image")));
      this.m_btnSearch.Location = new System.Drawing.Point(278, 139);
      this.m_btnSearch.Name = "m_btnSearch";
      this.m_btnSearch.Size = new System.Drawing.Size(24, 24);
      this.m_btnSearch.TabIndex = 1;
      this.m_btnSearch.Click += new System.EventHandler(this.m_btnSearch_Click);
      // 
      // m_txtProduct
      // 
      this.m_txtProduct.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.m_txtProduct.Location = new System.Drawing.Point(77, 142);
      this.m_txtProduct.Name = "m_txtProduct";
      this.m_txtProduct.Size = new System.Drawing.Size(195, 21);
      this.m_txtProduct.TabIndex = 0;
      this.m_txtProduct.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtProduct_KeyPress);
      // 
      // labelProduct
      // 
      this.labelProduct.Location = new System.Drawing.Point(12, 143);
      this.labelProduct.Name = "labelProduct";
      this.labelProduct.Size = new System.Drawing.Size(59, 20);
      this.labelProduct.Text = "Product";
      // 
      // buttonStockControl
      // 
      this.buttonStockControl.BackColor = System.Drawing.Color.White;
      this.buttonStockControl.Enabled = false;
      this.buttonStockControl.Location = new System.Drawing.Point(-2, 0);
      this.buttonStockControl.Name = "buttonStockControl";
      this.buttonStockControl.Size = new System.Drawing.Size(161, 27);
      this.buttonStockControl.TabIndex = 13;
      this.buttonStockControl.TabStop = false;
      this.buttonStockControl.Text = "Stock Control";
      // 
      // buttonOrdering
      // 
      this.buttonOrdering.Location = new System.Drawing.Point(159, 0);
      this.buttonOrdering.Name = "buttonOrdering";
      this.buttonOrdering.Size = new System.Drawing.Size(161, 27);
      this.buttonOrdering.TabIndex = 3;
      this.buttonOrdering.Text = "Ordering";
      this.buttonOrdering.Click += new System.EventHandler(this.buttonOrdering_Click);
      // 
      // checkBoxQuickFix
      // 
      this.checkBoxQuickFix.Location = new System.Drawing.Point(191, 54);
      this.checkBoxQuickFix.Name = "checkBoxQuickFix";
      this.checkBoxQuickFix.Size = new System.Drawing.Size(81, 20);
      this.checkBoxQuickFix.TabIndex = 7;
      this.checkBoxQuickFix.Text = "Quick Fix";
      this.checkBoxQuickFix.CheckStateChanged += new System.EventHandler(this.checkBoxQuickFix_CheckStateChanged);
      // 
      // m_btnUpdate
      // 
      this.m_btnUpdate.Location = new System.Drawing.Point(218, 202);
      this.m_btnUpdate.Name = "m_btnUpdate";
      this.m_btnUpdate.Size = new System.Drawing.Size(84, 29);
      this.m_btnUpdate.TabIndex = 2;
      this.m_btnUpdate.Text = "Update";
      this.m_btnUpdate.Click += new System.EventHandler(this.m_btnUpdate_Click);
      // 
      // m_btnCatSearch
      // 
      this.m_btnCatSearch.BackColor = System.Drawing.Color.White;
      this.m_btnCatSearch.Image = ((System.Drawing.Image)(resources.GetObject("m_btnCatSearch.Image")));
      this.m_btnCatSearch.Location = new System.Drawing.Point(278, 50);
      this.m_btnCatSearch.Name = "m_btnCatSearch";
      this.m_btnCatSearch.Size = new System.Drawing.Size(24, 24);
      this.m_btnCatSearch.TabIndex = 8;
      this.m_btnCatSearch.Click += new System.EventHandler(this.m_btnCatSearch_Click);
      // 
      // textBoxShelfCount
      // 
      this.textBoxShelfCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.textBoxShelfCount.Location = new System.Drawing.Point(218, 89);
      this.textBoxShelfCount.Name = "textBoxShelfCount";
      this.textBoxShelfCount.Size = new System.Drawing.Size(35, 21);
      this.textBoxShelfCount.TabIndex = 11;
      this.textBoxShelfCount.TextChanged += new System.EventHandler(this.textBoxShelfCount_TextChanged);
      // 
      // labelShelf
      // 
      this.labelShelf.Location = new System.Drawing.Point(259, 92);
      this.labelShelf.Name = "labelShelf";
      this.labelShelf.Size = new System.Drawing.Size(32, 20);
      this.labelShelf.Text = "Shelf";
      // 
      // labelLabelProd
      // 
      this.labelLabelProd.Location = new System.Drawing.Point(162, 89);
      this.labelLabelProd.Name = "labelLabelProd";
      this.labelLabelProd.Size = new System.Drawing.Size(50, 20);
      this.labelLabelProd.Text = "Product";
      // 
      // textBoxProdCount
      // 
      this.textBoxProdCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.textBoxProdCount.Location = new System.Drawing.Point(121, 89);
      this.textBoxProdCount.Name = "textBoxProdCount";
      this.textBoxProdCount.Size = new System.Drawing.Size(35, 21);
      this.textBoxProdCount.TabIndex = 10;
      this.textBoxProdCount.TextChanged += new System.EventHandler(this.textBoxProdCount_TextChanged);
      // 
      // labelName
      // 
      this.labelName.Location = new System.Drawing.Point(12, 169);
      this.labelName.Name = "labelName";
      this.labelName.Size = new System.Drawing.Size(59, 20);
      this.labelName.Text = "Name";
      // 
      // m_txtName
      // 
      this.m_txtName.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
      this.m_txtName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.m_txtName.Location = new System.Drawing.Point(77, 166);
      this.m_txtName.Name = "m_txtName";
      this.m_txtName.ReadOnly = true;
      this.m_txtName.Size = new System.Drawing.Size(225, 21);
      this.m_txtName.TabIndex = 12;
      this.m_txtName.TabStop = false;
      this.m_txtName.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
      // 
      // hiddenStockedCheckBox
      // 
      this.hiddenStockedCheckBox.BackColor = System.Drawing.Color.White;
      this.hiddenStockedCheckBox.Checked = true;
      this.hiddenStockedCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.hiddenStockedCheckBox.Enabled = false;
      this.hiddenStockedCheckBox.Location = new System.Drawing.Point(191, 251);
      this.hiddenStockedCheckBox.Name = "hiddenStockedCheckBox";
      this.hiddenStockedCheckBox.Size = new System.Drawing.Size(28, 20);
      this.hiddenStockedCheckBox.TabIndex = 15;
      this.hiddenStockedCheckBox.TabStop = false;
      this.hiddenStockedCheckBox.Visible = false;
      // 
      // checkBoxKeepSettings
      // 
      this.checkBoxKeepSettings.Location = new System.Drawing.Point(12, 115);
      this.checkBoxKeepSettings.Name = "checkBoxKeepSettings";
      this.checkBoxKeepSettings.Size = new System.Drawing.Size(229, 21);
      this.checkBoxKeepSettings.TabIndex = 133;
      this.checkBoxKeepSettings.Text = "Apply to Stocktake and Pricing";
      // 
      // QuickFixWider
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(320, 320);
      this.ControlBox = false;
      this.Controls.Add(this.checkBoxKeepSettings);
      this.Controls.Add(this.hiddenStockedCheckBox);
      this.Controls.Add(this.labelName);
      this.Controls.Add(this.m_txtName);
      this.Controls.Add(this.labelLabelProd);
      this.Controls.Add(this.textBoxProdCount);
      this.Controls.Add(this.labelShelf);
      this.Controls.Add(this.textBoxShelfCount);
      this.Controls.Add(this.m_btnCatSearch);
      this.Controls.Add(this.m_btnUpdate);
      this.Controls.Add(this.checkBoxQuickFix);
      this.Controls.Add(this.buttonTabStockControl);
      this.Controls.Add(this.buttonTabStocktake);
      this.Controls.Add(this.buttonTabPricing);
      this.Controls.Add(this.m_btnSearch);
      this.Controls.Add(this.m_txtProduct);
      this.Controls.Add(this.labelProduct);
      this.Controls.Add(this.buttonStockControl);
      this.Controls.Add(this.buttonOrdering);
      this.Controls.Add(this.checkBoxQueueLabels);
      this.Controls.Add(this.checkBoxMarkStocked);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Location = new System.Drawing.Point(0, 0);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "QuickFixWider";
      this.Text = "Quick Fix";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Load += new System.EventHandler(this.QuickFixWider_Load);
      this.Closed += new System.EventHandler(this.QuickFixWider_Closed);
      this.ResumeLayout(false);
    }
		#endregion

    /// <summary>
    /// Runs on both Close and Update, so the shared data always reflects the last state of the
    /// form.
    /// </summary>
    private void UpdateStockControlDataFromForm()
    {
      AppObject.mStockControlData.m_markAsStocked = this.checkBoxMarkStocked.Checked;
      AppObject.mStockControlData.m_queueLabels = this.checkBoxQueueLabels.Checked;
      AppObject.mStockControlData.m_quickFix = this.checkBoxQuickFix.Checked;
      AppObject.mStockControlData.m_hiddenStocked = this.hiddenStockedCheckBox.Checked;
      AppObject.mStockControlData.m_prodCount = this.textBoxProdCount.Text;
      AppObject.mStockControlData.m_shelfCount = this.textBoxShelfCount.Text;
      AppObject.mUseStockControlData = this.checkBoxKeepSettings.Checked;
    }

    /// <summary>
    /// Setting Checked or Text here raises the change handlers. A quick fix value of true with an
    /// empty list opens the list dialog, and counts longer than their limit are cut with a warning.
    /// </summary>
    private void UpdateFormFromStockControlData()
    {
      this.checkBoxMarkStocked.Checked = AppObject.mStockControlData.m_markAsStocked;
      this.checkBoxQueueLabels.Checked = AppObject.mStockControlData.m_queueLabels;
      this.checkBoxQuickFix.Checked = AppObject.mStockControlData.m_quickFix;
      this.hiddenStockedCheckBox.Checked = AppObject.mStockControlData.m_hiddenStocked;
      this.textBoxProdCount.Text = AppObject.mStockControlData.m_prodCount;
      this.textBoxShelfCount.Text = AppObject.mStockControlData.m_shelfCount;
      this.checkBoxKeepSettings.Checked = AppObject.mUseStockControlData;
    }

    private void QuickFixWider_Closed(object sender, System.EventArgs e)
    {
      UpdateStockControlDataFromForm();
    }

		private void QuickFixWider_Load(object sender, System.EventArgs e)
		{
			Utilities.OffSet(this);
      UpdateFormFromStockControlData();
		}

		private void m_txtProduct_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char character = e.KeyChar;
			if (m_txtProduct.Text.Length > 0 && character == '\r')
			{
				ProdLocator.FindProduct(m_txtProduct.Text, AppObject.mProductData);
				m_txtProduct.SelectAll();
				m_txtProduct.Focus();
			}
		}

		private void m_btnUpdate_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

      UpdateStockControlDataFromForm();
      // The barcode comes from the shared product data filled by the locator, not from the text
      // box.
      AppObject.mStockControlData.Update(AppObject.mProductData.mBarcode);

			m_txtProduct.SelectAll();
			m_txtProduct.Focus();
      Cursor.Current = Cursors.Default;
    }

    private void buttonTabStocktake_Click(object sender, System.EventArgs e)
    {
      AppObject.mApplication = tAppSelection.eStockTake;
      Close();
    }

    private void buttonTabPricing_Click(object sender, System.EventArgs e)
    {
      AppObject.mApplication = tAppSelection.ePriceFix;
      Close();
    }

    private void buttonOrdering_Click(object sender, System.EventArgs e)
    {
      AppObject.mApplication = tAppSelection.eCreateOrder;
      Close();
    }

    private void m_btnSearch_Click(object sender, System.EventArgs e)
    {
      // Unlike Enter, the search button passes the text even when it is empty.
      ProdLocator.SearchForProduct(m_txtProduct.Text, AppObject.mProductData);
      this.m_txtProduct.SelectAll();
      this.m_txtProduct.Focus();
    }

    private void m_btnCatSearch_Click(object sender, System.EventArgs e)
    {
      QuickFixList catList = new QuickFixList();
      catList.ShowDialog();
      catList.Dispose();
      // After the dialog closes, an empty list forces quick fix off in the data and the checkbox.
      // Unchecking raises the handler again, but with Checked false it does not reopen the dialog.
      if (AppObject.mStockControlData.m_quickFixList.Count <= 0)
      {
        // Haven't got any lines so turn it off
        AppObject.mStockControlData.m_quickFix = false;
        this.checkBoxQuickFix.Checked = false;
      }
      m_txtProduct.SelectAll();
      m_txtProduct.Focus();
    }

    private void checkBoxQueueLabels_CheckStateChanged(object sender, System.EventArgs e)
    {
      AppObject.mStockControlData.m_queueLabels = this.checkBoxQueueLabels.Checked;
      // Turning labels off hides both count boxes and clears their text.
      UpdateLabelVisibility();
      if (AppObject.mStockControlData.m_queueLabels)
      {
        // For some reason the product counter isn't automatically selected.
        this.textBoxProdCount.SelectAll();
        this.textBoxProdCount.Focus();
      }
      else
      {
        this.m_txtProduct.SelectAll();
        this.m_txtProduct.Focus();
      }
    }

    private void UpdateLabelVisibility()
    {
      if (AppObject.mStockControlData.m_queueLabels)
      {
        textBoxProdCount.Visible = true;
        textBoxProdCount.Enabled = true;
        textBoxShelfCount.Visible = true;
        textBoxShelfCount.Enabled = true;
        labelLabelProd.Visible = true;
        labelShelf.Visible = true;
      }
      else
      {
        textBoxProdCount.Visible = false;
        textBoxProdCount.Enabled = false;
        textBoxProdCount.Text = "";
        textBoxShelfCount.Visible = false;
        textBoxShelfCount.Enabled = false;
        textBoxShelfCount.Text = "";
        labelLabelProd.Visible = false;
        labelShelf.Visible = false;
      }
    }

    private void checkBoxQuickFix_CheckStateChanged(object sender, System.EventArgs e)
    {
      AppObject.mStockControlData.m_quickFix = this.checkBoxQuickFix.Checked;
      // Quick fix cannot stay on with no lines. Checking it with an empty list opens the list
      // dialog, and if nothing is picked there, that path unchecks the box again.
      if ((AppObject.mStockControlData.m_quickFix) && (AppObject.mStockControlData.m_quickFixList.Count <= 0))
      {
        // Don't have anything in the quick fix list so force user to select some.
        // Onscreen prompts for this.
        this.m_btnCatSearch_Click(sender,e);
      }
    }

    private void textBoxProdCount_TextChanged(object sender, System.EventArgs e)
    {
			// Past four characters the warning is shown and the text is cut back to four.
			if (this.textBoxProdCount.TextLength > 4)
			{
				MessageBox.Show("You have reached the maximum length");
				// Setting Text raises TextChanged again, but four characters pass the check, so
				// the warning shows once.
				this.textBoxProdCount.Text = this.textBoxProdCount.Text.Substring(0, 4);
				this.textBoxProdCount.SelectAll();
				this.textBoxProdCount.Focus();
			}
    }

    private void textBoxShelfCount_TextChanged(object sender, System.EventArgs e)
    {
			// The shelf count is limited to three characters. For example, typing "1234" shows the
			// warning and leaves "123".
			if (this.textBoxShelfCount.TextLength > 3)
			{
				MessageBox.Show("You have reached the maximum length");
				this.textBoxShelfCount.Text = this.textBoxShelfCount.Text.Substring(0, 3);
				this.textBoxShelfCount.SelectAll();
				this.textBoxShelfCount.Focus();
			}
    }

    private void checkBoxMarkStocked_CheckStateChanged(object sender, System.EventArgs e)
    {
      // Toggling the option returns focus to the product box for the next entry.
      this.m_txtProduct.SelectAll();
      this.m_txtProduct.Focus();
    }

    /// <summary>
    /// The name box is read-only and out of the tab order, so any focus it gets is sent on to the
    /// product box.
    /// </summary>
    void Static_OnGotFocus(object sender, System.EventArgs e)
    {
      m_txtProduct.SelectAll();
      m_txtProduct.Focus();
    }

	}
}
