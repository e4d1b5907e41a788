using NationalInstruments.Switch.SystemDesign.SystemManagement;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Immutable pairing of a slot number with the switch block system it belongs to.
    /// </summary>
    internal class SwitchBlockCardModel
    {
        /// <summary>
        /// Gets the Slot Number.
        /// </summary>
        public int Slot { get; }
        /// <summary>
        /// Gets Switch Block System
        /// </summary>
        public SwitchBlockSystem SwitchBlockSystem { get; }

        public SwitchBlockCardModel(int slot, SwitchBlockSystem switchBlockSystem)
        {
            Slot = slot;
            SwitchBlockSystem = switchBlockSystem;
        }
    }
}
