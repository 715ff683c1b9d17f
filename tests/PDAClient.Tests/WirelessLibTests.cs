/*
 * Checks XmlProtocol three ways: building a flat request, reading a flat reply, and round-tripping
 * list records as key and name pairs.
 */
using WirelessLib;
using Xunit;

namespace PDAClient.Tests
{
	public class WirelessLibTests
	{
		[Fact]
		public void RequestXmlHoldsEachFieldOnceAndStartsFreshEachTime()
		{
			XmlProtocol request = new XmlProtocol();
			request.AddNewTag("CommandId", "PriceFix");
			request.AddNewTag("Barcode", "123");
			// A repeated tag name replaces the earlier value, so only 456 reaches the XML.
			request.AddNewTag("Barcode", "456");
			// An empty name or a null value is refused with false and adds nothing.
			Assert.False(request.AddNewTag("", "x"));
			Assert.False(request.AddNewTag("Price", null));

			Assert.Equal("<Pda><CommandId>PriceFix</CommandId><Barcode>456</Barcode></Pda>", request.CollectionToXml());
			// A second call gives the same text, so building the XML leaves the fields in place.
			Assert.Equal("<Pda><CommandId>PriceFix</CommandId><Barcode>456</Barcode></Pda>", request.CollectionToXml());
		}

		[Fact]
		public void FlatReplyIsReadIntoTheCollection()
		{
			XmlProtocol reply = new XmlProtocol();
			Assert.True(reply.XmlToCollection("<Pda><Status>Ok</Status><Soh>12</Soh></Pda>"));
			Assert.Equal("Ok", reply["Status"]);
			Assert.Equal("12", reply["Soh"]);
			// Whitespace between elements is ignored, and reading again overwrites Soh with 7.
			Assert.True(reply.XmlToCollection("<Pda>\n  <Status>Ok</Status>\n  <Soh>7</Soh>\n</Pda>"));
			Assert.Equal("7", reply["Soh"]);

			XmlProtocol empty = new XmlProtocol();
			Assert.True(empty.XmlToCollection("<Pda><Status>Ok</Status><PromoPrice></PromoPrice><Soh>3</Soh></Pda>"));
			Assert.Equal("", empty["PromoPrice"]);
			Assert.Equal("3", empty["Soh"]);
			XmlProtocol request = new XmlProtocol();
			// A self-closing element reads as an empty string.
			Assert.True(request.XmlToCollection("<Pda><CommandId>QueueLabels</CommandId><MyName /><Type>1</Type></Pda>"));
			Assert.Equal("", request["MyName"]);
			Assert.Equal("1", request["Type"]);

			XmlProtocol broken = new XmlProtocol();
			// The unclosed Status makes the text malformed, so reading returns false.
			Assert.False(broken.XmlToCollection("<Pda><Status>Ok</Pda>"));
		}

		[Fact]
		public void ListRecordsRoundTripAsKeyAndName()
		{
			XmlProtocol server = new XmlProtocol();
			server.CollectionToXmlData("Item", "DAIRY", "VALLEY DAIRY CO");
			server.CollectionToXmlData("Item", "BAKERY", "CORNER BAKERY");
			string xml = server.ToXmlData();
			// ToXmlData empties the pending records, so a second call returns an empty string.
			Assert.Equal("", server.ToXmlData());

			XmlProtocol client = new XmlProtocol();
			Assert.True(client.XmlDataToCollection(xml));
			Assert.Equal(new[] { "DAIRY", "BAKERY" }, client.AllKeys);
			Assert.Equal("CORNER BAKERY", client["BAKERY"]);
		}
	}
}
