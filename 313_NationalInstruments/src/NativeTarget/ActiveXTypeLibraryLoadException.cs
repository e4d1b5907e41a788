using System;
using System.Runtime.Serialization;


namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// The exception that is thrown when an ActiveX typelibrary get loaded failed
    /// </summary>
    [Serializable]
    public sealed class ActiveXTypeLibraryLoadException : InvalidOperationException
    {
        /// <summary>
        /// Message always returns this fixed text, whatever message was passed to a constructor;
        /// that message is still stored by the base class.
        /// </summary>
        private readonly string _errorMessage = "There was an error loading the library";

        /// <summary>
        /// Initializes a new instance of the <see cref="ActiveXTypeLibraryLoadException"/> class.
        /// </summary>
        public ActiveXTypeLibraryLoadException() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActiveXTypeLibraryLoadException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public ActiveXTypeLibraryLoadException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the  <see cref="ActiveXTypeLibraryLoadException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="inner">The inner exception.</param>
        public ActiveXTypeLibraryLoadException(string message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// Serialization constructor, required so the [Serializable] exception can be deserialized.
        /// </summary>
        private ActiveXTypeLibraryLoadException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Gets a message that describes the current exception.
        /// </summary>
        public override string Message
        {
            get { 
                return _errorMessage;
            }
        }
    }
}
