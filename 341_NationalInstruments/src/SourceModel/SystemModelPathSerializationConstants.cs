using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): the saved names the system model path mutation (SystemModelPathRootSegmentMutation)
    // reads, as the serializers write them and the other mutations name them (MoveChannelSuperimposeCommandsToEnd,
    // MutateProcessNameChangeUtilities, SuperimpositionMapping, SystemModelPathListSerializer, SystemHardwareMoveableTerminal).

    /// <summary>
    /// The XML namespaces of the envoy layer's saved elements.
    /// </summary>
    internal static class EnvoyNamespaces
    {
        /// <summary>The namespace of the envoy management elements (the envoy facade manager).</summary>
        public static readonly XNamespace EnvoyManagement = XNamespace.Get("http://www.ni.com/SystemDesigner/EnvoyManagement");
    }

    /// <summary>
    /// Saved names shared by the mappings.
    /// </summary>
    internal static class SerializationConstants
    {
        /// <summary>The attribute that holds a mapping's id.</summary>
        public const string ModelObjectIdName = "Id";

        /// <summary>The separator of the paths in a superimpose's endpoint list.</summary>
        public const char MapEndpointsSplitChar = ',';
    }

    /// <summary>
    /// Saved names of the system diagram's root.
    /// </summary>
    internal static class DiagramProductSerializationConstants
    {
        /// <summary>The system diagram namespace.</summary>
        public static readonly XNamespace Namespace = XNamespace.Get("http://www.ni.com/SystemDesigner/SystemDiagram");

        /// <summary>The root diagram element of a system diagram.</summary>
        public const string SystemDiagramRootDiagram = "SystemDiagramRootDiagram";
    }

    /// <summary>
    /// Saved names of the system diagram's items.
    /// </summary>
    internal static class DiagramItemSerializationConstants
    {
        /// <summary>The attribute of a moveable terminal that holds the path of the port behind it.</summary>
        public const string BackingPortAttributeName = "BackingPort";
    }
}
