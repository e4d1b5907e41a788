using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SharedResourceCollections.SourceModel
{
    /// <summary>
    /// Constants to be shared by all code regarding Shared Resources.
    /// </summary>
    public static class SharedResourceCollectionConstants
    {
        /// <summary>
        /// Constant for "Mutation of SharedResourceCollection"
        /// </summary>
        public static readonly string SharedResourceCollectionMutationTag = "Mutation of SharedResourceCollection";

        /// <summary>
        /// Facade model string for SharedResourceCollection card views
        /// </summary>
        public static readonly string CardViewFacadeString = "CardFacade";

        /// <summary>
        /// A base width for a card in the editor
        /// </summary>
        public static readonly float DefaultCardWidth = 160f;

        /// <summary>
        /// A base height for a card in the editor
        /// </summary>
        public static readonly float DefaultCardHeight = 62f;

        /// <summary>
        /// The DerivedClockSystemHardwareGroup category that are contained by the endpoint editor.
        /// </summary>
        public static readonly SystemHardwareGroup DerivedClockSystemHardwareGroup = new SystemHardwareGroup(
            "Derived Clocks",
            LocalizedStrings.SystemHardwareGroup_DerivedClocks,
            0.3,
            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SharedResourceCollections/Design/Images/Palette/DerivedClocksPaletteCategory_40x40.xml");

        /// <summary>
        /// The FifoSystemHardwareGroup category that are contained by the endpoint editor.
        /// </summary>
        public static readonly SystemHardwareGroup FifoSystemHardwareGroup = new SystemHardwareGroup(
            "FIFO",
            LocalizedStrings.SystemHardwareGroup_FIFO,
            0.35,
            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SharedResourceCollections/Design/Images/Palette/FIFOPaletteCategory_40x40.xml");

        /// <summary>
        /// The HandshakeSystemHardwareGroup category that are contained by the endpoint editor.
        /// </summary>
        public static readonly SystemHardwareGroup HandshakeSystemHardwareGroup = new SystemHardwareGroup(
            "Handshake",
            LocalizedStrings.SystemHardwareGroup_Handshake,
            0.4,
            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SharedResourceCollections/Design/Images/Palette/HandshakePaletteCategory_40x40.xml");

        /// <summary>
        /// The MemorySystemHardwareGroup category that are contained by the endpoint editor.
        /// </summary>
        public static readonly SystemHardwareGroup MemorySystemHardwareGroup = new SystemHardwareGroup(
            "Memory",
            LocalizedStrings.SystemHardwareGroup_Memory,
            0.45,
            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SharedResourceCollections/Design/Images/Palette/MemoryPaletteCategory_40x40.xml");

        /// <summary>
        /// The RegisterSystemHardwareGroup category that are contained by the endpoint editor.
        /// </summary>
        public static readonly SystemHardwareGroup RegisterSystemHardwareGroup = new SystemHardwareGroup(
            "Register",
            LocalizedStrings.SystemHardwareGroup_Register,
            0.5,
            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SharedResourceCollections/Design/Images/Palette/RegisterPaletteCategory_40x40.xml");

        /// <summary>
        /// These must stay equal to the first group name passed to each SystemHardwareGroup above,
        /// because the two are declared separately.
        /// </summary>
        internal const string HardwareGroupFifo = "FIFO";

        internal const string HardwareGroupMemory = "Memory";

        /// <summary>
        /// Named Registry while its value is "Register"; only the value has to match the group.
        /// </summary>
        internal const string HardwareGroupRegistry = "Register";

        internal const string HardwareGroupHandshake = "Handshake";

        internal const string HardwareGroupDerivedClocks = "Derived Clocks";
    }
}
