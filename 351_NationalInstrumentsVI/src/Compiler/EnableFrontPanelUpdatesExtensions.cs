using NationalInstruments.Compiler;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Handles indicating that a given dfir root needs front panels to update when inlined.
    /// </summary>
    public static class EnableFrontPanelUpdatesExtensions
    {
        /// <summary>
        /// Sparse attribute keyed by this name; the descriptor's second argument is passed as true.
        /// </summary>
        private static readonly AttributeDescriptor _requiresFrontPanelUpdates = new AttributeDescriptor("NI.NativeTarget.Compiler.EnableFrontPanelUpdates:RequiresFrontPanelUpdates", true);

        /// <summary>
        /// Notifies this dfir root that any VI that gets inlined should force front panel updates following its execution.
        /// </summary>
        public static void SetRequiresFrontPanelUpdates(this DfirRoot dfirRoot)
        {
            // Once set it stays true; this class has no way to clear the flag.
            dfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_requiresFrontPanelUpdates).SetAttribute(dfirRoot, true);
        }

        /// <summary>
        /// Whether or not VIs that get inlined into this dfir root need front panel updates to occur following their execution.
        /// </summary>
        public static bool DoesRequireFrontPanelUpdates(this DfirRoot dfirRoot)
        {
            // Returns the stored attribute value; whether a root that was never set reads false is
            // decided by the attribute token.
            return dfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_requiresFrontPanelUpdates).GetAttribute(dfirRoot);
        }
    }
}
