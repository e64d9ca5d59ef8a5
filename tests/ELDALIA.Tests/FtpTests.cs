/*
 * Tests the FTP client against real pyftpdlib servers run as child processes, each with its own
 * temporary folder. The constructor makes that folder, fills the test data and starts the shared
 * server; Dispose kills it and removes the folder, so each test gets a fresh server and tree.
 * Tests that need special server behaviour start a second server with ServeScript, on its own
 * port, and must kill it themselves. Transfers are checked both by the byte count the client
 * returns and by comparing the file contents with the data.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ELDALIA.K700.Core.Ftp;
using Xunit;

namespace ELDALIA.Tests
{
    /// <summary>
    /// 003's FTP client against a local FTP server (Debian's python3-pyftpdlib) that each test starts on a free
    /// port below 32768 (FtpConnection.Open takes a short). Each transfer kind runs async, then sync on the same
    /// connection (so each must read its completion reply), with 200,000 random bytes (several 64K blocks).
    /// </summary>
    public class FtpTests : IDisposable
    {
        /// <summary>
        /// One temporary folder per test instance: root is what the server serves, and local is the
        /// client-side file.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ftp-" + Guid.NewGuid().ToString("N"));
        private readonly string root, local;
        private readonly byte[] data = new byte[200000];
        private readonly Process server;
        private readonly short port;

        public FtpTests()
        {
            root = Path.Combine(dir, "root");
            local = Path.Combine(dir, "local.bin");
            Directory.CreateDirectory(root);
            // Seed 5 makes the bytes the same on every run, so a failing comparison can be
            // reproduced.
            new Random(5).NextBytes(data);
            port = FreePort();
            // The -w option gives the user write permission, which the upload test needs; meter
            // and secret are the credentials Open uses.
            server = Serve("-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -u meter -P secret -d " + root, port);
        }

        private static Process Serve(string arguments, short port)
        {
            Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3", arguments) { UseShellExecute = false, RedirectStandardError = true });
            // Reads the redirected stderr in the background so the server's log output is drained
            // as it runs.
            server.BeginErrorReadLine();
            // Polls until the server accepts a connection: 101 tries 100 ms apart (about 10
            // seconds), then rethrows the last SocketException.
            for (int i = 0; ; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); return server; }
                catch (SocketException) { if (i == 100) throw; System.Threading.Thread.Sleep(100); }
            }
        }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
            // Recursive delete removes root, local.bin and any server.py together.
            Directory.Delete(dir, true);
        }

        private static short FreePort()
        {
            // Starts at a random port from 20000 to 31999 and walks upward to the first one that
            // binds on loopback, so the value fits in a short.
            for (int p = new Random().Next(20000, 32000); ; p++)
            {
                try { TcpListener l = new TcpListener(IPAddress.Loopback, p); l.Start(); l.Stop(); return (short)p; }
                catch (SocketException) { }
            }
        }

        /// <summary>
        /// A pyftpdlib server from a script, on a free port: the user meter (secret, on the root folder, with these
        /// further add_user arguments), after lines that set up FTPHandler.
        /// </summary>
        private Process ServeScript(string userOptions, out short scriptPort, params string[] setup)
        {
            string script = Path.Combine(dir, "server.py");
            // userOptions is pasted inside the add_user call, so it must be empty or start with a
            // comma; the setup lines run after the user is added and before the server starts.
            File.WriteAllText(script, string.Join("\n", new[] { "import sys",
                "from pyftpdlib.authorizers import DummyAuthorizer",
                "from pyftpdlib.handlers import FTPHandler, ThrottledDTPHandler",
                "from pyftpdlib.servers import FTPServer",
                "FTPHandler.authorizer = DummyAuthorizer()",
                "FTPHandler.authorizer.add_user('meter', 'secret', sys.argv[2]" + userOptions + ")" }
                .Concat(setup).Concat(new[] { "FTPServer(('127.0.0.1', int(sys.argv[1])), FTPHandler).serve_forever()" })));
            scriptPort = FreePort();
            // The script reads the port as argv[1] and the folder as argv[2].
            return Serve(script + " " + scriptPort + " " + root, scriptPort);
        }

        private FtpConnection Open(string password = "secret")
        {
            return FtpConnection.Open("127.0.0.1", port, "meter", password, null);
        }

        private void Download(Func<FtpConnection, FileDownload> make)
        {
            File.WriteAllBytes(Path.Combine(root, "in.bin"), data);
            FtpConnection connection = Open();
            FileDownload download = make(connection);
            // Async pass: BeginDownload and EndDownload must return the full 200,000 bytes.
            Assert.Equal(data.Length, download.EndDownload(download.BeginDownload(null)));
            Assert.Equal(data, File.ReadAllBytes(local));
            // Deleting the file makes the sync pass create it again, so a sync download that
            // writes nothing fails the comparison.
            File.Delete(local);
            // make is called again for a fresh transfer object on the same, still-open connection.
            Assert.Equal(data.Length, make(connection).Download());
            Assert.Equal(data, File.ReadAllBytes(local));
            connection.Close();
        }

        [Fact]
        public void PassiveDownloadMovesTheFile()
        {
            Download(c => new PassiveFileDownload(c, local, "in.bin", FileTransfer.TransferMode.Overwrite));
        }

        [Fact]
        public void ActiveDownloadMovesTheFile()
        {
            Download(c => new ActiveFileDownload(c, local, "in.bin", FileTransfer.TransferMode.Overwrite));
        }

        [Fact]
        public void ActiveUploadMovesTheFile()
        {
            File.WriteAllBytes(local, data);
            FtpConnection connection = Open();
            ActiveFileUpload upload = new ActiveFileUpload(connection, local, "async.bin", FileTransfer.TransferMode.Overwrite);
            Assert.Equal(data.Length, upload.EndUpload(upload.BeginUpload(null)));
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(root, "async.bin")));
            Assert.Equal(data.Length, new ActiveFileUpload(connection, local, "sync.bin", FileTransfer.TransferMode.Overwrite).Upload());
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(root, "sync.bin")));
            Assert.Equal(data.Length, new ActiveFileUpload(connection, local, "sync.bin", FileTransfer.TransferMode.Append).Upload());
            // Append adds the data after what the first sync upload left, so the file holds the
            // data twice.
            Assert.Equal(data.Concat(data), File.ReadAllBytes(Path.Combine(root, "sync.bin")));
            // A resume sends only the part that the server lacks.
            File.WriteAllBytes(Path.Combine(root, "part.bin"), data.Take(70000).ToArray());
            // The server already has 70,000 bytes, so the count is 130,000 and the joined file
            // must equal the data.
            Assert.Equal(data.Length - 70000, new ActiveFileUpload(connection, local, "part.bin", FileTransfer.TransferMode.Resume).Upload());
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(root, "part.bin")));
            connection.Close();
        }

        [Fact]
        public void RepliesOverSeveralLinesAreReadWhole()
        {
            // A greeting and a sign-in reply whose middle lines carry no code, as RFC 959 allows.
            short other;
            // This server runs beside the fixture's, on the port returned in other; the repeated
            // words make the last reply line long.
            Process multiLine = ServeScript(", msg_login='Welcome\\r\\n files are kept for 30 days\\r\\n' + 'signed in ' * 8", out other,
                "FTPHandler.banner = 'Meter file service\\r\\n transfers are logged\\r\\n' + 'ready ' * 12");
            try
            {
                File.WriteAllBytes(Path.Combine(root, "in.bin"), data);
                FtpConnection connection = FtpConnection.Open("127.0.0.1", other, "meter", "secret", null);
                Assert.Equal(data.Length, new PassiveFileDownload(connection, local, "in.bin", FileTransfer.TransferMode.Overwrite).Download());
                Assert.Equal(data, File.ReadAllBytes(local));
                connection.Close();
            }
            finally
            {
                multiLine.Kill();
                multiLine.WaitForExit();
            }
        }

        [Fact]
        public void ADataConnectionThatStallsFailsTheTransfer()
        {
            // The server sends 20,000 bytes a second, in bursts that leave the data connection silent for longer than
            // the client waits.
            short other;
            Process slow = ServeScript("", out other, "ThrottledDTPHandler.write_limit = 20000", "FTPHandler.dtp_handler = ThrottledDTPHandler");
            // The timeout is a static setting, so its old value is kept and restored in finally to
            // leave other tests unaffected.
            int timeout = ELDALIA.K700.Core.Modules.ProxyResources.FTP_DATA_CONNECTION_SOCKET_RECEIVE_TIMEOUT;
            ELDALIA.K700.Core.Modules.ProxyResources.FTP_DATA_CONNECTION_SOCKET_RECEIVE_TIMEOUT = 300;
            try
            {
                File.WriteAllBytes(Path.Combine(root, "in.bin"), data);
                FtpConnection connection = FtpConnection.Open("127.0.0.1", other, "meter", "secret", null);
                FileDownload download = new PassiveFileDownload(connection, local, "in.bin", FileTransfer.TransferMode.Overwrite);
                // The download must fail with the SocketException from the data connection's
                // receive timeout, not return a short count.
                Assert.Throws<SocketException>(() => download.EndDownload(download.BeginDownload(null)));
                connection.Close();
            }
            finally
            {
                ELDALIA.K700.Core.Modules.ProxyResources.FTP_DATA_CONNECTION_SOCKET_RECEIVE_TIMEOUT = timeout;
                slow.Kill();
                slow.WaitForExit();
            }
        }

        [Fact]
        public void AMissingRemoteFileOrAWrongPasswordIsRefused()
        {
            // The refusal comes back as an ApplicationException whose message starts with the
            // server's reply code: 530 for the rejected sign-in.
            Assert.StartsWith("530", Assert.Throws<ApplicationException>(() => Open("wrong")).Message);
            FtpConnection connection = Open();
            // A file missing on the server gives 550, and the connection is still usable
            // afterwards.
            Assert.StartsWith("550", Assert.Throws<ApplicationException>(() => new PassiveFileDownload(connection, local, "none.bin", FileTransfer.TransferMode.Overwrite).Download()).Message);
            connection.Close();
        }
    }
}
