// Stand-in for the Mongo database server: listens on a loopback port and speaks the driver's wire
// protocol (OP_MSG, and OP_QUERY/OP_REPLY for the legacy isMaster handshake); each command runs against
// one in-memory store.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;

namespace MongoStandIn
{
    /// <summary>
    /// Accepts loopback TCP connections and serves each one on its own task. It reads 16-byte
    /// message headers and runs OP_MSG or legacy OP_QUERY commands through one shared Commands
    /// instance, replying with responseTo set to the request's id. Any other opcode closes the
    /// connection. An OP_MSG flagged more-to-come runs without a reply. Start must come before
    /// clients connect, and Dispose stops the listener and closes every tracked client.
    /// </summary>
    public sealed class MongoServer : IDisposable
    {
        private const int OpReply = 1;
        private const int OpQuery = 2004;
        private const int OpMsg = 2013;
        private const int MoreToCome = 2;

        private readonly TcpListener _listener;
        private readonly Commands _commands = new Commands();
        private readonly List<TcpClient> _clients = new List<TcpClient>();
        private int _lastConnectionId;
        private int _lastRequestId;

        /// <summary>
        /// A server on 127.0.0.1 at the port; 0 takes a free one (see <see cref="Port"/>).
        /// </summary>
        public MongoServer(int port = 0)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        /// <summary>
        /// The connection string of a database on this server.
        /// </summary>
        public string ConnectionString(string database = null) => $"mongodb://127.0.0.1:{Port}/{database}";

        public MongoServer Start()
        {
            _listener.Start();
            _ = AcceptAsync();
            return this;
        }

        public void Dispose()
        {
            _listener.Stop();
            lock (_clients)
            {
                foreach (var client in _clients) client.Dispose();
                _clients.Clear();
            }
        }

        private async Task AcceptAsync()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync().ConfigureAwait(false);
                }
                catch (Exception e) when (e is ObjectDisposedException || e is SocketException || e is InvalidOperationException)
                {
                    return;
                }

                client.NoDelay = true;
                lock (_clients) _clients.Add(client);
                _ = Task.Run(() => ServeAsync(client, Interlocked.Increment(ref _lastConnectionId)));
            }
        }

        private async Task ServeAsync(TcpClient client, int connectionId)
        {
            try
            {
                var stream = client.GetStream();
                var header = new byte[16];
                while (true)
                {
                    await stream.ReadExactlyAsync(header).ConfigureAwait(false);
                    var length = BinaryPrimitives.ReadInt32LittleEndian(header);
                    var requestId = BinaryPrimitives.ReadInt32LittleEndian(header.AsSpan(4));
                    var opCode = BinaryPrimitives.ReadInt32LittleEndian(header.AsSpan(12));
                    var body = new byte[length - 16];
                    await stream.ReadExactlyAsync(body).ConfigureAwait(false);

                    byte[] reply;
                    if (opCode == OpMsg)
                    {
                        var flags = BinaryPrimitives.ReadInt32LittleEndian(body);
                        var command = ReadMessage(body, (flags & 1) != 0);
                        var result = _commands.Run(command, command.GetValue("$db", "admin").AsString, connectionId);
                        if ((flags & MoreToCome) != 0) continue;
                        reply = Message(requestId, OpMsg, w =>
                        {
                            w.Write(0);
                            w.Write((byte)0);
                            w.Write(result.ToBson());
                        });
                    }
                    else if (opCode == OpQuery)
                    {
                        var (collection, query) = ReadQuery(body);
                        if (query.TryGetValue("$query", out var inner)) query = inner.AsBsonDocument;
                        var database = collection.Substring(0, collection.IndexOf('.'));
                        var result = _commands.Run(query, database, connectionId);
                        reply = Message(requestId, OpReply, w =>
                        {
                            w.Write(0);
                            w.Write(0L);
                            w.Write(0);
                            w.Write(1);
                            w.Write(result.ToBson());
                        });
                    }
                    else
                    {
                        return;
                    }

                    await stream.WriteAsync(reply).ConfigureAwait(false);
                }
            }
            catch (Exception e) when (e is IOException || e is EndOfStreamException || e is ObjectDisposedException || e is SocketException)
            {
            }
            finally
            {
                lock (_clients) _clients.Remove(client);
                client.Dispose();
            }
        }

        /// <summary>
        /// The command of an OP_MSG: its body section, with each document sequence (kind 1, such as the
        /// documents of an insert) added to it as an array under the sequence's name.
        /// </summary>
        private static BsonDocument ReadMessage(byte[] body, bool checksum)
        {
            // When the checksum flag is set, its four trailing bytes are only cut off here and
            // never verified, whereas the server checks the CRC-32C and fails on a mismatch.
            var end = body.Length - (checksum ? 4 : 0);
            var position = 4;
            BsonDocument command = null;
            var sequences = new List<BsonElement>();
            while (position < end)
            {
                var kind = body[position++];
                if (kind == 0)
                {
                    command = ReadDocument(body, ref position);
                }
                else
                {
                    var sectionEnd = position + BinaryPrimitives.ReadInt32LittleEndian(body.AsSpan(position));
                    position += 4;
                    var nameEnd = Array.IndexOf(body, (byte)0, position);
                    var name = Encoding.UTF8.GetString(body, position, nameEnd - position);
                    position = nameEnd + 1;
                    var docs = new BsonArray();
                    while (position < sectionEnd) docs.Add(ReadDocument(body, ref position));
                    sequences.Add(new BsonElement(name, docs));
                }
            }

            foreach (var sequence in sequences) command[sequence.Name] = sequence.Value;
            return command;
        }

        private static (string Collection, BsonDocument Query) ReadQuery(byte[] body)
        {
            var nameEnd = Array.IndexOf(body, (byte)0, 4);
            var collection = Encoding.UTF8.GetString(body, 4, nameEnd - 4);
            var position = nameEnd + 1 + 8;
            return (collection, ReadDocument(body, ref position));
        }

        private static BsonDocument ReadDocument(byte[] buffer, ref int position)
        {
            var size = BinaryPrimitives.ReadInt32LittleEndian(buffer.AsSpan(position));
            var doc = BsonSerializer.Deserialize<BsonDocument>(buffer.AsSpan(position, size).ToArray());
            position += size;
            return doc;
        }

        private byte[] Message(int responseTo, int opCode, Action<BinaryWriter> writeBody)
        {
            using var memory = new MemoryStream();
            using var writer = new BinaryWriter(memory);
            writer.Write(0);
            writer.Write(Interlocked.Increment(ref _lastRequestId));
            writer.Write(responseTo);
            writer.Write(opCode);
            writeBody(writer);
            writer.Flush();
            var bytes = memory.ToArray();
            BinaryPrimitives.WriteInt32LittleEndian(bytes, bytes.Length);
            return bytes;
        }
    }
}
