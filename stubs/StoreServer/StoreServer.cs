// Stand-in for the store's back-office server, which cannot be had here: a small working server
// on 127.0.0.1 that answers the handheld client's requests from the products, suppliers, orders
// and users in StoreData.xml. It keeps every change in memory while it runs and prints one line
// a request. Usage: mono StoreServer.exe [port]   (port 7000 by default)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using WirelessLib;

namespace StoreServer
{
	public class Program
	{
		public static void Main(string[] args)
		{
			int port = (args.Length > 0) ? Convert.ToInt32(args[0]) : 7000;
			XmlDocument data = new XmlDocument();
			data.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StoreData.xml"));

			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("Store server listening on 127.0.0.1:" + port);
			while (true)
			{
				Socket client = listener.AcceptSocket();
				Session session = new Session(client, data);
				new Thread(new ThreadStart(session.Serve)) { IsBackground = true }.Start();
			}
		}
	}

	/// <summary>
	/// One client connection: reads each request, dispatches it on CommandId and writes the reply.
	/// </summary>
	public class Session
	{
		private Socket mSocket;
		private XmlDocument mData;
		private XmlProtocol mRequest;
		private CommandFunction[] mCommands;

		public Session(Socket socket, XmlDocument data)
		{
			mSocket = socket;
			mData = data;
			mCommands = new CommandFunction[] {
				new CommandFunction("Logon", Logon),
				new CommandFunction("ProductDetails", ProductDetails),
				new CommandFunction("StockTake", StockTake),
				new CommandFunction("PriceFix", PriceFix),
				new CommandFunction("AddProductToOrder", AddProductToOrder),
				new CommandFunction("UpdateQtyRecieved", UpdateQtyRecieved),
				new CommandFunction("UpdateSOH", UpdateSOH),
				new CommandFunction("GetOrderFromInvoiceNo", GetOrderFromInvoiceNo),
				new CommandFunction("GetOrderFromOrderNo", GetOrderFromOrderNo),
				new CommandFunction("CreateOrderFromSupplierCode", CreateOrderFromSupplierCode),
				new CommandFunction("GetMinOrderQty", GetMinOrderQty),
				new CommandFunction("QuickFix", QuickFix),
				new CommandFunction("QueueLabels", QueueLabels),
				new CommandFunction("GetList", GetList),
				new CommandFunction("GetProductInOrderList", GetProductInOrderList)
			};
		}

		public void Serve()
		{
			byte[] buffer = new byte[4096];
			StringBuilder pending = new StringBuilder();
			try
			{
				int count;
				while ((count = mSocket.Receive(buffer)) > 0)
				{
					pending.Append(Encoding.ASCII.GetString(buffer, 0, count));
					string text = pending.ToString();
					if (!text.EndsWith("</Pda>") && !text.EndsWith("</Quit>"))
						continue;
					pending.Length = 0;

					mRequest = new XmlProtocol();
					mRequest.XmlToCollection(text);
					if (mRequest["Quit"] == "1")
					{
						Console.WriteLine("Quit -> connection closed");
						break;
					}
					string reply = Dispatch(mRequest["CommandId"]);
					mSocket.Send(Encoding.ASCII.GetBytes(reply));
				}
			}
			catch (SocketException)
			{
			}
			mSocket.Close();
		}

		private string Dispatch(string command)
		{
			foreach (CommandFunction function in mCommands)
			{
				if (function.CommandString == command)
				{
					lock (mData)
					{
						return function.CmdFn();
					}
				}
			}
			Console.WriteLine(command + " -> Error: unknown command");
			return "Error: unknown command " + command;
		}

		#region Replies
		private string Log(string result, params string[] fields)
		{
			StringBuilder line = new StringBuilder(mRequest["CommandId"]);
			foreach (string field in fields)
				line.Append(" " + field + "=" + mRequest[field]);
			Console.WriteLine(line + " -> " + result);
			return result;
		}

