// Written for this tree: no part held this class. Its members are the ones the launcher (272) calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.ServerInterfaces;

namespace NationalInstruments.X3.Communication.SocketServer
{
    /// <summary>
    /// Joins the registered servers to the app: each request list that the SimpleSocketServer hands
    /// on is read as XML, every request runs on the server that handles its type, and the responses
    /// go back as a ClientResponseList. Server messages go out as a ServerMessageList.
    /// </summary>
    public class SocketServer
    {
        private readonly SimpleSocketServer _simpleSocketServer;
        private readonly List<IServer> _servers = new List<IServer>();
        private XmlSerializer _requestSerializer;
        private XmlSerializer _responseSerializer;
        private XmlSerializer _serverMessageSerializer;

        public event EventHandler<ShutdownEventArgs> OnShutdown;

        public SocketServer(string port, Guid sharedSecret)
        {
            _simpleSocketServer = new SimpleSocketServer(int.Parse(port, CultureInfo.InvariantCulture), sharedSecret, ProcessMessage);
        }

        public void RegisterServer(IServer server)
        {
            _servers.Add(server);
        }

        /// <summary>
        /// Must run after the last RegisterServer: the serializers know only the types of the servers
        /// registered by then. ExceptionResponse is always a known response type, as on the client.
        /// </summary>
        public void CreateSerializers()
        {
            var requestTypes = _servers.SelectMany(s => s.HandledRequestTypes).Distinct().ToArray();
            var responseTypes = _servers.SelectMany(s => s.ReturnedResponseTypes).Concat(new[] { typeof(ExceptionResponse) }).Distinct().ToArray();
            _requestSerializer = new XmlSerializer(typeof(ClientRequestList), requestTypes);
            _responseSerializer = new XmlSerializer(typeof(ClientResponseList), responseTypes);
            _serverMessageSerializer = new XmlSerializer(typeof(ServerMessageList), ServerMessage.AllClasses);
        }

        public void Start()
        {
            _simpleSocketServer.Start();
        }

        public void SendMessageToClients(ServerMessage message)
        {
            using (var byteStream = new MemoryStream())
            {
                _serverMessageSerializer.Serialize(byteStream, new ServerMessageList(message));
                _simpleSocketServer.SendServerMessage(byteStream.ToArray());
            }
        }

        private byte[] ProcessMessage(byte[] data)
        {
            ClientRequestList requestList;
            using (var byteStream = new MemoryStream(data))
            {
                requestList = (ClientRequestList)_requestSerializer.Deserialize(byteStream);
            }

            var responseList = new ClientResponseList { List = requestList.List.Select(ProcessRequest).ToArray() };
            using (var byteStream = new MemoryStream())
            {
                _responseSerializer.Serialize(byteStream, responseList);
                return byteStream.ToArray();
            }
        }

        private ClientResponse ProcessRequest(ClientRequest request)
        {
            ClientResponse response;
            try
            {
                var server = _servers.First(s => s.HandledRequestTypes.Contains(request.GetType()));
                response = server.ProcessRequest(request);
            }
            catch (Exception e) when (request.CatchExceptionAndSendBackAsExceptionResponse)
            {
                return new ExceptionResponse { ExceptionString = e.ToString() };
            }

            // The app asks the launcher to end once its service has answered the request.
            var shutdownRequest = request as AppShutdownRequest;
            var handler = OnShutdown;
            if (shutdownRequest != null && handler != null)
            {
                handler(this, new ShutdownEventArgs(shutdownRequest));
            }

            return response;
        }
    }
}
