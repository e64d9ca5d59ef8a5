using System;
using System.IO;
using System.Text;
using System.Net ;
using System.Net.Sockets ;

using ELDALIA.K700.Core.Modules;


namespace ELDALIA.K700.Core.Ftp
{
	/// <summary>
	/// Stream over the FTP control connection.
	/// </summary>
	public class FtpStream : NetworkStream
	{
		public const string CRLF = "\r\n";

        /// <summary>
        /// Instaniates the class
        /// </summary>
        /// <param name="socket"></param>
		public FtpStream(Socket socket) : base(socket){}

        /// <summary>
        /// Instantiates the class
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="ownsSocket"></param>
		public FtpStream(Socket socket, bool ownsSocket) : base(socket, ownsSocket)
		{

		}
		
		/// <summary>
		/// Opens a connection to the FTP server.
		/// </summary>
		/// <param name="ip">The IP endpoint.</param>
		/// <param name="port">The port number to connect to.</param>
		/// <returns>An FtpStream object.</returns>
		public static FtpStream OpenConnection(string ip, short  port)
		{
			string exceptionString = "";

			if(ip==null)
			{
				throw(new ArgumentNullException("ip"));
			}// if
			if(port<=0)
			{
				throw(new ArgumentOutOfRangeException("port",port,"The port number must be greater than zero."));
			}// if
			try
			{
				// Create a new socket and connect to the endpoint.
				
				Socket s;
				s   = new  Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp); 
				IPHostEntry remoteIPHostEntry =  Dns.Resolve(Dns.GetHostName());
				IPEndPoint  localep = new IPEndPoint(remoteIPHostEntry.AddressList[0], 0);
				s.Bind(localep);

                IPAddress address = Utils.GetIP(ip, "ftp://");
                s.Connect(new IPEndPoint(address,port));
                exceptionString = "Ftp Session started with : "+ip;
                Utils.LogDebugDetails(exceptionString);
				return new FtpStream(s);
			}// try
			catch(Exception e)
			{
				exceptionString = "FtpStream OpenConnection:Unable to create an Ftp Connectin stream for the following reason.: " + e.Message;
				throw(new ApplicationException(exceptionString));
			}// catch
		}// OpenConnection
		
        /// <summary>
        /// Overlaoded  Opens a connection to the FTP server.
        /// </summary>
        /// <param name="ip">The IP endpoint.</param>
        /// <param name="port">The port number to connect to.</param>
        /// <param name="socket">Instance of the Socket to work with</param>
        /// <returns>An FtpStream object.</returns>
		public static FtpStream OpenConnection(string ip, short  port, out Socket socket)
		{
			string exceptionString = "";

			if(ip==null)
			{
				throw(new ArgumentNullException("ip"));
			}// if

			if(port<=0)
			{
				throw(new ArgumentOutOfRangeException("port",port,"The port number must be greater than zero."));
			}// if

			try
			{
				// Create a new socket and connect to the endpoint.
				socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				
				// This overload resolves the host through DNS, uses its first address and hands
				// the connected socket back through the out parameter.
				IPHostEntry remoteIPHostEntry =  Dns.GetHostByName(ip);
				socket.Connect(new IPEndPoint(remoteIPHostEntry.AddressList[0],port));
				exceptionString = "Ftp Session started with : "+ip;
                Utils.LogDebugDetails(exceptionString);
				return new FtpStream(socket);

			}// try

			catch(Exception e)
			{
				exceptionString = "FtpStream OpenConnection:Unable to create an Ftp Connectin stream for the following reason.: " + e.Message;
				throw(new ApplicationException(exceptionString));
			}// catch
		}// OpenConnection
		


		/// <summary>
		/// Writes data over the underlying connection stream to the FTP server.  '\r\n' is appended to the end of the data.
		/// </summary>
		/// <param name="data">The data to write to the FTP server.</param>
		public void Write(string data)
		{
			string msg = "";

			try
			{
                string logData = data;
                // A PASS line is logged as "PASS ****" so the password never reaches the debug
                // log.
                if (data != null && data.StartsWith("PASS ", StringComparison.OrdinalIgnoreCase))
                {
                    logData = "PASS ****";
                }
                Utils.LogDebugDetails(logData);
				byte[] sendData = Encoding.ASCII.GetBytes(data + CRLF);
				this.WriteTimeout = ProxyResources.FTP_CONTROL_CONNECTION_WRITE_TIMEOUT;
				this.Write(sendData, 0, sendData.Length);
					
			}// try
		
			catch(Exception e)
			{
				msg = "FtpStream:Write:Unable to write the data to the following reason.: " + e.Message;
				throw(new ApplicationException(msg));
			}// catch
		}// Write

