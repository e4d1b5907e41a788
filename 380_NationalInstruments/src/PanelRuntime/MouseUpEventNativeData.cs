using NationalInstruments.DataValues;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Stores the mouse up event data.
    /// </summary>
    internal struct MouseUpEventNativeData
    {
        /// <summary>
        /// Stores the control.
        /// </summary>
        public uint Control;

        /// <summary>
        /// The virtual mouse position in the window coordinate system.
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
