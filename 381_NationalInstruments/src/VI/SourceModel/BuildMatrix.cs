/*
 * A diagram node that takes a growable column of one-dimensional double array inputs and exposes a
 * two-dimensional double array output. The constructor adds the output terminal before any
 * vertical chunk, so the output always sits at terminal index 0 and chunk i's single input at
 * index 1 + i. EnsureView switches between icon and list layouts, which also drive the margin and
 * chunk-height values used to place terminals and size the node. BuildDfirNode passes the chunk
 * count and AppendMode to a BuildMatrixNode for compilation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Collections;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.DynamicProperties;
using DfirNode = NationalInstruments.Dfir.Node;

namespace NationalInstruments.VI.SourceModel
{
    public class BuildMatrix : VerticalGrowNode, IViewVerticalGrowNode, IDfirBuilderNodeProvider
    {
        private const string AppendedMatrixTerminalIdentifier = "appended matrix";
        private const string ElementTerminalIdentifier = "element";
        private const string AppendedMatrixTerminalHelpId = "appended matrix";
        private const int FixedOutputTerminalCount = 1;
        private const string ElementName = "BuildMatrix";

        /// <summary>
        /// Backing field for AppendMode; its implicit default matches the default given to
        /// AppendModePropertySymbol.
        /// </summary>
        private BuildMatrixMode _mode;

        protected BuildMatrix()
        {
            Width = 40;
            // Added before SetVerticalChunkCount so this terminal takes index 0, which
            // AppendedMatrixTerminal and GetGrowableTerminal rely on.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, AppendedMatrixTerminalIdentifier,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0)));
            // Starts with one chunk, equal to MinimumVerticalChunkCount, growing downward, and the
            // height is recalculated only after the input terminal exists.
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Down);
            this.RecalculateNodeHeight();
        }

        public BuildMatrixMode AppendMode
        {
            get { return _mode; }
            set
            {
                // The old value is captured before the field is overwritten so the transaction can
                // record both values.
                BuildMatrixMode oldValue = _mode;
                if (_mode != value)
                {
                    _mode = value;
                    // Enlisted only when the value actually changes; the setter lambda writes the
                    // field directly, so reapplying a recorded value does not enlist a second
                    // time.
                    TransactionRecruiter.EnlistPropertyItem(this, "AppendMode",
                        oldValue,
                        _mode,
                        (mode, reason) => _mode = mode,
                        TransactionHints.Semantic);
                }
            }
        }

        public override XName XmlElementName { get { return XName.Get(ElementName, XmlConstants.VINamespace); } }

        public Terminal AppendedMatrixTerminal { get { return NodeTerminals.ElementAt(0); } }

        /// <summary>
        /// Skips the fixed output terminal, so index 0 returns the second terminal and index 2
        /// returns the fourth.
        /// </summary>
        public Terminal GetGrowableTerminal(int index) { return NodeTerminals.ElementAt(1 + index); }

        [XmlParserFactoryMethod(ElementName, XmlConstants.VINamespace)]
        public new static BuildMatrix Create(IElementCreateInfo elementCreateInfo)
        {
            var buildMatrix = new BuildMatrix();
            buildMatrix.Init(elementCreateInfo);
            return buildMatrix;
        }

        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Documentation is only produced for this node's own terminals.
            if (terminal.Owner != this)
            {
                throw new InvalidOperationException();
            }

            string generalTerminalName;
            // Stays -1 for the appended matrix terminal, which belongs to no chunk.
            int chunkIndex = -1;

            // Appended matrix terminal
            if (terminal == AppendedMatrixTerminal)
            {
                generalTerminalName = AppendedMatrixTerminalHelpId;
            }
            else // Element terminal
            {
                // Subtracts the one fixed terminal, so an element terminal at component index 3
                // maps to chunk 2.
                chunkIndex = Components.IndexOf(terminal) - FixedTerminalCount;

                // The placeholder is paired with chunkIndex in the lookup call below.
                generalTerminalName = "element {0}";
            }
            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, generalTerminalName, chunkIndex);
        }
        
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the layout: width and the hotspots of the output and
            // first input are reset, then all terminals are arranged.
            if (hints.HasTemplateHint())
            {
                if (Template ==
                    ViewElementTemplate.Icon)
                {
                    Width = 40;
                    NodeTerminals.ElementAt(0).Hotspot =
                        TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0);
                    NodeTerminals.ElementAt(1).Hotspot =
                        TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
                }
                else
                {
                    // The list template widens the node to 150 and uses list-view hotspots offset
                    // by the header height.
                    Width = 150;
                    NodeTerminals.ElementAt(0).Hotspot =
                        TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 0);
                    NodeTerminals.ElementAt(1).Hotspot =
                        TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 0);
                }

                // ArrangeTerminals returns the height used by the terminals, and the template's
                // bottom margin is added to it.
                Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Top) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                // When only the bounds change, the list-view outputs are rearranged without
                // rebuilding hotspots.
                ArrangeListViewOutputs();
            }
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            string helpIdentifier;

            // Appended matrix terminal
            if (terminal == AppendedMatrixTerminal)
            {
                helpIdentifier = ".appended matrix";
            }
            else // Element terminal
            {
                helpIdentifier =".element";
            }
            return helpIdentifier;
        }
        public override string TerminalSpecificKind(Terminal terminal) { return this.SpecificKind + TerminalHelpIdentifier(terminal); }

        public override int FixedTerminalCount { get { return 1; } }

        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex) { return 1; }

        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            return new List<WireableTerminal>
            {
                new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D,
                    ElementTerminalIdentifier,
                    TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0))
            };
        }

        public override int MinimumVerticalChunkCount { get { return 1; } }

        /// <summary>
        /// In the list template this is 30 plus one terminal height, 30 + 15 = 45; in the icon
        /// template it is 0.
        /// </summary>
        public float TopMargin { get { return Template == ViewElementTemplate.List ? 30 + TerminalHeight : 0; } }

        public float BottomMargin { get { return Template == ViewElementTemplate.List ? ListViewFooterHeight : 0; } }

        public float GetVerticalChunkHeight(int chunkIndex) { return TerminalHeight; }

        /// <summary>
        /// Chunks are stacked at a fixed pitch below the top margin, so chunk 2 in the list
        /// template sits at 45 plus twice the fixed chunk height.
        /// </summary>
        public float OffsetForVerticalChunk(int chunkIndex) { return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight(); }

        /// <summary>
        /// Same stacking as OffsetForVerticalChunk, plus the bottom margin, so the node's height
        /// covers every chunk and the footer.
        /// </summary>
        public float NodeHeightForVerticalChunkCount(int chunkCount) { return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin; }

        public float TerminalHeight { get { return Template == ViewElementTemplate.List ? 15 : 10; } }

        public float TerminalHotspotVerticalOffset
        {
            get { return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small); }
        }

        public DfirNode BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The chunk count sets how many element inputs the compiled node receives.
            var dfirNode = BuildMatrixNode.Create(null, VerticalChunkCount);
            dfirNode.AppendMode = AppendMode;
            return dfirNode;
        }

        /// <summary>
        /// Exposes AppendMode as a dynamic property through the AppendMode accessor, so changes
        /// made through the symbol are also enlisted with the transaction.
        /// </summary>
        public static readonly PropertySymbol AppendModePropertySymbol = ExposeStaticProperty<BuildMatrix>(
            "AppendMode",
            // Getter, Setter
            obj => obj.AppendMode, (obj, value) => obj.AppendMode = (BuildMatrixMode)value,
            PropertySerializers.CreateEnumSerializer<BuildMatrixMode>(), default(BuildMatrixMode));
        /// <summary>
        /// The default of 1 agrees with MinimumVerticalChunkCount and the single chunk made in the
        /// constructor.
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<BuildMatrix>(1);
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeReadOnlyVariableNodeTerminalsProperty<BuildMatrix>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);
    }
}
