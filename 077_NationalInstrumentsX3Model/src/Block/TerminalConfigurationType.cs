using System;

namespace NationalInstruments.X3.Model.Block
{
    /// <summary>
    /// Describes whether the user is allowed to select one output terminal or multiple output terminals.
    /// </summary>
    public enum TerminalConfigurationType
    {
        /// <summary>
        /// The configurable terminal allows to select a single terminal. This is the default behavior, if not specified.
        /// </summary>
        Single = 0,

        /// <summary>
        /// The configurable terminal allows to select multiple terminals of the same type as a "single" configurable terminal.
        /// </summary>
        Multiple = 1
    }
}
