using System;
using System.Net.Sockets;
using System.Text;

namespace DragonChat {
    // This class encapsulates a TCP connection
    public class Connection
    {
		#region Data Members
		private TcpClient socket;   // the underlying socket
		private NetworkStream stream;
 
		public ConnectionHandler OnConnect;	// callback when connection established
		public ConnectionHandler OnDisconnect;	// callback when connection closing/lost
		public DataArrivalHandler OnDataArrival;	// callback when data received

		private const int PACKETSIZE = 2048;	// maximum data arrival length
		#endregion

		#region Methods
 
		// Connect to a remote host
		// Returns 0 for success, nonzero otherwise
		public int Connect()
		{
			this.socket = new TcpClient();
			socket.Connect("irc.buzzen.net", 68);
			this.stream = socket.GetStream();
			this.stream.ReadTimeout = 10000;
			this.stream.WriteTimeout = 10000;
			// Start async receive operation on the connected socket
			BeginReceive();
			if(this.OnConnect != null)
				this.OnConnect();
			return 0;
		}

		// Close the connection
		// Returns 0 for success, nonzero otherwise
		public int Close()
		{
			this.CloseInternal();
			if(this.OnDisconnect != null)
				this.OnDisconnect();
			return 0;
		}

		// Close the connection, but does not invoke callback
		// Returns 0 for success, nonzero otherwise
		private int CloseInternal()
		{
			if(socket != null)
			{
				// Close the TCP stream
				this.socket.Close();
				this.socket = null;
			}
			return 0;
		}

		// Send a packet over the TCP connection
		public void SendData(string data)
		{
			// Convert the C# string to an array of UTF-8 bytes
		  	byte[] bytes = Encoding.UTF8.GetBytes(data);
 
			// Send the bytes over the TCP stream
			this.stream.Write(bytes, 0, bytes.Length);
		}

		// Wait for incoming packet asynchronously
		private void BeginReceive()
		{
			// Read data asynchronously from the underlying TCP connection
			if(this.stream.CanRead)
			{
				byte[] buf = new byte[PACKETSIZE];
				AsyncCallback callback = new AsyncCallback(OnReceiveComplete);
				this.stream.BeginRead(buf, 0, buf.Length, callback, buf);
			}
		}

		// A packet has been received, fire appropriate events
		private void OnReceiveComplete(IAsyncResult ar)
		{
			try
			{
				// Get the packet
				int nbytes = this.stream.EndRead(ar);
				byte[] buf = (byte[])ar.AsyncState;
				// If the stream is closed, we get 0 bytes
				if(nbytes <= 0)
				{
					this.Close();
					return;
				}
				// Call the handler if data has arrived
				if(this.OnDataArrival != null)
				{
					string data = Encoding.Default.GetString(buf, 0, nbytes);
					this.OnDataArrival(data);
					System.Threading.Thread.Sleep(900);
				}
				// Keep reading more packets until a complete one has been received
				BeginReceive();
			}
			catch(Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message, "OnReceiveComplete");
				this.OnDisconnect();
			}
		}
		#endregion

		#region Properties
		// Determine whether the connection is still available
		public bool IsConnected
		{
			get
			{
				if(this.socket != null) {
					return this.socket.Connected;
				} else {
					return false;
				}
			}
		}
		#endregion

		public delegate void ConnectionHandler();
		public delegate void DataArrivalHandler(String data);
	}
}
