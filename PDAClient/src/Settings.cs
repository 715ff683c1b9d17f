/*
 * Holds connection and user settings and moves them to and from an XML file in the folder of the
 * executing assembly. LoadSettings streams the file and copies the text of the IpAddress, MyName,
 * SearchPreference and Platform elements into the matching public fields; SaveConfig rewrites the
 * file from scratch with the same four elements. Fields not found in the file keep their defaults,
 * and mPortNumber is neither read nor written here.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Reflection;

namespace PDAClient
{
	/// <summary>
	/// Setting 
	/// operations that allow to store, retrieve and save settings config 
	/// </summary>
	public class Settings {
		public string mIpAddress;
		/// <summary>
		/// Only a file name; both file methods join it to the application directory.
		/// </summary>
		private string mFileName = "Settings.xml";

		public string mPortNumber     = "7000";
		public string mSearchPreference    = "STANDARD";
		public string mMyName         = "<Not Set>";	
		public string mPlatform = "Pocket PC";

		public Settings(string pFileName) {
			mFileName=pFileName;
		}

		private string GetApplicationDirectory() {
			// Uses the folder of the first module of the executing assembly.
			return Path.GetDirectoryName( Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName );
		}
		
		#region File functions
		// load the XML and reads it all to a string buffer
		public string LoadSettings()	{
			string _strRtn = null;
			XmlTextReader oTextReader = null;
			string _strFieldName =null;
			string fileName = GetApplicationDirectory() + "\\" + mFileName;

			#region Read File
			try	{
				oTextReader = new XmlTextReader(fileName);
				// A null resolver stops the reader from fetching external DTDs or entities.
				oTextReader.XmlResolver = null;
				oTextReader.WhitespaceHandling = WhitespaceHandling.None;

				// The last element name seen decides which field a following text node fills; for
				// <MyName>x</MyName> the text x goes into mMyName, and text under any other
				// element is skipped.
				while (oTextReader.Read()) {
					if (oTextReader.NodeType == XmlNodeType.Element) {
						_strFieldName = oTextReader.Name;
					}
					else if (oTextReader.NodeType == XmlNodeType.Text) {
						switch(_strFieldName) {
							case "IpAddress":
								mIpAddress = oTextReader.Value;
								break;
							case "MyName":
								mMyName = oTextReader.Value;
								break;
							case "SearchPreference":
								mSearchPreference = oTextReader.Value;
								break;
							case "Platform":
								mPlatform = oTextReader.Value;
								break;
							default:
								break;
						}
					}	
				}
			}
			catch( Exception ex) {
					// Messagebox to user
					MessageBox.Show("Unable to load the setting file.\nFile: " + fileName + "\n\n" + ex.ToString());
			}
			#endregion
			// Returns null when the reader was never created, otherwise the reader's Value at the
			// point reading stopped.
			if(oTextReader != null)
			{
				_strRtn = oTextReader.Value;
				oTextReader.Close();
			}
			return _strRtn;
		}

		// saves settings configuration and store it in the 
		// Settings.xml file in the application directory
		public void SaveConfig(String pName, String pIp, String pSearchPreference, String pPlatform)
		{
			String fileName = GetApplicationDirectory() + "\\" + mFileName;
			XmlTextWriter myWriter = null;
			
			try
			{
				// Deleting first means the new file holds only what is written below; Delete does
				// not throw when the file is absent.
				System.IO.File.Delete(fileName);
				// Creating and closing the file leaves an empty file for XmlTextWriter to open.
				FileStream fileStream = File.Open( fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite );
				if(fileStream == null)
				{
					MessageBox.Show("Unable to open settings file: " + fileName );
					return;
				}
				fileStream.Close();

				myWriter = new XmlTextWriter(fileName,null);

				if(myWriter != null)
				{
					myWriter.Formatting = Formatting.Indented;
					myWriter.Indentation = 2;
					myWriter.WriteComment("Settings by Alex Sample");
					myWriter.WriteStartElement("Settings");
					myWriter.WriteElementString("MyName", pName);
					myWriter.WriteElementString("IpAddress", pIp);
					myWriter.WriteElementString("SearchPreference", pSearchPreference);
					myWriter.WriteElementString("Platform", pPlatform);
					myWriter.WriteEndElement();					   
					myWriter.Flush();
					myWriter.Close();
				}
			}
			catch (SystemException ex)
			{
				// Only SystemException is caught here; other exceptions propagate to the caller.
				MessageBox.Show("Error Saving Config File.\n\n" + ex.ToString());
			}
			finally
			{
				// Closing again here covers a failure partway through writing.
				if(myWriter != null)
					myWriter.Close();
			}
		}
		#endregion 
	}
}
