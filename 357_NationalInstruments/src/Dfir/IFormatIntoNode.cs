using System.Collections.Generic;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Interface to ease manipulation of a Format Into String type node.
    /// </summary>
    public interface IFormatIntoNode
    {
        /// <summary>
        /// Returns the terminal where the format string should be wired in.
        /// </summary>
        Terminal FormatStringTerminal { get; }

        /// <summary>
        /// Return the terminal where the error in cluster should be connected.
        /// </summary>
        Terminal ErrorInTerminal { get; }

        /// <summary>
        /// Return the terminal where the error out cluster should be connected.
        /// </summary>
        Terminal ErrorOutTerminal { get; }

        /// <summary>
        /// Value terminals to be formatted.
        /// </summary>
        IEnumerable<Terminal> ValueInTerminals { get; }

        /// <summary>
        /// Gets the number of chunks of the node
        /// </summary>
        int NumberOfChunks { get; }
    }
}
