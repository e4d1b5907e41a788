using System;
using System.Collections.Generic;
using NationalInstruments.X3.ServerInterfaces;

namespace NationalInstruments.X3.LauncherClient
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public delegate void ServerMessageCallback(ServerMessage message);

    /// <summary>
    /// Maintains a dictionary containing callbacks for each concrete type of ServerMessage.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class ServerMessageProcessing
    {
        private Dictionary<Type, ServerMessageCallback> _callbackDictionary;
        public ServerMessageProcessing()
        {
            _callbackDictionary = new Dictionary<Type, ServerMessageCallback>();
        }
        /// <summary>
        /// Register a callback for a given concrete type of ServerMessage
        /// </summary>
        /// <param name="type">A concrete type of ServerMessage</param>
        /// <param name="callback">A method that accepts and processes this type of message.</param>
        public void RegisterCallback(Type type, ServerMessageCallback callback)
        {
            // Only direct subclasses of ServerMessage are accepted; a type two levels down throws
            // even though it is a ServerMessage.
            if (type.BaseType != typeof(ServerMessage))
                throw new ArgumentException("Key must be of type ServerMessage", "type");

            // Registering a type again replaces its earlier callback rather than adding a second
            // one.
            _callbackDictionary[type] = callback;
        }
        /// <summary>
        /// Checks to see if a handler exists for the given ServerMessage.
        /// </summary>
        /// <param name="message">The message that you want to process.</param>
        public bool CanExecute(ServerMessage message)
        {
            // The lookup uses the exact runtime type, so a handler registered for a base type does
            // not match a derived message.
            return _callbackDictionary.ContainsKey(message.GetType());
        }
        /// <summary>
        /// Processes a given ServerMessage.
        /// </summary>
        /// <param name="message">The message that you want to process.</param>
        public void Execute(ServerMessage message)
        {
            // Throws rather than ignoring the message, so callers that may receive unknown types
            // should check CanExecute first.
            if(!CanExecute(message))
                throw new ArgumentException("Cannot process this message because no handler has been registered for it!","message");

            ServerMessageCallback callback = _callbackDictionary[message.GetType()];
            callback(message);
        }
    }
}
