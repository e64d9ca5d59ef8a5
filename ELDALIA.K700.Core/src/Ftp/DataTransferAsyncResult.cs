using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ELDALIA.K700.Core.Ftp;
using ELDALIA.K700.Core.Modules;

namespace ELDALIA.K700.Core.Ftp
{
	/// <summary>
	/// Summary description for DataTransferAsyncResult.
	/// </summary>
	public class DataTransferAsyncResult : IDataTransferAsyncResult
	{
		#region Data members
		//Delegate declaration
        public delegate void DataTransferResultNoftier(object data, object sender);
		
		//Buffer size for the data connection
		public const int BufferSize = 65536; //64K

		//Input\Output\stream
		private Stream  fileStream;
		
		//Socket object for the data connection
		private Socket  dataConnection;
		
		//For aborting the operation a bool
		//variable will be used.
		private bool    abort;

		//Boolean variable to check if the read\write operation is completed
		private bool    completed;

		//call back function delegate of the client
		private AsyncCallback callback;

		//ascii mode flag
		private bool    ascii;
		
		//close the file stream after completing the asynchronous operation
		private bool    closeFileStream;
		
		private Thread  thread;
		
		//For store the last caught exception.
		private Exception  error;
			
		//Holds the amount of data transfered
		private long bytesTx;
		
		//The object from which this DataTransferAsyncResult
		//is invoked.
		private object invoker;

        ///<summary>
        ///Data transfer operation result notifier
        ///</summary>
		public event DataTransferResultNoftier DataTransferResultNotify;

		#endregion

		#region constructors

		public DataTransferAsyncResult()
		{
		}

		//constructor
        public DataTransferAsyncResult(object invokingObject, AsyncCallback callback, Stream stream,
									   Socket dataConnection, bool upload, bool ascii, bool closeFileStream)
        {
            Utils.LogDebugDetails("Inside : DataTransferAsyncResult.DataTransferAsyncResult:");
			if(stream==null)
			{
                Utils.LogDebugDetails("Inside : DataTransferAsyncResult.DataTransferAsyncResult.Exception:stream == null");
				throw(new ArgumentNullException("stream"));
			}// if

            if (dataConnection == null)
            {
                Utils.LogDebugDetails("Inside : DataTransferAsyncResult.DataTransferAsyncResult.Exception:dataConnection == null");
                throw(new ArgumentNullException("dataConnection"));
			}// if

            // This null check repeats the one above and can never fire.
            if(stream==null)
            {
			throw(new ArgumentNullException("stream"));
			}// if

			this.closeFileStream = closeFileStream;
			this.fileStream = stream;
			this.invoker = invokingObject;
			this.dataConnection = dataConnection;
			// The transfer thread starts as soon as construction ends, so the callback may run on
			// that thread before the caller uses the returned object.
			ThreadStart operation = null; //delegate
			completed = false;
			abort = false;
			error = null;
			this.ascii = ascii;
			this.callback = callback;

			if(upload)
			{
				operation = new ThreadStart(this.Upload);
			}// if
			else
			{
				operation = new ThreadStart(this.Download);
			}// else
			
			this.bytesTx = 0;
			thread = new Thread(operation);
			this.thread.IsBackground = true;
			thread.Start();
		}// DataTransferAsyncResult

		#endregion

		
		#region properties
		public Stream Stream
		{
			get{return fileStream;}
		}// stream
		
		public Exception Error
		{
			get{return error;}
		}// error
		
		protected Socket Socket
		{
			get{return dataConnection;}
		}//Socket
		
		public object Invoker
		{
			get{return invoker;}
		}//invoker
		#endregion

