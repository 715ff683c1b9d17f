using System;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace PDAClient
{
	/// <summary>
	/// TCP connection between the pda and the server.
	/// </summary>
	public class ClientSocket
	{
		public bool mConnect;								    // Are we connected to the server
		public Socket mSocket;								  // The socket connecting the pda to the server
		public IPHostEntry mHost;								// The ip address and port details for the server

    public Settings mSettings = new Settings("Settings.xml");
		public ClientSocket()
		{
			mSocket = null;
			mConnect = false;
		}
		public bool Connect() // Function to connect to the server using the ip address and port provided by the user 
		{
			// Does nothing when already connected; settings are reloaded only on a fresh connect.
			if (!mConnect)																					// If we're not already connected
			{
				mSettings.LoadSettings();													      // load the settings
				mConnect = false;																	// set the connected flag
				
				mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp); // open the socket using tcp
				AppObject.mPdaName = mSettings.mMyName;										// Store the pda name
				AppObject.mSearchPreference = mSettings.mSearchPreference;      // Load Search Preferences
				try
				{
					// Get the host entry
					if (mHost == null)
						mHost = Dns.GetHostEntry(mSettings.mIpAddress);

          foreach (IPAddress addr in mHost.AddressList)
					{
						int portNumber = Convert.ToInt32(mSettings.mPortNumber);						// Convert the port number to an integer
						IPEndPoint endPoint = new IPEndPoint(addr, portNumber);						// Create an endpoint
						
						// Only IPv4 addresses are tried, matching the InterNetwork socket created
						// above.
						if (addr.AddressFamily == AddressFamily.InterNetwork)							// If we are dealing with a network
						{
							try
							{
								mSocket.Blocking = true;																				// Block until connected
								mSocket.Connect(endPoint);																			// Connect to the server

                mConnect = true;
								// Stops at the first address that accepts the connection; each
								// failure shows a message and tries the next one.
								break;
							}
							catch (Exception ex)
							{
								MessageBox.Show(ex.Message + " Server: " + addr.ToString() + ", Port: " + portNumber.ToString() , "error");
								mConnect = false;																	            // set the connected flag to false
							}
						}
					}
				}
				catch ( Exception ex)
				{
					MessageBox.Show(ex.Message, "error");
					mConnect = false;																						// set the connected flag to false
				}
			}
			return mConnect;
		}

		public bool Disconnect()  // Function to disconnect from the server
		{
			mConnect = false;
			try
			{
				if ( mSocket != null ) 
				{
					mSocket.Shutdown(SocketShutdown.Both);
					mSocket.Close();
					return(true);
				}
			}
			catch 
			{
				mSocket.Close();
			}
			return(false);
		}

		public bool Send(string pMessage)		// Function to send a special message to the server
		{
			int tries = 0;
			bool result = true;
			// Each exception reconnects and retries, up to 10 attempts; a failed reconnect ends at
			// once with false.
			while ( tries < 10 ) {
				try {
					result = _Send(pMessage);
				} catch (Exception) {
					Disconnect();
					if (!Connect()) 
					{
						MessageBox.Show("Error connecting to the server.\nPlease exit the application and try again");
						return false;
					} else {
						tries++;
						continue;
					}
				}
				break;
			}
			// tries reaches 10 only when all ten attempts threw and reconnected.
			if (tries == 10)
			{
				MessageBox.Show("Error connecting to the server (Retry Count Exceeded).\nPlease exit the application and try again");
				result = false;
			}
			return result;
		}

		private bool _Send(string pMessage)
		{
			int sent = 0;
			byte[] bytes = System.Text.Encoding.ASCII.GetBytes(pMessage);
				
			sent = mSocket.Send(bytes);

      return (sent == bytes.Length);  // return true if sent == length of data sent.  
			
		}

		public string Receive(int pTimeout) // Function to return a string from the server
		{
			string response = "";
			int tries = 0;
			while ( tries < 10 ) {
				try
				{
					response = _Receive(pTimeout);
				} catch(Exception ex) {
					Disconnect();
					if (!Connect()) 
					{
              MessageBox.Show("Error connecting to the server.\nPlease exit the application and try again");
              // Rethrows after a failed reconnect, so callers must handle the exception.
              throw ex;
					} else {
						tries++;
						continue;
					}
				}
				break;
			}
			if (tries == 10)
			{
				MessageBox.Show("Error connecting to the server (Retry Count Exceeded).\nPlease exit the application and try again");
				// Exhausting retries asks the application to exit and returns null.
				Application.Exit();
				response = null;
			}
			else if (response.StartsWith("Error"))
				response = null;

			return response;
		}

		private String _Receive(int pTimeout)
		{
			StringBuilder response = new StringBuilder();
			byte[] bytes = new byte[512];
			int numbytes =0;		// Stores the number of bytes received

			bool started = false;
			
			do
			{
        // Poll takes microseconds, so a 5 ms timeout waits 5*1000+1000 = 6000 µs.
        if ( mSocket.Poll(pTimeout*1000+1000, SelectMode.SelectRead) )  
				{
					numbytes = mSocket.Receive(bytes);
					if ( numbytes > 0 )
					{
						response.Append(System.Text.Encoding.ASCII.GetString(bytes,0,numbytes) );
						started = true;
					}
					else if ( !started )
						throw new SocketException((int)SocketError.ConnectionReset);	// Closed before any reply came
				}
				else 
				{
					numbytes = 0;
				}

			} while ( !started || ( started && numbytes > 0 ) );

			return response.ToString();
		}

		public void QuitIt() // Special quit function sent to the server
		{
			const string quitMessage = "<Quit>1</Quit>";
			byte[] bytes = System.Text.Encoding.ASCII.GetBytes(quitMessage);
			
			if ( mSocket != null ) // If the socket is connected
				if ( mSocket.Send(bytes) > 0 ) { // If the send was successfull
					// Pauses one second so the quit message can go out before the socket closes.
					System.Threading.Thread.Sleep(1000);
					mSocket.Close(); // close the socket
				}
		}
	}
}
