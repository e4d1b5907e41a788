using System;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Defines constants for the direction of data flow.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// The direction can be thought of as indeterminate. It may or may not be known at a later point in time.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The terminal exhibits conflicting directions. It will have a zero or non-determinant direction.
        /// </summary>
        Conflict = 1,
        /// <summary>
        /// The terminal passes a reference to data rather than the data (neither an input nor an output of the data).
        /// </summary>
        Reference = 2,

        /// <summary>
        /// Data flow into the graph.
        /// </summary>
        Input = 3,

        /// <summary>
        /// Data flow out of the graph.
        /// </summary>
        Output = 4,

        /// <summary>
        /// Data flows both directions. Only called LabVIEW supported this.
        /// </summary>
        [Obsolete("Use of Direction.Bidirectional is deprecated; use Direction.Unknown instead.")]
        Bidirectional = 5,

        /// <summary>
        /// Data flows both directions (another name of <see cref="Bidirectional"/>): a data item that is both an input
        /// and an output of its root.
        /// </summary>
        InOut = 5,

        /// <summary>
        /// No direction yet: a border node before its terminals are made.
        /// </summary>
        None = 6,

        // Named by the native target's serializer (a constant's terminal) and its timed loop's left and right ears.
        Constant = 7,
        // The ears are border nodes: the left ear takes the loop's configuration in (its outer terminal an input, as an input
        // tunnel's), the right ear gives the loop's results out, so they are Input and Output under the ears' names (313's
        // serializer writes an ear's direction through its table of Unknown, Constant, Input, Output and InOut alone).
        Left = Input,
        Right = Output,

        // Named by the text-code node's terminals (a terminal linked to a variable of the text, into and out of the node).
        In_LinkedVariable = 10,
        Out_LinkedVariable = 11,

        // Named by 263's dot product for its data accessors: a source reads its data item out (as Output), a sink writes
        // it (as Input), as the multirate diagram's other accessors are created.
        Source = Output,
        Sink = Input,
    }
}