        ///<summary>
		///Amount of data available in the underlying communication stream
		/// </summary>
		public int Available
		{
			get{
				{
					try
					{
						return Socket.Available;
					}// try
					catch(Exception e)
					{
						throw(new ApplicationException("Unable to determine the amount of data received on the arpa client stream for the following reason. " + e.Message));
					}// catch
				}
			}
		}

        ///<summary>   
        /// Gets the underrlying socket for communication
        /// Inherited from NetworkStream
        /// </summary>
        public new Socket Socket
		{
			get{
				return base.Socket;
			}

		}
		/// <summary>
		/// Writes data over the underlying connection stream But the '\r\n' is not appended to the data.
		/// </summary>
		/// <param name="data">The data to write to the FTP server.</param>
		public void WriteAsIs(string data)
		{
			// No CRLF is appended and nothing is logged here.
			try
			{
                byte[] response = Encoding.ASCII.GetBytes(data);
				Write(response, 0,response.Length);
			}// try
			catch(Exception e)
			{
				throw(new ApplicationException("Unable to write the data to the underlying network stream for the following reason.: " + e.Message));
			}// catch
		}// WriteAsIs
		
		/// <summary>
		/// Reads one reply line from the FTP server.
		/// </summary>
		/// <returns>The reply from the FTP server as an FtpPacket object <see cref="T:ELDALIA.K700.Core.Ftp.FtpPacket"/></returns>
		public FtpPacket Read()
		{
			string data = ReadLine();
			return new FtpPacket(data);
		}

		/// <summary>
		/// Reads all reply lines from the FTP server.
		/// </summary>
		/// <returns>All available replies from the FTP server as an FtpPacket object <see cref="T:ELDALIA.K700.Core.Ftp.FtpPacket"/></returns>
		public FtpPacket ReadAll()
		{
			
			FtpPacket pkt = Read();
			StringBuilder data = new StringBuilder();
			if(pkt.MultipleLines)
			{
				string code = pkt.ReplyCode.ToString();
				data.Append(pkt.ReplyMessage + CRLF);
				string line = ReadLine();
				while(!line.StartsWith(code + " "))
				{
					data.Append((line.StartsWith(code + "-") ? new FtpPacket(line).ReplyMessage : line) + CRLF);
					line = ReadLine();
				}// while
				pkt = new FtpPacket(line);
			}// if
			data.Append(pkt.ReplyMessage);
			string pktStr = pkt.ReplyCode+" "+data.ToString();
			
			return new FtpPacket(pktStr);
		}// ReadAll
		
		/// <summary>
		/// Closes the FTP Session by sending a 'QUIT' command to the FTP server and then closing the socket.
		/// </summary>
		public new void Close()
		{
			//This try catch block ensures that 
			//no exception interferes with the
			//Close method.
			try
			{
                Utils.LogDebugDetails("Ending Ftp Session");
				Write("QUIT");
				System.Threading.Thread.Sleep(100);
			}// try
			catch{}
			base.Close();
		}

		/// <summary>
		/// Reads one reply line from the FTP control connection.
		/// Includes utilities to strip off the Carriage Return and Line Feed chars.
		/// </summary>
		/// <returns></returns>
		public string ReadLine()
		{
			// Read data and stop when we encounter '\r\n'.
			StringBuilder data = new  StringBuilder();

			try
			{
				while(data.ToString().IndexOf(CRLF)<0)
				{
					// this is the time out interval for reading from the data connection stream
					this.ReadTimeout = ProxyResources.FTP_CONTROL_CONNECTION_READ_TIMEOUT;
					int b = ReadByte();
					if(b==-1)
					{
						// end of stream
						throw(new ProtocolViolationException("Unable to locate CRLF because the end of the stream as been reached."));
					}// if eofStream
					char c = (char)b;
					data.Append(c);     
				}// while
				
				// Remove '\r\n'.
				data.Replace(CRLF, "");
			}// try
			catch(Exception e)
			{
				string exceptionMessage = "FtpStream:ReadByte:Unable to read the data to the following reason.: " + e.Message;
				throw(new ApplicationException(exceptionMessage));
			}// catch
			return data.ToString();
		}
	}// class  FtpStream
}// namespace
