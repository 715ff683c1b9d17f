/*
 * Keeps name/value pairs in a NameValueCollection and converts them to and from compact XML
 * strings. Output goes through one XmlTextWriter over a StringWriter buffer. Reading the buffer
 * through ToXmlData or CollectionToXml also replaces both, so each returned string holds only what
 * was written since the last read. Two parsers fill the collection: one keys entries by element
 * name, and the other pairs the text of ID elements with the following Name elements, matching the
 * records CollectionToXmlData writes.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Xml;

namespace WirelessLib
{
	public class XmlProtocol : NameValueCollection
	{
		private XmlTextWriter mWrite;
		private StringWriter mStrWriter = new StringWriter();
		public XmlProtocol()
		{
			mWrite = new XmlTextWriter(mStrWriter);
		}
		/// <summary>
		/// Closes the current writer and starts an empty buffer; without this, later output would
		/// be appended to text already returned.
		/// </summary>
		protected void ReAllocWriter()
		{
			if(mWrite != null)
			{
				mWrite.Close();
			}
			mStrWriter = new StringWriter();
			mWrite = new XmlTextWriter(mStrWriter);

		}
		/// <summary>
		/// Rejects a null or empty tag and a null value; Set replaces any earlier value under the
		/// same tag instead of adding a second one.
		/// </summary>
		public bool AddNewTag(string pTag, string pValue)
		{
			if(pTag != null && pTag.Length > 0 && pValue != null)
			{
				this.Set(pTag,pValue);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Appends one record to the shared buffer without returning it, so call ToXmlData
		/// afterwards to collect every record written so far; e.g. "P", "7", "Pump" adds
		/// &lt;P&gt;&lt;ID&gt;7&lt;/ID&gt;&lt;Name&gt;Pump&lt;/Name&gt;&lt;/P&gt;.
		/// </summary>
		public string CollectionToXmlData(string pDataTag,string pData1,string pData2)
		{
			if(mWrite != null)
			{
				mWrite.Formatting = Formatting.None;
				mWrite.WriteStartElement(pDataTag);
				mWrite.WriteElementString("ID",pData1);
				mWrite.WriteElementString("Name",pData2);
				mWrite.WriteEndElement();
			}
			return null;
		}
		public string ToXmlData()
		{
			string retstr = mStrWriter.ToString();
			ReAllocWriter();
			return retstr;
		}

		/// <summary>
		/// Writes every entry inside a Pda wrapper as an element named by its key, then returns the
		/// buffer and resets it, so records still pending from CollectionToXmlData come out before
		/// the Pda element.
		/// </summary>
		public string CollectionToXml()
		{
			if(mWrite != null)
			{
				mWrite.Formatting = Formatting.None;
				mWrite.WriteStartElement("Pda");
				string [] allkeys =BaseGetAllKeys();
				foreach(string key in allkeys)
				{
					mWrite.WriteElementString(key,Get(key));
				}
				mWrite.WriteEndElement();
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("NULL writer","Error");
			}
			string retstr = mStrWriter.ToString();
			ReAllocWriter();
			return retstr;
		}
		public bool XmlToCollection(string strXmlString)
		{
            bool retval = true;
			XmlTextReader xmlReader = null;
			string key = null;
			string val = null;

			try
			{
				NameTable nt = new NameTable();
				XmlNamespaceManager nsmgr = new XmlNamespaceManager(nt);
				nsmgr.AddNamespace("bk","urn:sample");
				XmlParserContext context = new XmlParserContext(null,
					nsmgr,null,XmlSpace.None);
				// Element fragment mode lets the string hold several top-level elements rather
				// than a single document root.
				xmlReader = new XmlTextReader(strXmlString,
					XmlNodeType.Element,context);
				while(xmlReader.Read())
				{
					switch(xmlReader.NodeType)
					{
						case XmlNodeType.Element:
							// An empty element such as <X /> has no end tag, so it is stored here.
							key = xmlReader.Name;
							val = "";
							if (xmlReader.IsEmptyElement)
								this.Set(key,val);
							break;
						case XmlNodeType.Whitespace:
							val = "";
							break;
						case XmlNodeType.Text:
							val = xmlReader.Value;
							break;
						case XmlNodeType.EndElement:
							// Each element starts with an empty value, so an empty element reads as "".
							// Only the element just read is stored; the outer wrapper's end tag is not.
							if (xmlReader.Name == key)
								this.Set(key,val);
							break;
						default:
							val = "unknown node type";
							break;
					}
				}
			}
			catch
			{
				// Any parse error stops reading and returns false; entries stored before the error
				// stay in the collection.
				retval = false;
			}
			if(xmlReader != null)
			{
				xmlReader.Close();
			}
			return retval;
		}
        /// <summary>
        /// Takes the text of an element whose name starts with ID as the key and the next
        /// Name-prefixed element's text as its value; e.g.
        /// &lt;R&gt;&lt;ID&gt;7&lt;/ID&gt;&lt;Name&gt;Pump&lt;/Name&gt;&lt;/R&gt; sets 7 to Pump
        /// when the Name end tag is reached.
        /// </summary>
        public bool XmlDataToCollection(string strXmlString)
        {
            bool retval = true;
            XmlTextReader xmlReader = null;
            string key = null;
            string val = null;
            bool nameflag = false;
            bool valueflag = false;
            bool foundnamevaluepr = false;

            try
            {
                NameTable nt = new NameTable();
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(nt);
                nsmgr.AddNamespace("bk", "urn:sample");
                XmlParserContext context = new XmlParserContext(null,
                    nsmgr, null, XmlSpace.None);
                xmlReader = new XmlTextReader(strXmlString,
                    XmlNodeType.Element, context);
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        nameflag = xmlReader.Name.StartsWith("ID");
                        valueflag = xmlReader.Name.StartsWith("Name");
                    }
                    if (xmlReader.NodeType == XmlNodeType.Text && nameflag)
                    {
                        key = xmlReader.Value;
                        nameflag = false;
                    }
                    if (xmlReader.NodeType == XmlNodeType.Text && valueflag)
                    {
                        val = xmlReader.Value;
                        valueflag = false;
                        foundnamevaluepr = true;
                    }
                    if(xmlReader.NodeType == XmlNodeType.EndElement && foundnamevaluepr)
                    {
                        this.Set(key, val);
                        foundnamevaluepr = false;
                    }
                }
            }
            catch
            {
                retval = false;
            }
            if (xmlReader != null)
            {
                xmlReader.Close();
            }
            return retval;
        }


	}
}
