/*
 * Checks client rules on their own: order quantities against a minimum and a pack multiple,
 * whole-number parsing of counts, a socket read that must fail rather than block when the server
 * drops the connection, the PDE barcode prefix, and the settings dialog writing Settings.xml and
 * updating AppObject. Tests that change static AppObject values or the settings file put them back
 * in finally blocks, since later tests read the same values.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace PDAClient.Tests
{
	public class RuleTests
	{
		[Fact]
		public void OrderQuantityMustReachTheMinimumAndBeAMultiple()
		{
			ProductData product = new ProductData();
			// 12 meets the minimum of 6 and is two packs of 6, and 3 meets a minimum and pack of
			// 1; a quantity of 0 is also expected to pass this check.
			Assert.True(product.ValidateOrderQty(12, "6", "6"));
			Assert.True(product.ValidateOrderQty(3, "1", "1"));
			Assert.True(product.ValidateOrderQty(0, "6", "6"));

			bool below = true, notMultiple = true;
			var seen = Ui.Answering(() =>
			{
				below = product.ValidateOrderQty(4, "6", "6");
				notMultiple = product.ValidateOrderQty(15, "6", "6");
			});
			Assert.False(below);
			Assert.False(notMultiple);
			// Each refusal must show a message, so two are expected, and the first, for 4, names
			// the minimum.
			Assert.Equal(2, seen.Count);
			Assert.Contains("at least 6", seen[0]);
		}

		[Fact]
		public void QuantitiesMustBeWholeNumbers()
		{
			Assert.Equal("12", StockTakeWorker.GetQuantity("12"));
			Assert.Equal("-3", StockTakeWorker.GetQuantity("-3"));
			Assert.Null(StockTakeWorker.GetQuantity("1.5"));
			Assert.Null(StockTakeWorker.GetQuantity(""));
			// Eleven digits are more than an int holds, and such a count is expected to be refused
			// just like a fraction or an empty entry.
			Assert.Null(StockTakeWorker.GetQuantity("99999999999"));

			Assert.Equal("4", QueueLabelsWorker.GetQuantity("4"));
			Assert.Null(QueueLabelsWorker.GetQuantity("four"));
			Assert.Null(QueueLabelsWorker.GetQuantity(""));
		}

		[Fact]
		public void ServerThatClosesBeforeReplyingIsAnErrorNotAHang()
		{
			// Linux hands out listening ports above 32767.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			ClientSocket client = new ClientSocket();
			client.mSettings.mPortNumber = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
			// Port 0 lets the system pick a free port, which the client is then pointed at; the
			// connect must succeed without showing any message.
			Assert.Empty(Ui.Answering(() => Assert.True(client.Connect())));

			listener.AcceptSocket().Close();
			listener.Stop();
			bool hung = false;
			// The timer fires once, after ten seconds (period -1); if Receive is still blocked it
			// records the hang and closes the client socket, so the wait ends and the test fails
			// instead of stalling.
			using (new System.Threading.Timer(_ => { hung = true; client.mSocket.Close(); }, null, 10000, -1))
				Ui.Answering(() => Assert.Throws<SocketException>(() => client.Receive(0)));
			Assert.False(hung);
		}

		[Fact]
		public void QueueLabelsRefusesACountThatIsNotANumber()
		{
			bool ok = true;
			var seen = Ui.Answering(() => ok = QueueLabelsWorker.DoQueueLabels(true, "9300000000011", "x"));
			Assert.False(ok);
			Assert.Contains("number of labels", Assert.Single(seen));
		}

		[Fact]
		public void PdePreferenceSendsBarcodesWithASlash()
		{
			string before = AppObject.mSearchPreference;
			try
			{
				ClientProtocol protocol = new ClientProtocol();
				AppObject.mSearchPreference = "PDE";
				protocol.AddBarcode("123");
				Assert.Equal("/123", protocol["Barcode"]);

				AppObject.mSearchPreference = "STANDARD";
				protocol.Clear();
				protocol.AddBarcode("123");
				Assert.Equal("123", protocol["Barcode"]);
			}
			finally
			{
				AppObject.mSearchPreference = before;
			}
		}

		[Fact]
		public void SettingsApplySavesTheFileAndTakesEffect()
		{
			// Apply writes the real Settings.xml beside the assembly, so its text is kept here and
			// written back in the finally block.
			string file = Path.Combine(Path.GetDirectoryName(typeof(Settings).Assembly.Location), "Settings.xml");
			string kept = File.ReadAllText(file);
			string preference = AppObject.mSearchPreference, platform = AppObject.mPlatformType;
			try
			{
				SettingDlg dialog = new SettingDlg(null);
				dialog.Show();
				Assert.Equal("127.0.0.1", Ui.Get<TextBox>(dialog, "m_txtServerIp").Text);
				Ui.Set(dialog, "m_txtScannerId", "PDA9");
				Ui.Get<ComboBox>(dialog, "m_cmbSearchPreference").SelectedItem = "PDE";
				Ui.Get<ComboBox>(dialog, "m_Platform").SelectedItem = "Windows CE";
				Ui.Call(dialog, "m_btnApply_Click", null, null);
				dialog.Close();

				Assert.Equal("PDE", AppObject.mSearchPreference);
				Assert.Equal("Windows CE", AppObject.mPlatformType);
				// Reading the file back through a new Settings object shows that Apply saved the
				// values, not just set them in memory.
				Settings saved = new Settings("Settings.xml");
				saved.LoadSettings();
				Assert.Equal("PDA9", saved.mMyName);
				Assert.Equal("127.0.0.1", saved.mIpAddress);
				Assert.Equal("PDE", saved.mSearchPreference);
				Assert.Equal("Windows CE", saved.mPlatform);
			}
			finally
			{
				File.WriteAllText(file, kept);
				AppObject.mSearchPreference = preference;
				AppObject.mPlatformType = platform;
			}
		}
	}
}
