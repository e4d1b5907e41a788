/*
 * Models a Build Array node whose terminals are one output array followed by one element input per
 * vertical chunk, as laid out by the vertical grow node base. The constructor starts with two
 * chunks, and the overrides here tell the base how tall each chunk is, where it sits and which
 * terminal it adds. A requested concatenate flag is kept with transaction support and mirrored
 * into ActualConcatenateInputs, and the internal ReflectMode can later overwrite that value and
 * the toggle availability flags. Help lookups and layout branch on terminal direction and on the
 * icon or list view template.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a build array structure.
    /// </summary>
    public class BuildArray : VerticalGrowNode, IViewVerticalGrowNode
    {
        #region Serialization
        private const string ElementName = "BuildArray";
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        [XmlParserFactoryMethod("BuildArray", "http://www.ni.com/LabVIEW.VI")]
        public static BuildArray Create(IElementCreateInfo elementCreateInfo)
        {
            var structure = new BuildArray();
            structure.Initialize(elementCreateInfo);
            return structure;
        }
        #endregion

        #region Constants
        const string AppendedArrayTerminalIdentifier = "outArray";
        const string ElementTerminalDescription = "element";
        #endregion

        /// <summary>
        /// Holds the concatenate mode the user requested, which may differ from
        /// ActualConcatenateInputs once ReflectMode has run.
        /// </summary>
        bool _concatenateInputsIsRequested;

        #region Construction
        /// <summary>
        /// Logic to toggle the behavior of the BuildArray
        /// </summary>
        public bool CanToggle { get; private set; } = true;
        /// <summary>
        /// Logic to toggle the behavior of the BuildArray
        /// </summary>
        public bool CanBuildArray { get; private set; } = true;
        /// <summary>
        /// Logic to toggle the behavior of the BuildArray
        /// </summary>
        public bool CanConcatenateInputs { get; private set; } = true;
        /// <summary>
        /// The output terminal must be added before the chunks are created, because chunk terminals
        /// are numbered after the single fixed terminal.
        /// </summary>
        protected BuildArray()
        {
            Width = 40;

            //Output Terminal
            AddComponent(new NodeTerminal(Direction.Output, SolvaNia.DoubleArray1D, AppendedArrayTerminalIdentifier,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0)));

            //CONCATENATE
            ActualConcatenateInputs = false;
            _concatenateInputsIsRequested = false;

            // Two chunks produce two element inputs, matching the default of 2 in
            // VerticalChunkCountPropertySymbol.
            this.SetVerticalChunkCount(2, GrowNodeResizeDirection.East);
            this.RecalculateNodeHeight();
        }
        #endregion

        #region Logic

        /// <summary>
        /// Indicates whether concatenation of the inputs is requested.
        /// </summary>
        public bool ConcatenateInputsIsRequested
        {
            get
            {
                return _concatenateInputsIsRequested;
            }
            set
            {
                // Only a real change records a transaction item, and the undo callback goes
                // through the same helper so that both flags are restored together.
                if (_concatenateInputsIsRequested != value)
                {
                    var oldValue = _concatenateInputsIsRequested;
                    SetConcatenateInputsProperties(value);
                    TransactionRecruiter.EnlistPropertyItem(this, "ConcatenateInputsIsRequested", oldValue, _concatenateInputsIsRequested,
                        (bool c, TransactionItemCallbackReason _) => SetConcatenateInputsProperties(c), TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Indicates whether the inputs should be concatenated (obeys the concatenate flag).
        /// </summary>
        public bool ActualConcatenateInputs { get; private set; }

        /// <summary>
        /// Keeps the requested value and the actual value equal; only ReflectMode can make them
        /// differ.
        /// </summary>
        private void SetConcatenateInputsProperties(bool concatenateInputsIsRequested)
        {
            _concatenateInputsIsRequested = concatenateInputsIsRequested;
            ActualConcatenateInputs = concatenateInputsIsRequested;
        }

        /// <summary>
        /// CanToggle is true only when both modes are available; for example, canBuildArray true
        /// with canConcatenateInputs false disables toggling.
        /// </summary>
        internal void ReflectMode(bool concatenateInputs, bool canBuildArray, bool canConcatenateInputs)
        {
            ActualConcatenateInputs = concatenateInputs;
            CanToggle = canBuildArray & canConcatenateInputs;
            CanBuildArray = canBuildArray;
            CanConcatenateInputs = canConcatenateInputs;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the appended array output terminal.
        /// </summary>
        /// <value>The appended array output terminal.</value>
        public NodeTerminal ArrayOutTerminal
        {
            get { return NodeTerminals.ElementAt(0); }
        }

        /// <summary>
        /// Gets the first value input terminal.
        /// </summary>
        /// <value>The first value input terminal.</value>
        public NodeTerminal FirstValueInTerminal
        {
            get { return NodeTerminals.ElementAt(1); }
        }

        /// <summary>
        /// Gets the element input terminal for the chunk.
        /// </summary>
        /// <param name="chunk">The chunk.</param>
        /// <returns>The element input terminal.</returns>
        public NodeTerminal GetElementInTerminal(int chunk)
        {
            // Accepts only 0 through VerticalChunkCount - 1; any other value throws.
            Verifier.Verify(chunk, chunk >= 0 && chunk < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            // Skips the one fixed output terminal, so chunk 0 is element 1.
            return NodeTerminals.ElementAt(FixedTerminalCount + chunk);
        }
        #endregion
        #region Help

        /// <summary>
        /// Create the documentaiton.
        /// </summary>
        /// <param name="terminal">Terminal to get documentation for.</param>
        /// <returns>Documentation.</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            if (terminal.Owner != this)
                throw new InvalidOperationException();

            // Every input is an element terminal, and the only output is the appended array.
            if (terminal.Direction == Direction.Input)
            {
                var documentation = new Documentation(ArrayDocumentationHelpers.CommonLookupFromResourceName(this, ElementTerminalDescription));
                // The element resource name is used as a format string, with the number taken as
                // the terminal Index minus the one fixed terminal; for example, Index 2 gives 1.
                documentation.Name = string.Format(CultureInfo.InvariantCulture, documentation.Name, terminal.Index - FixedTerminalCount);
                return documentation;
            }

            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, "appended array");
        }

        /// <summary>
        /// Gets the help ID string for the terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The help ID.</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Only the direction of the terminal is used, so all element inputs share one help ID.
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            if (terminal.Direction == Direction.Input)
                return ".element";

            return ".appended array";
        }
        #endregion

        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        /// <param name="visitor">IElement visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var viVisitor = visitor as IVirtualInstrumentVisitor;

            if (viVisitor != null)
                viVisitor.VisitBuildArray(this);
            else
                base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// Ensure view state.
        /// </summary>
        /// <param name="hints">The hints.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    // The icon view is 40 wide and the list view is 150 wide; the output hotspot
                    // is placed again for the new width.
                    Width = 40;
                    NodeTerminals.First().Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small,
                        Width, 0);
                }
                else
                {
                    Width = 150;
                    NodeTerminals.First().Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width,
                        ListViewHeaderHeight, 0);
                }

                // The height comes from laying out all terminals, with the bottom margin added,
                // which is zero in the icon view.
                Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.FirstTerminalAtCenter) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
                ArrangeListViewOutputs();
        }

        /// <see cref="IViewVerticalGrowNode.TopMargin"/>
        public override float TopMargin
        {
            // Only provide some margin for listview shaped elements.
            get { return Template == ViewElementTemplate.ListView ? ListViewHeaderHeight : 0; }
        }

        /// <see cref="IViewVerticalGrowNode.BottomMargin"/>
        public override float BottomMargin
        {
            // Only provide some margin for listview shaped elements.
            get { return Template == ViewElementTemplate.ListView ? ListViewFooterHeight : 0; }
        }

        /// <see cref="IViewVerticalGrowNode.GetVerticalChunkHeight"/>
        public override float GetVerticalChunkHeight(int chunkIndex)
        {
            return TerminalHeight;
        }

        /// <see cref="IViewVerticalGrowNode.OffsetForVerticalChunk"/>
        public override float OffsetForVerticalChunk(int chunkIndex)
        {
            // Chunks follow one another after the header margin, so chunk 2 starts at TopMargin
            // plus two chunk heights.
            return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
        }

        /// <see cref="IViewVerticalGrowNode.NodeHeightForVerticalChunkCount"/>
        public override float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // Two chunks in list view take the header, plus two chunk heights, plus the footer; in
            // the icon view both margins are zero.
            return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
        }

        /// <see cref="IViewVerticalGrowNode.TerminalHeight"/>
        public override float TerminalHeight
        {
            // List view rows are 15 tall, and icon terminals are 10 tall.
            get { return Template == ViewElementTemplate.ListView ? 15 : 10; }
        }

        /// <see cref="IViewVerticalGrowNode.TerminalHotspotVerticalOffset"/>
        public override float TerminalHotspotVerticalOffset
        {
            get { return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small); }
        }

        /// <see cref="IViewVerticalGrowNode.CreateTerminalsForVerticalChunk"/>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // Each new chunk gets one double input, and every element input shares the "element"
            // identifier.
            return new List<WireableTerminal>
                   {
                       new NodeTerminal(Direction.Input, SolvaNia.Double, ElementTerminalDescription,
                           TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0))
                   };
        }

        /// <see cref="IViewVerticalGrowNode.FixedTerminalCount"/>
        public override int FixedTerminalCount
        {
            // Counts only the output terminal at position 0; GetElementInTerminal and the help
            // numbering both offset by this value.
            get { return 1; }
        }

        /// <see cref="IViewVerticalGrowNode.MinimumVerticalChunkCount"/>
        public override int MinimumVerticalChunkCount
        {
            // At least one element input always remains when the node is shrunk.
            get { return 1; }
        }

        /// <see cref="IViewVerticalGrowNode.GetNumberOfTerminalsInVerticalChunk"/>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            return 1;
        }

        #region Public properties

        /// <summary>
        /// Property symbol for the VerticalChunkCount property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<BuildArray>(2);

        /// <summary>
        /// Property symbol for the ConcatenateInputs property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static readonly PropertySymbol ConcatenateInputsPropertySymbol = ExposeStaticProperty<BuildArray>("ConcatenateInputsIsRequested",
            obj => obj.ConcatenateInputsIsRequested,
            (obj, value) => obj.ConcatenateInputsIsRequested = (bool)value,
            PropertySerializers.BooleanSerializer, false);

        /// <summary>
        /// Property symbol for the NodeTerminals property.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<BuildArray>(PropertySerializers.NodeTerminalsAllVariableReferenceSerializer);
        #endregion
    }
}
