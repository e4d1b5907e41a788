// Stand-in for Ivi.Visa (IVI Foundation VISA.NET shared components): line-formatted I/O over a
// session's raw I/O. Text read ahead of a line end is kept until the next ReadLine or DiscardBuffers.
using System;
using System.Text;

namespace Ivi.Visa
{
    public interface IMessageBasedFormattedIO
    {
        void WriteLine(string data);
        string ReadLine();
        void DiscardBuffers();
    }
}

namespace Ivi.Visa.FormattedIO
{
    public class MessageBasedFormattedIO : IMessageBasedFormattedIO
    {
        private readonly IMessageBasedSession _session;
        private readonly StringBuilder _readBuffer = new StringBuilder();

        public MessageBasedFormattedIO(IMessageBasedSession session)
        {
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }
            _session = session;
        }

        public void WriteLine(string data)
        {
            _session.RawIO.Write(data + "\n");
        }

        /// <summary>Reads up to the next line feed, which is removed; at the end of the data, what is left.</summary>
        public string ReadLine()
        {
            int end;
            while ((end = _readBuffer.ToString().IndexOf('\n')) < 0)
            {
                string received = _session.RawIO.ReadString();
                if (received.Length == 0)
                {
                    string rest = _readBuffer.ToString();
                    _readBuffer.Clear();
                    return rest;
                }
                _readBuffer.Append(received);
            }

            string line = _readBuffer.ToString(0, end);
            _readBuffer.Remove(0, end + 1);
            return line.TrimEnd('\r');
        }

        public void DiscardBuffers()
        {
            _readBuffer.Clear();
        }
    }
}
