using System;
using System.Runtime.Serialization;

namespace NationalInstruments.CommandLineInterface
{
    /// <summary>
    /// Exception thrown when the commandline tool is unable to perform the desired operation
    /// </summary>
    [Serializable]
    public class CommandLineOperationException : Exception
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="showToolHelp">If True will display help of the options for the tool.</param>
        public CommandLineOperationException(bool showToolHelp)
        {
            // ShowToolHelp makes RunApplication print the first command's help after the error
            // message. The standard constructors below leave it false.
            ShowToolHelp = showToolHelp;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="showToolHelp">If True will display help of the options for the tool.</param>
        public CommandLineOperationException(string message, bool showToolHelp) : base(message)
        {
            ShowToolHelp = showToolHelp;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner exception</param>
        /// <param name="showToolHelp">If True will display help of the options for the tool.</param>
        public CommandLineOperationException(string message, Exception innerException, bool showToolHelp) :
            base(message, innerException)
        {
            ShowToolHelp = showToolHelp;
        }

        /// <summary>
        /// If True will display help of the options for the tool.
        /// </summary>
        public bool ShowToolHelp { get; }

        #region Standard Exception Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public CommandLineOperationException()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Exception Message</param>
        public CommandLineOperationException(string message) : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Exception Message</param>
        /// <param name="innerException">Inner exception</param>
        public CommandLineOperationException(string message, Exception innerException) :
            base(message, innerException)
        {
        }

        #endregion

        #region Serialization

        /// <summary>
        /// For internal serialization use only
        /// </summary>
        /// <param name="info">Serialized data</param>
        /// <param name="context">Streaming context</param>
        protected CommandLineOperationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The key must match the name written in GetObjectData. GetBoolean throws if the
            // stream lacks it.
            ShowToolHelp = info.GetBoolean(nameof(ShowToolHelp));
        }

        /// <summary>
        /// For internal serialization use only
        /// </summary>
        /// <param name="info">Base info that is associated with serialization of the object</param>
        /// <param name="context">Streaming context</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Stored next to the base data so the flag survives a serialization round trip.
            info.AddValue(nameof(ShowToolHelp), ShowToolHelp);
        }
        #endregion
    }
}
