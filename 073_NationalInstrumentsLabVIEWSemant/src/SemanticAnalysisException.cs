using System;
using System.Collections.Generic;
using NationalInstruments.LabVIEW.DFIR;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// An exception that occurred during semantic analysis, typically when the VI has settings that
    /// cannot be supported.
    /// </summary>
    public class SemanticAnalysisException : Exception
    {
        /// <summary>
        /// Create an exception.
        /// </summary>
        public SemanticAnalysisException()
            : base()
        {
        }

        /// <summary>
        /// Create an exception.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public SemanticAnalysisException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Create an exception.
        /// </summary>
        /// <param name="vi">The VI in which the error was detected.</param>
        /// <param name="node">The node in which the error was detected.</param>
        /// <param name="message">The error message.</param>
        public SemanticAnalysisException(VirtualInstrument vi, Node node, string message)
            : base(message)
        {
            // Only this constructor and the one taking a message list record the VI and node; the
            // others leave VI, Node and MessagesList null, so readers must check for null.
            VI = vi;
            Node = node;
        }

        /// <summary>
        /// Create an exception.
        /// </summary>
        /// <param name="vi">The VI in which the error was detected.</param>
        /// <param name="node">The node in which the error was detected.</param>
        /// <param name="messagesList">A list of messages.</param>
        /// <param name="message">The error message.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public SemanticAnalysisException(VirtualInstrument vi, Node node, List<SemanticAnalysisNodeMessagePair> messagesList, string message)
            : base(message)
        {
            // The list is stored as given, not copied, so later changes the caller makes to it
            // show through MessagesList.
            VI = vi;
            Node = node;
            // MessagesList is null unless this constructor is used; a caller passing an empty list
            // gets an empty list back, which is different from null.
            MessagesList = messagesList;
        }

        /// <summary>
        /// Create an exception.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="inner">The inner exception.</param>
        public SemanticAnalysisException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Gets the VI in which the error is detected.
        /// </summary>
        public VirtualInstrument VI { get; private set; }

        /// <summary>
        /// Gets the node in which the error is detected.
        /// </summary>
        public Node Node { get; private set; }

        /// <summary>
        /// Gets the list of messages.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<SemanticAnalysisNodeMessagePair> MessagesList { get; private set; }
    }
}
