/*
 * Appends scan records to two text files, Data and Price, in a folder at the device root. The
 * constructor sets the names and creates the folder. OpenFile must succeed before writing: the
 * write methods do nothing while their writer is null, and CloseFile needs both writers open. Each
 * line holds comma-separated fields and the local time as hour:minute:second day/month/year,
 * without zero padding, so 9:05:07 prints as "9:5:7".
 */
using System;
using System.IO;
using System.Windows.Forms;

using PDAClient;

namespace PDAClient
{    	
	public class ScanFiles
	{
		#region private member

		#endregion
        private string mExportPath;
		public string mFilename;
		private string mExtension;
		public StreamWriter mWriter;
		public string mPriceFilename;
		public StreamWriter mPriceWriter;
		
		public void  InitialFilenames()
		{
			mExportPath = "\\Ralderex Offline Scan";
			mExtension = ".txt";
			
			mFilename = "Data";
			mPriceFilename = "Price";

			if (!Directory.Exists(mExportPath))
				Directory.CreateDirectory(mExportPath);
			
		}

		public bool OpenFile()
		{
			bool bSucceed = false;
			string Dfilepath = mExportPath + "\\" +  mFilename + mExtension;

			try
			{				
				// Opened in append mode, so earlier records are kept.
				mWriter = new StreamWriter(Dfilepath,true);
				bSucceed = true;
			}
			catch(Exception e)
			{
				MessageBox.Show("Error occurred: " +  e.ToString());
				bSucceed = false;							  
			}
			
			// The price file is opened only once the data file is open.
			if (!bSucceed)
				return false;
			string Pfilepath = mExportPath + "\\" +  mPriceFilename + mExtension;
			mPriceWriter = null;
			// An existing price file is appended to; otherwise a new one is created.
			if (File.Exists(Pfilepath))
			{
				if((mPriceWriter = File.AppendText(Pfilepath)) != null)
				{
					bSucceed = true;
				}    
			}
			else
			{
				if ((mPriceWriter = File.CreateText(Pfilepath)) != null)
				{
					bSucceed =true;
				}    
			}			
			return bSucceed;
		}

		
		
		
		public void WriteQtyToFile(string stData1, string stData2)
		{
			string	strWrite = null;
			DateTime dateTimeNow = DateTime.Now;
			
			if (mWriter != null)
			{
				strWrite = stData1 +"," +stData2   +"," +dateTimeNow.Hour.ToString()  +":" +dateTimeNow.Minute.ToString()  +":"
					+ dateTimeNow.Second.ToString() +" " + dateTimeNow.Day.ToString() +"/" + dateTimeNow.Month.ToString()  +"/" + dateTimeNow.Year.ToString()    ;
				mWriter.WriteLine(strWrite);
			}
		}

		
		public void WritePriceToFile(string stData1, string stData2, string stData3)
		{
			string	strWrite = null;
			DateTime dateTimeNow = DateTime.Now;
			
			if (mPriceWriter != null)
			{
				// A space, not a comma, separates the third field from the time here.
				strWrite = stData1 + "," + stData2 + "," + stData3 + " " +  dateTimeNow.Hour.ToString()  +":" +dateTimeNow.Minute.ToString()  +":"
					+ dateTimeNow.Second.ToString() +" " + dateTimeNow.Day.ToString() +"/" + dateTimeNow.Month.ToString()  +"/" + dateTimeNow.Year.ToString()    ;
				mPriceWriter.WriteLine(strWrite);
			}
		}

		
		
		/// <summary>
		/// Flushes and closes both writers; calling this before a successful OpenFile throws.
		/// </summary>
		public void CloseFile()
		{
			mWriter.Flush();
			mWriter.Close();
			mPriceWriter.Flush();
			mPriceWriter.Close();
		}

		public ScanFiles()
		{
			InitialFilenames();
		}
	}
}
