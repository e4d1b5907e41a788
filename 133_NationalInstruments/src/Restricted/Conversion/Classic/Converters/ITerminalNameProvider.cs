using NationalInstruments.Conversion.Classic.Heap;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Utility interface to get Terminal names.
    /// </summary>
    internal interface ITerminalNameProvider
    {
        /// <summary>
        /// Gets the name, as it would appear in LabVIEW, of the specified terminal.
        /// For retargetable paths, an all caps label will be returned.
        /// </summary>
        /// <param name="terminal">Terminal to name.</param>
        string GetTerminalName(Terminal terminal);
    }
}
