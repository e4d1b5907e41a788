using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Abstract implementation for TimedLoopBuiltIns (Tunnels)
    /// </summary>
    public abstract class TimedLoopBuiltIn : NationalInstruments.SourceModel.Tunnel
    {
        /// <summary>
        /// Creates the documentation for the given terminal. 
        /// </summary>
        /// <param name="terminal">The terminal whose documentation is to be created.</param>
        /// <returns>The created documentation.</returns>
        public override IDocumentation CreateDocumentationForTerminal(NationalInstruments.SourceModel.Terminal terminal)
        {
            // The documentation resource key is built from the terminal identifier, so renaming a
            // terminal changes which documentation is found.
            return ResourceBasedDocumentation.RetrieveForTerminal(Host, this, $"TimedLoop_BuiltIn_{terminal.TerminalIdentifier}");
        }

        /// <inheritdoc/>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // First throws if the identifier is not in the lookup; every terminal is created from
            // this lookup, so a match is expected.
            var terminalInfo = _terminalLookup.First(t => t.Key == terminal.TerminalIdentifier).Value;

            // A built-in on the left border returns the outer default, and any other docking
            // returns the inner default.
            return (Docking != BorderNodeDocking.Left)
                       ? terminalInfo.InnerDefaultValue
                       : terminalInfo.OuterDefaultValue;
        }

        private readonly IReadOnlyDictionary<string, TimedLoopBuiltInTerminalInfo> _terminalLookup;
        private readonly uint _maxTerminalIndex;

        /// <summary>
        /// Creates an empty unbound TimedLoopBuiltIn.
        /// </summary>
        /// <param name="terminalInfoItems">The list of terminal information items that define the model of the builtin,
        /// according to dataflow semantics.</param>
        protected TimedLoopBuiltIn(IEnumerable<TimedLoopBuiltInTerminalInfo> terminalInfoItems)
        {
            // Terminal names must be unique, because Dictionary.Add throws on a duplicate name.
            var terminalLookup = new Dictionary<string, TimedLoopBuiltInTerminalInfo>();

            var maxTerminalIndex = 0u;
            foreach (var terminalInfoItem in terminalInfoItems)
            {
                terminalLookup.Add(terminalInfoItem.Name, terminalInfoItem);
                // Keeps the highest rank seen; an empty list leaves it at 0.
                maxTerminalIndex = maxTerminalIndex < terminalInfoItem.NodePositionRank ? terminalInfoItem.NodePositionRank : maxTerminalIndex;
            }

            _terminalLookup = terminalLookup;
            // Stored as the highest rank plus one, so ranks 0..3 give 4, and an empty list gives
            // 1.
            _maxTerminalIndex = maxTerminalIndex + 1;
        }

        /// <inheritdoc/>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // Terminals are created first, because the finalize step sets their roles and
            // primaries.
            InitialSetupTimedLoopBuiltIn(this);

            // While parsing, finalizing waits for a post-parse fixup so that Docking and the
            // owning structure are known before roles are assigned.
            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterPostParseFixup(
                    this,
                    (element, services) => { FinalizeSetupTimedLoopBuiltIn(this); });
            }
            else
            {
                FinalizeSetupTimedLoopBuiltIn(this);
            }
        }

        private static void InitialSetupTimedLoopBuiltIn(TimedLoopBuiltIn builtIn)
        {
            builtIn.CreateTerminals();
        }

        private void FinalizeSetupTimedLoopBuiltIn(TimedLoopBuiltIn builtIn)
        {
            builtIn.FinalizeTerminals();

            builtIn.EnsureView(EnsureViewHints.TargetDefault);
        }

        private void CreateTerminals()
        {
            foreach (var terminalInfo in _terminalLookup)
            {
                // Every terminal starts as non-primary; FinalizeTerminals later picks one primary
                // on each side.
                var terminal = (BorderNodeTerminal)base.AddTerminal(terminalInfo.Key);
                terminal.Primary = false;

                // A terminal flagged Outer becomes an input and any other becomes an output, which
                // is what sets the roles later.
                bool isOuterTerm = (terminalInfo.Value.TerminalPosition & TerminalPositions.OuterTerminals) > 0;
                terminal.Direction = isOuterTerm ? NationalInstruments.SourceModel.Direction.Input : NationalInstruments.SourceModel.Direction.Output;
                terminal.DataType = terminalInfo.Value.DataType;
            }
        }

        private void FinalizeTerminals()
        {
            foreach (var builtInTerminal in BorderNodeTerminals)
            {
                bool isInnerInput = builtInTerminal.Direction == NationalInstruments.SourceModel.Direction.Input;
                bool isInnerOutput = builtInTerminal.Direction == NationalInstruments.SourceModel.Direction.Output;
                // On the stacked side the wire ownership flips, so inputs belong inside, while
                // elsewhere outputs belong inside.
                bool forStackedSideOfTimedLoop = Docking == BorderNodeDocking.StackedSide;
                if ((forStackedSideOfTimedLoop && isInnerInput) || (!forStackedSideOfTimedLoop && isInnerOutput))
                {
                    builtInTerminal.Role = BorderNodeTerminalRole.WireBelongsInner;
                }
                else
                {
                    builtInTerminal.Role = BorderNodeTerminalRole.WireBelongsOuter;
                }
            }

            // Let the first terminals of both the inner and outer terminals be primary.
            if (OuterTerminals.Any())
            {
                OuterTerminals.First().Primary = true;
            }

            if (InnerTerminals.Any())
            {
                InnerTerminals.First().Primary = true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the TimedLoopBuiltIn can be deleted individually.
        /// </summary>        
        public override bool CanDelete
        {
            // Built-ins live and die with the loop and cannot be deleted one at a time.
            get { return false; }
        }

        /// <summary>
        /// Gets the default desired size of this node
        /// </summary>
        public override SMSize DefaultSize
        {
            get
            {
                return TimedLoop.GetDesiredBorderNodeSize(this);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the TimedLoopBuiltIn can be multiple on each side.
        /// </summary>        
        public override BorderNodeMultiplicity Multiplicity
        {
            get { return BorderNodeMultiplicity.LimitedPerSide; }
        }

        /// <summary>
        /// Gets a value indicating whether the TimedLoopBuiltIn terminal identifiers always match those of the alias parent.
        /// </summary>        
        public override bool TerminalIdentifiersMatchAliasParent
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Ensures this BorderNode, and potentially its terminals, are consistent with the diagram's current state from
        /// the basis of the change in bounds of the owning structure.
        /// </summary>
        /// <param name="hints">Hints on why this is needed.</param>
        /// <param name="oldBoundsMinusNewBounds">The old bounds minus the new bounds of the component from which this method was invoked (typically a diagram).</param>
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            EnsureViewWork(hints, oldBoundsMinusNewBounds);
        }

        /// <summary>
        /// Ensures that this IViewElement is consistent with its current state and Host.
        /// </summary>
        /// <param name="hints">Hints on the event requesting the ensure view.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Aliases are merged before the view work so that the arranged terminals include them.
            EnsureTerminals();

            // A zero difference means no directional movement comes from the structure.
            EnsureViewWork(hints, new RectDifference(0F, 0F, 0F, 0F));
        }

        private void EnsureViewWork(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            // An unattached built-in has nothing to align to, so the base work is skipped.
            if (Structure != null)
            {
                base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
            }
        }

        /// <inheritdoc />
        protected override void ArrangeTerminals()
        {
            for (int innerIndex = 0; innerIndex < InnerTerminals.Count(); innerIndex++)
            {
                var nodePositionRank = _terminalLookup.First(t => t.Key == InnerTerminals.ElementAt(innerIndex).TerminalIdentifier).Value.NodePositionRank;

                // Hotspots determined from the right edge for loop's left border and left edge for right border.
                float terminalHotSpotX = Docking == BorderNodeDocking.Left ? Width : 0;
                // Vertical placement depends on the rank and not on the list order: each rank step
                // adds 10 units below the large-terminal base offset, so rank 2 sits 20 below rank
                // 0.
                float terminalHotSpotY = TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Large)
                                                + 10 * nodePositionRank;
                InnerTerminals.ElementAt(innerIndex).Hotspot = new SMPoint(terminalHotSpotX, terminalHotSpotY);
            }

            for (int outerIndex = 0; outerIndex < OuterTerminals.Count(); outerIndex++)
            {
                var nodePositionRank = _terminalLookup.First(t => t.Key == OuterTerminals.ElementAt(outerIndex).TerminalIdentifier).Value.NodePositionRank;

                // Hotspots determined from the left edge for loop's left border and right edge for right border.
                float terminalHotSpotX = Docking == BorderNodeDocking.Left ? 0 : Width;
                // Uses the same rank spacing as the inner terminals, so the inner and outer
                // terminals of one rank line up.
                float terminalHotSpotY = TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Large)
                                                + 10 * nodePositionRank;
                OuterTerminals.ElementAt(outerIndex).Hotspot = new SMPoint(terminalHotSpotX, terminalHotSpotY);
            }
        }

        /// <summary>
        /// Modify the top of the other border nodes so that they match the top of this border node.
        /// </summary>
        /// <param name="borderNode">The TimedLoopBuiltIn used to modify the top of the other TimedLoopBuiltIns.</param>
        protected void SetMatchedTops(TimedLoopBuiltIn borderNode)
        {
            if (borderNode != null)
            {
                borderNode.Top = Top;
            }
        }

        /// <summary>
        /// Gets the specific kind of this built-in, composed of the owner's domain, the owner's element name and this element's name.
        /// </summary>
        public override string SpecificKind
        {
            // Throws if Owner is null, so this is only valid once the built-in is owned.
            get { return this.Owner.DomainName + ":" + this.Owner.XmlElementName.LocalName + "." + XmlElementName.LocalName; }
        }

        /// <summary>
        /// Gets the specific kind for the passed-in terminal.
        /// </summary>
        /// <param name="terminal">The terminal to get the kind for.</param>
        /// <returns>The specific kind of this built-in followed by the terminal identifier.</returns>
        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            // Underscores in the identifier become spaces in the kind string.
            return SpecificKind + "." + terminal.TerminalIdentifier.Replace('_', ' ');
        }

        /// <summary>
        /// Gets inner TimedLoop under this Border Node
        /// </summary>
        public TimedLoop TimedLoop
        {
            // Null when the built-in is not attached, or is attached to a structure that is not a
            // TimedLoop.
            get { return Structure as TimedLoop; }
        }

        /// <summary>
        /// Gets the maximum terminal index that should exist on this border node.
        /// </summary>
        /// <returns>The maximum terminal index that should exist on this border node.</returns>
        public uint MaxTerminalIndex() 
        {
            return _maxTerminalIndex;
        }

        /// <summary>
        /// If the structure is bound, make sure that all of the BorderNodeTerminals
        /// of this BorderNode are merged with corresponding terminals on this node's alias parent.
        /// </summary>
        public void EnsureTerminals()
        {
            // Does nothing until the built-in is attached to a TimedLoop.
            if (TimedLoop != null)
            {
                foreach (BorderNodeTerminal outerTerminal in OuterTerminals)
                {
                    // Outer terminals alias onto the loop itself and inner terminals alias onto
                    // its nested diagram.
                    TimedLoop.AddTerminalAlias(outerTerminal);
                }

                foreach (BorderNodeTerminal innerTerminal in InnerTerminals)
                {
                    TimedLoop.NestedDiagram.AddTerminalAlias(innerTerminal);
                }
            }
        }
    }
}
