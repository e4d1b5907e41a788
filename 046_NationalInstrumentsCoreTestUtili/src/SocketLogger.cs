using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace NationalInstruments.Core.TestUtilities
{
    /// <summary>
    /// This class is used by Silverlight Out-of-Browser applications to send logs to local TCP listeners
    /// </summary>
    public static class SocketLogger
    {
        /// <summary>
        /// Sends a socket request to the local machine listening to the provided port
        /// It is up to the listener at the other end to break the log string up into discrete messages.
        /// </summary>
        /// <param name="port">Port of the local process that is listening</param>
        /// <param name="log">String that contains the log message</param>
        public static void SendLog(int port, string log)
        {
            // One socket per message, connecting only to the loopback address.
            Socket loggerSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream,
                ProtocolType.Tcp);

            SocketAsyncEventArgs logSocketEventArg = null;
            try
            {
                logSocketEventArg = new SocketAsyncEventArgs();

                logSocketEventArg.RemoteEndPoint = new IPEndPoint(IPAddress.Loopback, port);

                // Carries the message to the connect handler.
                logSocketEventArg.UserToken = log;

                // Attached before ConnectAsync so the completion is not missed.
                EventHandler<SocketAsyncEventArgs> onConnected = (sender, connectionCompletedArgs) =>
                {
                    if (connectionCompletedArgs.SocketError == SocketError.Success)
                    {
                        UTF8Encoding encoding = new UTF8Encoding();
                        // Sent as UTF-8 in a single send of the whole buffer; the listener splits
                        // messages.
                        byte[] loggedBytes = encoding.GetBytes((string)connectionCompletedArgs.UserToken);

                        SocketAsyncEventArgs socketEventArg = new SocketAsyncEventArgs();
                        socketEventArg.SetBuffer(loggedBytes, 0, loggedBytes.Length);
                        
                        socketEventArg.Completed += (newSender, dataSentArgs) =>
                            {
                                // Once the send finishes, the socket is closed and the send
                                // arguments are released.
                                loggerSocket.Close();
                                dataSentArgs.Dispose();
                            };

                        loggerSocket.SendAsync(socketEventArg);
                    }
                    else
                    {
                        // Failed to connect, log socket should close and clean up itself.
                        loggerSocket.Close();
                    }
                };
                logSocketEventArg.Completed += onConnected;

                // Returns before the connection or send finishes; connect failures surface only in
                // the handler.
                if (!loggerSocket.ConnectAsync(logSocketEventArg))
                {
                    onConnected(loggerSocket, logSocketEventArg);
                }
            }
            catch
            {
                // Only failures thrown during setup land here; resources are released and the
                // exception is rethrown.
                if (logSocketEventArg != null)
                {
                    logSocketEventArg.Dispose();
                }
                loggerSocket.Close();
                throw;
            }
        }
    }
}
