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
    }
}
