using System;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.Remoting.Contexts;

using System.Net.Sockets;


namespace ELDALIA.K700.Core.Modules
{
	#region Server Object Definition [ProxyServer]
    /// <summary>
    /// PURPOSE        : Stores the object of remote server 
    /// ARGUMENTS      : None
    /// RETURN VALUES  : None
    /// CHANGE HISTORY : Created on 11/09/2010
    /// </summary>
    /// 
	[Synchronization]
	public class ProxyServer
	{	
		// PURPOSE : Private members and default values.
		private System.Net.Sockets.Socket m_SocClient;		
		/// <summary>
		/// Counters and flags are plain fields with no checks; callers keep them in step with the
		/// socket, and nothing here resets them when a connection is reused.
		/// </summary>
		private int m_iBytesSent=0;
		private int m_iBytesRecieved=0;
		private bool m_bIsConnected=false;
		private int m_iHandle=0;
	
		private string m_sHostAddress=string.Empty;
		private string m_sDataToSend=string.Empty;
		private string m_sDataRecieved=string.Empty;
		/// <summary>
		/// Unless the two-argument constructor or PortNumber sets another value, the port starts at
		/// the resource default.
		/// </summary>
		private int m_iPortNumber=ProxyResources.VALUE_HOST_URL_PORT;	
		private string m_sMessage=string.Empty;
		private string m_sErrMessage=string.Empty;
		private bool m_bNoResponse=false;

		/// <summary>
		/// PURPOSE        : Class Constructor
		/// ARGUMENTS      : None
		/// RETURN VALUES  : None
		/// CHANGE HISTORY : Created on 11/09/2010
		/// </summary>
		public ProxyServer(string sHostAddress, int iPortNumber)
		{
			// Stored as given; a null host address is not rejected here.
			m_sHostAddress=sHostAddress;
			m_iPortNumber=iPortNumber;
		}
		/// <summary>
		/// Leaves host address empty and port at the resource default, so both must be set before
		/// connecting.
		/// </summary>
		public ProxyServer ()
		{
		}

		/// <summary>
		/// PURPOSE        : Stores the value of flag which indicates target server is up or not.
		/// ARGUMENTS      : None
		/// RETURN VALUES  : None
		/// CHANGE HISTORY : Created on 11/09/2010
		/// </summary>
		public bool NoResponse
		{
			// Set by callers when the target does not answer; it is never cleared automatically,
			// so a reused object keeps the last value.
			set{m_bNoResponse=value;}
			get{return m_bNoResponse;}
		}

		/// <summary>
		/// PURPOSE        : Stores the value of target host address.
		/// ARGUMENTS      : None
		/// RETURN VALUES  : None
		/// CHANGE HISTORY : Created on 11/09/2010
		/// </summary>
		public string HostAddress
		{
			set{m_sHostAddress=value;}
			get{return m_sHostAddress;}
		}

		/// <summary>
		/// PURPOSE        : Stores the value of socket which handles connection.
		/// ARGUMENTS      : None
		/// RETURN VALUES  : None
		/// CHANGE HISTORY : Created on 11/09/2010
		/// </summary>
		public System.Net.Sockets.Socket SocClient
		{
			// The object holds the socket reference but never opens, closes or disposes it;
			// whoever assigns it owns its lifetime.
			set{m_SocClient=value;}
			get{return m_SocClient;}
		}

		/// <summary>
		/// PURPOSE        : Stores the value of request data.
		/// ARGUMENTS      : None
		/// RETURN VALUES  : None
		/// CHANGE HISTORY : Created on 11/09/2010
		/// </summary>		
		public string DataToSend
		{
			set{m_sDataToSend=value;}
			get{return m_sDataToSend;}
		}

		/// <summary>
		/// PURPOSE        : Stores the value of bytes sent to remote server.
		/// ARGUMENTS      : None
		/// RETURN VALUES  : None
		/// CHANGE HISTORY : Created on 11/09/2010
		/// </summary>
		/// 
		public int BytesSent
		{
			set{m_iBytesSent=value;}
			get{return m_iBytesSent;}
		}

