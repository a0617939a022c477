// Stand-in for the toolkit's notification-service client.
using System.Net;
using System.Net.Sockets;
using CytaVik.Pcdmis.Notification.Type;

namespace CytaVik.Pcdmis.Notification
{
    public static class NotificationEventManager
    {
        /// <summary>
        /// Where the metrology notification service listens; on this machine, loopback.
        /// </summary>
        public static IPEndPoint ServiceEndpoint { get; set; } = new IPEndPoint(IPAddress.Loopback, 8743);

        private const int ConnectTimeoutMicroseconds = 2000000;

        /// <summary>
        /// Tries a TCP connection to the service: established when it is accepted within the
        /// timeout, failed otherwise.
        /// </summary>
        public static ConnectionStatusEnum testConnectionToMetrologyService()
        {
            IPEndPoint endpoint = ServiceEndpoint;
            using (Socket socket = new Socket(endpoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp))
            {
                socket.Blocking = false;
                try
                {
                    socket.Connect(endpoint);
                }
                catch (SocketException)
                {
                    // Still in progress, or refused: the poll below tells which.
                }
                if (socket.Poll(ConnectTimeoutMicroseconds, SelectMode.SelectWrite) && socket.Connected)
                {
                    return ConnectionStatusEnum.CONNECTION_ESTABLISHED;
                }
            }
            return ConnectionStatusEnum.CONNECTION_FAILED;
        }
    }
}
