/*
 * Sets up FTP data channels for the transfer classes and holds the control connection and transfer
 * type for them. Active mode takes two calls in order: CreateActiveDataConnection binds a
 * listening socket, sends PORT with its address and port, and returns the listener;
 * OpenActiveDataConnection later accepts the server's incoming connection and closes the listener.
 * Passive mode takes one: CreatePassiveDataConnection sends PASV and connects to the address and
 * port parsed from the reply. CloseSocket is the shared cleanup on the failure paths.
 */
namespace ELDALIA.K700.Core.Ftp
{
    using ELDALIA.K700.Core.Modules;
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;

    public abstract class DataTransfer
    {
        public const int BufferSize = 0x10000;
        private FtpConnection ftpConn;
        private TransferType type;

        public DataTransfer(FtpConnection ftpConnection)
        {
            this.ftpConn = ftpConnection;
            this.type = TransferType.Binary;
        }

        protected string CreatePortParameter(out Socket socket)
        {
            socket = this.SpawnDataConnection();
            return CreatePortParameter(socket);
        }

        protected void CreatePassiveParameter(string param, out string ip, out short port)
        {
            // Expects exactly six comma-separated numbers h1,h2,h3,h4,p1,p2; the port is
            // p1*256+p2, so 19,137 gives 4864+137 = 5001.
            string[] parts = param.Split(new char[] { ',' });
            if (parts.Length != 6)
            {
                throw new ArgumentOutOfRangeException();
            }
            ip = parts[0] + "." + parts[1] + "." + parts[2] + "." + parts[3];
            try
            {
                port = (short)(0x100 * short.Parse(parts[4]));
                port = (short)(port + short.Parse(parts[5]));
            }
            catch
            {
                throw new ArgumentException();
            }
        }

        protected System.Net.Sockets.Socket CreatePassiveSocket(string connectionString)
        {
            System.Net.Sockets.Socket socket = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                int i;
                string[] parts = connectionString.Split(new char[] { ',' }, 6);
                for (i = 0; i < 6; i++)
                {
                    for (int j = 0; j < parts[i].Length; j++)
                    {
                        int digit = parts[i][j];
                        if ((digit < 0x30) || (digit > 0x39))
                        {
                            parts[i] = parts[i].Remove(j, 1);
                            j = -1;
                        }
                    }
                }
                string ip = parts[0] + "." + parts[1] + "." + parts[2] + "." + parts[3];
                int port = 0x100 * int.Parse(parts[4]);
                port += int.Parse(parts[5]);
                System.Net.Dns.GetHostByName(ip);
                // Bound like the control connection (FtpStream.OpenConnection): a server refuses a
                // data connection that comes from another address than the control connection.
                socket.Bind(new IPEndPoint(System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0], 0));
                IPEndPoint remoteEP = new IPEndPoint(System.Net.Dns.Resolve(ip).AddressList[0], port);
                socket.Connect(remoteEP);
                return socket;
            }
            catch (Exception exception)
            {
                // The socket is closed before rethrowing so a failed bind, lookup or connect does
                // not leave it open.
                this.CloseSocket(socket);
                throw exception;
            }
        }

        private string CreatePortParameter(Socket socket)
        {
            string hostName = System.Net.Dns.GetHostName();
            IPHostEntry hostByName = System.Net.Dns.GetHostByName(hostName);
            // The PORT address is the first address DNS returns for this host name; the server
            // will connect there.
            hostName = hostByName.AddressList[0].ToString();
            hostName.GetEnumerator();
            string address = hostName.Replace('.', ',');
            int port = ((IPEndPoint)socket.LocalEndPoint).Port;
            int highByte = port / 0x100;
            int lowByte = port - (highByte * 0x100);
            return (address + "," + highByte + "," + lowByte);
        }

        /// <summary>
        /// Each step swallows its own exception, so this can run in catch and finally blocks on
        /// sockets that are closed, unconnected or null without replacing the original error.
        /// </summary>
        protected void CloseSocket(Socket socket)
        {
            try
            {
                socket.Shutdown(SocketShutdown.Both);
            }
            catch
            {
            }
            try
            {
                socket.Close();
            }
            catch
            {
            }
        }

        protected System.Net.Sockets.Socket CreateActiveDataConnection()
        {
            System.Net.Sockets.Socket server = null;
            try
            {
                // The listener must exist before PORT is sent, because its port is part of the
                // command. The method returns that listener, not a connected socket, and the
                // caller must pass it to OpenDataConnection after the transfer command. On any
                // failure, including a rejected reply, the listener is closed and the exception
                // rethrown.
                string portParameter = this.CreatePortParameter(out server);
                Utils.LogDebugDetails("DataTransfer.CreateActiveDataConnection.SendCommand:" + FtpCommand.Port + "," + portParameter);
                this.Connection.SendCommand(FtpCommand.Port, portParameter);
                FtpPacket packet = this.Connection.ReceiveReply();
                Utils.LogDebugDetails(packet.ToString());
                if (!this.Connection.IsSuccess(FtpCommand.Port, packet))
                {
                    throw new ApplicationException(packet.ToString());
                }
                return server;
            }
            catch (Exception exception)
            {
                this.CloseSocket(server);
                throw exception;
            }
        }

        private System.Net.Sockets.Socket SpawnDataConnection()
        {
            IPHostEntry entry = System.Net.Dns.Resolve(System.Net.Dns.GetHostName());
            // Port 0 lets the operating system pick a free port, which CreatePortParameter reads
            // back from LocalEndPoint.
            IPEndPoint localEP = new IPEndPoint(entry.AddressList[0], 0);
            System.Net.Sockets.Socket socket = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.Bind(localEP);
            socket.Listen(10);
            return socket;
        }

        protected System.Net.Sockets.Socket OpenActiveDataConnection(System.Net.Sockets.Socket listener)
        {
            try
            {

                // Poll with SelectRead on a listening socket reports a pending connection; if none
                // arrives within the poll timeout, ApplicationException is thrown.
                if (listener.Poll(ProxyResources.FTP_ACTIVE_CONN_LISTNER_POLL, SelectMode.SelectRead))
                {
                    Utils.LogDebugDetails("DataTransfer.OpenActiveDataConnection:listener.Accept()");
                    return listener.Accept();
                }
                else
                {
                    throw new ApplicationException("No incoming connection requests were detected.");
                }
            }
            catch (Exception e)
            {
                Utils.LogDebugDetails("DataTransfer.OpenActiveDataConnection:Exception:" + e.Message);
                throw e;
            }
            finally
            {
                // Runs in every outcome, so a listener serves exactly one accept; the accepted
                // socket is separate and stays open for the caller.
                Utils.LogDebugDetails("DataTransfer.OpenActiveDataConnection:Closing the connection");
                this.CloseSocket(listener);
            }
        }

        protected System.Net.Sockets.Socket CreatePassiveDataConnection()
        {
            this.Connection.SendCommand(FtpCommand.Pasv, null);
            FtpPacket packet = this.Connection.ReceiveReply();
            return this.CreatePassiveSocket(packet.ReplyMessage);
        }

        protected abstract System.Net.Sockets.Socket CreateDataConnection();
        protected abstract System.Net.Sockets.Socket OpenDataConnection(System.Net.Sockets.Socket socket);

        protected internal FtpConnection Connection
        {
            get
            {
                return this.ftpConn;
            }
        }

        public virtual TransferType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        public enum TransferType
        {
            Binary,
            Ascii
        }
    }
}
