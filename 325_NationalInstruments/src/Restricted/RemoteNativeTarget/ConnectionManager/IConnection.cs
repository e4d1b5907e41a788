using System;

namespace NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager
{
    /// <summary>
    /// Defines a connection to a remote target over which messages are read and written.
    /// </summary>
    internal interface IConnection : IDisposable
    {
        /// <summary>
        /// Gets the current state of the connection.
        /// </summary>
        ConnectionState State { get; }

        /// <summary>
        /// Opens the connection.
        /// </summary>
        void OpenConnection();

        /// <summary>
        /// Schedules a read of the given number of bytes.
        /// </summary>
        /// <param name="bytes">The number of bytes to read.</param>
        /// <param name="onReadComplete">The callback invoked when the read has completed.</param>
        /// <param name="token">Caller data passed to the callback.</param>
        void ScheduleRead(int bytes, OnReadCompleteDelegate onReadComplete, object token);

        /// <summary>
        /// Writes a message to the connection.
        /// </summary>
        /// <param name="message">The message to write.</param>
        void WriteMessage(IMessage message);
    }

    /// <summary>
    /// Defines a raw message buffer.
    /// </summary>
    internal interface IMessage
    {
        /// <summary>
        /// Gets the length of the message.
        /// </summary>
        int MessageLength { get; }

        /// <summary>
        /// Gets the capacity of the buffer.
        /// </summary>
        int Capacity { get; }

        /// <summary>
        /// Gets the space in the buffer that is not used.
        /// </summary>
        int UnusedSpace { get; }

        /// <summary>
        /// Gets the raw bytes of the message.
        /// </summary>
        byte[] GetRawMessageBytes();
    }
}
