using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Contains all the attribute token names for attributes used in DSP diagram.
    /// </summary>
    public static class DspDiagramAttributeTokenNames
    {
        /// <summary>
        /// The new name for the DFIR attribute that encapsulates all the <see cref="TerminalAttributes"/> for a terminal.
        /// </summary>
        public static AttributeDescriptor TerminalAttributesTokenName =>
            new AttributeDescriptor("TerminalAttributesToken", true);

        /// <summary>
        /// The new name for the DFIR attribute that encapsulates all the <see cref="ActorAttributes"/> for a node.
        /// </summary>
        public static AttributeDescriptor ActorAttributesTokenName =>
            new AttributeDescriptor("ActorAttributesToken", true);

        /// <summary>
        /// The new name for the DFIR attribute that encapsulates the <see cref="DebugBreadCrumbAttributes"/> for a node.
        /// </summary>
        public static AttributeDescriptor BreadcrumbAttributesTokenName =>
            new AttributeDescriptor("DebugBreadCrumbs", true);

        /// <summary>
        /// The new name for the DFIR attribute that stores the <see cref="DataPortAttributes"/> for a terminal.
        /// </summary>
        public static AttributeDescriptor DataPortAttributesTokenName =>
            new AttributeDescriptor("DataPortAttributesToken", true);

        /// <summary>
        /// The new name for the DFIR attribute that stores the <see cref="DiagramAttributes"/> for a node.
        /// </summary>
        public static AttributeDescriptor DiagramAttributesTokenName =>
            new AttributeDescriptor("DiagramAttributesToken", true);

        /// <summary>
        /// The new name for the DFIR attribute that stores the <see cref="BehavioralSimulationAttributes"/> for a node.
        /// </summary>
        public static AttributeDescriptor BehavioralSimulationAttributesTokenName =>
            new AttributeDescriptor("BehavioralSimulationAttributesToken", true);
    }
}
