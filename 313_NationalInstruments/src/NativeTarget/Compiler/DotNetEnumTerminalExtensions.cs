using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    ///   Provides a property to indicate a terminal is a .NET enum and is exposed to C/C++ as an int
    /// </summary>
    public static class DotNetEnumTerminalExtensions
    {
        /// <summary>Key to use to reference the dataItem's required context variable attribute.</summary>
        /// <remarks><see cref="AttributeDescriptor"/></remarks>
        private static readonly AttributeDescriptor _isEnumerationTerminal =
            new AttributeDescriptor("NI.NativeTarget.Compiler.DotNet.IsEnumerationTerminal", true);

        /// <summary>
        /// Indicates the terminal is a .NET enum and is exposed to C/C++ as an int.
        /// Exposing the Frontpanel type enums as ints allow users to use int to call the exposed dll function from Labview
        /// </summary>
        /// <param name="terminal">The terminal to attach the enumeration attribute to.</param>
		public static void SetTerminalAsDotNetEnumerationExposedAsInteger(this Terminal terminal)
        {
            // There is no way to clear the flag; once set, it stays true for that terminal.
            terminal.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_isEnumerationTerminal).SetAttribute(terminal, true);
        }

        /// <summary>
        ///   Gets if the terminal that is a .NET enumeration is exposed to C/C++ as an int
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>True if the attribute has been set, false otherwise.</returns>
		public static bool IsDotNetEnumerationExposedAsInteger(this Terminal terminal)
        {
            // Unlike the data-item accessor, the read goes through GetOrCreate, so querying an
            // untagged root creates an empty token on it.
            return terminal.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_isEnumerationTerminal).GetAttribute(terminal);
        }
    }
}
