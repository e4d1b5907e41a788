using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.Resources;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted;
using BorderNode = NationalInstruments.SourceModel.BorderNode;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// An outer and inner border node terminal that together make up one history of a shift register.
    /// </summary>
    public struct TerminalPair
    {
        /// <summary>
        /// Gets or sets the outer terminal.
        /// </summary>
        public BorderNodeTerminal Outer { get; set; }

        /// <summary>
        /// Gets or sets the inner terminal.
        /// </summary>
        public BorderNodeTerminal Inner { get; set; }

        /// <summary>
        /// Compares two pairs by the identity of their terminals.
        /// </summary>
        /// <param name="other">The pair to compare with.</param>
        /// <returns>True if both terminals are the same.</returns>
        public bool Equals(TerminalPair other)
        {
            // Two pairs are equal only when both hold the very same terminal objects, not
            // terminals that merely look alike.
            return ReferenceEquals(other.Outer, Outer) && ReferenceEquals(other.Inner, Inner);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj is TerminalPair)
            {
                return Equals((TerminalPair)obj);
            }

            // For any other object the check falls back to value-type equality of this struct.
            return base.Equals(obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Uses the default struct hash, so pairs that compare equal by reference are not
            // promised the same hash.
            return base.GetHashCode();
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        public static bool operator ==(TerminalPair pair1, TerminalPair pair2)
        {
            return pair1.Equals(pair2);
        }

        /// <summary>
        /// Inequality operator.
        /// </summary>
        public static bool operator !=(TerminalPair pair1, TerminalPair pair2)
        {
            return !pair1.Equals(pair2);
        }
    }

    /// <summary>
    /// Represents the left end of a shift register with 1 or more historys.
    /// </summary>
    public class LeftShiftRegister : NationalInstruments.SourceModel.Tunnel
    {
        private const string ElementName = "LeftShiftRegister";

        /// <summary>
        /// Gets the BorderNodeTerminalsPropertySymbol.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "The arguments used are not overridden")]
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "It is a readonly field")]
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "It is immutable once constructed")]
        public static readonly PropertySymbol BorderNodeTerminalsPropertySymbol = BorderNode.ExposeVariableBorderNodeTerminalsProperty<LeftShiftRegister>(PropertySerializers.BorderNodeTerminalsAllVariableReferenceSerializer);

        /// <summary>
        /// Gets the Right register property symbol.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "The arguments used are not overridden")]
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "It is a readonly field")]
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "It is immutable once constructed")]
        public static readonly PropertySymbol RightRegisterPropertySymbol = ExposeStaticProperty<LeftShiftRegister>("RightRegister", obj => obj.RightShiftRegister, (obj, value) => obj.RightShiftRegister = (RightShiftRegister)value, PropertySerializers.NonObservingIdentifierReferenceSerializer);

        private RightShiftRegister _rightShiftRegister;

        #region XML Serialization

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Factory method, for use by XmlParsing.
        /// </summary>
        /// <param name="elementCreateInfo">The information needed to create the element.</param>
        /// <returns>New element.</returns>
        [XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
        public static LeftShiftRegister Create(IElementCreateInfo elementCreateInfo)
        {
            // When loading, terminals come from the file, so the constructor must not make its own
            // default pair.
            var element = new LeftShiftRegister(elementCreateInfo.ForParse);
            element.Initialize(elementCreateInfo);
            return element;
        }
        #endregion  //XML Serialization

        /// <summary>
        /// Initializes a new instance of the LeftShiftRegister class.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = @"Only called with subclass-known parameters")]
        public LeftShiftRegister()
            : this(false)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="forLoad">Indicates whether or not this element is being instantiated as part of a load.  When false,
        /// the element is being created via the ToolUI.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = @"Only called with subclass-known parameters")]
        public LeftShiftRegister(bool forLoad)
        {
            Docking = BorderNodeDocking.Left;

            // keep first pair as the primary pair
            if (!forLoad)
            {
                // "o0" and "i0" mark history 0; AddHistory builds later names from the depth, such
                // as "o1" and "i1".
                MakePrimaryOuterTerminal(null).TerminalIdentifier = "o0";
                MakePrimaryInnerTerminal(null).TerminalIdentifier = "i0";
            }
        }

        /// <summary>
        /// Gets or sets the RightShiftRegister
        /// </summary>
        public RightShiftRegister RightShiftRegister
        {
            get => _rightShiftRegister;
            set
            {
                if (!ReferenceEquals(_rightShiftRegister, value))
                {
                    // The change is recorded in the transaction first, so undo can restore the old
                    // reference.
                    TransactionRecruiter.EnlistPropertyItem(this, "RightShiftRegister", _rightShiftRegister, value, (val, _) => _rightShiftRegister = val, TransactionHints.Semantic);
                    _rightShiftRegister = value;
                }
            }
        }

        /// <summary>
        /// Gets the multiplicity of this border node type
        /// </summary>
        public override BorderNodeMultiplicity Multiplicity => BorderNodeMultiplicity.Many;

        /// <inheritdoc />
        public override bool CanTrimCompositeWireJoint => false;

        /// <inheritdoc />
        public override bool RemoveOnDisconnected => false;

        /// <inheritdoc />
        public override bool TerminalIdentifiersMatchAliasParent => false;

        /// <summary>
        /// Gets the Loop structure that this lives in.
        /// </summary>
        public Loop Loop => Structure as Loop;

        /// <summary>
        /// Gets the Inner terminal, at least until we have support for multiple terminals connected to one BorderNode.
        /// </summary>
        public BorderNodeTerminal InnerTerminal => PrimaryInnerTerminals.FirstOrDefault();

        /// <summary>
        /// Gets the default size
        /// </summary>
        public override SMSize DefaultSize
        {
            get
            {
                const float height = 10;
                // Each history after the first adds one rounded height; for example, three
                // histories give 10 * 2 + 10 = 30.
                var adjustedHeight = height.ToNearestMultiple(5, NearestMultiple.Next) * (HistoryDepth - 1) + height;
                return new SMSize(13, adjustedHeight);
            }
        }

        /// <summary>
        /// Get the minimal view dimensions
        /// </summary>
        public override SMSize MinimumSize
        {
            get
            {
                // Stays 0 when nothing is wired, so the minimum height is one history row of 10.
                var bottomWireableTerminal = 0;
                for (int i = 0; i < HistoryTerminals.Count; i++)
                {
                    TerminalPair historyPair = HistoryTerminals[i];
                    if (historyPair.Inner.Connected || historyPair.Outer.Connected)
                    {
                        // Keeps the lowest history with a wire, so shrinking cannot hide a wired
                        // terminal; for example, a wire on index 2 gives a height of 30.
                        bottomWireableTerminal = i;
                    }
                }

                var bottomWireableTerminalRelativeY = (bottomWireableTerminal + 1) * 10;
                return new SMSize(13, bottomWireableTerminalRelativeY);
            }
        }

        /// <summary>
        /// Method to add a history to the left border node, will automatically update the right border node as well.
        /// </summary>
        /// <returns>The terminal pair that was created for this history</returns>
        public TerminalPair AddHistory()
        {
            // Taken before the new terminals are added, so the new pair is named after the old
            // depth, for example "o2" and "i2" when the depth was 2.
            int currDepth = HistoryDepth;

            var noTerminalsToStart = !Terminals.Any();
            var outerBorderNodeTerminal = MakeOuterTerminal("o" + currDepth.ToString(CultureInfo.InvariantCulture), string.Empty, Structure);
            // The inner terminal goes on the first nested diagram, so the structure must have at
            // least one.
            var innerBorderNodeTerminal = MakeInnerTerminal("i" + currDepth.ToString(CultureInfo.InvariantCulture), string.Empty, Structure.NestedDiagrams.First());
            if (noTerminalsToStart)
            {
                // If we are adding the first pair, make sure to mark it as such
                outerBorderNodeTerminal.Primary = true;
                // Only the first pair is primary, keeping index 0 as the primary pair.
                innerBorderNodeTerminal.Primary = true;
            }

            //Call ensure view node. This will call EnsureTerminalGeometry based on the current HistoryDepth
            //property, so the added history will be in that geometry. (relative to other terminals)
            EnsureView(EnsureViewHints.ForUserEdit);
            // The right register may not be linked yet, for example while the element is first
            // being placed.
            RightShiftRegister?.EnsureView(EnsureViewHints.ForUserEdit);
            TransactionRecruiter.EnlistPropertyChanged(this, "HistoryTerminals");
            return new TerminalPair() { Outer = outerBorderNodeTerminal, Inner = innerBorderNodeTerminal };
        }

        /// <summary>
        /// Method to remove the last history from the loop
        /// </summary>
        public void RemoveHistory()
        {
            // Two terminals make one history, so the last history can never be removed.
            if (Terminals.Count() <= 2)
            {
                throw new System.InvalidOperationException("Cannot remove history when only have one shift register.");
            }

            // The outer and inner terminals of the bottom history are the last two, so two deletes
            // remove exactly one pair.
            Terminals.Last().Delete();
            Terminals.Last().Delete();

            EnsureView(EnsureViewHints.ForUserEdit);
            // Unlike AddHistory, this assumes the right register is already set.
            RightShiftRegister.EnsureView(EnsureViewHints.ForUserEdit);
            TransactionRecruiter.EnlistPropertyChanged(this, "HistoryTerminals");
        }

        /// <summary>
        /// The current Depth of history
        /// </summary>
        public int HistoryDepth => Terminals.Count() / 2;

        /// <summary>
        /// Switches shift registers that are on the wrong diagram.
        /// </summary>
        public override BorderNodeTerminal SwitchWireableTerminalIfNecessary(Restricted.SourceModel.DiagramPath path, BorderNodeTerminal currentStartTerminal)
        {
            // Only a terminal on the diagram outside the loop is swapped; terminals on other
            // diagrams are returned unchanged.
            if (ReferenceEquals(currentStartTerminal.Diagram, Structure.OwningDiagram))
            {
                return NationalInstruments.Design.WiringHelpers.SwitchWireableTerminal(path, currentStartTerminal, this);
            }

            return currentStartTerminal;
        }

        /// <summary>
        /// Gets the list of terminal pairs from the top to bottom of the shift register.
        /// </summary>
        public IList<TerminalPair> HistoryTerminals
        {
            get
            {
                var terminalPairList = new List<TerminalPair>();
                // Terminals are read in order as outer, inner pairs, so the layout must stay even
                // for outer and odd for inner.
                for (int i = 0; i < BorderNodeTerminals.Count(); i += 2)
                {
                    terminalPairList.Add(new TerminalPair
                    {
                        Outer = BorderNodeTerminals.ElementAt(i),
                        Inner = BorderNodeTerminals.ElementAt(i + 1)
                    });
                }

                return terminalPairList;
            }
        }

        /// <inheritdoc />
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            EnsureViewWork(hints, oldBoundsMinusNewBounds);
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // An empty difference means the update is not tied to any change in bounds.
            EnsureViewWork(hints, new RectDifference(0, 0, 0, 0));
        }

        /// <inheritdoc />
        protected override void OnComponentInserted(Element component)
        {
            base.OnComponentInserted(component);
            var rightTerminal = component as BorderNodeTerminal;
            if (rightTerminal == null)
            {
                return;
            }

            var position = Components.IndexOf(component);
            // The position decides the role: even slots are outer outputs and odd slots are inner
            // inputs, and only the first pair is primary.
            if (position % 2 == 0)
            {
                rightTerminal.Direction = Direction.Output;
                rightTerminal.Role = BorderNodeTerminalRole.Outer;
                rightTerminal.Primary = position == 0;
                // Loop is null when the owner is not a Loop, for example during loading, and then
                // no alias is added.
                if (Loop != null)
                {
                    Loop.AddTerminalAlias(rightTerminal);
                }
            }
            else
            {
                rightTerminal.Direction = Direction.Input;
                rightTerminal.Role = BorderNodeTerminalRole.Inner;
                rightTerminal.Primary = position == 1;
                if (Loop != null)
                {
                    Loop.NestedDiagram.AddTerminalAlias(rightTerminal);
                }
            }
        }

        /// <inheritdoc />
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);
            if (Owner is Loop newOwner)
            {
                //Adding a terminal afterwards will make sure Ensure view is called (because we're adding a terminal)
                // so we'll get the correct location and order of the border node terminals
                if (!Terminals.Any())
                {
                    // A register placed with no terminals gets its first history here, and adding
                    // it also runs EnsureView.
                    AddHistory();
                }

                newOwner.AssociateBorderNodeWithSimpleStructure(this);
            }
            else
            {
                // Moving the register out of a loop deletes the matching right register with it.
                OnDeleted();
            }
        }

        private void OnDeleted()
        {
            RightShiftRegister?.Delete();
        }

        private void EnsureViewWork(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            // Docking and terminals are reset before the base layout so it uses the right side and
            // hotspots.
            Docking = BorderNodeDocking.Left;
            EnsureTerminals();
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
        }

        /// <summary>
        /// Go through all our terminals and ensure we have the correct directions
        /// Also ensure we are marked as aliased to the primary diagram and border node for the loop.
        /// </summary>
        public void EnsureTerminals()
        {
            foreach (var historyPair in HistoryTerminals)
            {
                historyPair.Inner.Direction = Direction.Input;
                historyPair.Outer.Direction = Direction.Output;
                // Assumes the register is inside a Loop, since Loop is not checked for null here.
                Loop.AddTerminalAlias(historyPair.Outer);
                Loop.NestedDiagram.AddTerminalAlias(historyPair.Inner);
            }

            UpdateTerminalGeometry();
        }

        //Update our hotspots and image locations. This is broken out so we can do it when EnsureView
        //isnt called
        private void UpdateTerminalGeometry()
        {
            var terminalList = HistoryTerminals;
            foreach (var historyPair in HistoryTerminals)
            {
                float height = Height.ToNearestMultiple(5, NearestMultiple.Next);
                // Spreads the histories evenly down the rounded height; for example, height 30
                // with 3 pairs gives offsets 0, 10 and 20.
                float currPosFromTop = HistoryTerminals.IndexOf(historyPair) * height / terminalList.Count;
                // Outer hotspots sit on the left edge and inner hotspots on the right edge, at
                // Width.
                historyPair.Outer.Hotspot = new SMPoint(0,
                    TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small) + currPosFromTop);
                historyPair.Inner.Hotspot = new SMPoint(
                    Width,
                    TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small) + currPosFromTop);
            }
        }

        #region Wire creation and manipulation

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var vivisitor = visitor as IVirtualInstrumentVisitor;
            if (vivisitor != null)
            {
                vivisitor.VisitLeftShiftRegister(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Gets the terminal in the specified list that has the same name as our terminal.
        /// </summary>
        /// <param name="diagramPathEndToStart">The context to search.</param>
        /// <param name="nearPoint">The mouse position</param>
        /// <returns>A matching terminal in another structure, otherwise null.</returns>
        public override BorderNodeTerminal GetPreferredWireableTerminal(IEnumerable<NationalInstruments.SourceModel.Diagram> diagramPathEndToStart, DiagramPoint nearPoint)
        {
            var preferredTerminal = base.GetPreferredWireableTerminal(diagramPathEndToStart, nearPoint);

            // return early in two cases - 1. if we couldnt figure out which diagram to use.
            // 2. If we only have one history - anything after this only applies to shift registers with multiple history
            if (preferredTerminal == null || HistoryDepth == 1)
            {
                return preferredTerminal;
            }

            var preferredDiagram = preferredTerminal.Diagram;
            var mouse = nearPoint.TransformTo(preferredDiagram);

            // At this point, we return the terminal on the preferred diagram that is closest to the mouse to resolve the mouse location to
            // a history number
            return BorderNodeTerminals
                .Where(t => t.Diagram == preferredDiagram)
                .OrderBy(t => ModelGeometryHelpers.Distance(mouse.Point, t.HotspotDiagramPoint.Point)).First();
        }
        #endregion Wire Creation and Manipulation

        /// <inheritdoc />
        public override string SpecificKind => Structure != null ? Structure.SpecificKind + '.' + XmlElementName.LocalName : base.SpecificKind;
    }
}
