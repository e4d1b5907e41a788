/*
 * Models an Array Subset node whose terminals sit in one flat list: the input array at position 0,
 * the output subarray at position 1, then one index terminal and one length terminal per
 * dimension. The constructor builds a rank-1 node, and the Rank setter inserts or removes
 * index/length pairs at the end of the list so that positions keep matching dimensions. Terminal
 * lookups, help lookups and layout all derive their answers from those positions. Layout depends
 * on the template: the icon view stacks the dynamic terminals on a 40-unit-wide icon, and the list
 * view puts each terminal on its own row.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents an Array Subset structure.
    /// </summary>
    [ExportOverloadInformation("NI:ArraySubset")]
    public class ArraySubset : GrowNode, IRankAdaptiveNode
    {
        /// <summary>
        /// Count of index/length terminal pairs after the two array terminals; it starts at 1 and
        /// is changed only through Rank or its undo callback.
        /// </summary>
        private int _rank;

        #region Serialization
        internal const string ElementName = "ArraySubset";
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        [XmlParserFactoryMethod("ArraySubset", "http://www.ni.com/LabVIEW.VI")]
        public static ArraySubset Create(IElementCreateInfo elementCreateInfo)
        {
            var structure = new ArraySubset();
            structure.Initialize(elementCreateInfo);
            return structure;
        }
        #endregion

        #region Constants
        /// <summary>
        /// These identifiers also serve as help resource names; the numbered formats give
        /// identifiers such as index0 and length0.
        /// </summary>
        private const string InputArrayTerminalIdentifier = "array";
        private const string OutputArrayTerminalIdentifier = "subarray";
        private const string LengthTerminalIdentifierPrefix = "length";
        private const string LengthTerminalIdentifierFormat = "length{0}";
        private const string IndexTerminalIdentifierPrefix = "index";
        private const string IndexTerminalIdentifierFormat = "index{0}";
        /// <summary>
        /// The two array terminals come before every dimension pair, so dimension d has its index
        /// at 2 + 2d and its length at 3 + 2d.
        /// </summary>
        private const int FixedTerminalCount = 2;
        #endregion
        /// <summary>
        /// Adds the terminals in a fixed order (array, subarray, index0, length0), and every
        /// positional lookup in this class depends on that order.
        /// </summary>
        protected ArraySubset()
        {
            // The array terminals.
            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.DoubleArray1D, InputArrayTerminalIdentifier,
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0)));
            AddComponent(new NodeTerminal(Direction.Output, SolvaNia.DoubleArray1D, OutputArrayTerminalIdentifier,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0)));

            // First index and length terminal.
            const uint firstDynamicTerminalPosition = 2;
            var terminalIdentifier = string.Format(CultureInfo.InvariantCulture, IndexTerminalIdentifierFormat, 0);
            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.Int32, terminalIdentifier,
               TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, firstDynamicTerminalPosition)));
            terminalIdentifier = string.Format(CultureInfo.InvariantCulture, LengthTerminalIdentifierFormat, 0);
            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.Int32, terminalIdentifier,
               TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, firstDynamicTerminalPosition + 1)));

            // Set directly rather than through Rank, because going through the setter would insert
            // a second pair of terminals.
            _rank = 1;
            SetIconViewGeometry();
        }

        /// <summary>
        /// Makes the icon 40 units wide, pins the two array terminals to the top row, and then
        /// stacks the dynamic terminals below them.
        /// </summary>
        private void SetIconViewGeometry()
        {
            const float iconWidth = 40f;
            Width = iconWidth;
            // Assume that the first two terminals are input output array terminals.
            var terminal = NodeTerminals.ToArray();
            terminal[0].Hotspot = TerminalHotspots.Input1;
            terminal[1].Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0);
            ArrangeDynamicTerminals();
        }

        #region Properties

        /// <summary>
        /// The array input terminal.
        /// </summary>
        public NodeTerminal ArrayInTerminal
        {
            get { return NodeTerminals.ElementAt(0); }
        }

        /// <summary>
        /// The array output terminal.
        /// </summary>
        public NodeTerminal ArrayOutTerminal
        {
            get { return NodeTerminals.ElementAt(1); }
        }

        /// <summary>
        /// Gets the index terminal for the dimension.
        /// </summary>
        /// <param name="dimension">The dimension.</param>
        /// <returns>The index terminal.</returns>
        public NodeTerminal GetIndexTerminal(int dimension)
        {
            // Accepts only 0 through Rank - 1; any other value throws an out-of-range argument
            // error.
            Verifier.Verify(dimension, dimension >= 0 && dimension < Rank, ExceptionGenerator.ArgumentOutOfRange, "dimension");
            // For dimension 1 this is element 2 + 2 = 4, and the matching length terminal is
            // element 5.
            return NodeTerminals.ElementAt(FixedTerminalCount + (2 * dimension));
        }

        /// <summary>
        /// Gets the length terminal for the dimension.
        /// </summary>
        /// <param name="dimension">The dimension.</param>
        /// <returns>The length terminal.</returns>
        public NodeTerminal GetLengthTerminal(int dimension)
        {
            Verifier.Verify(dimension, dimension >= 0 && dimension < Rank, ExceptionGenerator.ArgumentOutOfRange, "dimension");
            return NodeTerminals.ElementAt(FixedTerminalCount + (2 * dimension) + 1);
        }


        /// <summary>
        /// Determines whether the terminal at the specified position is an index terminal.
        /// </summary>
        /// <param name="terminalPosition">The terminal position.</param>
        /// <returns>True or false.</returns>
        private bool IsIndexTerminalPosition(int terminalPosition)
        {
            // Positions 2, 4 and 6 count as index positions, and positions 0 and 1 give negative
            // values and are rejected; a position of -1 from a failed IndexOf gives -3 and is
            // rejected as well.
            var dynamicTerminalPosition = terminalPosition - FixedTerminalCount;
            return dynamicTerminalPosition >= 0 && dynamicTerminalPosition % 2 == 0;
        }

        /// <summary>
        /// Determines whether the terminal at the specified position is the length terminal.
        /// </summary>
        /// <param name="terminalPosition">The terminal position.</param>
        /// <returns>True or false.</returns>
        private bool IsLengthTerminalPosition(int terminalPosition)
        {
            // Positions 3, 5 and 7 count as length positions, because their offset past the array
            // terminals is odd.
            var dynamicTerminalPosition = terminalPosition - FixedTerminalCount;
            return dynamicTerminalPosition >= 0 && dynamicTerminalPosition % 2 == 1;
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
            // Only terminals owned by this node can be documented; a terminal from another node
            // throws.
            if (terminal.Owner != this)
                throw new InvalidOperationException();

            string resourceName;
            // -1 means no extra substitution; it is replaced only for index terminals when there
            // is more than one dimension.
            int additionalSubstitution = -1;
            if (terminal == ArrayInTerminal)
                resourceName = InputArrayTerminalIdentifier;
            else if (terminal == ArrayOutTerminal)
                resourceName = OutputArrayTerminalIdentifier;
            else
            {
                // This is a dynamic terminal.
                int terminalPosition = Components.IndexOf(terminal);
                // A one-dimensional node uses the plain index and length resources, so
                // named-dimension wording is used only when Rank is above 1.
                if (Rank == 1)
                    resourceName = IsIndexTerminalPosition(terminalPosition) ? IndexTerminalIdentifierPrefix : LengthTerminalIdentifierPrefix;
                else if (IsIndexTerminalPosition(terminalPosition))
                {
                    // Integer division turns the position into a dimension number; for example,
                    // position 6 gives (6 - 2) / 2 = 2.
                    var pair = ArrayDocumentationHelpers.HandleCommonNamedIndexConversion((terminalPosition - FixedTerminalCount) / 2, Rank);
                    resourceName = pair.ResourceName;
                    additionalSubstitution = pair.TerminalSubstitution;
                }
                else
                    resourceName = LengthTerminalIdentifierPrefix;
            }

            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, resourceName, additionalSubstitution);
        }

        /// <summary>
        /// Gets the help ID string for the terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The help ID.</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Every index terminal maps to the same ".index" help ID and every length terminal to
            // ".length", whatever its dimension; the array terminals fall through to the base
            // class.
            int terminalPosition = Components.IndexOf(terminal);
            if (IsIndexTerminalPosition(terminalPosition))
                return SpecificKind + ".index";
            if (IsLengthTerminalPosition(terminalPosition))
                return SpecificKind + ".length";
            return base.TerminalSpecificKind(terminal);
        }

        #endregion

        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        /// <param name="visitor">IElement visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var vivisitor = visitor as IVirtualInstrumentVisitor;
            if (vivisitor != null)
                vivisitor.VisitArraySubset(this);
            else
                base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// Ensure view state.
        /// </summary>
        /// <param name="hints">The hints.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the layout for the chosen template, while a bounds-only
            // change just rearranges the list view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                {
                    // Assume that the first two terminals are input output array terminals.
                    var terminal = NodeTerminals.ToArray();
                    const int firstDynamicTerminalPosition = 2;
                    // In list view the input array takes row 0, and the output subarray sits on
                    // the same row at the right edge.
                    terminal[0].Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 0);
                    terminal[1].Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 0);
                    // Dynamic terminals take rows 1 onward in list order; for example, terminal 3
                    // (length0) goes to row 2.
                    for(uint i = firstDynamicTerminalPosition; i < terminal.Length; i++)
                        terminal[i].Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 1 + (i - firstDynamicTerminalPosition));
                    // One row for the arrays plus two per dimension, so Rank 2 gives 5 rows
                    // between the header and the footer.
                    Height = ListViewHeaderHeight + (TerminalHotspots.LargeTerminalSize * (1 + (2 * Rank))) + ListViewFooterHeight;
                    Width = 150;
                }
            }
            else if (hints.HasBoundsHint())
                ArrangeListViewOutputs();
        }

        /// <summary>
        /// Stacks every terminal after the first two, two small-terminal sizes apart, and sizes the
        /// bounds to the resulting bottom margin with a fixed width of 40.
        /// </summary>
        void ArrangeDynamicTerminals()
        {
            var bottomMargin = TerminalHotspots.ArrangeTerminalsVertically(NodeTerminals.Skip(2), (2 * TerminalHotspots.SmallTerminalSize), TerminalSize.Small, TerminalVerticalPlacement.FirstTerminalAtCenter);
            Bounds = new SMRect(Left, Top, 40, bottomMargin);
        }

        /// <summary>
        /// The Rank property symbol.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static readonly PropertySymbol RankPropertySymbol = ExposeStaticProperty<ArraySubset>("Rank",
            obj => obj.Rank,
            (obj, value) => obj.Rank = (int)value,
            PropertySerializers.IntegerSerializer,
            1);

        /// <summary>
        /// The rank of the array that this array subset function operates on.
        /// </summary>
        public int Rank
        {
            // Reads the field only; no terminals are changed on get.
            get
            {
                return _rank;
            }
            set
            {
                // Returning early on an unchanged value means no transaction item or relayout is
                // recorded.
                if (_rank == value)
                    return;

                int oldRank = _rank;
                int newRank = value;
                int difference = newRank - oldRank;
                bool add = true;
                // Each dimension owns two terminals, so with 2 per dimension this is the
                // dynamic-list offset of the first pair to add.
                int firstTerminalPosition = FixedTerminalCount*oldRank;

                if (difference < 0)
                {
                    add = false;
                    // When shrinking, this is instead the offset of the first pair to drop, that
                    // is, two times the new rank.
                    firstTerminalPosition = FixedTerminalCount*(oldRank + difference);
                }

                if (add)
                {
                    for (int terminalNumber = 0; terminalNumber < difference; ++terminalNumber)
                    {
                        // Growing from rank 1 to rank 3 inserts index1 and length1 at positions 4
                        // and 5, then index2 and length2 at 6 and 7.
                        int terminalPosition = FixedTerminalCount + firstTerminalPosition + (FixedTerminalCount*terminalNumber);
                        string terminalIdentifier = string.Format(CultureInfo.InvariantCulture,
                            IndexTerminalIdentifierFormat, oldRank + terminalNumber);
                        var terminal = new NodeTerminal(Direction.Input, SolvaNia.Int32,
                            terminalIdentifier);
                        InsertTerminal(terminalPosition, terminal);

                        // Insert the Length terminal at the next position.
                        terminalPosition++;
                        terminalIdentifier = string.Format(CultureInfo.InvariantCulture,
                            LengthTerminalIdentifierFormat, oldRank + terminalNumber);
                        terminal = new NodeTerminal(Direction.Input, SolvaNia.Int32,
                            terminalIdentifier);
                        InsertTerminal(terminalPosition, terminal);
                    }
                }
                else
                {
                    // Shrinking from rank 3 to rank 1 removes starting at 2 + 2 = 4, the first
                    // terminal past the pairs being kept.
                    int removeTerminalPosition = FixedTerminalCount + firstTerminalPosition;

                    for (int terminalNumbersToRemove = 0; terminalNumbersToRemove < Math.Abs(difference); terminalNumbersToRemove++)
                    {
                        // Both calls use the same position because each removal shifts the later
                        // terminals down by one; two removals per dimension drop exactly one pair.
                        RemoveComponent(Terminals.ElementAt(removeTerminalPosition));
                        RemoveComponent(Terminals.ElementAt(removeTerminalPosition));
                    }
                }
                // Assigned only after the terminals are changed, so Rank agrees with the terminal
                // list from here on.
                _rank = newRank;

                // The undo/redo callback only reassigns _rank.
                TransactionRecruiter.EnlistPropertyItem(this, "Rank", oldRank, newRank,
                    (int r, TransactionItemCallbackReason _) => _rank = r, TransactionHints.Semantic);

                // The icon view only needs the dynamic terminals restacked, while other templates
                // go through the bounds path of EnsureView.
                if (Template == ViewElementTemplate.Icon)
                    ArrangeDynamicTerminals();
                else
                    EnsureView(EnsureViewHints.Bounds);
            }
        }

        /// <summary>
        /// Property symbol for the NodeTerminals property.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<ArraySubset>(PropertySerializers.NodeTerminalsAllVariableReferenceSerializer);
    }
}
