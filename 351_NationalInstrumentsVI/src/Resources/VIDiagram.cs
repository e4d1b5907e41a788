namespace NationalInstruments.VI.Resources
{
    /// <summary>
    /// The loop tunnel's undo step names, which the view model reads from a string table that the tree lacks.
    /// Written in plain form from their keys.
    /// </summary>
    internal static class VIDiagram
    {
        internal static string LoopTunnel_UpdateAutoIndex => "Enable indexing";

        internal static string LoopTunnel_UpdateLastValue => "Last value";

        internal static string LoopTunnel_UpdateConcatenating => "Concatenating";

        internal static string LoopTunnel_UpdateIsConditional => "Conditional";

        internal static string LoopTunnel_ReplaceWithShift => "Replace with shift register";
    }
}
