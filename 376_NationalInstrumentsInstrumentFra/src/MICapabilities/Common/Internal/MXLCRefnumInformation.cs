namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    using System.Collections.Generic;

    /// <summary>
    /// Exposes constants required to parse, update, and save MXLC references as strings.
    /// </summary>
    internal static class MXLCRefnumInformation
    {
        /// <summary>
        /// Namespace used to represent MXLC references.
        /// </summary>
        internal const string Namespace = "MXLC";

        /// <summary>
        /// Identifier used to determine if the udr identifies an MXLC reference.
        /// </summary>
        internal const string QualifiedNameIdentifier = "MXLC.udr";

        /// <summary>
        /// Name of the object type that represents Terminal attributes.
        /// </summary>
        internal const string TerminalClassName = "Terminal";

        /// <summary>
        /// OnBoard Clock
        /// </summary>
        internal const string OnBoardClock = "OnboardClock";

        /// <summary>
        /// Key used to determine if filtering by device is permitted
        /// </summary>
        internal const string AllowFilterByDeviceKey = "mxlcAllowFilterByDevice";

        /// <summary>
        /// Key used to store the device filter string.
        /// </summary>
        internal const string FilterByDeviceKey = "mxlcFilterByDevice";

        /// <summary>
        /// Key used to store whether or not advanced terminals are included in the MXLC reference.
        /// </summary>
        internal const string ShowAdvancedKey = "mxlcShowAdvanced";

        /// <summary>
        /// These identifiers are in the same order as listed; "MXLC" also equals Namespace above.
        /// </summary>
        internal static readonly IEnumerable<string> GNamespaceIdentifiers = new List<string>() { "NI", "MXLC" };
    }
}