		private string Reply(bool ok, XmlProtocol reply, params string[] logFields)
		{
			reply.AddNewTag("Status", Log(ok ? "Ok" : "Failed", logFields));
			return reply.CollectionToXml();
		}

		private string Reply(bool ok, params string[] logFields)
		{
			return Reply(ok, new XmlProtocol(), logFields);
		}

		/// <summary>
		/// One Item record a row; a list with no rows is sent as a bare status, since the client
		/// waits for at least one byte.
		/// </summary>
		private string ListReply(List<string[]> rows, params string[] logFields)
		{
			XmlProtocol reply = new XmlProtocol();
			foreach (string[] row in rows)
				reply.CollectionToXmlData("Item", row[0], row[1]);
			Log(rows.Count + " rows", logFields);
			string xml = reply.ToXmlData();
			if (xml.Length > 0)
				return xml;
			reply.AddNewTag("Status", "Ok");
			return reply.CollectionToXml();
		}
		#endregion

		#region Data
		private XmlElement Element(string name, string attribute, string value)
		{
			foreach (XmlElement element in mData.DocumentElement.SelectNodes(name))
			{
				if (value != null && element.GetAttribute(attribute) == value)
					return element;
			}
			return null;
		}

		/// <summary>
		/// A product by barcode, else by product number; the PDE preference's leading "/" is
		/// dropped first.
		/// </summary>
		private XmlElement Product(string code)
		{
			if (code == null)
				return null;
			if (code.StartsWith("/"))
				code = code.Substring(1);
			return Element("Product", "Barcode", code) ?? Element("Product", "Number", code);
		}

		private XmlElement Line(XmlElement order, XmlElement product)
		{
			foreach (XmlElement line in order.SelectNodes("Line"))
			{
				if (line.GetAttribute("Barcode") == product.GetAttribute("Barcode"))
					return line;
			}
			return null;
		}

		private static bool IsNumber(string text)
		{
			int value;
			return int.TryParse(text, out value);
		}

		private string SupplierName(XmlElement order)
		{
			return Element("Supplier", "Code", order.GetAttribute("Supplier")).GetAttribute("Name");
		}
		#endregion

		#region Commands
		private string Logon()
		{
			XmlElement user = Element("User", "Name", mRequest["User"]);
			return Reply(user != null && user.GetAttribute("Pass") == mRequest["Pass"], "User");
		}

		private string ProductDetails()
		{
			XmlElement product = Product(mRequest["Barcode"]);
			XmlProtocol reply = new XmlProtocol();
			if (product != null)
			{
				foreach (string field in new string[] { "Number", "Name", "Price", "Markup", "Cost", "Soh", "Date", "Barcode", "PromoPrice" })
					reply.AddNewTag(field, product.GetAttribute(field));
				reply.AddNewTag("IsStocked", product.GetAttribute("Stocked"));
			}
			return Reply(product != null, reply, "Barcode");
		}

