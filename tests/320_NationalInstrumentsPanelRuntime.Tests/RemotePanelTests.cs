/*
 * Checks how the remote panel matches browser responses to requests and how the manager fans a
 * message out to connections. A single connection sends binary data to its socket at once and
 * returns a task, which completes only when a client message carries the matching response id. The
 * manager sends only to connections of the given executable and leaves out connections whose task
 * was cancelled. Client messages are built with FlatBuffers, as the browser would send them. The
 * fakes throw on any call these tests don't expect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Google.FlatBuffers;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.Web;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Web.RemotePanel;
using Xunit;

namespace NationalInstruments.PanelRuntime.Tests
{
    /// <summary>
    /// The remote panel's exchange with a browser client: requests sent over the web socket wait for the client's
    /// response with the same id, and the manager gathers the responses of an executable's connections.
    /// </summary>
    public class RemotePanelTests
    {
        [Fact]
        public async Task ClientResponse_CompletesTheRequestWithItsId_AndOtherIdsAreIgnored()
        {
            // RecordingSocket keeps each binary message sent, so the bytes that reached the client
            // can be checked.
            var socket = new RecordingSocket();
            var connection = new TestConnection(socket);
            var requestId = Guid.NewGuid();

            // The request bytes go out at once, and the returned task stays pending until a
            // matching response arrives.
            var pending = connection.SendRemoteMessageAsync(requestId, new Memory<byte>(new byte[] { 7, 8, 9 }));
            Assert.Equal(new byte[] { 7, 8, 9 }, socket.Sent.Single());

            // A response with a new random id matches no pending request, so the task stays
            // incomplete.
            connection.OnBinaryMessage(ClientResponse(Guid.NewGuid().ToString(), "\"other\""));
            Assert.False(pending.IsCompleted);

            // The matching id completes the task with the response's id and JSON.
            connection.OnBinaryMessage(ClientResponse(requestId.ToString(), "42"));
            var response = await pending;
            Assert.Equal(requestId.ToString(), response.ResponseId);
            Assert.Equal("42", response.ResponseJson);

            // The answered request is gone: the same response again finds nothing to complete.
            connection.OnBinaryMessage(ClientResponse(requestId.ToString(), "43"));
        }

        [Fact]
        public async Task Manager_SendsToTheExecutablesConnectionsOnly_AndDropsCancelledOnes()
        {
            var manager = new RemotePanelManager();
            var executable = new TestExecutable();
            // Two connections share one executable, and the third belongs to a different
            // executable instance.
            var answering = new FakeConnection(executable, respond: true);
            var cancelled = new FakeConnection(executable, respond: false);
            var elsewhere = new FakeConnection(new TestExecutable(), respond: true);
            manager.AddConnection(answering);
            manager.AddConnection(cancelled);
            manager.AddConnection(elsewhere);

            Assert.True(manager.HasConnections(executable));
            // Both connections of the executable are sent to, yet only the answered one appears
            // among the results. The cancelled task is left out instead of failing the whole call.
            var responses = (await manager.SendRemoteMessageAsync(executable, Guid.NewGuid(), new Memory<byte>(new byte[1]))).ToList();

            Assert.Single(responses);
            Assert.Equal("answer", responses[0].ResponseJson);
            // Each connection of the executable got exactly one send, and the connection of the
            // other executable got none.
            Assert.Equal(1, answering.Sent);
            Assert.Equal(1, cancelled.Sent);
            Assert.Equal(0, elsewhere.Sent);

            // With both connections of this executable removed, none remain for it, even though
            // the other executable's connection stays registered.
            manager.RemoveConnection(answering);
            manager.RemoveConnection(cancelled);
            Assert.False(manager.HasConnections(executable));
        }

        // A client's message: a RemotePanelRequest holding a RemotePanelUpdateResponse.
        private static byte[] ClientResponse(string responseId, string json)
        {
            // FlatBuffers needs the strings built before the table that refers to them, so both
            // strings are created inside the create call's arguments. The builder grows beyond 256
            // bytes if needed.
            var builder = new FlatBufferBuilder(256);
            var response = RemotePanelUpdateResponse.CreateRemotePanelUpdateResponse(builder, builder.CreateString(responseId), builder.CreateString(json));
            // The request is a union: the type tag says the payload is an update response, and the
            // offset points at that response.
            var request = RemotePanelRequest.CreateRemotePanelRequest(builder, RemotePanelRequestType.RemotePanelUpdateResponse, response.Value);
            builder.Finish(request.Value);
            // SizedByteArray returns only the finished bytes, not the builder's whole backing
            // buffer.
            return builder.SizedByteArray();
        }

        /// <summary>
        /// Builds a bare response as its own root and reads it back. FakeConnection returns this
        /// object directly, so no request wrapper is needed.
        /// </summary>
        private static RemotePanelUpdateResponse Response(string json)
        {
            var builder = new FlatBufferBuilder(128);
            var response = RemotePanelUpdateResponse.CreateRemotePanelUpdateResponse(builder, builder.CreateString("id"), builder.CreateString(json));
            builder.Finish(response.Value);
            return RemotePanelUpdateResponse.GetRootAsRemotePanelUpdateResponse(new ByteBuffer(builder.SizedByteArray()));
        }

        private sealed class TestConnection : RemotePanelWebSocketService
        {
            public TestConnection(IWebSocketService service)
                : base(null, service)
            {
            }

            /// <summary>
            /// Creating an executable throws, so any message that would need one fails the test
            /// instead of passing unnoticed.
            /// </summary>
            protected override RemotePanelInstance CreateExecutable(QualifiedName name) => throw new NotSupportedException();
        }

        private sealed class RecordingSocket : IWebSocketService
        {
            public List<byte[]> Sent { get; } = new List<byte[]>();

            public IPEndPoint EndPoint => null;

            public void SendMessage(string message) => throw new NotSupportedException();

            /// <summary>
            /// Only binary sends are recorded. A string send throws, since these tests expect
            /// binary data only.
            /// </summary>
            public void SendMessage(byte[] message) => Sent.Add(message);
        }

        /// <summary>
        /// Counts its sends and completes at once, either with the response "answer" or as
        /// cancelled, depending on the respond flag.
        /// </summary>
        private sealed class FakeConnection : IRemotePanelConnection
        {
            private readonly bool _respond;

            public FakeConnection(IExecutable executable, bool respond)
            {
                Executable = executable;
                _respond = respond;
            }

            public IExecutable Executable { get; }

            public int Sent { get; private set; }

            /// <summary>
            /// The synchronous sends throw, so the test fails if the manager uses them instead of
            /// the async send.
            /// </summary>
            public void SendRemoteMessage(Span<byte> data) => throw new NotSupportedException();

            public void SendRemoteMessage(string data) => throw new NotSupportedException();

            public Task<RemotePanelUpdateResponse> SendRemoteMessageAsync(Guid responseId, Memory<byte> data)
            {
                Sent++;
                var source = new TaskCompletionSource<RemotePanelUpdateResponse>();
                if (_respond)
                {
                    source.SetResult(Response("answer"));
                }
                else
                {
                    source.SetCanceled();
                }
                return source.Task;
            }
        }

        /// <summary>
        /// Equals isn't overridden, so two instances count as different executables by reference.
        /// That is how the third connection is kept apart.
        /// </summary>
        private sealed class TestExecutable : IExecutable
        {
            public CompilableDefinitionName CompiledName => default(CompilableDefinitionName);
            public string RuntimeName => null;
            public IExecutionTarget ExecutionTarget => null;
            public IRuntimeExecutionTarget RuntimeExecutionTarget => null;
            public DateTime CreatedDate => default(DateTime);
            public bool MatchesUnmodifiedSource => true;
            public bool IsInitialized => true;
            public ISimpleExecutionState CurrentSimpleExecutionState => null;
#pragma warning disable 67
            public event EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> CurrentSimpleExecutionStateChanged;
            public event EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> CurrentSimpleExecutionStateChanging;
            public event EventHandler<NationalInstruments.ExecutionFramework.ErrorReportedEventArgs> ErrorReported;
            public event PropertyChangedEventHandler PropertyChanged;
#pragma warning restore 67
        }
    }
}
