using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A placeholder multi-frame structure for inline expansion nodes that can not be expanded inline.
    /// </summary>
    public class PlaceholderMultiFrameStructure : SequenceStructure, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XML element name
        /// </summary>
        private const string ElementName = "PlaceholderMultiFrameStructure";

        /// <summary>
        /// Gets and Sets the original node name.
        /// </summary>
        public string OriginalNodeName { get; set; }

        /// <summary>
        /// Gets and Sets the additinoanl message.
        /// </summary>
        public string AdditionalMessage { get; set; }

        /// <summary>
        /// The Diagram count
        /// </summary>
        public uint DiagramCount { get; set; }

        /// <see cref="Element.XmlElementName" />
        public override XName XmlElementName => XName.Get(ElementName, XmlNamespace);

        /// <summary>
        /// Parses the xml into a PlaceholderMultiFrameStructure.
        /// </summary>
        /// <param name="elementCreateInfo">The information used to create the Element.</param>
        /// <returns>The new PlaceholderMultiFrameStructure.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespace)]
        public static PlaceholderMultiFrameStructure Create(IElementCreateInfo elementCreateInfo)
        {
            // Factory used by the XML parser for this element name; Init applies the create info
            // before the structure is handed back.
            PlaceholderMultiFrameStructure structure = new PlaceholderMultiFrameStructure();
            structure.Init(elementCreateInfo);
            return structure;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected PlaceholderMultiFrameStructure()
        {
            // Default width for a new structure; height and other bounds are left to the base
            // class.
            Width = 110f;
        }

        /// <summary>
        /// Adds a frame to the structure.
        /// </summary>
        /// <param name="placeholderFrame">The frame to add.</param>
        public void AddFrame(PlaceholderFrame placeholderFrame)
        {
            // DiagramCount is kept in step by hand here, so adding a frame any other way leaves
            // the count stale.
            AddComponent(placeholderFrame);
            DiagramCount++;
        }

        /// <summary>
        /// Inserts a frame into the structure at a given index.
        /// </summary>
        /// <param name="index">The index at which the frame should be inserted.</param>
        /// <param name="placeholderFrame">The frame to insert at the given index.</param>
        public void InsertFrame(int index, PlaceholderFrame placeholderFrame)
        {
            // The frame is inserted straight into the component list, so the count below must be
            // bumped to match, just as in AddFrame.
            this.ComponentsForModify.InsertTyped(index, (NestedDiagram)placeholderFrame);
            DiagramCount++;
        }

        /// <summary>
        /// Check the model.
        /// </summary>
        /// <param name="context">The validation context.</param>
        /// <returns>True if there are no model problems</returns>
        public override bool CheckModel(ValidationContext context)
        {
            // A structure with no frames is never valid, even though DiagramCount may say
            // otherwise.
            context.Assert(NestedDiagrams.Any(), "invalid NestedDiagrams.Count; cannot have 0 diagrams in a PlaceholderMultiFrameStructure");
            foreach (BorderNode borderNode in BorderNodes)
            {
                // Only PlaceholderTunnel border nodes are allowed; any other border node type
                // fails validation here.
                context.Assert(borderNode is PlaceholderTunnel, "invalid BorderNode; PlaceholderMultiFrameStructure.BorderNodes must derive from PlaceholderTunnel");
                var owner = Owner as Diagram;
                if (owner != null)
                {
                    // The terminal rules are only checked when the owner is a Diagram. A LeftOrTop
                    // tunnel needs its outer terminal on the owning diagram and its first inner
                    // terminal in a frame; a sibling tunnel needs its first and last terminals in
                    // two different frames.
                    context.Assert((borderNode.Relationship == BorderNodeRelationship.LeftOrTop && ((Terminal)borderNode.PrimaryOuterTerminal).Diagram == Diagram && NestedDiagrams.Contains((NestedDiagram)((Terminal)borderNode.PrimaryInnerTerminals.First()).Diagram)) ||
                        (borderNode.Relationship == BorderNodeRelationship.SiblingTerminals
                        && NestedDiagrams.Contains((NestedDiagram)((Terminal)borderNode.PrimarySiblingTerminals.First()).Diagram)
                        && NestedDiagrams.Contains((NestedDiagram)((Terminal)borderNode.PrimarySiblingTerminals.Last()).Diagram)
                        && ((Terminal)borderNode.PrimarySiblingTerminals.First()).Diagram != ((Terminal)borderNode.PrimarySiblingTerminals.Last()).Diagram),
                        "invalid BorderNode, PlaceholderMultiFrameStructure.BorderNodes[*].Terminals must be in the PlaceholderMultiFrameStructure and a PlaceholderFrame or in two different PlaceholderFrames");
                }
            }

            // The base checks still run when the asserts above fail.
            return base.CheckModel(context);
        }

        /// <summary>
        /// Check the view.
        /// </summary>
        /// <param name="context">The validation context.</param>
        /// <returns>True if there are view no problems.</returns>
        public override bool CheckView(ValidationContext context)
        {
            // Adds nothing of its own; view checks are entirely those of the base class.
            return base.CheckView(context);
        }

        #region IStructureBorderNodeProvider

        /// <see cref="IStructureBorderNodeProvider.MakeDefaultBorderNode" />
        public override BorderNode MakeDefaultBorderNode(Diagram startDiagram, Diagram endDiagram, Wire wire, StructureIntersection intersection)
        {
            // A tunnel must join two different diagrams, so identical arguments are rejected
            // before anything is added.
            if (startDiagram == endDiagram)
            {
                throw new ArgumentException("cannot have the same diagram in the arguments", nameof(startDiagram));
            }

            // The as-cast yields null for a non-nested diagram, so Contains is asked about null
            // and reports it as not nested.
            bool isStartNested = NestedDiagrams.Contains(startDiagram as NestedDiagram);
            bool isEndNested = NestedDiagrams.Contains(endDiagram as NestedDiagram);
            // At least one end has to be a frame of this structure, otherwise the wire does not
            // cross its border.
            if (!isStartNested && !isEndNested)
            {
                throw new ArgumentException("neither diagram is nested within the structure", "startDiagram");
            }

            var tunnel = new PlaceholderTunnel();
            // The tunnel is attached before its terminals are made so that each new terminal is
            // created on a tunnel that already belongs to this structure.
            AddBorderNode(tunnel);
            if (!isStartNested && isEndNested)
            {
                ((Terminal)tunnel.MakePrimaryOuterTerminal(this)).Direction = Direction.Input;
                ((Terminal)tunnel.MakePrimaryInnerTerminal(endDiagram as NestedDiagram)).Direction = Direction.Output;
            }
            else if (isStartNested && !isEndNested)
            {
                ((Terminal)tunnel.MakePrimaryOuterTerminal(this)).Direction = Direction.Output;
                ((Terminal)tunnel.MakePrimaryInnerTerminal(startDiagram as NestedDiagram)).Direction = Direction.Input;
            }
            else
            {
                ((Terminal)tunnel.MakePrimarySiblingTerminal(startDiagram as NestedDiagram)).Direction = Direction.Input;
                ((Terminal)tunnel.MakePrimarySiblingTerminal(endDiagram as NestedDiagram)).Direction = Direction.Output;
            }

            // Every branch creates exactly one terminal set, so each count goes up by one
            // whichever case was taken.
            tunnel.OuterTerminalsCount++;
            tunnel.InnerTerminalsPerDiagramCount++;
            tunnel.NestedDiagramCount++;
            return tunnel;
        }
        #endregion

        /// <see cref="IDfirBuilderNodeProvider.BuildDfirNode"/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The structure is always built with 1 here, not with DiagramCount.
            return NationalInstruments.Dfir.PlaceholderStructure.Create(null, 1u, OriginalNodeName, AdditionalMessage);
        }

        /// <summary>
        /// Publicly visible property symbol for the original node name
        /// </summary>
        public static readonly PropertySymbol OriginalNodePropertySymbol = Element.ExposeStaticProperty<PlaceholderMultiFrameStructure>(
           "OriginalNodeName",
           obj => obj.OriginalNodeName,
           (obj, value) => obj.OriginalNodeName = (string)value,
           PropertySerializers.StringSerializer,
           string.Empty);

        /// <summary>
        /// Publicly visible property symbol for the Additional Message
        /// </summary>
        public static readonly PropertySymbol AdditionalMessagePropertySymbol = Element.ExposeStaticProperty<PlaceholderMultiFrameStructure>(
          "AdditionalMessage",
          obj => obj.AdditionalMessage,
          (obj, value) => obj.AdditionalMessage = (string)value,
          PropertySerializers.StringSerializer,
          string.Empty);

        /// <summary>
        /// Publicly visible property symbol for the Diagram Count
        /// </summary>
        public static readonly PropertySymbol DiagramCountPropertySymbol = Element.ExposeStaticProperty<PlaceholderMultiFrameStructure>(
         "DiagramCount",
         obj => (uint)obj.DiagramCount,
         (obj, value) => obj.DiagramCount = (uint)value,
         PropertySerializers.UnsignedIntegerSerializer,
         0);
    }
}
