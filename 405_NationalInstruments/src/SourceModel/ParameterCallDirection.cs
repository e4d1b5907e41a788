using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The direction in which a parameter is passed in a call.
    /// </summary>
    [Flags]
    public enum ParameterCallDirection
    {
        /// <summary>
        /// No direction.
        /// </summary>
        None = 0,

        /// <summary>
        /// The parameter is an input.
        /// </summary>
        Input = 1,

        /// <summary>
        /// The parameter is an output.
        /// </summary>
        Output = 2,

        /// <summary>
        /// The parameter is both an input and an output.
        /// </summary>
        Passthrough = 3,

        // The names 309's data items and editors and 295's library parameters give the same directions.

        /// <summary>
        /// Both an input and an output (<see cref="Passthrough"/>); also the mask of the two directions.
        /// </summary>
        InOut = Input | Output,

        /// <summary>
        /// An input only (<see cref="Input"/>).
        /// </summary>
        InputOnly = Input,

        /// <summary>
        /// An output only (<see cref="Output"/>).
        /// </summary>
        OutputOnly = Output,

        /// <summary>
        /// Not on the connector pane (<see cref="None"/>).
        /// </summary>
        Disconnected = None,
    }
}
