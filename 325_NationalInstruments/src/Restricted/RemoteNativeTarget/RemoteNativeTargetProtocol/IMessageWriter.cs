using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Defines a class that will write a message to a buffer.
    /// </summary>
    public interface IMessageWriter
    {
        /// <summary>
        /// Gets the length of this message.
        /// </summary>
        uint MessageLength { get; }

        /// <summary>
        /// Writes the entire message into the given buffer.
        /// </summary>
        /// <param name="serializer">An <see cref="IMessageSerializer"/> to write the message into.</param>
        void WriteMessage(IMessageSerializer serializer);
    }

}
