/*
 * Serves as the base class for the timed loop's fixed border nodes, tunnels whose terminal set
 * comes from a static description table. Each subclass's constructor passes terminal infos and a
 * node type, and these fill a static dictionary that every instance of that node type shares. Init
 * creates one terminal per dictionary entry, then finalizes roles, primaries and the view, either
 * at once or after parsing. Terminal hotspots are spaced 10 units apart by rank, matching the
 * height that TimedLoop gives the node from MaxTerminalIndex.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    abstract public class TimedLoopBuiltIn : Tunnel
    {
        #region Fields
        /// <summary>
        /// One more than the highest NodePositionRank seen, that is, the number of rank slots. For
        /// ranks 0, 1 and 2 it is 3.
        /// </summary>
        readonly uint _maxTerminalIndex;
        readonly BorderNodeType _nodeType;

        /// <summary>
        /// One lookup per node type, keyed by terminal name and shared across all instances;
        /// GetDictionary picks the one to use.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "this dictionary is immutable at runtime, so we won't stress multi threaded scenario")]
        static Dictionary<string, TimedLoopBuiltInTerminalInfo> _executionSystemTerminalLookup = new Dictionary<string, TimedLoopBuiltInTerminalInfo>();
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "this dictionary is immutable at runtime, so we won't stress multi threaded scenario")]
        static Dictionary<string, TimedLoopBuiltInTerminalInfo> _timingErrorTerminalLookup = new Dictionary<string, TimedLoopBuiltInTerminalInfo>();
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "this dictionary is immutable at runtime, so we won't stress multi threaded scenario")]
        static Dictionary<string, TimedLoopBuiltInTerminalInfo> _leftTimingSourceTerminalLookup = new Dictionary<string, TimedLoopBuiltInTerminalInfo>();
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "this dictionary is immutable at runtime, so we won't stress multi threaded scenario")]
        static Dictionary<string, TimedLoopBuiltInTerminalInfo> _rightTimingSourceTerminalLookup = new Dictionary<string, TimedLoopBuiltInTerminalInfo>();
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "this dictionary is immutable at runtime, so we won't stress multi threaded scenario")]
        static Dictionary<string, TimedLoopBuiltInTerminalInfo> _timingStatisticsTerminalLookup = new Dictionary<string, TimedLoopBuiltInTerminalInfo>();
        #endregion

        #region IDocumented Overrides
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            return StaticDocumentation.RetrieveForTerminal(this, "TimedLoop_BuiltIn_" + terminal.TerminalIdentifier);
        }
        #endregion

        #region ITypeSource Overrides
        /// <summary>
        /// Enumerable.First throws if the terminal identifier has no entry. A node docked Left
        /// returns the outer default value; any other docking returns the inner default value.
        /// </summary>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            var defaultValueInfo =
                GetDictionary().First(t => t.Key == terminal.TerminalIdentifier).Value;
            return Docking != BorderNodeDocking.Left ? defaultValueInfo.InnerDefaultValue : defaultValueInfo.OuterDefaultValue;
        }
        #endregion

        #region Constructor and Initializer

        #region Terminal Setup
        /// <summary>
        /// Terminals are created during Init; when parsing, finalizing is deferred to a post-parse
        /// fixup, so roles and primaries are set once the parsed element is complete.
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            InitialSetupTimedLoopBuiltIn(this);

            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterPostParseFixup(this, (element, services) =>
                {
                    FinalizeSetupTimedLoopBuiltIn(this);
                });
            }
            else
            {
                FinalizeSetupTimedLoopBuiltIn(this);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimedLoopBuiltIn"/> class.
        /// </summary>
        /// <param name="terminalInfoItems">The terminal info items.</param>
        /// <param name="nodeType">Type of the node.</param>
        protected TimedLoopBuiltIn(IEnumerable<TimedLoopBuiltInTerminalInfo> terminalInfoItems, BorderNodeType nodeType)
        {
            // _nodeType must be set before GetDictionary is called, since it selects the
            // dictionary.
            _nodeType = nodeType;

            var terminalInfoLookup = this.GetDictionary();
            var maxTerminalIndex = (uint) 0;
            foreach (var terminalInfo in terminalInfoItems)
            {
                // The first info for a name wins and later ones are not added, but every item's
                // rank still counts toward the maximum.
                if (!terminalInfoLookup.ContainsKey(terminalInfo.Name))
                {
                    terminalInfoLookup.Add(terminalInfo.Name, terminalInfo);
                }
                maxTerminalIndex = maxTerminalIndex < terminalInfo.NodePositionRank
                                     ? terminalInfo.NodePositionRank
                                     : maxTerminalIndex;
            }
            _maxTerminalIndex = maxTerminalIndex + 1;
        }

        private static void InitialSetupTimedLoopBuiltIn(TimedLoopBuiltIn builtIn)
        {
            builtIn.CreateTerminals();
        }

        /// <summary>
        /// Finalizes the TimedLoopBuiltIn. Makes sure position information is up-to-date.
        /// </summary>
        /// <param name="builtIn">The built in.</param>
        private void FinalizeSetupTimedLoopBuiltIn(TimedLoopBuiltIn builtIn)
        {
            builtIn.FinalizeTerminals();
            builtIn.EnsureView(EnsureViewHints.DescendentReposition);
        }

        /// <summary>
        /// Adds one terminal per dictionary entry. A position flag of Top, Left or Bottom makes it
        /// an input; anything else makes it an output. All terminals start as non-primary until
        /// FinalizeTerminals runs.
        /// </summary>
        private void CreateTerminals()
        {
            foreach (var terminalInfoKeyValue in this.GetDictionary())
            {
                var borderNodeTerminal = (BorderNodeTerminal) AddTerminal(terminalInfoKeyValue.Key);
                borderNodeTerminal.Primary = false;
                bool isInput = (terminalInfoKeyValue.Value.TerminalPosition & (TimedLoopBuiltInTerminalNodePosition.Top | TimedLoopBuiltInTerminalNodePosition.Left | TimedLoopBuiltInTerminalNodePosition.Bottom)) > 0;
                borderNodeTerminal.Direction = isInput ? Direction.In : Direction.Out;
                borderNodeTerminal.DataType = terminalInfoKeyValue.Value.DataType;
            }
        }

        /// <summary>
        /// Finalizes the terminals.
        /// </summary>
        private void FinalizeTerminals()
        {
            // On a right-docked node, inputs become aliases; on any other docking, outputs do; the
            // remaining terminals are Normal.
            foreach (var term in this.BorderNodeTerminals)
            {
                bool isInput = term.Direction == Direction.In;
                bool isOutput = term.Direction == Direction.Out;
                bool isRightSide = Docking == BorderNodeDocking.Right;
                if ((isRightSide && isInput) || (!isRightSide && isOutput))
                {
                    term.Role = BorderNodeTerminalRole.Alias;
                }
                else
                {
                    term.Role = BorderNodeTerminalRole.Normal;
                }
            }

            // The first outer and the first inner terminal become primary.
            if (OuterTerminals.Any())
            {
                OuterTerminals.First().Primary = true;
            }

            if (InnerTerminals.Any())
            {
                InnerTerminals.First().Primary = true;
            }
        }
        #endregion
        #endregion

        #region Overrides

        #region Diagnostics
        /// <summary>
        /// A built-in cannot be deleted, and ExactlyOne multiplicity allows one per loop.
        /// </summary>
        public override bool CanDelete
        {
            get { return false; }
        }
        #endregion

        public override SMSize DefaultSize
        {
            get
            {
                // Size comes from the owning loop's sizing rule; this property reaches it through
                // the TimedLoop property.
                return TimedLoop.GetDesiredBorderNodeSize(this);
            }
        }

        public override BorderNodeMultiplicity Multiplicity
        {
            get { return BorderNodeMultiplicity.ExactlyOne; }
        }


        public override bool TerminalIdentifiersMatchAliasParent
        {
            get
            {
                return false;
            }
        }


        #endregion

        #region Ensure View
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            EnsureViewWork(hints, oldBoundsMinusNewBounds);
        }
        /// <summary>
        /// EnsureView registers terminal aliases first, then lays out with an empty bounds
        /// difference; EnsureViewDirectional skips the alias step.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            EnsureTerminals();
            EnsureViewWork(hints, new RectDifference(0, 0, 0, 0));
        }
        private void EnsureViewWork(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            // No layout is done until the node is inside a structure.
            if (Structure != null)
            {
                base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
            }
        }
        #endregion

        #region Terminal Setup
        /// <summary>
        /// Returns null for any other node type, and callers here use the result without a check.
        /// </summary>
        private Dictionary<string, TimedLoopBuiltInTerminalInfo> GetDictionary()
        {
            switch (_nodeType)
            {
                case BorderNodeType.TimingError:
                    return _timingErrorTerminalLookup;
                case BorderNodeType.LeftTimingSource:
                    return _leftTimingSourceTerminalLookup;
                case BorderNodeType.RightTimingSource:
                    return _rightTimingSourceTerminalLookup;
                case BorderNodeType.TimingStatistics:
                    return _timingStatisticsTerminalLookup;
                case BorderNodeType.ExecutionSystem:
                    return _executionSystemTerminalLookup;
            }

            return null;
        }
        /// <summary>
        /// Terminals are matched to their info by Description and placed at y = small-terminal
        /// hotspot offset + 10 * rank. For rank 2 that is the offset plus 20.
        /// </summary>
        protected override void ArrangeTerminals()
        {
            var terminalInfoLookup = this.GetDictionary();

            for (int i = 0; i < InnerTerminals.Count(); ++i)
            {
                var nodePosRank = terminalInfoLookup.First(t => t.Key == InnerTerminals.ElementAt(i).Description).Value.NodePositionRank;
                // On a left-docked node, inner terminals sit on the right edge (x = Width) and
                // outer ones on x = 0; otherwise the sides swap.
                var dx = Docking == BorderNodeDocking.Left ? Width : 0;
                var dy = TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small) + (10 * nodePosRank);
                InnerTerminals.ElementAt(i).Hotspot = new SMPoint(dx, dy);
            }
            
            for (int i = 0; i < OuterTerminals.Count(); ++i)
            {
                var nodePosRank = terminalInfoLookup.First(t => t.Key == OuterTerminals.ElementAt(i).Description).Value.NodePositionRank;
                var dx = Docking == BorderNodeDocking.Left ? 0 : Width;
                var dy = TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small) + (10 * nodePosRank);
                OuterTerminals.ElementAt(i).Hotspot = new SMPoint(dx, dy);
            }
        }
        #endregion

        #region Since All Builtins Do Not Move Up Or Down
        /// <summary>
        /// For all TimedLoopBuiltInNodes
        /// </summary>
        protected void SetMatchedTops(TimedLoopBuiltIn borderNode)
        {
            if (borderNode != null)
            {
                borderNode.Top = this.Top;
            }
        }
        #endregion

        #region Convenience Methods
        public override string SpecificKind
        {
            // Built from the owner's domain name, the owner's element name and this node's element
            // name, as "domain:owner.node".
            get { return Owner.DomainName + ":" + Owner.XmlElementName.LocalName + "." + XmlElementName.LocalName; }
        }
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Appends the terminal identifier with underscores turned into spaces, so "A_B"
            // becomes "A B".
            return SpecificKind + "." + terminal.TerminalIdentifier.Replace('_', ' ');
        }

        public TimedLoop TimedLoop
        {
            // Null when the node is not inside a TimedLoop.
            get { return Structure as TimedLoop; }
        }
        public uint MaxTerminalIndex()
        {
            return _maxTerminalIndex;
        }

        /// <summary>
        /// Registers outer terminals as aliases on the loop and inner terminals on its nested
        /// diagram. It does nothing outside a TimedLoop.
        /// </summary>
        public void EnsureTerminals()
        {
            if (TimedLoop != null)
            {
                foreach (var terminal in this.OuterTerminals)
                {
                    TimedLoop.AddTerminalAlias(terminal);
                }

                foreach (var terminal in this.InnerTerminals)
                {
                    TimedLoop.NestedDiagram.AddTerminalAlias(terminal);
                }
            }
        }
        #endregion

    }
}
