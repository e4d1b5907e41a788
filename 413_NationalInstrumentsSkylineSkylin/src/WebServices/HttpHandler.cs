/*
 * Serves HTTP requests that arrive as message-bus messages by calling methods on implementations
 * of the target interfaces. A request is matched to a handler, which is built once and then
 * cached, and gets an "ongoing" reply. Its work then runs on a thread-pool thread, which checks
 * auth, builds the arguments, invokes the method and sends the response. Request bodies arrive as
 * packets into streams keyed by data ID, and responses leave as packets from streams keyed by
 * stream ID. Both concurrent maps are shared between the message callbacks and the worker threads.
 * Shutdown stops the thread tracker, so requests that start afterwards are aborted.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;

using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Auth;
using NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
    public class HttpHandler : IDisposable
    {
        // Constants
        private const int PacketTimeout = 10000; // ms
        /// <summary>
        /// Passed to every RequestDataStream together with PacketTimeout; the stream's
        /// DeliverPacket result decides when an ack is sent.
        /// </summary>
        private const int RequestPacketsBeforeAck = 10; // packets
        /// <summary>
        /// These two values are handed to every ResponseDataStream created in SendResponse,
        /// together with PacketTimeout.
        /// </summary>
        private const int ResponsePacketSize = 32768; // bytes
        private const int MaxOutstandingResponsePackets = 15; // packets

        /// <summary>
        /// Set only by Dispose(bool); after that, Shutdown throws ObjectDisposedException.
        /// </summary>
        private bool _disposed;

        // Implementation fields
        private readonly List<ReflectionHandlerBuilder> _builders;
        private readonly IHttpLogger _logger;
        private readonly MessageService _messageService;
        /// <summary>
        /// Maps each interface type to its implementation; RunRequest finds the instance through
        /// the declaring type of the handler method.
        /// </summary>
        private readonly Dictionary<Type, object> _targets;
        /// <summary>
        /// RunRequest treats a null token from ThreadStarted as "shutting down" and aborts the
        /// request instead of running it.
        /// </summary>
        private readonly ThreadTracker _threadTracker;

        // Instance fields
        private readonly Dictionary<string, HandlerInfo> _handlers;
        /// <summary>
        /// Request body and part streams, keyed by data ID. They are added when a body or part is
        /// requested and removed on the last packet, on an early close or on a timeout.
        /// </summary>
        private readonly ConcurrentDictionary<string, RequestDataStream> _requestStreams; // key is data ID
        /// <summary>
        /// Response streams, keyed by stream ID. They are removed when the last packet is sent,
        /// when an abort ack arrives or when an ack times out.
        /// </summary>
        private readonly ConcurrentDictionary<string, ResponseDataStream> _responseStreams; // key is data ID
        
        /// <summary>
        /// Targets are checked before the message service and the subscribers. Every field is set
        /// before any callback is registered, because a registered callback could run this
        /// instance's handlers as soon as a message arrives.
        /// </summary>
        public HttpHandler(MessageService messageService, MessageSubscriber workSubscriber,
            MessageSubscriber instanceSubscriber, Dictionary<Type, object> targets)
        {
            if (targets == null)
                throw new ArgumentNullException(nameof(targets));
            if (targets.Count == 0)
                throw new ArgumentException("targets cannot be empty", nameof(targets));
            foreach (var pair in targets)
            {
                // Each key must be an interface and each value must implement it; RunRequest
                // relies on this when it maps a method's declaring type back to an instance.
                if (!pair.Key.IsInterface)
                    throw new InvalidOperationException("target types must be interfaces");
                if (!pair.Key.IsInstanceOfType(pair.Value))
                    throw new ArgumentException("the target instance must implement the given interface",
                        nameof(targets));
            }
            if (messageService == null)
                throw new ArgumentNullException(nameof(messageService));
            if (workSubscriber == null)
                throw new ArgumentNullException(nameof(workSubscriber));
            if (instanceSubscriber == null)
                throw new ArgumentNullException(nameof(instanceSubscriber));

            _logger = HttpLogger.Create(messageService);
            // One builder per interface. GetOrBuildHandler tries them in this list's order until
            // one produces the handler.
            _builders = targets.Keys.Select(key => new ReflectionHandlerBuilder(key, _logger)).ToList();
            _messageService = messageService;
            _targets = targets;
            _threadTracker = new ThreadTracker();

            _handlers = new Dictionary<string, HandlerInfo>();
            _requestStreams = new ConcurrentDictionary<string, RequestDataStream>();
            _responseStreams = new ConcurrentDictionary<string, ResponseDataStream>();

            // Whole requests arrive through the work subscriber. Packets and acks refer to streams
            // held in this instance's maps, so they arrive through the instance subscriber.
            workSubscriber.RegisterCallback(typeof(HttpRequestRequest), HandleRequest);
            workSubscriber.RegisterCallback(typeof(HttpMultipartRequestRequest), HandleMultipartRequest);
            instanceSubscriber.RegisterCallback(typeof(HttpRequestPacketRoutedMessage), HandleRequestPacket);
            instanceSubscriber.RegisterCallback(typeof(HttpRequestPartPacketRoutedMessage), HandleRequestPartPacket);
            instanceSubscriber.RegisterCallback(typeof(HttpAcknowledgePacketRoutedMessage), HandlePacketAck);

            _logger.LogStatus("HTTP handler listening for requests");
        }

        /// <summary>
        /// Throws once disposed. Otherwise it shuts down the thread tracker, so work that starts in
        /// RunRequest after this gets a null token and is aborted rather than invoking a handler.
        /// </summary>
        public void Shutdown()
        {
            if (_disposed)
                throw new ObjectDisposedException(GetType().FullName);

            _logger.LogStatus("HTTP handler shutting down");

            // stop receiving messages
            _threadTracker.ShutDown();

            _logger.LogStatus("HTTP handler shut down");
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Standard dispose pattern. The finalizer passes false, so the thread tracker is disposed
        /// only by an explicit Dispose, and only once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                    _threadTracker.Dispose();

                _disposed = true;
            }
        }

        ~HttpHandler()
        {
            Dispose(false);
        }

        /// <summary>
        /// Answers the request message exactly once. An unparsable body size or a handler lookup
        /// failure gets an error reply. Otherwise the reply is a null ResponseData that marks the
        /// request as ongoing, and the real response later goes out as routed messages from the
        /// worker. SendResponse is given to the HttpRequest only when the handler has no named
        /// outputs; with outputs, the response is built after the method returns.
        /// </summary>
        private void HandleRequest(GenericMessage message)
        {
            var request = message.ToHttpRequestRequest();
            _logger.LogRequest("Received request {0} for {1}", request.RequestId, request.Request.Handler);

            // validate body size
            ulong? bodySize;
            if (request.BodySize != null)
            {
                ulong size;
                // Only leading and trailing white space is allowed, with the invariant culture. So
                // " 1024 " parses to 1024, while "-1", "+1", "1.5" or a value above ulong.MaxValue
                // fails and is answered with ErrorParsingRequest.
                if (
                    !ulong.TryParse(request.BodySize,
                        NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite,
                        CultureInfo.InvariantCulture, out size))
                {
                    _logger.LogError("Request {0} contained invalid {1} {2}", request.RequestId, "BodySize",
                        request.BodySize);
                    _messageService.PublishResponse(new HttpRequestResponse(message,
                        new Error(WebServicesErrorCodes.ErrorParsingRequest)));
                    return;
                }
                bodySize = size;
            }
            else
            {
                _logger.LogVerbose("Request {0} has unknown body size", request.RequestId);
                // A missing BodySize is passed on as null, not as zero.
                bodySize = null;
            }

            // get request handler
            var handler = GetOrBuildHandler(request.Request);
            // A handler failure is answered with an HttpResponse built from the error, unlike the
            // body-size failure, which replies with a bare Error.
            if (handler.HasError)
            {
                _logger.LogResponse("Request {0}: responding for {1} with unable to get handler error: {2}",
                    request.RequestId, request.Request.Handler, handler.Error);
                _messageService.PublishResponse(new HttpRequestResponse(message,
                    new HttpResponse(handler.Error).ToResponseData()));
                return;
            }

            // publish request
            var httpRequest = new HttpRequest(_messageService, request, request.RequestId, request.Request, bodySize,
                GetRequestDataCallback, handler.Result.Outputs.Length == 0 ? SendResponse : null, message.AuthResult);

            // The ongoing reply is published before the work is queued, so it comes before any
            // message the worker thread publishes.
            _logger.LogVerbose("Request {0}: reporting the request is ongoing", request.RequestId);
            // The cast picks the ResponseData constructor overload; a bare null would be ambiguous
            // with the Error overload.
            _messageService.PublishResponse(new HttpRequestResponse(message, (ResponseData)null));
            StartRequest(handler.Result, httpRequest);
        }

        /// <summary>
        /// Same flow as HandleRequest, but without a body size check. The request carries its parts
        /// and RequestPartDataCallback, which creates a separate stream each time a part is
        /// fetched.
        /// </summary>
        private void HandleMultipartRequest(GenericMessage message)
        {
            var request = message.ToHttpMultipartRequestRequest();
            _logger.LogRequest("Received multipart request {0} for {1}", request.RequestId, request.Request.Handler);

            // get request handler
            var handler = GetOrBuildHandler(request.Request);
            if (handler.HasError)
            {
                _logger.LogResponse("Request {0}: responding for {1} with unable to get handler error: {2}",
                    request.RequestId, request.Request.Handler, handler.Error);
                _messageService.PublishResponse(new HttpMultipartRequestResponse(message,
                    new HttpResponse(handler.Error).ToResponseData()));
                return;
            }

            // publish request
            var httpRequest = new HttpRequest(_messageService, request, request.RequestId, request.Request,
                request.Parts, RequestPartDataCallback, handler.Result.Outputs.Length == 0 ? SendResponse : null,
                message.AuthResult);

            _logger.LogVerbose("Request {0}: reporting the request is ongoing", request.RequestId);
            _messageService.PublishResponse(new HttpMultipartRequestResponse(message, (ResponseData)null));
            StartRequest(handler.Result, httpRequest);
        }

        /// <summary>
        /// Streams are looked up by DataId, but acks carry StreamId. On the last packet the stream
        /// is removed before delivery, so later packets for that ID find nothing and get an abort
        /// ack, as an unknown ID does. A normal ack goes out only when DeliverPacket returns true.
        /// Every packet, known or not, gets a generic response at the end.
        /// </summary>
        private void HandleRequestPacket(GenericMessage message)
        {
            var packet = message.ToHttpRequestPacketRoutedMessage();

            // find stream
            RequestDataStream stream;
            if (packet.IsLastPacket)
            {
                // our stream will no longer be needed
                _requestStreams.TryRemove(packet.DataId, out stream);
                // The null-conditional is needed because the last packet can name a stream that is
                // already gone.
                _logger.LogRequest("Data stream {0}: received last request packet", stream?.DataId);
            }
            else
            {
                _requestStreams.TryGetValue(packet.DataId, out stream);
            }

            // abort if stream unknown
            if (stream == null)
            {
                _logger.LogRequest("Stream {0} unknown, sending abort", packet.StreamId);
                _messageService.PublishRoutedMessage(new HttpAcknowledgePacketRoutedMessage(packet, packet.StreamId,
                    packet.PacketNumber, true), true);
            }
            else
            {
                // write packet data and issue ack
                var ack = stream.DeliverPacket(packet.PacketNumber, packet.AckDue, packet.BodyBytes, packet.IsLastPacket);
                if (ack)
                {
                    _logger.LogVerbose("Data stream {0}: packet {1} ack", stream.DataId, packet.PacketNumber);
                    _messageService.PublishRoutedMessage(new HttpAcknowledgePacketRoutedMessage(packet, packet.StreamId,
                        packet.PacketNumber, false), true);
                }
            }

            _messageService.PublishGenericResponse(packet);
        }

        /// <summary>
        /// Same logic as HandleRequestPacket, for multipart part packets; part streams share
        /// _requestStreams with body streams.
        /// </summary>
        private void HandleRequestPartPacket(GenericMessage message)
        {
            var packet = message.ToHttpRequestPartPacketRoutedMessage();

            // find stream
            RequestDataStream stream;
            if (packet.IsLastPacket)
            {
                // our stream will no longer be needed
                _requestStreams.TryRemove(packet.DataId, out stream);
                _logger.LogRequest("Data stream {0}: received last part request packet", stream?.DataId);
            }
            else
            {
                _requestStreams.TryGetValue(packet.DataId, out stream);
            }

            // abort if stream unknown
            if (stream == null)
            {
                _logger.LogRequest("Stream {0} unknown, sending abort", packet.StreamId);
                _messageService.PublishRoutedMessage(new HttpAcknowledgePacketRoutedMessage(packet, packet.StreamId,
                    packet.PacketNumber, true), true);
            }
            else
            {
                // write packet data and issue ack
                var ack = stream.DeliverPacket(packet.PacketNumber, packet.AckDue, packet.BodyBytes, packet.IsLastPacket);
                if (ack)
                {
                    _logger.LogVerbose("Data stream {0}: packet {1} ack", stream.DataId, packet.PacketNumber);
                    _messageService.PublishRoutedMessage(new HttpAcknowledgePacketRoutedMessage(packet, packet.StreamId,
                        packet.PacketNumber, false), true);
                }
            }

            _messageService.PublishGenericResponse(packet);
        }

        /// <summary>
        /// An abort ack aborts the stream and drops it from the map. Any other ack is passed to the
        /// stream with its packet number. An ack for an unknown stream is only logged. The generic
        /// response is published in every case.
        /// </summary>
        private void HandlePacketAck(GenericMessage message)
        {
            var ack = message.ToHttpAcknowledgePacketRoutedMessage();

            // find stream
            ResponseDataStream stream;
            if (_responseStreams.TryGetValue(ack.StreamId, out stream))
            {
                if (ack.Abort)
                {
                    _logger.LogError("Response stream {0}: aborted by web server", ack.StreamId);
                    stream.Abort();
                    _responseStreams.TryRemove(ack.StreamId, out stream);
                }
                else
                {
                    _logger.LogVerbose("Response stream {0}: packet {1} ack", ack.StreamId, ack.PacketNumber);
                    stream.DeliverAck(ack.PacketNumber);
                }
            }
            else
            {
                _logger.LogResponse("Response stream {0}: received ack for unknown stream", ack.StreamId);
            }
            _messageService.PublishGenericResponse(ack);
        }

        private void StartRequest(HandlerInfo handler, HttpRequest request)
        {
            // QueueUserWorkItem returns at once, so the message callback does not wait for the
            // handler to run.
            ThreadPool.QueueUserWorkItem(RunRequest, new RequestInfo(handler, request));
        }

        /// <summary>
        /// Runs in three stages, each with its own error handling: auth and argument building,
        /// method invocation, then response generation. The using blocks dispose the request and
        /// the tracker token on every exit path; a null token is allowed by using. A failure that
        /// cannot be answered with an error response ends in an abort message to the request
        /// source.
        /// </summary>
        private void RunRequest(object state)
        {
            var info = (RequestInfo) state;

            // track the thread
            using (var trackerToken = _threadTracker.ThreadStarted())
            using (info.Request)
            {
                SkylineException handlerException;

                if (trackerToken == null)
                {
                    // we're shutting down
                    _logger.LogResponse("Request {0}: aborting request because we are shutting down",
                        info.Request.RequestId);
                    PublishRoutedIgnoreExceptions(new HttpAbortRequestRoutedMessage(info.Request.Source,
                        info.Request.RequestId));
                    return;
                }

                _logger.LogVerbose("Request {0}: now running on thread {1}", info.Request.RequestId,
                    Thread.CurrentThread.ManagedThreadId);

                object[] parameters = null;
                object output;
                // A SkylineException without an Error fails the when filter and falls to the
                // general catch, so the request is aborted instead of answered.
                try
                {
                    // check auth
                    if (info.Handler.Auth.Authenticate)
                    {
                        var authResult = info.Request.AuthResult;
                        // Only the UnAuth status is rejected; any other status lets the request
                        // through. Handlers whose Auth.Authenticate is false skip this check.
                        if (authResult.Status == AuthStatus.UnAuth)
                        {
                            _logger.LogStatus("Request " + info.Request.RequestId +
                                              ": unauthenticated, sending auth error response: " +
                                              authResult.FailureReason);
                            SendErrorResponse(info, new Error(WebServicesErrorCodes.Unauthorized));
                            return;
                        }
                    }

                    // Headers are made case-insensitive only after the inputs are generated, so
                    // the input generators still see the original dictionary and its comparer.
                    parameters = FillParametersFromRequest(info.Request, info.Handler);
                    // convert header dictionary to case-insensitive
                    if (info.Request.Data.Headers != null)
                        info.Request.Data.Headers =
                            new Dictionary<string, string>(info.Request.Data.Headers, StringComparer.OrdinalIgnoreCase);
                }
                catch (SkylineException ex) when (ex.Error != null)
                {
                    _logger.LogResponseException("Request " + info.Request.RequestId +
                                                 ": sending response from exception while parsing inputs: ", ex);
                    SendErrorResponse(info, ex.Error);
                    return;
                }
                catch (Exception ex)
                {
                    _logger.LogError("Request {0}: aborting due to unhandled exception {1}",
                        info.Request.RequestId,
                        ex.ToString());
                    PublishRoutedIgnoreExceptions(new HttpAbortRequestRoutedMessage(info.Request.Source,
                        info.Request.RequestId));
                    return;
                }

                try
                {
                    _logger.LogRequest("Request {0}: calling handler {1}", info.Request.RequestId,
                        info.Request.Data.Handler);
                    // Relies on the method being declared on one of the interface keys. Otherwise
                    // the lookup throws, and the general catch below aborts the request.
                    var handlerTarget = _targets[info.Handler.Method.DeclaringType];
                    output = info.Handler.Method.Invoke(handlerTarget, parameters);
                }
                catch (TargetInvocationException e)
                {
                    // Reflection wraps a handler's exception in TargetInvocationException. If the
                    // handler already started a response, no error response can follow, so the
                    // request is aborted. Otherwise a SkylineException with an Error answers with
                    // that error, and anything else answers with ErrorHandlingRequest.
                    if (info.Request.ResponseSent)
                    {
                        _logger.LogError(
                            "Request {0}: aborting request after handler {1} threw exception after starting response: {2}",
                            info.Request.RequestId,
                            info.Request.Data.Handler,
                            e.ToString());
                        PublishRoutedIgnoreExceptions(new HttpAbortRequestRoutedMessage(info.Request.Source,
                            info.Request.RequestId));
                    }
                    else if ((handlerException = e.InnerException as SkylineException)?.Error != null)
                    {
                        _logger.LogResponseException("Request " + info.Request.RequestId + ": handler " +
                                                     info.Request.Data.Handler +
                                                     " threw exception containing error code: ", e);
                        SendErrorResponse(info, handlerException.Error);
                    }
                    else
                    {
                        _logger.LogError("Request " + info.Request.RequestId + ": handler " + info.Request.Data.Handler +
                                         " threw exception: " + e.ToString());
                        SendErrorResponse(info, new Error(WebServicesErrorCodes.ErrorHandlingRequest));
                    }
                    return;
                }
                catch (Exception e)
                {
                    _logger.LogError("Request {0}: unhandled exception calling handler {1}: {2}",
                        info.Request.RequestId,
                        info.Request.Data.Handler,
                        e.ToString());
                    PublishRoutedIgnoreExceptions(new HttpAbortRequestRoutedMessage(info.Request.Source,
                        info.Request.RequestId));
                    return;
                }

                try
                {
                    // When the handler has no named outputs it can send the response itself
                    // through SendResponse during the call; ResponseSent is then true and nothing
                    // more is sent here.
                    if (!info.Request.ResponseSent)
                    {
                        _logger.LogResponse("Request {0}: generating response from handler {1} output",
                            info.Request.RequestId,
                            info.Request.Data.Handler);
                        var result = info.Handler.Response(output);
                        if (info.Handler.Outputs.Length > 0)
                        {
                            // Outputs are read from the method's arguments after the call, by
                            // Index, and a null argument is left out. For example, with outputs at
                            // indexes 1 and 2 where only parameters[2] is set, the dictionary has
                            // one entry.
                            result.Outputs = info.Handler.Outputs
                                .Where(pair => parameters[pair.Index] != null)
                                .ToDictionary(pair => pair.Name, pair => pair.Generator(parameters[pair.Index]));
                        }
                        if (info.Handler.BinaryOutputs.Length > 0)
                        {
                            result.BinaryOutputs = info.Handler.BinaryOutputs
                                .Where(pair => parameters[pair.Index] != null)
                                .ToDictionary(pair => pair.Name, pair => pair.Generator(parameters[pair.Index]));
                        }
                        SendResponse(info.Request, result);
                    }
                    else
                    {
                        _logger.LogVerbose("Request {0}: response already sent during handler execution",
                            info.Request.RequestId);
                    }
                }
                catch (Exception e)
                {
                    _logger.LogError("Request {0}: unhandled exception generating response {1}: {2}",
                        info.Request.RequestId,
                        info.Request.Data.Handler,
                        e.ToString());
                    PublishRoutedIgnoreExceptions(new HttpAbortRequestRoutedMessage(info.Request.Source,
                        info.Request.RequestId));
                }
            }
        }

        /// <summary>
        /// Used on abort paths. A SkylineException from publishing is logged rather than thrown, so
        /// the worker finishes normally; other exceptions still propagate.
        /// </summary>
        private void PublishRoutedIgnoreExceptions(RoutedMessage message)
        {
            try
            {
                _messageService.PublishRoutedMessage(message, true);
            }
            catch (SkylineException e)
            {
                _logger.LogError("Error publishing routed message {0}: {1}", message.MessageName, e);
            }
        }

        #region Handler implementations

        /// <summary>
        /// Calls each input generator in order, so parameters[i] becomes argument i of the method.
        /// An exception from a generator propagates to RunRequest's catch blocks.
        /// </summary>
        private static object[] FillParametersFromRequest(HttpRequest request, HandlerInfo handler)
        {
            var count = handler.Inputs.Length;
            var parameters = new object[count];
            for (var i = 0; i < count; ++i)
                parameters[i] = handler.Inputs[i](request, request.RequestId);
            return parameters;
        }

        /// <summary>
        /// Close callback for request streams. If the stream is still registered, because its last
        /// packet has not arrived, it is removed, so later packets for that ID get an abort ack.
        /// </summary>
        private void RequestDataClosedCallback(string dataId)
        {
            // get rid of the stream
            RequestDataStream stream;
            if (_requestStreams.TryRemove(dataId, out stream))
            {
                _logger.LogRequest("Data stream {0}: closed before receiving last packet", stream.DataId);
            }
        }

        /// <summary>
        /// The stream is removed before throwing, so late packets for it are answered with an
        /// abort. The TimeoutException goes to whatever code called this callback.
        /// </summary>
        private void RequestDataTimedOutCallback(string dataId)
        {
            _logger.LogError("Data stream {0}: timed out waiting for request packets", dataId);
            RequestDataStream _;
            _requestStreams.TryRemove(dataId, out _);
            throw new TimeoutException("Did not receive data packets within the specified interval");
        }

        /// <summary>
        /// The stream is removed before throwing, so a late ack for it is only logged as unknown.
        /// </summary>
        private void ResponseDataTimedOutCallback(string dataId)
        {
            _logger.LogError("Response stream {0}: timed out waiting for packet acknowledgment", dataId);
            ResponseDataStream _;
            _responseStreams.TryRemove(dataId, out _);
            throw new TimeoutException("Did not receive packet acknowledgment within the specified interval");
        }

        #endregion

        #region Response helpers

        /// <summary>
        /// The stream is registered under its data ID before the body request is published. Packets
        /// that arrive right after the publish can then find it in HandleRequestPacket.
        /// </summary>
        private RequestDataStream GetRequestDataCallback(HttpRequest request)
        {
            var stream = new RequestDataStream(RequestPacketsBeforeAck, PacketTimeout,
                RequestDataClosedCallback, RequestDataTimedOutCallback);
            // TryAdd fails only if the ID is already present; that case throws instead of
            // replacing the existing stream.
            if (!_requestStreams.TryAdd(stream.DataId, stream))
            {
                _logger.LogError("Data stream {0}: duplicate ID", stream.DataId);
                throw new InvalidOperationException("Duplicate stream ID");
            }

            // publish stream ready
            _logger.LogRequest("Request {0}: retrieving request body using stream {1}",
                request.RequestId, stream.DataId);
            _messageService.PublishRoutedMessage(new HttpBodyRequestRoutedMessage(request.Source, request.RequestId,
                stream.DataId), true);

            return stream;
        }

        /// <summary>
        /// Same as GetRequestDataCallback, but it asks the source for one numbered part, and each
        /// call registers its own stream.
        /// </summary>
        private RequestDataStream RequestPartDataCallback(HttpRequest request, int partNum)
        {
            var stream = new RequestDataStream(RequestPacketsBeforeAck, PacketTimeout,
                RequestDataClosedCallback, RequestDataTimedOutCallback);
            if (!_requestStreams.TryAdd(stream.DataId, stream))
            {
                _logger.LogError("Data stream {0}: duplicate ID", stream.DataId);
                throw new InvalidOperationException("Duplicate stream ID");
            }

            // publish stream ready
            _logger.LogRequest("Request {0}: retrieving request body part {1} using stream {2}",
                request.RequestId, partNum, stream.DataId);
            _messageService.PublishRoutedMessage(new HttpPartRequestRoutedMessage(request.Source, request.RequestId,
                stream.DataId, partNum), true);

            return stream;
        }

        /// <summary>
        /// With named outputs, the error becomes only a status code: its HttpStatusCode, or 500
        /// when the code has none. Without outputs, the full error goes into the response. A
        /// SkylineException from sending is logged, not thrown.
        /// </summary>
        private void SendErrorResponse(RequestInfo info, Error error)
        {
            try
            {
                if (info.Handler.Outputs.Length > 0)
                    SendResponse(info.Request,
                        new HttpResponse((HttpStatusCode) (error.Code?.HttpStatusCode ?? HttpStatusCode.InternalServerError)));
                else
                    SendResponse(info.Request, new HttpResponse(error));
            }
            catch (SkylineException e)
            {
                _logger.LogError("Error sending error response: " + e);
            }
        }

        /// <summary>
        /// Publishes the response message first, then one message per binary output. If there is a
        /// body, it creates a response stream that publishes packets through SendResponsePacket.
        /// With streamData the stream is returned for the caller to write. Otherwise response.Data
        /// is written at once, the stream is disposed and null is returned, as it also is when
        /// there is no body.
        /// </summary>
        private ResponseDataStream SendResponse(HttpRequest request, HttpResponse response,
            bool streamData = false)
        {
            var responseData = response.ToResponseData(streamData);

            // send response data and any output message
            _logger.LogResponse("Request {0}: sending {1} response (body: {2})", request.RequestId,
                responseData.StatusCode, responseData.HasResponseBody);
            _messageService.PublishRoutedMessage(new HttpResponseRoutedMessage(request.Source, request.RequestId,
                responseData), true);

            if (responseData.HasBinaryOutputs)
            {
                // The countdown marks the final binary output: with three outputs, count goes 2,
                // 1, 0 and only the third message is flagged last.
                var count = response.BinaryOutputs.Count;
                foreach (var output in response.BinaryOutputs)
                {
                    --count;
                    var last = (count <= 0);
                    _messageService.PublishRoutedMessage(new HttpResponseOutputRoutedMessage(request.Source,
                            request.RequestId, output.Key, last, output.Value),
                        true);
                }
            }

            // is there any data to send?
            if (!responseData.HasResponseBody)
                return null;

            // create a response stream - it will call back when it needs to write
            var stream = new ResponseDataStream(ResponsePacketSize, MaxOutstandingResponsePackets, PacketTimeout,
                (id, num, flush, last, ackDue, data) =>
                {
                    SendResponsePacket(request, id, num, flush, last, ackDue, data);
                },
                ResponseDataTimedOutCallback);
            // The stream is registered before any write, so HandlePacketAck can find it when acks
            // for its first packets come back.
            if (!_responseStreams.TryAdd(stream.Id, stream))
            {
                _logger.LogError("Request {0}: duplicate response stream ID {1}", request.RequestId, stream.Id);
                throw new InvalidOperationException("Duplicate stream ID");
            }

            _logger.LogResponse("Request {0}: created response stream {1}", request.RequestId, stream.Id);

            if (streamData)
                return stream;

            // we just have a single buffer of data, so write it then dispose the stream
            using (stream)
            {
                // these won't block - we will not timeout waiting for an ack, as we will flush with the last packet
                stream.Write(response.Data, 0, response.Data.Length);
                return null;
            }
        }

        /// <summary>
        /// The stream calls this for each packet. On the last packet the stream leaves the map
        /// before publishing, so any later ack is logged as unknown. When ackDue equals packetNum,
        /// this is the packet on which the stream waits for an ack.
        /// </summary>
        private void SendResponsePacket(HttpRequest request, string id, int packetNum, bool flush, bool isLastPacket,
            int ackDue, byte[] data)
        {
            // last packet is published directly
            if (isLastPacket)
            {
                // we're done with this stream
                ResponseDataStream _;
                _responseStreams.TryRemove(id, out _);

                _logger.LogResponse("Request {0}: sending last response packet", request.RequestId);
            }

            _messageService.PublishRoutedMessage(new HttpResponsePacketRoutedMessage(request.Source, request.RequestId,
                    id, packetNum, isLastPacket, flush, ackDue, data),
                true);

            if (ackDue == packetNum)
                _logger.LogVerbose("Request {0}: blocked on sending response packets, need ack", request.RequestId);
        }
        #endregion

        #region Handler building
        /// <summary>
        /// The lock makes lookup, build and caching one step, so a handler name is built once even
        /// under concurrent requests. A MissingHandlerForUri error from a builder moves on to the
        /// next builder. Any other error is returned at once and not cached, so the next request
        /// builds again. If no builder produces a handler, a MissingHandlerForUri error is
        /// returned.
        /// </summary>
        private ResultTuple<HandlerInfo> GetOrBuildHandler(RequestData request)
        {
            // only one thread can build at a time
            lock (_handlers)
            {
                // return any that are already built
                HandlerInfo result;
                if (_handlers.TryGetValue(request.Handler, out result))
                    return new ResultTuple<HandlerInfo>(result);

                _logger.LogVerbose("Building handler {0}", request.Handler);

                // try building
                foreach (var builder in _builders)
                {
                    var handler = builder.BuildHandler(request);
                    if (handler.HasError)
                    {
                        if (handler.Error.Code == WebServicesErrorCodes.MissingHandlerForUri)
                        {
                            // try another impl
                            continue;
                        }

                        _logger.LogError("Error building handler {0}: {1}", request.Handler, handler.Error.Info);
                        return new ResultTuple<HandlerInfo>(handler.Error);
                    }

                    // add handler to dictionary so we don't have to build it again
                    result = handler.Result;
                    _handlers.Add(request.Handler, result);

                    return new ResultTuple<HandlerInfo>(result);
                }

                return new ResultTuple<HandlerInfo>(new Error(WebServicesErrorCodes.MissingHandlerForUri,
                    "No handler method found for " + request.Handler, new List<string>()));
            }
        }
        #endregion

        /// <summary>
        /// Pairs the handler and the request as the single state object that QueueUserWorkItem
        /// passes to RunRequest.
        /// </summary>
        private class RequestInfo
        {
            public RequestInfo(HandlerInfo handler, HttpRequest request)
            {
                Handler = handler;
                Request = request;
            }

            public HandlerInfo Handler { get; }
            public HttpRequest Request { get; }
        }
    }
}
