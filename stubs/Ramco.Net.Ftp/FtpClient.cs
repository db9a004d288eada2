// Stand-in for the Ramco.Net.Ftp FTP client library, which no package registry serves: the
// members that the program calls, each handed on to FluentFTP's FtpClient.
using System.IO;
using System.Net;

namespace Ramco.Net.Ftp
{
    public enum FtpEncryptionMode
    {
        None = FluentFTP.FtpEncryptionMode.None
    }

    public class FtpClient
    {
        private readonly FluentFTP.FtpClient client = new FluentFTP.FtpClient();

        public string Host
        {
            get { return client.Host; }
            set { client.Host = value; }
        }

        public NetworkCredential Credentials
        {
            get { return client.Credentials; }
            set { client.Credentials = value; }
        }

        public FtpEncryptionMode EncryptionMode
        {
            get { return (FtpEncryptionMode)client.EncryptionMode; }
            set { client.EncryptionMode = (FluentFTP.FtpEncryptionMode)value; }
        }

        public bool IsConnected
        {
            get { return client.IsConnected; }
        }

        /// <summary>
        /// Connects first when not connected yet.
        /// </summary>
        public void SetWorkingDirectory(string path)
        {
            client.SetWorkingDirectory(path);
        }

        public bool DirectoryExists(string path)
        {
            return client.DirectoryExists(path);
        }

        /// <summary>
        /// Creates the missing parent folders too.
        /// </summary>
        public bool CreateDirectory(string path)
        {
            return client.CreateDirectory(path);
        }

        public bool FileExists(string path)
        {
            return client.FileExists(path);
        }

        public void DeleteFile(string path)
        {
            client.DeleteFile(path);
        }

        /// <summary>
        /// A stream that stores the file on the server; closing it ends the transfer.
        /// </summary>
        public Stream OpenWrite(string path)
        {
            return client.OpenWrite(path);
        }

        public void Disconnect()
        {
            client.Disconnect();
        }
    }
}
