namespace NationalInstruments.X3.ServerInterfaces
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// This class is used to pass multiple server messages between the server and the client.
    /// </summary>
    public class ServerMessageList
    {
        /// <summary>
        /// Gets or sets the array of messages.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "TODO")]
        public ServerMessage[] List
        {
            // The parameterless constructor leaves List null, not empty, so readers must handle
            // null as well as a zero-length array.
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the ServerMessageList class.
        /// </summary>
        public ServerMessageList()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ServerMessageList class.
        /// </summary>
        /// <param name="message">The message to initialize the list with.</param>
        public ServerMessageList(ServerMessage message)
            : base()
        {
            // The single message is wrapped as given, so a null message yields a one-element array
            // holding null.
            this.List = new ServerMessage[] { message };
        }
    }
}
