/*
 * Runs each screen's job end to end against the store server: finding products, stock take, price
 * changes, stock control, creating, editing and receiving orders, product pick lists and the
 * details screen. Screens are driven by setting their text boxes and calling their handlers by
 * name through Ui. Results are checked both on the screen and by asking the server again. Dialogs
 * that a step opens are answered through Ui.Answering, often with Pick.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace PDAClient.Tests
{
	/// <summary>
	/// The screens' jobs end to end against the store server stand-in.
	/// </summary>
	[Collection("Store")]
	public class StoreJobTests : IDisposable
	{
		private StoreFixture mStore;
		private MainMenu mMenu = new MainMenu();

		/// <summary>
		/// xUnit builds a new instance for each test, so every test starts with empty product and
		/// stock-control data and the stock-control flag off.
		/// </summary>
		public StoreJobTests(StoreFixture store)
		{
			mStore = store;
			AppObject.mProductData = new ProductData();
			AppObject.mStockControlData = new StockControlData();
			AppObject.mUseStockControlData = false;
		}

		/// <summary>
		/// Sets the search preference and platform to STANDARD and Pocket PC after each test,
		/// whatever the test changed them to.
		/// </summary>
		public void Dispose()
		{
			AppObject.mSearchPreference = "STANDARD";
			AppObject.mPlatformType = "Pocket PC";
		}

		/// <summary>
		/// Reads the product back from the server, failing the test if it is not found, to check
		/// what a screen actually stored.
		/// </summary>
		private static ProductData Product(string code)
		{
			ProductData product = new ProductData();
			Assert.True(AppObject.mCommand.GetProductDetails(code, product));
			return product;
		}

		/// <summary>
		/// Answers a SearchList by selecting the given row and pressing OK.
		/// </summary>
		private static Action<SearchList> Pick(int row)
		{
			return list =>
			{
				list.m_list.Items[row].Selected = true;
				Ui.Ok(list);
			};
		}

		[Fact]
		public void FindProductFillsTheScreenAndAnUnknownOneIsSaid()
		{
			TextBox barcode = new TextBox(), name = new TextBox(), price = new TextBox();
			ProductLocator locator = new ProductLocator { controlBarcode = barcode, controlDescription = name, controlPrice = price };

			// "1001" matches no barcode, so the server finds the product by its number, and the
			// screen shows the product's real barcode.
			Assert.True(locator.FindProduct("1001", AppObject.mProductData));
			Assert.Equal("9300000000011", barcode.Text);
			Assert.Equal("FULL CREAM MILK 2L", name.Text);
			Assert.Equal("3.50", price.Text);
			Assert.True(AppObject.mProductData.mIsStocked);

			// An unknown code leaves a marker in the name box and clears the price.
			Assert.False(locator.FindProduct("999", AppObject.mProductData));
			Assert.Equal("<Unknown Product>", name.Text);
			Assert.Equal("", price.Text);
		}

		[Fact]
		public void PdePreferenceFindsProductsThroughTheSlashedBarcode()
		{
			AppObject.mSearchPreference = "PDE";
			Assert.True(AppObject.mCommand.GetProductDetails("9300000000011", AppObject.mProductData));
			// Under PDE the client sends the barcode with a leading "/"; the server drops the
			// slash before the lookup, so the request still succeeds.
			Assert.True(mStore.Logged("ProductDetails Barcode=/9300000000011 ", "-> Ok"));
		}

		[Fact]
		public void StockTakeOverwritesThenAddsTheCount()
		{
			StockTake screen = new StockTake(null, mMenu);
			Ui.Set(screen, "m_txtProduct", "9300000000028");
			Ui.Enter(screen, "m_txtProduct_KeyPress");
			Assert.Equal("WHITE BREAD 700G", Ui.Get<TextBox>(screen, "m_txtName").Text);

			Ui.Set(screen, "m_txtQty", "10");
			Ui.Call(screen, "m_btnOverride_Click", null, EventArgs.Empty);
			// Override sets the count to 10; Append below then adds 5, giving 15.
			Assert.Equal("10", Ui.Get<TextBox>(screen, "m_txtSOH").Text);
			Ui.Set(screen, "m_txtQty", "5");
			Ui.Call(screen, "m_btnAppend_Click", null, EventArgs.Empty);
			Assert.Equal("15", Ui.Get<TextBox>(screen, "m_txtSOH").Text);

			ProductData stored = Product("9300000000028");
			Assert.Equal("15", stored.mSoh);
			// A successful stock take also stamps today's date on the product.
			Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy"), stored.mDate);

			string qty = "x";
			bool ok = true;
			// A quantity of "x" must be refused with a single message and must leave the stored 15
			// unchanged.
			var seen = Ui.Answering(() => ok = StockTakeWorker.AdjustStock(true, "x", "9300000000028", "15", out qty));
			Assert.False(ok);
			Assert.Contains("enter a quantity", Assert.Single(seen));
			Assert.Equal("15", Product("9300000000028").mSoh);
		}

		[Fact]
		public void PriceFixUpdatesThePriceAndCancelClearsTheEntry()
		{
			PriceFix screen = new PriceFix(null, mMenu);
			Ui.Set(screen, "m_txtProduct", "9300000000028");
			Ui.Enter(screen, "m_txtProduct_KeyPress");
			Ui.Set(screen, "m_txtPrice", "4.75");
			Ui.Call(screen, "m_btnUpdate_Click", null, EventArgs.Empty);

			// Once the update succeeds, the old-price box shows the new price.
			Assert.Equal("4.75", Ui.Get<TextBox>(screen, "m_txtOldPrice").Text);
			Assert.Equal("4.75", Product("9300000000028").mPrice);

			Ui.Set(screen, "m_txtPrice", "1.00");
			// Cancel clears the entry without sending it, so the server keeps 4.75.
			Ui.Call(screen, "m_btnCancel_Click", null, EventArgs.Empty);
			Assert.Equal("", Ui.Get<TextBox>(screen, "m_txtPrice").Text);
			Assert.Equal("4.75", Product("9300000000028").mPrice);
		}

		[Fact]
		public void StockControlPinsACategoryQueuesLabelsAndMarksStocked()
		{
			QuickFixList pins = new QuickFixList();
			pins.comboBox1.SelectedIndex = (int)tListType.eTypeDepartment;
			Ui.Set(pins, "textBox1", "BAKERY");
			Ui.Answering(() => Ui.Call(pins, "m_btnCatSearch_Click", null, EventArgs.Empty));
			// The department found for BAKERY, key D20, must land at index 3 of the quick-fix list
			// and be the only row the list shows.
			Assert.Equal("D20", AppObject.mStockControlData.m_quickFixList[3].Key);
			Assert.Equal(1, pins.m_list.Items.Count);

			QuickFix screen = new QuickFix(null, mMenu);
			screen.Show();
			Ui.Set(screen, "m_txtProduct", "9300000000035");
			Ui.Enter(screen, "m_txtProduct_KeyPress");
			screen.checkBoxQuickFix.Checked = true;
			screen.checkBoxQueueLabels.Checked = true;
			screen.checkBoxMarkStocked.Checked = true;
			screen.checkBoxKeepSettings.Checked = true;
			Ui.Set(screen, "textBoxProdCount", "2");
			Ui.Set(screen, "textBoxShelfCount", "1");
			Ui.Call(screen, "m_btnUpdate_Click", null, EventArgs.Empty);
			screen.Close();

			// The server accepts the quick fix only if a Category of type 3 with key D20 exists,
			// stores it as the product's Cat3 attribute and turns Stocked=Y into Yes.
			Assert.True(mStore.Logged("QuickFix ", " Barcode=9300000000035 ChangeType=3 ChangeValue=D20 Stocked=Y -> Ok"));
			// Type 1 queues product labels and type 0 shelf labels, each with its count from the
			// screen.
			Assert.True(mStore.Logged("QueueLabels Barcode=9300000000035 Number=2 Type=1", "Ok"));
			Assert.True(mStore.Logged("QueueLabels Barcode=9300000000035 Number=1 Type=0", "Ok"));
			Assert.True(Product("9300000000035").mIsStocked);
			Assert.True(AppObject.mUseStockControlData);

			// Marking stocked goes by the product on the screen, not by the one before it.
			Assert.True(AppObject.mCommand.UpdateSOH("-1", "9300000000028", "_", false));
			AppObject.mProductData = Product("9300000000028");
			AppObject.mStockControlData = new StockControlData { m_hiddenStocked = true };
			QuickFix next = new QuickFix(AppObject.mProductData, mMenu);
			next.Show();
			Ui.Call(next, "m_btnUpdate_Click", null, EventArgs.Empty);
			next.Close();
			Assert.True(Product("9300000000028").mIsStocked);
		}

		[Fact]
		public void CreateOrderAddsAProductWithTheMinimumAndMultipleRule()
		{
			CreateOrder screen = new CreateOrder(mMenu);
			Ui.Set(screen, "m_txtSupplier", "NOSUCH");
			Ui.Call(screen, "m_btnCreateOrder_Click", null, EventArgs.Empty);
			// An unknown supplier code creates no order, so the order number stays empty; BAKERY
			// then creates an order and shows the supplier's name.
			Assert.Equal("", Ui.Get<TextBox>(screen, "m_txtOrderNo").Text);
			Ui.Set(screen, "m_txtSupplier", "BAKERY");
			Ui.Call(screen, "m_btnCreateOrder_Click", null, EventArgs.Empty);
			Assert.Equal("CORNER BAKERY", Ui.Get<TextBox>(screen, "m_txtSupplier").Text);

			Ui.Set(screen, "m_txtSupplier", "DAIRY");
			// Looking up "DAIRY" opens one SearchList, answered with its first row, which sets the
			// supplier number.
			var seen = Ui.Answering(() => screen.LookupSupplier(), Pick(0));
			Assert.Equal("SearchList", Assert.Single(seen));
			Assert.Equal("DAIRY", screen.m_supplierNumber);

			Ui.Call(screen, "m_btnCreateOrder_Click", null, EventArgs.Empty);
			// The server numbers a new order one past the highest existing one, and this test has
			// already created an order, so the number is read from the screen rather than fixed.
			string orderNo = Ui.Get<TextBox>(screen, "m_txtOrderNo").Text;
			Assert.NotEqual("", orderNo);
			Assert.Equal("VALLEY DAIRY CO", Ui.Get<TextBox>(screen, "m_txtSupplier").Text);

			Ui.Set(screen, "m_txtProduct", "9300000000011");
			Ui.Enter(screen, "m_txtProduct_KeyPress");
			// The label shows the product's minimum order and pack size, both 6.
			Assert.Equal("Ordered Qty (6,6)", Ui.Get<Label>(screen, "m_lblOrderQty").Text);

			Ui.Set(screen, "m_txtOrderQty", "x");
			// Add stays disabled while the quantity is not a whole number, and is enabled for 4.
			Assert.False(Ui.Get<Button>(screen, "m_btnAdd").Enabled);
			Ui.Set(screen, "m_txtOrderQty", "1.5");
			Ui.Enter(screen, "m_txtOrderQty_KeyPress");
			Assert.False(Ui.Get<Button>(screen, "m_btnAdd").Enabled);
			Ui.Set(screen, "m_txtOrderQty", "4");
			Assert.True(Ui.Get<Button>(screen, "m_btnAdd").Enabled);
			seen = Ui.Answering(() => Ui.Call(screen, "m_btnAdd_Click", null, EventArgs.Empty));
			// 4 is refused at Add with one message about the pack multiple; 12 is then accepted.
			Assert.Contains("multiple of 6", Assert.Single(seen));

			Ui.Set(screen, "m_txtOrderQty", "12");
			Ui.Call(screen, "m_btnAdd_Click", null, EventArgs.Empty);
			Assert.Equal("Added 12 X FULL CREAM MILK 2L", Ui.Get<Label>(screen, "m_ErrorMsgLbl").Text);

			string received, ordered;
			// A received quantity of "0" adds nothing on the server and just returns the line's
			// totals, so this reads back the ordered 12 without changing the receipt.
			Assert.True(AppObject.mCommand.UpdateQtyRecieved(orderNo, "9300000000011", "0", out received, out ordered));
			Assert.Equal("12", ordered);
		}

		[Fact]
		public void EditOrderChangesTheQuantityAndUpdatesStock()
		{
			EditOrder screen = new EditOrder(mMenu);
			Ui.Set(screen, "m_txtOrder", "5002");
			Ui.Answering(() => screen.LookupOrder(), Pick(0));
			Assert.Equal("SWEET TREATS LTD", Ui.Get<TextBox>(screen, "m_txtSupplier").Text);

			Ui.Set(screen, "m_txtProduct", "9300000000042");
			Ui.Enter(screen, "m_txtProduct_KeyPress");
			// Scanning a product already on order 5002 reports it and loads its current quantity,
			// 24.
			Assert.Equal("Product already on order", Ui.Get<Label>(screen, "m_ErrorMsgLbl").Text);
			Assert.Equal("24", Ui.Get<TextBox>(screen, "m_txtOrderQty").Text);

			Ui.Set(screen, "m_txtOrderQty", "1.5");
			Ui.Enter(screen, "m_txtOrderQty_KeyPress");
			Assert.False(Ui.Get<Button>(screen, "m_btnAdd").Enabled);
			Ui.Set(screen, "m_txtOrderQty", "36");
			Ui.Call(screen, "m_btnAdd_Click", null, EventArgs.Empty);
			Assert.Equal("Updated to 36 order for MILK CHOCOLATE 200G", Ui.Get<Label>(screen, "m_ErrorMsgLbl").Text);
			string received, ordered;
			// As above, "0" received only reads the line, now ordered at 36.
			Assert.True(AppObject.mCommand.UpdateQtyRecieved("5002", "9300000000042", "0", out received, out ordered));
			Assert.Equal("36", ordered);

			Ui.Set(screen, "m_txtProduct", "9300000000042");
			Ui.Enter(screen, "m_txtProduct_KeyPress");
			Ui.Set(screen, "textBox1", "40");
			Ui.Get<CheckBox>(screen, "stockedCheckBox").Checked = true;
			Ui.Call(screen, "m_btnUpdate_Click", null, EventArgs.Empty);
			// The SOH update with the stocked box checked reports both changes in one message.
			Assert.Equal("Updated SOH to 40\nSet Restocking Flag", Ui.Get<Label>(screen, "m_ErrorMsgLbl").Text);
			Assert.Equal("40", Product("9300000000042").mSoh);
		}

		[Fact]
		public void ReceiptAddsTheReceivedCountAndRefusesAProductNotOnTheOrder()
		{
			ReceiptOrder screen = new ReceiptOrder(mMenu);
			Ui.Answering(() => screen.LookupOrders(), list =>
			{
				// The order list is answered by ticking its first row, order 5001, after which the
				// product field is enabled.
				list.m_list.Items[0].Checked = true;
				Ui.Ok(list);
			});
			Assert.Equal("5001", Ui.Get<TextBox>(screen, "m_txtOrder").Text);
			Assert.True(Ui.Get<TextBox>(screen, "m_txtProduct").Enabled);

			Ui.Set(screen, "m_txtProduct", "BUTTER");
			var seen = Ui.Answering(() => Ui.Call(screen, "m_btnSearch_Click", null, EventArgs.Empty));
			Assert.Equal("ProductList", Assert.Single(seen));
			// The box shows received over ordered: 2 of 8 before this receipt.
			Assert.Equal("2/8", Ui.Get<TextBox>(screen, "textBox3").Text);

			Ui.Set(screen, "m_txtReceivedQty", "3");
			Ui.Call(screen, "m_btnUpdate_Click", null, EventArgs.Empty);
			// The server adds the 3 to the 2 already received, giving 5 of 8.
			Assert.Equal("Received 5/8 items of BUTTER 250G", Ui.Get<Label>(screen, "m_ErrorMsgLbl").Text);

			Ui.Set(screen, "m_txtProduct", "9300000000042");
			Ui.Enter(screen, "m_txtProduct_KeyPress");
			// 9300000000042 is not a line of order 5001, so the screen refuses it.
			Assert.Equal("Product not on this invoice", Ui.Get<Label>(screen, "m_ErrorMsgLbl").Text);
		}

		[Theory]
		[InlineData("Pocket PC", "ProductList")]
		[InlineData("Windows CE", "ProductListWider")]
		public void ProductPickListFindsByNameAndCancelSelectsNothing(string platform, string list)
		{
			AppObject.mPlatformType = platform;
			TextBox barcode = new TextBox(), name = new TextBox();
			ProductLocator locator = new ProductLocator { controlBarcode = barcode, controlDescription = name };

			// Pick(1) takes the second row of the list, MILK CHOCOLATE 200G, which the search for
			// "milk" finds by name; the list's form type depends on the platform.
			var seen = Ui.Answering(() => Assert.True(locator.SearchForProduct("milk", AppObject.mProductData)), Pick(1));
			Assert.Equal(list, Assert.Single(seen));
			Assert.Equal("9300000000042", barcode.Text);
			Assert.Equal("MILK CHOCOLATE 200G", name.Text);

			// Cancelling the list makes the search fail and marks the name box.
			Ui.Answering(() => Assert.False(locator.SearchForProduct("milk", AppObject.mProductData)), Ui.Cancel);
			Assert.Equal("Product Not Selected", name.Text);
		}

		[Fact]
		public void DetailsShowsTheProductAndStaysOpenForTheNextScan()
		{
			LookupForm screen = new LookupForm(new ProductDetailsLookup(), mMenu);
			Assert.Equal("Details", screen.Text);
			screen.Show();

			Ui.Set(screen, "m_txtValue", "1001");
			Ui.Enter(screen, "Value_KeyPress");
			string details = Ui.Get<Label>(screen, "ErrorMessage").Text;
			Assert.Contains("FULL CREAM MILK 2L", details);
			Assert.Contains("Price: 3.50", details);
			Assert.Contains("Promo Price: 2.99", details);
			// The form stays open after a found product, so the next scan can go straight in.
			Assert.True(screen.Visible);

			Ui.Set(screen, "m_txtValue", "999");
			Ui.Enter(screen, "Value_KeyPress");
			Assert.Equal("<Unknown Product>", Ui.Get<Label>(screen, "ErrorMessage").Text);
			screen.Close();
		}
	}
}
