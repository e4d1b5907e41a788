using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Thrown to indicate an semantic analysis pass found a potentially fatal error.
    /// </summary>
    [Serializable]
    public class SemanticAnalysisException : Exception
    {
        /// <summary>
        /// Gets the DfirRoot that caused the error
        /// </summary>
        public DfirRoot DfirRoot { get; private set; }

        /// <summary>
        /// Gets the Node that caused the error.
        /// </summary>
        public Node Node { get; private set; }

        /// <summary>
        /// Gets custom process messages associated with this exception
        /// </summary>
        public IEnumerable<DfirNodeMessagePair> MessagesList { get; private set; }

        /// <summary>
        /// Initializes a new instance of <see cref="SemanticAnalysisException"/>
        /// </summary>
        public SemanticAnalysisException()
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="SemanticAnalysisException"/> with a message.
        /// </summary>
        /// <param name="message">The message.</param>
        public SemanticAnalysisException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="SemanticAnalysisException"/> with a DFIR root, a node and a message.
        /// </summary>
        /// <param name="dfirRoot">The DFIR Root that caused the error.</param>
        /// <param name="node">The Node that caused the error.</param>
        /// <param name="message">The message.</param>
        public SemanticAnalysisException(DfirRoot dfirRoot, Node node, string message) : base(message)
        {
            // These are set only by the detailed constructors; the other constructors leave
            // DfirRoot, Node and MessagesList null.
            DfirRoot = dfirRoot;
            Node = node;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="SemanticAnalysisException"/> with a DFIR root, a node, a list of messages and a message.
        /// </summary>
        /// <param name="dfirRoot">The DFIR Root that caused the error.</param>
        /// <param name="node">The Node that caused the error.</param>
        /// <param name="messagesList">List of Bad Nodes exception contains</param>
        /// <param name="message">The message.</param>
        public SemanticAnalysisException(DfirRoot dfirRoot, Node node, IEnumerable<DfirNodeMessagePair> messagesList, string message)
            : base(message)
        {
            DfirRoot = dfirRoot;
            Node = node;
            MessagesList = messagesList;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="SemanticAnalysisException"/> with a message and inner exception.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner exception.</param>
        public SemanticAnalysisException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="SemanticAnalysisException"/> with serialization data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> for serialization.</param>
        /// <param name="context">The <see cref="StreamingContext"/> for serialization.</param>
        protected SemanticAnalysisException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <inheritdoc/>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only the base state is serialized; DfirRoot, Node and MessagesList are not written,
            // so they are null after deserialization.
            base.GetObjectData(info, context);
        }

        /// <inheritdoc/>
        [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Documentation", "Sa1419", Justification = "No need to test individually, combined with enumeration test" )]
        public override string Message
        {
            get
            {
                var output = new StringBuilder(base.Message);
                output.AppendLine();
                // A null root prints "null" so that the message can still be built for exceptions
                // made with the simpler constructors.
                output.AppendLine("DfirRoot: " + (DfirRoot?.Name.ToString() ?? "null"));
                // The comparison with true handles a null list and an empty list alike by skipping
                // the section.
                if (MessagesList?.Any() == true)
                {
                    output.AppendLine("MessageList: ");
                    foreach (var pair in MessagesList)
                    {
                        output.AppendLine("  " + pair);
                    }
                }

                return output.ToString();
            }
        }
    }
}
