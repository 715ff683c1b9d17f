/*
 * Stock control screen: a scanned or typed product is resolved by ProdLocator into the shared
 * AppObject.mProductData. The settings (mark stocked, queue labels with their counts, quick fix)
 * live in AppObject.mStockControlData; they are loaded into the controls on Load and copied back
 * on Closed and before each Update. The tab buttons record the next screen in
 * AppObject.mApplication, start the splash and close the form, so the loop in Program.Main opens
 * that screen.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace PDAClient
{
	/// <summary>
	/// Summary description for QuickFix.
	/// </summary>
	public class QuickFix : System.Windows.Forms.Form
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
		public System.Windows.Forms.CheckBox checkBoxKeepSettings;
		public System.Windows.Forms.CheckBox hiddenStockedCheckBox;
		
		/// <summary>
		/// Turns typed or scanned text into a product and fills the controls it is given in the
		/// constructor.
		/// </summary>
		protected ProductLocator	ProdLocator = new ProductLocator();

		/// <summary>
		/// Takes the shared main menu rather than building one, so the same menu moves from screen
		/// to screen; pData only prefills the product and name boxes.
		/// </summary>
		public QuickFix(ProductData pData, System.Windows.Forms.MainMenu pMenu)
		{
			mainMenu1 = pMenu;
			InitializeComponent();

			if (pData != null)
			{
				if (pData.mBarcode.Length > 0)
					m_txtProduct.Text = pData.mBarcode.Trim();
				m_txtName.Text = pData.mDescription;
			}

			Menu = mainMenu1;
			
			m_txtProduct.SelectAll();
			m_txtProduct.Focus();

			// The locator gets its controls before ValidateProduct is called; the stocked box it
			// gets is hidden and disabled.
			ProdLocator.controlBarcode = m_txtProduct;
			ProdLocator.controlDescription = m_txtName;
			ProdLocator.controlStocked = hiddenStockedCheckBox;
			ProdLocator.DisableControls.Add(hiddenStockedCheckBox);
			
			ProdLocator.ValidateProduct(AppObject.mProductData);

			// Reads the shared m_queueLabels, because the check box itself is only loaded from the
			// shared data on Load.
			UpdateLabelVisibility();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickFix));
			this.checkBoxMarkStocked = new System.Windows.Forms.CheckBox();
			this.checkBoxQueueLabels = new System.Windows.Forms.CheckBox();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.buttonTabStockControl = new System.Windows.Forms.Button();
			this.buttonTabStocktake = new System.Windows.Forms.Button();
			this.buttonTabPricing = new System.Windows.Forms.Button();
			this.m_btnSearch = new ImageButton();
			this.m_txtProduct = new System.Windows.Forms.TextBox();
			this.labelProduct = new System.Windows.Forms.Label();
			this.buttonStockControl = new System.Windows.Forms.Button();
			this.buttonOrdering = new System.Windows.Forms.Button();
			this.checkBoxQuickFix = new System.Windows.Forms.CheckBox();
			this.m_btnUpdate = new System.Windows.Forms.Button();
			this.m_btnCatSearch = new ImageButton();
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
			this.checkBoxMarkStocked.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxMarkStocked.Location = new System.Drawing.Point(3, 54);
			this.checkBoxMarkStocked.Name = "checkBoxMarkStocked";
			this.checkBoxMarkStocked.Size = new System.Drawing.Size(106, 20);
			this.checkBoxMarkStocked.TabIndex = 6;
			this.checkBoxMarkStocked.Text = "Mark as Stocked";
			this.checkBoxMarkStocked.CheckStateChanged += new System.EventHandler(this.checkBoxMarkStocked_CheckStateChanged);
			// 
			// checkBoxQueueLabels
			// 
			this.checkBoxQueueLabels.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxQueueLabels.Location = new System.Drawing.Point(3, 80);
			this.checkBoxQueueLabels.Name = "checkBoxQueueLabels";
			this.checkBoxQueueLabels.Size = new System.Drawing.Size(103, 20);
			this.checkBoxQueueLabels.TabIndex = 7;
			this.checkBoxQueueLabels.Text = "Queue Labels";
			this.checkBoxQueueLabels.CheckStateChanged += new System.EventHandler(this.checkBoxQueueLabels_CheckStateChanged);
			// 
			// buttonTabStockControl
			// 
			this.buttonTabStockControl.BackColor = System.Drawing.Color.White;
			this.buttonTabStockControl.Enabled = false;
			this.buttonTabStockControl.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonTabStockControl.Location = new System.Drawing.Point(0, 27);
			this.buttonTabStockControl.Name = "buttonTabStockControl";
			this.buttonTabStockControl.Size = new System.Drawing.Size(86, 20);
			this.buttonTabStockControl.TabIndex = 83;
			this.buttonTabStockControl.TabStop = false;
			this.buttonTabStockControl.Text = "Stock Control";
			// 
			// buttonTabStocktake
			// 
			this.buttonTabStocktake.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonTabStocktake.Location = new System.Drawing.Point(86, 27);
			this.buttonTabStocktake.Name = "buttonTabStocktake";
			this.buttonTabStocktake.Size = new System.Drawing.Size(78, 20);
			this.buttonTabStocktake.TabIndex = 4;
			this.buttonTabStocktake.Text = "Stocktake";
			this.buttonTabStocktake.Click += new System.EventHandler(this.buttonTabStocktake_Click);
			// 
			// buttonTabPricing
			// 
			this.buttonTabPricing.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonTabPricing.Location = new System.Drawing.Point(164, 27);
			this.buttonTabPricing.Name = "buttonTabPricing";
			this.buttonTabPricing.Size = new System.Drawing.Size(76, 20);
			this.buttonTabPricing.TabIndex = 5;
			this.buttonTabPricing.Text = "Pricing";
			this.buttonTabPricing.Click += new System.EventHandler(this.buttonTabPricing_Click);
			// 
			// m_btnSearch
			// 
			this.m_btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("m_btnSearch.Image")));
			this.m_btnSearch.Location = new System.Drawing.Point(208, 159);
			this.m_btnSearch.Name = "m_btnSearch";
			this.m_btnSearch.Size = new System.Drawing.Size(24, 24);
			this.m_btnSearch.TabIndex = 1;
			this.m_btnSearch.Click += new System.EventHandler(this.m_btnSearch_Click);
			// 
			// m_txtProduct
			// 
			this.m_txtProduct.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_txtProduct.Location = new System.Drawing.Point(45, 162);
			this.m_txtProduct.Name = "m_txtProduct";
			this.m_txtProduct.Size = new System.Drawing.Size(157, 21);
			this.m_txtProduct.TabIndex = 0;
			this.m_txtProduct.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtProduct_KeyPress);
			// 
			// labelProduct
			// 
			this.labelProduct.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelProduct.Location = new System.Drawing.Point(3, 163);
			this.labelProduct.Name = "labelProduct";
			this.labelProduct.Size = new System.Drawing.Size(47, 20);
			this.labelProduct.Text = "Product";
			// 
			// buttonStockControl
			// 
			this.buttonStockControl.BackColor = System.Drawing.Color.White;
			this.buttonStockControl.Enabled = false;
			this.buttonStockControl.Location = new System.Drawing.Point(-1, 0);
			this.buttonStockControl.Name = "buttonStockControl";
			this.buttonStockControl.Size = new System.Drawing.Size(120, 27);
			this.buttonStockControl.TabIndex = 77;
			this.buttonStockControl.TabStop = false;
			this.buttonStockControl.Text = "Stock Control";
			// 
			// buttonOrdering
			// 
			this.buttonOrdering.Location = new System.Drawing.Point(119, 0);
			this.buttonOrdering.Name = "buttonOrdering";
			this.buttonOrdering.Size = new System.Drawing.Size(121, 27);
			this.buttonOrdering.TabIndex = 3;
			this.buttonOrdering.Text = "Ordering";
			this.buttonOrdering.Click += new System.EventHandler(this.buttonOrdering_Click);
			// 
			// checkBoxQuickFix
			// 
			this.checkBoxQuickFix.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxQuickFix.Location = new System.Drawing.Point(131, 68);
			this.checkBoxQuickFix.Name = "checkBoxQuickFix";
			this.checkBoxQuickFix.Size = new System.Drawing.Size(71, 20);
			this.checkBoxQuickFix.TabIndex = 8;
			this.checkBoxQuickFix.Text = "Quick Fix";
			this.checkBoxQuickFix.CheckStateChanged += new System.EventHandler(this.checkBoxQuickFix_CheckStateChanged);
			// 
			// m_btnUpdate
			// 
			this.m_btnUpdate.Location = new System.Drawing.Point(148, 218);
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
			this.m_btnCatSearch.Location = new System.Drawing.Point(208, 65);
			this.m_btnCatSearch.Name = "m_btnCatSearch";
			this.m_btnCatSearch.Size = new System.Drawing.Size(24, 24);
			this.m_btnCatSearch.TabIndex = 9;
			this.m_btnCatSearch.Click += new System.EventHandler(this.m_btnCatSearch_Click);
			// 
			// textBoxShelfCount
			// 
			this.textBoxShelfCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxShelfCount.Location = new System.Drawing.Point(124, 106);
			this.textBoxShelfCount.Name = "textBoxShelfCount";
			this.textBoxShelfCount.Size = new System.Drawing.Size(35, 21);
			this.textBoxShelfCount.TabIndex = 11;
			this.textBoxShelfCount.TextChanged += new System.EventHandler(this.textBoxShelfCount_TextChanged);
			// 
			// labelShelf
			// 
			this.labelShelf.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelShelf.Location = new System.Drawing.Point(165, 109);
			this.labelShelf.Name = "labelShelf";
			this.labelShelf.Size = new System.Drawing.Size(32, 20);
			this.labelShelf.Text = "Shelf";
			// 
			// labelLabelProd
			// 
			this.labelLabelProd.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelLabelProd.Location = new System.Drawing.Point(68, 106);
			this.labelLabelProd.Name = "labelLabelProd";
			this.labelLabelProd.Size = new System.Drawing.Size(50, 20);
			this.labelLabelProd.Text = "Product";
			// 
			// textBoxProdCount
			// 
			this.textBoxProdCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxProdCount.Location = new System.Drawing.Point(27, 106);
			this.textBoxProdCount.Name = "textBoxProdCount";
			this.textBoxProdCount.Size = new System.Drawing.Size(35, 21);
			this.textBoxProdCount.TabIndex = 10;
			this.textBoxProdCount.TextChanged += new System.EventHandler(this.textBoxProdCount_TextChanged);
			// 
			// labelName
			// 
			this.labelName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelName.Location = new System.Drawing.Point(3, 189);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(38, 20);
			this.labelName.Text = "Name";
			// 
			// m_txtName
			// 
			this.m_txtName.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.m_txtName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_txtName.Location = new System.Drawing.Point(45, 188);
			this.m_txtName.Name = "m_txtName";
			this.m_txtName.ReadOnly = true;
			this.m_txtName.Size = new System.Drawing.Size(187, 21);
			this.m_txtName.TabIndex = 112;
			this.m_txtName.TabStop = false;
			this.m_txtName.GotFocus += new System.EventHandler(this.Static_OnGotFocus);
			// 
			// hiddenStockedCheckBox
			// 
			this.hiddenStockedCheckBox.BackColor = System.Drawing.Color.White;
			this.hiddenStockedCheckBox.Checked = true;
			this.hiddenStockedCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.hiddenStockedCheckBox.Enabled = false;
			this.hiddenStockedCheckBox.Location = new System.Drawing.Point(22, 280);
			this.hiddenStockedCheckBox.Name = "hiddenStockedCheckBox";
			this.hiddenStockedCheckBox.Size = new System.Drawing.Size(28, 20);
			this.hiddenStockedCheckBox.TabIndex = 127;
			this.hiddenStockedCheckBox.TabStop = false;
			this.hiddenStockedCheckBox.Visible = false;
			// 
			// checkBoxKeepSettings
			// 
			this.checkBoxKeepSettings.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxKeepSettings.Location = new System.Drawing.Point(3, 132);
			this.checkBoxKeepSettings.Name = "checkBoxKeepSettings";
			this.checkBoxKeepSettings.Size = new System.Drawing.Size(229, 21);
			this.checkBoxKeepSettings.TabIndex = 132;
			this.checkBoxKeepSettings.Text = "Apply to Stocktake and Pricing";
			// 
			// QuickFix
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(240, 320);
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
			this.Location = new System.Drawing.Point(0, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "QuickFix";
			this.Text = "Quick Fix";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.QuickFix_Load);
			this.Closed += new System.EventHandler(this.QuickFix_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The counts are stored as typed text, and the keep-settings box sets
		/// AppObject.mUseStockControlData.
		/// </summary>
		private void UpdateStockControlDataFromForm()
		{
			AppObject.mStockControlData.m_markAsStocked = checkBoxMarkStocked.Checked;
			AppObject.mStockControlData.m_queueLabels = checkBoxQueueLabels.Checked;
			AppObject.mStockControlData.m_quickFix = checkBoxQuickFix.Checked;
			AppObject.mStockControlData.m_hiddenStocked = hiddenStockedCheckBox.Checked;
			AppObject.mStockControlData.m_prodCount = textBoxProdCount.Text;
			AppObject.mStockControlData.m_shelfCount = textBoxShelfCount.Text;
			AppObject.mUseStockControlData = checkBoxKeepSettings.Checked;
		}

		/// <summary>
		/// Setting Checked raises the CheckStateChanged handlers when the value changes. Loading
		/// can therefore reshow the count boxes, move focus, or open QuickFixList when quick fix is
		/// on with an empty list.
		/// </summary>
		private void UpdateFormFromStockControlData()
		{
			checkBoxMarkStocked.Checked = AppObject.mStockControlData.m_markAsStocked;
			checkBoxQueueLabels.Checked = AppObject.mStockControlData.m_queueLabels;
			checkBoxQuickFix.Checked = AppObject.mStockControlData.m_quickFix;
			hiddenStockedCheckBox.Checked = AppObject.mStockControlData.m_hiddenStocked;
			textBoxProdCount.Text = AppObject.mStockControlData.m_prodCount;
			textBoxShelfCount.Text = AppObject.mStockControlData.m_shelfCount;
			checkBoxKeepSettings.Checked = AppObject.mUseStockControlData;
		}

		/// <summary>
		/// Because the settings are saved on close, they survive a tab button or a menu choice into
		/// the next screen.
		/// </summary>
		private void QuickFix_Closed(object sender, System.EventArgs e)
		{
			UpdateStockControlDataFromForm();
		}

		private void QuickFix_Load(object sender, System.EventArgs e)
		{
			Utilities.OffSet(this);
			UpdateFormFromStockControlData();
		}

		private void m_txtProduct_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char	key = e.KeyChar;
			// Only Enter (character 13) with a non-empty box starts a lookup; the text is then
			// selected so that the next scan replaces it.
			if ((m_txtProduct.Text.Length > 0) && (key == (char)13))
			{
				ProdLocator.FindProduct(m_txtProduct.Text, AppObject.mProductData);
				m_txtProduct.SelectAll();
				m_txtProduct.Focus();
			}
		}

		/// <summary>
		/// The form is copied into the shared data first so that Update sees the current boxes. The
		/// barcode sent is the one of the product last found, not the box's text.
		/// </summary>
		private void m_btnUpdate_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			UpdateStockControlDataFromForm();
			AppObject.mStockControlData.Update(AppObject.mProductData.mBarcode);	

			m_txtProduct.SelectAll();
			m_txtProduct.Focus();	

			Cursor.Current = Cursors.Default;
		}

		private void buttonTabStocktake_Click(object sender, System.EventArgs e)
		{
			// Program.Main reads this choice once Application.Run returns, which the Close below
			// causes; the splash stops when the next screen is shown.
			AppObject.mApplication = tAppSelection.eStockTake;
			AppObject.StartSplash(this);
			Close();
		}

		private void buttonTabPricing_Click(object sender, System.EventArgs e)
		{
			AppObject.mApplication = tAppSelection.ePriceFix;
			AppObject.StartSplash(this);
			Close();
		}

		private void buttonOrdering_Click(object sender, System.EventArgs e)
		{
			AppObject.mApplication = tAppSelection.eCreateOrder;
			AppObject.StartSplash(this);
			Close();
		}

		private void m_btnSearch_Click(object sender, System.EventArgs e)
		{
			ProdLocator.SearchForProduct(m_txtProduct.Text, AppObject.mProductData);
			m_txtProduct.SelectAll();
			m_txtProduct.Focus();
		}

		private void m_btnCatSearch_Click(object sender, System.EventArgs e)
		{
			QuickFixList	qf = new PDAClient.QuickFixList();
			qf.ShowDialog();
			qf.Dispose();
			// If the modal list leaves the shared list empty, quick fix is turned off in both the
			// data and the box, and unticking does not reopen the list.
			if (AppObject.mStockControlData.m_quickFixList.Count <= 0)
			{
				AppObject.mStockControlData.m_quickFix = false;
				checkBoxQuickFix.Checked = false;
			}
			m_txtProduct.SelectAll();
			m_txtProduct.Focus();
		}

		private void checkBoxQueueLabels_CheckStateChanged(object sender, System.EventArgs e)
		{
			AppObject.mStockControlData.m_queueLabels = checkBoxQueueLabels.Checked;
			UpdateLabelVisibility();
			// Turning queueing on moves focus to the product count; turning it off clears the
			// counts and returns focus to the product box.
			if (AppObject.mStockControlData.m_queueLabels)
			{
				textBoxProdCount.SelectAll();
				textBoxProdCount.Focus();
			}
			else
			{
				m_txtProduct.SelectAll();
				m_txtProduct.Focus();	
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
				// Hidden counts are emptied so that UpdateStockControlDataFromForm does not save
				// stale values.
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
			AppObject.mStockControlData.m_quickFix = checkBoxQuickFix.Checked;
			if (AppObject.mStockControlData.m_quickFix)
			{
				//Open the list selection screen
				if (AppObject.mStockControlData.m_quickFixList.Count <= 0)
				{
					// If the list stays empty, m_btnCatSearch_Click unticks the box, which
					// re-enters this handler with quick fix off and stops.
					m_btnCatSearch_Click(sender, e);
				}
			}
		}

		private void textBoxProdCount_TextChanged(object sender, System.EventArgs e)
		{
			// Caps the product count at five characters: 123456 shows a message and is cut to
			// 12345. The reassignment raises this event again, but the new text passes.
			if (textBoxProdCount.TextLength > 5)
			{
				MessageBox.Show("You have reached the maximum length");
				textBoxProdCount.Text = textBoxProdCount.Text.Substring(0, 5);
				textBoxProdCount.SelectAll();
				textBoxProdCount.Focus();
			}
		}

		private void textBoxShelfCount_TextChanged(object sender, System.EventArgs e)
		{
			// The shelf count is capped the same way, at three characters.
			if (textBoxShelfCount.TextLength > 3)
			{
				MessageBox.Show("You have reached the maximum length");
				textBoxShelfCount.Text = textBoxShelfCount.Text.Substring(0, 3);
				textBoxShelfCount.SelectAll();
				textBoxShelfCount.Focus();
			}
		}

		private void checkBoxMarkStocked_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Returns focus to the product box so that the next scan lands there.
			m_txtProduct.SelectAll();
			m_txtProduct.Focus();			
		}

		private void Static_OnGotFocus(object sender, System.EventArgs e)
		{
			// The read-only name box hands focus straight back to the product box.
			m_txtProduct.SelectAll();
			m_txtProduct.Focus();
		}
	}
}