		/// <summary>
		/// PURPOSE        : Stores the value of response data.
		/// ARGUMENTS      : None
		/// RETURN VALUES  : None
		/// CHANGE HISTORY : Created on 11/09/2010
		/// </summary>
		public string DataRecieved
		{
			set{m_sDataRecieved=value;}
			get{return m_sDataRecieved;}
		}

		/// <summary>
		/// PURPOSE        : Stores the value of bytes recived from host server.
		/// ARGUMENTS      : None
		/// RETURN VALUES  : None
		/// CHANGE HISTORY : Created on 11/09/2010
		/// </summary>
		public int BytesRecieved
		{
			// Plain int, so a long-lived connection that receives more than about 2 GB will
			// overflow it without an error.
			set{m_iBytesRecieved=value;}
			get{return m_iBytesRecieved;}
		}

		/// <summary>
		/// PURPOSE        : Stores the value of port number.
		/// ARGUMENTS      : None
		/// RETURN VALUES  : None
		/// CHANGE HISTORY : Created on 11/09/2010
		/// </summary>
		public int PortNumber
		{
			set{m_iPortNumber=value;}
			get{return m_iPortNumber;}
		}

		/// <summary>
		/// PURPOSE        : Stores the value of socket connection.
		/// ARGUMENTS      : None
		/// RETURN VALUES  : None
		/// CHANGE HISTORY : Created on 11/09/2010
		/// </summary>
		public bool IsConnected
		{
			set{m_bIsConnected=value;}
			get{return m_bIsConnected;}
		}

		/// <summary>
		/// PURPOSE        : Stores the value of message.
		/// ARGUMENTS      : None
		/// RETURN VALUES  : None
		/// CHANGE HISTORY : Created on 11/09/2010
		/// </summary>
		public string Message
		{
			set{m_sMessage=value;}
			get{return m_sMessage;}
		}

		/// <summary>
		/// PURPOSE        : Stores the value of error message.
		/// ARGUMENTS      : None
		/// RETURN VALUES  : None
		/// CHANGE HISTORY : Created on 11/09/2010
		/// </summary>
		public string ErrorMessage
		{
			set{m_sErrMessage=value;}
			get{return m_sErrMessage;}
		}

		/// <summary>
		/// PURPOSE        : Stores the value of handle token.
		/// ARGUMENTS      : None
		/// RETURN VALUES  : None
		/// CHANGE HISTORY : Created on 11/09/2010
		/// </summary>
		public int Handle
		{
			// Carried as an opaque token; nothing here checks uniqueness across servers in the
			// registry.
			set{m_iHandle=value;}
			get{return m_iHandle;}
		}

	}
	#endregion Server Object Definition [ProxyServer]

	#region Socket Packet Object Definition [SocketPacket]

	// You will need this declaration in your application. 
	public class SocketPacket 
	{ 
		// Publicly exposed data members. 
		public Socket workSocket = null; 
		/// <summary>
		/// Each asynchronous read fills at most 1024 bytes; larger responses arrive over several
		/// callbacks and are accumulated in sbData.
		/// </summary>
		public const int bufferSize = 1024;
		public byte[] dataBuffer = new byte[bufferSize];
		/// <summary>
		/// Collects decoded text across reads; it must be cleared before the packet is reused or
		/// old data stays in front.
		/// </summary>
		public StringBuilder sbData= new StringBuilder();
		public string hostAddress=string.Empty;
    }


	#endregion Socket Packet Object Definition [SocketPacket]


	#region Server Registry Object Definition [ProxyServerRegistry]
	/// <summary>
	/// PURPOSE        : Stores different objects of target servers. 
	/// ARGUMENTS      : None
	/// RETURN VALUES  : None
	/// CHANGE HISTORY : Created on 11/09/2010
	/// </summary>
	/// 
	public class ProxyServerRegistry : System.Collections.CollectionBase
	{
		/// <summary>
		/// Index must be within 0..Count-1, otherwise CollectionBase throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public ProxyServer this[int index]
		{
			// The cast always succeeds because Add and the setter only accept ProxyServer.
			get{return((ProxyServer)List[index]);}
			set{List[index]=value;}
		}

		public void Add(ProxyServer objProxyServer)
		{
			// Duplicates and null are accepted; lookups by host address must allow for more than
			// one matching entry.
			List.Add(objProxyServer);
		}

	}
	#endregion Server Registry Object Definition [ProxyServerRegistry]
}
