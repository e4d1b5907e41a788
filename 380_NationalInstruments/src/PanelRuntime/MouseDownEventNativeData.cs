using NationalInstruments.DataValues;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Stores the mouse down event data.
    /// </summary>
    internal struct MouseDownEventNativeData
    {
        /// <summary>
        /// Stores the control.
        /// </summary>
        public uint Control;

        /// <summary>
        /// The virtual mouse position in the panel/runtime coordinate system.
        /// </summary>
        public DynamicCluster Position;

        /// <summary>
        /// Stores the mouse button.
        /// </summary>
        public ushort Button;

        /// <summary>
        /// Stores the modifier keys.
        /// </summary>
        public DynamicCluster Modifiers;

        /// <summary>
        /// Stores the LabVIEW platform specific modifier keys.
        /// </summary>
        public DynamicCluster PlatformModifiers;
    }
}
