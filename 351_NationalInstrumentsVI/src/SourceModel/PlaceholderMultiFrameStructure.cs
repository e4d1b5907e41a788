using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
#if VI_IN_CSHARP || VI_IN_PLUGIN
using NationalInstruments.VI;
#endif

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// SourceModel element that represents a placeholder for a multi frame structure.
    /// The placeholder multiframe structure has a list of nested diagrams, each of which should be a placeholder frame.
    /// There has to be at least one diagram in the structure.
    /// </summary>
    public class PlaceholderMultiFrameStructure : SequenceStructure, IDfirBuilderNodeProvider
    {
        private const string ElementName = nameof(PlaceholderMultiFrameStructure);

        /// <summary>
        /// The name of the original node being replaced.
        /// </summary>
        public string OriginalNodeName
        {
            get;
            set;
        }

        /// <summary>
        /// Any additional message passed along when reverting to the original node.
        /// </summary>
        public string AdditionalMessage
        {
            get;
            set;       
        }
        
        /// <summary>
        /// How many diagrams are in the structure. Important as a self-check for the placeholder.
        /// </summary>
        public uint DiagramCount
        {
            get;
            set;
        }

        /// <summary>
        /// XmlElementName property.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Factory method for IXmlParser.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static PlaceholderMultiFrameStructure Create(IElementCreateInfo elementCreateInfo)
        {
            var placeholderMultiFrameStructure = new PlaceholderMultiFrameStructure();
            placeholderMultiFrameStructure.Initialize(elementCreateInfo);
            return placeholderMultiFrameStructure;
        }

        protected PlaceholderMultiFrameStructure()
        {
            Width = 110;
        }

        /// <summary>
        /// Adds a frame to the structure. Keeps track of counts for self-check.
        /// </summary>
        /// <param name="placeholderFrame"> First diagram must be a PlaceholderFrame </param> 
        public void AddFrame(PlaceholderFrame placeholderFrame)
        {
            AddComponent(placeholderFrame);
            ++DiagramCount;
        }

        /// <summary>
        /// Insert a frame at the given index. Keeps track of counts for self-check. 
        /// </summary>
        /// <param name="index"></param>
        /// <param name="placeholderFrame"> The frame to insert. </param>
        public void InsertFrame(int index, PlaceholderFrame placeholderFrame)
        {
            ComponentsForModify.InsertTyped<NestedDiagram>(index, placeholderFrame);
            ++DiagramCount;
        }

        /// <summary>
        /// See CheckModel on Element.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool CheckModel(ValidationContext context)
        {
            context.Assert(NestedDiagrams.Any(), "invalid NestedDiagrams.Count; cannot have 0 diagrams in a PlaceholderMultiFrameStructure");

            foreach (var borderNode in BorderNodes)
            {
                context.Assert(borderNode is PlaceholderTunnel, 
                    "invalid BorderNode; PlaceholderMultiFrameStructure.BorderNodes must derive from PlaceholderTunnel");

                if (Owner is Diagram)
                {
                    context.Assert(borderNode.Relationship == BorderNodeRelationship.PrimaryOuter &&
                                   borderNode.PrimaryOuterTerminal.Diagram == OwningDiagram &&
                                   NestedDiagrams.Contains(borderNode.PrimaryInnerTerminals.First().Diagram) ||
                                   borderNode.Relationship == BorderNodeRelationship.PrimarySibling &&
                                   NestedDiagrams.Contains(borderNode.PrimarySiblingTerminals.First().Diagram) &&
                                   NestedDiagrams.Contains(borderNode.PrimarySiblingTerminals.Last().Diagram) &&
                                   borderNode.PrimarySiblingTerminals.First().Diagram != borderNode.PrimarySiblingTerminals.Last().Diagram, 
                                                                                                        "invalid BorderNode, PlaceholderMultiFrameStructure.BorderNodes[*].Terminals must be in the PlaceholderMultiFrameStructure and a PlaceholderFrame or in two different PlaceholderFrames");
                }
            }

            return base.CheckModel(context);
        }

        /// <summary>
        /// See CheckView on Element.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool CheckView(ValidationContext context)
        {
            return base.CheckView(context);
        }

        /// <summary>
        /// Default to make a tunnel which will navigate from the structure to the diagram or between diagrams in the stacked sequence.
        /// </summary>
        /// <param name="startDiagram"></param>
        /// <param name="endDiagram"></param>
        /// <param name="wire"></param>
        /// <param name="intersection"></param>
        /// <returns></returns>
        public override BorderNode MakeDefaultBorderNode(Diagram startDiagram, Diagram endDiagram, Wire wire, StructureIntersection intersection)
        {
            if (startDiagram == endDiagram) {
                throw new ArgumentException("cannot have the same diagram in the arguments", nameof(startDiagram));
            }

            bool isStartDiagramInStructure = NestedDiagrams.Contains(startDiagram as NestedDiagram);
            bool isEndDiagramInStructure = NestedDiagrams.Contains(endDiagram as NestedDiagram);
            if (!isStartDiagramInStructure && !isEndDiagramInStructure) {
                throw new ArgumentException("neither diagram is nested within the structure", nameof(startDiagram));
            }

            var tunnel = new PlaceholderTunnel();
            AddBorderNode(tunnel);

            // go from structure to diagram
            if (!isStartDiagramInStructure && isEndDiagramInStructure) {
                tunnel.MakePrimaryOuterTerminal(this).Direction = Direction.Input;
                tunnel.MakePrimaryInnerTerminal(endDiagram as NestedDiagram).Direction = Direction.Output;
            }
            // go from diagram to structure
            else if (isStartDiagramInStructure && !isEndDiagramInStructure) {
                tunnel.MakePrimaryOuterTerminal(this).Direction = Direction.Output;
                tunnel.MakePrimaryInnerTerminal(startDiagram as NestedDiagram).Direction = Direction.Input;
            }
            // go between diagrams in the structure;
            else {
                tunnel.MakePrimarySiblingTerminal(startDiagram as NestedDiagram).Direction = Direction.Input;
                tunnel.MakePrimarySiblingTerminal(endDiagram as NestedDiagram).Direction = Direction.Output;
            }

            ++tunnel.OuterTerminalsCount;
            ++tunnel.InnerTerminalsPerDiagramCount;
            ++tunnel.NestedDiagramCount;

            return tunnel;
        }

        /// <summary>
        /// Used when reverting to the original node.
        /// </summary>
        /// <param name="terminalInfo"></param>
        /// <param name="helper"></param>
        /// <returns></returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return NationalInstruments.Dfir.PlaceholderStructure.Create(null, 1u, OriginalNodeName, AdditionalMessage);
        }

        public static readonly PropertySymbol OriginalNodePropertySymbol = ExposeStaticProperty<PlaceholderMultiFrameStructure>(
        nameof(OriginalNodeName),
        o => o.OriginalNodeName,
        (o, v) => o.OriginalNodeName = (string)v,
        PropertySerializers.StringSerializer,
        string.Empty);

        public static readonly PropertySymbol AdditionalMessagePropertySymbol = ExposeStaticProperty<PlaceholderMultiFrameStructure>(
        nameof(AdditionalMessage),
        o => o.AdditionalMessage,
        (o, v) => o.AdditionalMessage = (string)v,
        PropertySerializers.StringSerializer,
        string.Empty);

        public static readonly PropertySymbol DiagramCountPropertySymbol = ExposeStaticProperty<PlaceholderMultiFrameStructure>(
        nameof(DiagramCount),
        o => o.DiagramCount,
        (o, v) => o.DiagramCount = (uint)v,
        PropertySerializers.UnsignedIntegerSerializer,
        0);
    }
}