		private string StockTake()
		{
			XmlElement product = Product(mRequest["Barcode"]);
			bool ok = product != null && IsNumber(mRequest["Soh"]);
			if (ok)
			{
				int soh = Convert.ToInt32(mRequest["Soh"]);
				if (mRequest["SohAdjust"] == "1")
					soh += Convert.ToInt32(product.GetAttribute("Soh"));
				product.SetAttribute("Soh", soh.ToString());
				product.SetAttribute("Date", DateTime.Today.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
			}
			return Reply(ok, "Barcode", "Soh", "SohAdjust");
		}

		private string PriceFix()
		{
			XmlElement product = Product(mRequest["Barcode"]);
			double price;
			bool ok = product != null && double.TryParse(mRequest["Price"], NumberStyles.Float, CultureInfo.InvariantCulture, out price);
			if (ok)
				product.SetAttribute("Price", mRequest["Price"]);
			return Reply(ok, "Barcode", "Price");
		}

		private string AddProductToOrder()
		{
			XmlElement order = Element("Order", "No", mRequest["OrderNo"]);
			XmlElement product = Product(mRequest["Barcode"]);
			bool ok = order != null && product != null && IsNumber(mRequest["OrderQty"]);
			if (ok)
			{
				XmlElement line = Line(order, product);
				if (line == null)
				{
					line = mData.CreateElement("Line");
					line.SetAttribute("Barcode", product.GetAttribute("Barcode"));
					line.SetAttribute("Received", "0");
					order.AppendChild(line);
				}
				line.SetAttribute("Ordered", mRequest["OrderQty"]);
			}
			return Reply(ok, "OrderNo", "Barcode", "OrderQty");
		}

		/// <summary>
		/// Adds to the line's received count and answers the totals, so "0" only asks.
		/// </summary>
		private string UpdateQtyRecieved()
		{
			XmlElement order = Element("Order", "No", mRequest["OrderNo"]);
			XmlElement product = Product(mRequest["Barcode"]);
			XmlElement line = (order != null && product != null) ? Line(order, product) : null;
			bool ok = line != null && IsNumber(mRequest["ReceivedQty"]);
			XmlProtocol reply = new XmlProtocol();
			if (ok)
			{
				int received = Convert.ToInt32(line.GetAttribute("Received")) + Convert.ToInt32(mRequest["ReceivedQty"]);
				line.SetAttribute("Received", received.ToString());
				reply.AddNewTag("ReceivedQty", received.ToString());
				reply.AddNewTag("OrderedQty", line.GetAttribute("Ordered"));
			}
			return Reply(ok, reply, "OrderNo", "Barcode", "ReceivedQty");
		}

		private string UpdateSOH()
		{
			XmlElement product = Product(mRequest["Barcode"]);
			string soh = mRequest["SOH"];
			bool ok = product != null && (soh == "_" || IsNumber(soh));
			if (ok)
			{
				if (soh != "_")
					product.SetAttribute("Soh", soh);
				product.SetAttribute("Stocked", mRequest["IsStocked"] == "Yes" ? "Yes" : "No");
			}
			return Reply(ok, "OrderNo", "Barcode", "SOH", "IsStocked");
		}

		private string OrderReply(XmlElement order, params string[] logFields)
		{
			XmlProtocol reply = new XmlProtocol();
			if (order != null)
			{
				reply.AddNewTag("OrderNo", order.GetAttribute("No"));
				reply.AddNewTag("SupplierCode", order.GetAttribute("Supplier"));
				reply.AddNewTag("SupplierName", SupplierName(order));
			}
			return Reply(order != null, reply, logFields);
		}

		private string GetOrderFromInvoiceNo()
		{
			return OrderReply(Element("Order", "Invoice", mRequest["InvoiceNo"]), "InvoiceNo");
		}

		private string GetOrderFromOrderNo()
		{
			return OrderReply(Element("Order", "No", mRequest["OrderNo"]), "OrderNo");
		}

		private string CreateOrderFromSupplierCode()
		{
			XmlElement order = null;
			if (Element("Supplier", "Code", mRequest["SupplierCode"]) != null)
			{
				int last = 0;
				foreach (XmlElement existing in mData.DocumentElement.SelectNodes("Order"))
					last = Math.Max(last, Convert.ToInt32(existing.GetAttribute("No")));
				order = mData.CreateElement("Order");
				order.SetAttribute("No", (last + 1).ToString());
				order.SetAttribute("Invoice", "");
				order.SetAttribute("Supplier", mRequest["SupplierCode"]);
				mData.DocumentElement.AppendChild(order);
			}
			return OrderReply(order, "SupplierCode");
		}

		private string GetMinOrderQty()
		{
			XmlElement product = Product(mRequest["Barcode"]);
			XmlProtocol reply = new XmlProtocol();
			if (product != null)
			{
				reply.AddNewTag("MinOrder", product.GetAttribute("MinOrder"));
				reply.AddNewTag("OrderPackSize", product.GetAttribute("PackSize"));
			}
			return Reply(product != null, reply, "Barcode", "SupplierCode");
		}

		private string QuickFix()
		{
			XmlElement product = Product(mRequest["Barcode"]);
			string type = mRequest["ChangeType"];
			bool ok = product != null && Category(type, mRequest["ChangeValue"]) != null;
			if (ok)
			{
				product.SetAttribute("Cat" + type, mRequest["ChangeValue"]);
				product.SetAttribute("Stocked", mRequest["Stocked"] == "Y" ? "Yes" : "No");
			}
			return Reply(ok, "Barcode", "ChangeType", "ChangeValue", "Stocked");
		}

		private XmlElement Category(string type, string key)
		{
			foreach (XmlElement category in mData.DocumentElement.SelectNodes("Category"))
			{
				if (category.GetAttribute("Type") == type && category.GetAttribute("Key") == key)
					return category;
			}
			return null;
		}

		private string QueueLabels()
		{
			XmlElement product = Product(mRequest["Barcode"]);
			bool ok = product != null && IsNumber(mRequest["Number"]);
			if (ok)
			{
				XmlElement label = mData.CreateElement("Label");
				label.SetAttribute("Barcode", product.GetAttribute("Barcode"));
				label.SetAttribute("Number", mRequest["Number"]);
				label.SetAttribute("Kind", mRequest["Type"] == "1" ? "product" : "shelf");
				label.SetAttribute("By", mRequest["MyName"]);
				mData.DocumentElement.AppendChild(label);
			}
			return Reply(ok, "Barcode", "Number", "Type", "MyName");
		}

		private string GetList()
		{
			string type = mRequest["Type"];
			List<string[]> rows = new List<string[]>();
			foreach (XmlElement element in mData.DocumentElement.SelectNodes("*"))
			{
				string[] row = ListRow(type, element);
				if (row != null)
					rows.Add(row);
			}
			return ListReply(Matching(rows), "Pattern", "Number", "Type");
		}

		/// <summary>
		/// The key and name that a record shows in a list of the given type, or null when the
		/// record is not of that list.
		/// </summary>
		private string[] ListRow(string type, XmlElement element)
		{
			switch (element.Name + ":" + (type == "10" ? "9" : type))
			{
				case "Product:7":
					return new string[] { element.GetAttribute("Barcode"), element.GetAttribute("Name") };
				case "Supplier:8":
					return new string[] { element.GetAttribute("Code"), element.GetAttribute("Name") };
				case "Order:9":
					return new string[] { element.GetAttribute("No"), SupplierName(element) };
			}
			if (element.Name == "Category" && element.GetAttribute("Type") == type)
				return new string[] { element.GetAttribute("Key"), element.GetAttribute("Name") };
			return null;
		}

		private string GetProductInOrderList()
		{
			List<string[]> rows = new List<string[]>();
			XmlElement order = Element("Order", "No", mRequest["OrderNo"]);
			if (order != null)
			{
				foreach (XmlElement line in order.SelectNodes("Line"))
				{
					XmlElement product = Product(line.GetAttribute("Barcode"));
					rows.Add(new string[] { product.GetAttribute("Barcode"), product.GetAttribute("Name") });
				}
			}
			return ListReply(Matching(rows), "Pattern", "Number", "OrderNo");
		}

		/// <summary>
		/// Rows whose key or name holds the pattern in any case (a blank pattern takes all), at
		/// most Number of them.
		/// </summary>
		private List<string[]> Matching(List<string[]> rows)
		{
			string pattern = (mRequest["Pattern"] ?? "").Trim().ToUpperInvariant();
			int most = IsNumber(mRequest["Number"]) ? Convert.ToInt32(mRequest["Number"]) : rows.Count;
			List<string[]> matches = new List<string[]>();
			foreach (string[] row in rows)
			{
				if (matches.Count < most && (row[0].ToUpperInvariant().Contains(pattern) || row[1].ToUpperInvariant().Contains(pattern)))
					matches.Add(row);
			}
			return matches;
		}
		#endregion
	}
}
