using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel.Capabilities;
using PF = NationalInstruments.DataTypes.PFTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>Represents the diagram node that builds a cluster from its element inputs.</summary>
    public class BuildCluster : VerticalGrowNode, IViewVerticalGrowNode, IViewElement, IVerticalGrowNode, IGrowNode
    {
        /// <summary>
        /// The output terminal is added first in the constructor, so it always sits at index 0 and
        /// the element terminals follow it.
        /// </summary>
        private const string CreatedClusterTerminalIdentifier = "outCluster";
        private const string ElementTerminalDescription = "element";
        private const string ElementName = "BuildCluster";
        private const string TerminalHelpIdentifierCreatedCluster = ".created cluster";
        private const string TerminalHelpIdentifierElement = ".element";

        /// <summary>
        /// Gets the XML tag name for this model element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VINamespaces.VI2008); }
        }

        /// <summary>Create a BuildCluster element.</summary>
        /// <param name="elementCreateInfo">An IElementCreateInfo object</param>
        [XmlParserFactoryMethod(ElementName, VINamespaces.VI2008)]
        public static BuildCluster Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new BuildCluster();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>Initializes a new instance of the BuildCluster class.</summary>
        protected BuildCluster()
        {
            Width = 40.0f;
            // The output type starts as Void; the hotspot uses the current Width, so Width must be
            // set before this line.
            AddComponent(new NodeTerminal(Direction.Output, PF.Void, CreatedClusterTerminalIdentifier,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0)));
            // Height is recalculated only after the chunk count is set, because the node height
            // depends on how many chunks exist.
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Bottom);
            this.RecalculateNodeHeight();
        }

        /// <summary>Gets the output terminal that returns the created cluster.</summary>
        public Terminal GetCreatedClusterTerminal()
        {
            // Index 0 holds the output because the constructor adds it before any chunk terminals;
            // FixedTerminalCount of 1 relies on that order.
            return Terminals.ElementAt(0);
        }

        /// <summary>Gets the terminal that corresponds to the element that should be added to the cluster from a certain vertical chunk.</summary>
        /// <param name="elementNum">Vertical chunk number.</param>
        public Terminal GetElementTerminal(int elementNum)
        {
            // Valid chunk numbers run from 0 to VerticalChunkCount minus one; anything outside
            // throws an argument-out-of-range exception.
            Verifier.Verify(elementNum, elementNum >= 0 && elementNum < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "elementNum");
            // Element terminals start after the single fixed output terminal, so chunk 0 maps to
            // terminal index 1 and chunk 2 to index 3.
            return Terminals.ElementAt(FixedTerminalCount + elementNum);
        }

        /// <summary>Gets the name of the terminal corresponding to the element to include in a certain vertical chunk.</summary>
        /// <param name="chunk">Vertical chunk number.</param>
        public static string GetElementTerminalName(int chunk)
        {
            return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunk, 0);
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Flat)
                {
                    Width = 40.0f;
                    // The output hotspot depends on Width, so it is rebuilt after each width
                    // change to keep the terminal on the right edge.
                    NodeTerminals.First().Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0);
                }
                else
                {
                    Width = 150.0f;
                    NodeTerminals.First().Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 0);
                }

                // Terminals are laid out first and the footer margin is added afterwards; in Flat
                // mode BottomMargin is 0, so the height is just the arranged terminals.
                Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.CenterFirst) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>Accepts a visitor for traversing model elements.</summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Pre and Post decide whether base traversal runs before or after the specific visit;
            // visitors of other kinds only get the base traversal.
            if (visitor is IVirtualInstrumentVisitor iviVisitor)
            {
                if (iviVisitor.BaseCalling == ElementVisitorBaseCalling.Pre)
                {
                    base.AcceptVisitor(visitor);
                }

                iviVisitor.VisitBuildCluster(this);

                if (iviVisitor.BaseCalling == ElementVisitorBaseCalling.Post)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>Margin between the top of the node and the first vertical chunk when in ListView mode.</summary>
        public float TopMargin
        {
            get
            {
                if (Template != ViewElementTemplate.ListView)
                {
                    return 0.0f;
                }
                return ListViewHeaderHeight;
            }
        }

        /// <summary>Margin between the bottom of the node and the last vertical chunk when in ListView mode.</summary>
        public float BottomMargin
        {
            get
            {
                if (Template != ViewElementTemplate.ListView)
                {
                    return 0.0f;
                }
                return ListViewFooterHeight;
            }
        }

        /// <inheritdoc />
        public float GetVerticalChunkHeight(int chunkIndex)
        {
            return TerminalHeight;
        }

        /// <inheritdoc />
        public float OffsetForVerticalChunk(int chunkIndex)
        {
            // With ListView, TopMargin is the header height and each chunk is a fixed step below
            // it; chunk 2 starts at header plus twice the chunk height.
            return (TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight()));
        }

        /// <inheritdoc />
        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // Every chunk has the same height, so in Flat mode three chunks give 0 + 3 × 10 + 0 =
            // 30.
            float height = TopMargin;
            for (int i = 0; i < chunkCount; i++)
            {
                height += GetVerticalChunkHeight(i);
            }
            return height + BottomMargin;
        }

        /// <inheritdoc />
        public override int FixedTerminalCount
        {
            get
            {
                //Output terminal
                return 1;
            }
        }

        /// <inheritdoc />
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            return 1;
        }

        /// <inheritdoc />
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            return new List<WireableTerminal>
            {
                new NodeTerminal(Direction.Input, PF.Void, ElementTerminalDescription, TerminalHotspots.Input1)
            };
        }

        /// <inheritdoc />
        public override int MinimumVerticalChunkCount
        {
            // The node never shrinks below one element input.
            get { return 1; }
        }

        /// <inheritdoc />
        public float TerminalHeight
        {
            // ListView rows are 15 high and Flat rows are 10 high, so switching the template
            // changes every chunk offset and the node height.
            get { return Template == ViewElementTemplate.ListView ? 15 : 10; }
        }

        /// <inheritdoc />
        public float TerminalHotspotVerticalOffset
        {
            get { return TerminalHotspots.SmallTerminalHotspotOffset; }
        }

        /// <inheritdoc />
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Every terminal other than the output is an element input and shares one
            // documentation resource with the "_Element" suffix.
            if (terminal != GetCreatedClusterTerminal())
            {
                var documentationResourceBaseName = DocumentationResourceHelpers.GetResourceBaseName((Element)this) + "_Element";
                var documentation = new Documentation(StaticDocumentation.RetrieveForTerminal((Element)this, documentationResourceBaseName));
                // The resource name is used as a format string, and the terminal index is filled
                // into it, so each element input gets a numbered name.
                documentation.Name = string.Format(CultureInfo.InvariantCulture, documentation.Name, terminal.Index);
                return documentation;
            }
            else
            {
                return base.CreateDocumentationForTerminal(terminal);
            }
           
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            if (terminal == GetCreatedClusterTerminal())
            {
                return TerminalHelpIdentifierCreatedCluster;
            }
            return TerminalHelpIdentifierElement;
        }

        /// <inheritdoc/>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        /// <summary>
        /// Property symbol for the VerticalChunkCount property.
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol =
            VerticalGrowNode.ExposeVerticalChunkCountProperty<BuildCluster>(1);

        /// <summary>
        /// Property symbol for the Terminals property.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            Node.ExposeReadOnlyVariableNodeTerminalsProperty<BuildCluster>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);
    }
}
