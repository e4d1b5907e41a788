using System;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters.VIInlining
{
    /// <summary>
    /// Validation error of the compatibility VI
    /// </summary>
    public class InliningValidationError
    {
        /// <summary>
        /// Error ID, see also <see cref="InliningValidationErrorID"/>
        /// </summary>
        public string ErrorId { get; private set; }

        /// <summary>
        /// Error description
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="errorId">Error ID</param>
        /// <param name="description">Error description</param>
        public InliningValidationError(string errorId, string description)
        {
            // Stores the ID and description unchanged. The converter logs only the description.
            this.ErrorId = errorId;
            this.Description = description;
        }
    }

    /// <summary>
    /// Enumeration of validation error ID for inlining VI
    /// </summary>
    internal static class InliningValidationErrorID
    {
        /// <summary>
        /// DataItemNotFound
        /// </summary>
        public static readonly string DataItemNotFound = "DataItemNotFound";

        /// <summary>
        /// DataItemHasMultipleDataAccessors
        /// </summary>
        public static readonly string DataItemHasMultipleDataAccessors = "DataItemHasMultipleDataAccessors";

        /// <summary>
        /// DataAccessorNotOnRootDiagram
        /// </summary>
        public static readonly string DataAccessorNotOnRootDiagram = "DataAccessorNotOnRootDiagram";

        /// <summary>
        /// DataAccessorUnexpectedDirection
        /// </summary>
        public static readonly string DataAccessorUnexpectedDirection = "DataAccessorUnexpectedDirection";
        
        /// <summary>
        /// DataAccessorOutputNotWired
        /// </summary>
        public static readonly string DataAccessorOutputNotWired = "DataAccessorOutputNotWired";
    }

    /// <summary>
    /// Information about a terminal on an inlining node.
    /// </summary>
    internal class InliningTerminalInfo
    {
        /// <summary>
        /// The terminal itself.
        /// </summary>
        internal Terminal Terminal { get; set; }

        /// <summary>
        /// The index of the terminal.
        /// </summary>
        internal int Index { get; set; }

        /// <summary>
        /// Name of the terminal that internally existed in the classic compatibility VI.
        /// </summary>
        internal string DataAccessorName { get; set; }

        /// <summary>
        /// Gets the real name of the terminal, using the owner's terminal name provider if available.
        /// </summary>
        internal virtual string TerminalName 
        { 
            get
            {
                // The owner's name provider is preferred, and its name is what mapping pairs and
                // data accessor containers are matched against. If there is no provider, or it
                // returns null, the terminal's own name is used.
                return (Terminal.Owner as ITerminalNameProvider)?.GetTerminalName(Terminal) ?? Terminal.TerminalName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the terminal is a valid one that takes up space on the node.
        /// </summary>
        internal virtual bool IsValid 
        { 
            get
            {
                return Terminal.IsValid;
            }
        }

        /// <summary>
        /// Gets the direction of the terminal.
        /// </summary>
        internal virtual NationalInstruments.SourceModel.Direction Direction 
        { 
            get
            {
                return Terminal.Direction;
            }
        }
        
        /// <summary>
        /// Gets or sets the owner signal of the terminal.
        /// </summary>
        internal virtual Signal OwnerSignal 
        { 
            get
            {
                return Terminal.OwnerSignal;
            }

            set
            {
                // Setting this writes straight through to the wrapped terminal's signal.
                Terminal.OwnerSignal = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InliningTerminalInfo"/> class.
        /// </summary>
        /// <param name="terminal">Terminal.</param>
        /// <param name="index">Index.</param>
        internal InliningTerminalInfo(Terminal terminal, int index)
        {
            this.Terminal = terminal;
            this.Index = index;
        }
    }
}
