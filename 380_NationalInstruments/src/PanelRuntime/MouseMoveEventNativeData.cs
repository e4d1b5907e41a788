using NationalInstruments.DataValues;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Stores the mouse move event data.
    /// </summary>
    internal struct MouseMoveEventNativeData
    {
        /// <summary>
        /// Stores the control.
        /// </summary>
        public uint Control;

        /// <summary>
        /// The virtual mouse position in the panel/runtime coordinate system.
        /// </summary>
        public DynamicCluster Position;
    }
}
