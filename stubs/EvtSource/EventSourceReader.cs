// Stand-in for the EvtSource library's server-sent-events reader (not served by a registry): it reads an event
// stream (text/event-stream) over HTTP and raises an event for each message; when the stream ends or fails it raises
// Disconnected, and a later Start connects again after the stream's retry delay.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace EvtSource
{
    public class EventSourceMessageEventArgs : EventArgs
    {
        public EventSourceMessageEventArgs(string message, string @event, string id)
        {
            Message = message;
            Event = @event;
            Id = id;
        }

        /// <summary>
        /// The message's data; the lines of a message with several data lines are joined with a newline.
        /// </summary>
        public string Message { get; }

        public string Event { get; }

        public string Id { get; }
    }

    public class DisconnectEventArgs : EventArgs
    {
        public DisconnectEventArgs(int reconnectDelay, Exception exception)
        {
            ReconnectDelay = reconnectDelay;
            Exception = exception;
        }

        /// <summary>
        /// Milliseconds the server asks a client to wait before it connects again.
        /// </summary>
        public int ReconnectDelay { get; }

        public Exception Exception { get; }
    }

    public class EventSourceReader : IDisposable
    {
        private readonly HttpClient _client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        private readonly Uri _uri;
        private CancellationTokenSource _cancellation = new CancellationTokenSource();
        private int _reconnectDelay = 3000;
        private bool _connectedBefore;
        private string _lastEventId;

        public EventSourceReader(Uri uri)
        {
            _uri = uri;
        }

        public event EventHandler<EventSourceMessageEventArgs> MessageReceived;

        public event EventHandler<DisconnectEventArgs> Disconnected;

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Connects and reads the stream in the background; after a disconnection, only once the retry delay has passed.
        /// </summary>
        public EventSourceReader Start()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(nameof(EventSourceReader));
            }

            var token = _cancellation.Token;
            var delay = _connectedBefore ? _reconnectDelay : 0;
            _connectedBefore = true;
            Task.Run(() => ReadAsync(delay, token));
            return this;
        }

        public void Dispose()
        {
            IsDisposed = true;
            _cancellation.Cancel();
            _client.Dispose();
        }

        private async Task ReadAsync(int delay, CancellationToken token)
        {
            Exception failure = null;
            try
            {
                await Task.Delay(delay, token).ConfigureAwait(false);
                var request = new HttpRequestMessage(HttpMethod.Get, _uri);
                request.Headers.Accept.ParseAdd("text/event-stream");
                if (_lastEventId != null)
                {
                    request.Headers.Add("Last-Event-ID", _lastEventId);
                }

                using (var response = await _client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, token).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                    using (var reader = new StreamReader(await response.Content.ReadAsStreamAsync().ConfigureAwait(false), Encoding.UTF8))
                    {
                        ReadMessages(reader, token);
                    }
                }
            }
            catch (Exception e)
            {
                failure = e;
            }

            if (!token.IsCancellationRequested)
            {
                Disconnected?.Invoke(this, new DisconnectEventArgs(_reconnectDelay, failure));
            }
        }

        private void ReadMessages(StreamReader reader, CancellationToken token)
        {
            var data = new StringBuilder();
            string eventName = null;
            string line;
            while (!token.IsCancellationRequested && (line = reader.ReadLine()) != null)
            {
                if (line.Length == 0)
                {
                    if (data.Length > 0)
                    {
                        MessageReceived?.Invoke(this, new EventSourceMessageEventArgs(data.ToString(), eventName ?? "message", _lastEventId));
                    }

                    data.Clear();
                    eventName = null;
                    continue;
                }

                var colon = line.IndexOf(':');
                if (colon == 0)
                {
                    continue;
                }

                var field = colon < 0 ? line : line.Substring(0, colon);
                var value = colon < 0 ? string.Empty : line.Substring(colon + 1);
                value = value.StartsWith(" ", StringComparison.Ordinal) ? value.Substring(1) : value;
                switch (field)
                {
                    case "data":
                        data.Append(data.Length > 0 ? "\n" : string.Empty).Append(value);
                        break;
                    case "event":
                        eventName = value;
                        break;
                    case "id":
                        _lastEventId = value;
                        break;
                    case "retry":
                        _reconnectDelay = int.TryParse(value, out var delay) ? delay : _reconnectDelay;
                        break;
                }
            }
        }
    }
}