		#region Methods and Utilities
		//thread method
		//This method reads data from data connection and writes it to the stream.
		protected void Download()
		{
			try
			{
                Utils.LogDebugDetails("Inside : DataTransferAsyncResult.Download.Beginning..");
				int read = 1;
				byte[] read_data = new byte[BufferSize];
				// The loop ends when Receive returns 0, meaning the peer closed the data
				// connection. An abort returns early, but the finally block still closes the
				// socket and raises the callback.
				while(read>0)
				{
					if(abort)
					{
						return;
					}// if
						// Clear out the data
					System.Array.Clear(read_data,0,BufferSize);
					dataConnection.ReceiveTimeout = ProxyResources.FTP_DATA_CONNECTION_SOCKET_RECEIVE_TIMEOUT;
					read = dataConnection.Receive(read_data);
                    Utils.LogDebugDetails("IDataTransferAsyncResult: Socket.Receive: " + read);
					// The byte count is the raw number received, before any ASCII conversion.
					bytesTx += read;
					byte[] write_data = read_data;
					if(ascii)
					{
						write_data = ToAscii(read_data,0,read);
						read = write_data.Length;
					}// if
					fileStream.Write(write_data,0,read);
                    Utils.LogDebugDetails("Inside : DataTransferAsyncResult.Download:dataConnection.Available: " + dataConnection.Available);
				}// while
			    
                
                Utils.LogDebugDetails("Inside : DataTransferAsyncResult.Download:Finished");
			}// try
			catch(Exception e)
			{
				error = e;
                Utils.LogDebugDetails("Inside : DataTransferAsyncResult.Download:Exception"+e.Message);
			}// catch
			finally
			{
				//Socket event seems to
				//indicate the the data connection is
				//closed some times and the
				//Socket object does not seem to realize it !!!!
				//Therefore thie explicint closing of the 
				//data connection socket. 
				CloseSocket(dataConnection);
				
				if(closeFileStream)
				{
					CloseFileStream();
				}// if
				// completed is set before the callback runs, so IsCompleted is already true inside
				// the callback.
				completed = true;
				if(callback!=null)
				{
					callback.DynamicInvoke(new DataTransferAsyncResult[] { this });
				}// if
			}// finally
		}//Download

		private void DowloadNotifier(object data)
		{
		}
		private void CloseFileStream()
		{
			try
			{
				fileStream.Flush();
			}// try
			catch{}
			try
			{
				fileStream.Close();
			}// try
			catch{}
		}//closeFS

		//This method reads data from the Stream
		//and writes it to the data connection
		//and upong completion invokes the client 
		//supplied delegate.
		protected void Upload()
		{
			NetworkStream dataStream=null;
			try
			{
				dataStream = new NetworkStream(dataConnection,false);
				int read = 1;
				while(read>0)
				{
					if(abort)
					{
						return;
					}// if
					// Stops at end of file, which requires the stream to support Position and
					// Length.
					if(fileStream.Position==fileStream.Length)
					{
						break;
					}//if
					byte[] read_data = new byte[BufferSize];
					read = fileStream.Read(read_data,0,read_data.Length);
					if(ascii)
					{
						read_data = ToAscii(read_data,0,read);
						read = read_data.Length;
					}//if
					// The data stream uses the control connection's write timeout value.
					dataStream.WriteTimeout = ProxyResources.FTP_CONTROL_CONNECTION_WRITE_TIMEOUT;
					dataStream.Write(read_data,0,read);
                    bytesTx += read;
				}// while
			    
			}// try
			catch(Exception e)
			{
				error = e;
			}// catch
			finally
			{
				CloseSocket(dataConnection);
				
				if(closeFileStream)
				{
					CloseFileStream();
				}// if
				completed = true;
				
				if(callback!=null)
				{					
					callback.DynamicInvoke(new DataTransferAsyncResult[] { this });
				}//if
			}//finally
		}//upload
		
		public System.Threading.Thread Thread
		{
			get{return thread;}
		}

        public long BytesTransferred
        {
            get 
            { 
                return bytesTx; 
            }
        }

		private byte [] ToAscii(byte[] data, int index, int count)
		{
			byte[] result;
			string  buf = System.Text.Encoding.ASCII.GetString (data, index, count);
			result = System.Text.Encoding.ASCII.GetBytes(buf);
			return  result;
		}//ToAscii
		#endregion

		#region Part of IAsyncResult
		/// <summary>
		/// Always null: no caller state is stored.
		/// </summary>
		public object AsyncState
		{
			get
			{
				return null;
			}// get
		}//property
		
		/// <summary>
		/// Sets a flag that the transfer loop checks once per block, so a Receive or Write already
		/// running still has to finish or time out first.
		/// </summary>
		public void Abort()
		{
			abort = true;
		}//Abort
		
		protected void CloseSocket(Socket  socket)
		{
			try
			{
				socket.Shutdown(SocketShutdown.Both);
			}// try
			catch{}
			
			try
			{
				
				socket.Close();
			}// try
			catch{}
		}//CloseSocket

		//Part of IAsyncResult
		//the data transfer will always be asynchronous only
		public bool CompletedSynchronously
		{
			get{return false;}
		}//CompletedSynchronously
		
		//Part of IAyncResult
		//Not supported
		public WaitHandle AsyncWaitHandle
		{
			// No wait handle is offered; callers must use the callback or poll IsCompleted.
			get{return null;}
		}//AsyncWaitHandle
		
		//Part of IAyncResult
		public bool IsCompleted
		{
			get{return completed;}
		}//IsCompleted
		#endregion
	}//DataTransferAsyncResult
}//namespace
