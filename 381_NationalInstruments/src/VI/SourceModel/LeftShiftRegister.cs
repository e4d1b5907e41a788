using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A tunnel for material to be shifted in from a loop iteration to the next
    /// </summary>
    public class LeftShiftRegister : Tunnel
    {
        private const string ElementName = "LeftShiftRegister";
        private RightShiftRegister _rightShiftRegister;

        /// <summary>
        /// The xml name for this object.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }

        }

        /// <summary>
        /// Used to create a new <see cref="LeftShiftRegister"/> from a <see cref="IElementCreateInfo"/>.
        /// </summary>
        /// <param name="elementCreateInfo">Create info for the left shift register.</param>
        /// <returns>A new left shift register.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static LeftShiftRegister Create(IElementCreateInfo elementCreateInfo)
        {
            var tunnel = new LeftShiftRegister(elementCreateInfo.ForParse);
            tunnel.Init(elementCreateInfo);
            return tunnel;
        }

        /// <summary>
        /// Constructs a new left shift register.
        /// </summary>
        public LeftShiftRegister()
            : this(false)
        {
        }

        /// <summary>
        /// Holds the right register's id read from the file until the real object is linked.
        /// </summary>
        private IdContainer _idContainer = new IdContainer();

        /// <summary>
        /// Constructs a new left shift register.
        /// </summary>
        /// <param name="forLoad">True if the element is being parsed.</param>
        public LeftShiftRegister(bool forLoad)
        {
            Docking = BorderNodeDocking.Left;
            // When parsing, the terminals come from the saved file, so the default pair is only
            // made for new registers.
            if (!forLoad)
            {
                MakePrimaryOuterTerminal().TerminalIdentifier = "o0";
                MakePrimaryInnerTerminal().TerminalIdentifier = "i0";
            }
        }

        /// <summary>
        /// The paried right register.
        /// </summary>
        public IdContainer RightShiftRegisterIdentifierFromParse
        {
            get
            {
                return _idContainer;
            }
            set
            {
                _idContainer = value;
            }
        }

        /// <summary>
        /// The paired right register.
        /// </summary>
        public RightShiftRegister RightShiftRegister
        {
            get { return _rightShiftRegister; }
            set
            {
                if (_rightShiftRegister != value)
                {
                    // Enlisted before the field changes so an undo can give back the old paired
                    // register.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "RightShiftRegister",
                        _rightShiftRegister,
                        value,
                        (val, _) => { _rightShiftRegister = val; },
                        TransactionHints.Semantic);
                    _rightShiftRegister = value;
                }
            }
        }

        /// <summary>
        /// Shift registers do not support multiplicity.
        /// </summary>
        public override BorderNodeMultiplicity Multiplicity
        {
            get
            {
                return BorderNodeMultiplicity.None;
            }
        }

        /// <inheritdoc/>
        public override bool CanTrimCompositeWireJoint
        {
            get { return false; }
        }

        /// <summary>
        /// See <see cref="Structure.RemoveOnDisconnected" />.
        /// </summary>
        public override bool RemoveOnDisconnected
        {
            get { return false; }
        }

        /// <summary>
        /// See <see cref="Structure.TerminalIdentifiersMatchAliasParent" />
        /// </summary>
        public override bool TerminalIdentifiersMatchAliasParent
        {
            get { return false; }
        }

        /// <summary>
        /// The loop with which this shift register is associated.
        /// </summary>
        public Loop Loop
        {
            get
            {
                return Structure as Loop;
            }
        }

        /// <summary>
        /// The preferred size of a shift register.
        /// </summary>
        public override SMSize DefaultSize
        {
            get
            {
                const float defaultSize = 10;
                // Each history level past the first adds the default size rounded up to a multiple
                // of half of it, so with 10 a depth of 3 gives 10 * 2 + 10 = 30 in height.
                var height = defaultSize.ToNearestMultiple(defaultSize.Half(), NearestMultiple.Ceil) * (HistoryDepth - 1) + defaultSize;
                return new SMSize(13, height);
            }
        }

        /// <summary>
        /// Used to get the min size of this tunnel.
        /// </summary>
        public override SMSize MinimumSize
        {
            get
            {
                // Stays 0 when no pair is wired, so the minimum height is one 10-unit row, and it
                // grows to cover the deepest pair that still has a wire.
                var ind = 0;
                for (var i = 0; i < HistoryTerminals.Count; ++i)
                {
                    var pair = HistoryTerminals[i];
                    if (pair.Inner.Connected ||
                        pair.Outer.Connected)
                    {
                        ind = i;
                    }
                }

                // Ten units per row up to the last connected pair, so a wire on the third pair
                // gives a minimum height of 30.
                return new SMSize(13, 10 * (ind + 1));
            }
        }

        /// <summary>
        /// Adds an additional history depth to the left shift register.
        /// </summary>
        public TerminalPair AddHistory()
        {
            var depth = HistoryDepth;
            // Checked before the new terminals are made, so only the very first pair is marked
            // primary.
            var first = !Terminals.Any();
            // Identifiers use the invariant culture so the "o"/"i" plus depth names stay the same
            // on every locale.
            var outer = MakeOuterTerminal("o" + depth.ToString(System.Globalization.CultureInfo.InvariantCulture), string.Empty, Structure);
            // The inner terminal always goes on the loop's first nested diagram.
            var inner = MakeInnerTerminal("i" + depth.ToString(System.Globalization.CultureInfo.InvariantCulture), string.Empty, Structure.NestedDiagrams.First());

            if (first)
            {
                outer.Primary = true;
                inner.Primary = true;
            }
            // Both ends are laid out again because the right register's height has to follow the
            // new depth.
            EnsureView(EnsureViewHints.Greedy);
            if (RightShiftRegister != null)
            {
                RightShiftRegister.EnsureView(EnsureViewHints.Greedy);
            }

            // Raised by hand because HistoryTerminals is built on each read and has no setter that
            // would report the change.
            TransactionRecruiter.EnlistPropertyChanged(this, "HistoryTerminals");
            return new TerminalPair { Outer = outer, Inner = inner };
        }

        /// <summary>
        /// Removes the greatest history depth from the left shift register.
        /// </summary>
        public void RemoveHistory()
        {
            // Terminals come in outer/inner pairs, so two terminals is a depth of one, and the
            // last pair is never removed.
            if (Terminals.Count() <= 2)
            {
                throw new InvalidOperationException("Cannot remove history when only have one shift register.");
            }

            // The deepest pair is the last two terminals; deleting the last terminal twice removes
            // its inner and then its outer.
            Terminals.Last().Delete();
            Terminals.Last().Delete();
            EnsureView(EnsureViewHints.Greedy);
            // Unlike AddHistory this does not check for a missing right register, so the pairing
            // must be set before history is removed.
            RightShiftRegister.EnsureView(EnsureViewHints.Greedy);

            TransactionRecruiter.EnlistPropertyChanged(this, "HistoryTerminals");
        }

        /// <summary>
        /// The history depth of the left shift register.
        /// </summary>
        public int HistoryDepth
        {
            get
            {
                // Integer division assumes the terminals always come in whole pairs; a stray odd
                // terminal would not count.
                return Terminals.Count() / 2;
            }
        }

        /// <summary>
        /// Method to alter wireable terminal of this shift register.
        /// </summary>
        public override BorderNodeTerminal SwitchWireableTerminalIfNecessary(DiagramPath path, BorderNodeTerminal currentStartTerminal)
        {
            // When starting from the inner left shift register in a case it should not switch terminal.
            // Only when starting from the other left shift register that is outside of the tunnel it should switch terminal.
            if (currentStartTerminal.Diagram == Structure.Diagram)
            {
                return WiringHelpers.SwitchWireableTerminal(path, currentStartTerminal, this);
            }
            else
            {
                return currentStartTerminal;
            }
        }

        /// <summary>
        /// The history terminals of the left shift register.
        /// </summary>
        public IList<TerminalPair> HistoryTerminals
        {
            get
            {
                var pairs = new List<TerminalPair>();
                // Terminals are taken two at a time as outer then inner, matching the even/odd
                // rule in OnComponentInserted.
                for (var i = 0; i < BorderNodeTerminals.Count(); i += 2)
                {
                    pairs.Add(
                        new TerminalPair
                        {
                            Outer = BorderNodeTerminals.ElementAt(i),
                            Inner = BorderNodeTerminals.ElementAt(i + 1),
                        });
                }

                return pairs;
            }
        }

        /// <summary>
        /// Ensure the look and feel is mostly consistent with what is expected for the left shift register.
        /// </summary>
        /// <param name="hints">Hints regarding what constraints should or should not apply to the ensure view.</param>
        /// <param name="oldBoundsMinusNewBounds">The difference between the old and new bounds.</param>
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            // This looks like a Border node, but behaves like a composite terminal -- CAR 331672
            EnsureViewWork(hints, oldBoundsMinusNewBounds);
        }

        /// <summary>
        /// Ensure the look and feel is mostly consistent with what is expected for the left shift register.
        /// </summary>
        /// <param name="hints">Hints regarding what constraints should or should not apply to the ensure view.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            EnsureViewWork(hints, new RectDifference(0, 0, 0, 0));
        }

        /// <inheritdoc/>
        protected override void OnComponentInserted(Element component)
        {
            base.OnComponentInserted(component);
            var tunnel = component as BorderNodeTerminal;
            if (tunnel == null)
            {
                return;
            }

            // An even index is an outer input aliased on the loop and an odd index is an inner
            // output aliased on the nested diagram; only index 0 and 1 become primary.
            var index = Components.IndexOf(component);
            if (index % 2 == 0)
            {
                tunnel.Direction = Direction.Input;
                tunnel.Role = BorderNodeTerminalRole.Pair;
                tunnel.Primary = index == 0;
                if (Loop != null)
                {
                    Loop.AddTerminalAlias(tunnel);
                }
            }
            else
            {
                tunnel.Direction = Direction.Output;
                tunnel.Role = BorderNodeTerminalRole.Reciprocal;
                tunnel.Primary = index == 1;
                if (Loop != null)
                {
                    Loop.NestedDiagram.AddTerminalAlias(tunnel);
                }
            }
        }

        /// <inheritdoc/>
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);
            var loop = Owner as Loop;
            if (loop != null)
            {
                // A register moved into a loop with no terminals gets its first history pair here.
                if (!Terminals.Any())
                {
                    AddHistory();
                }

                loop.AssociateBorderNodeWithSimpleStructure(this);
            }
            else
            {
                // Leaving a loop removes the paired right register too, so a right end never stays
                // without its left end.
                OnDeleted();
            }
        }

        private void OnDeleted()
        {
            if (RightShiftRegister != null)
            {
                RightShiftRegister.Delete();
            }
        }

        private void EnsureViewWork(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            // Docking is set again on every layout so the register always stays on the loop's left
            // border.
            Docking = BorderNodeDocking.Left;
            // Terminals are aliased and placed before the base layout runs, so the base code sees
            // where the terminals are now.
            EnsureTerminals();
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
        }

        /// <summary>
        /// Associated the terminals with the loop.
        /// </summary>
        public void EnsureTerminals()
        {
            foreach (var pair in HistoryTerminals)
            {
                pair.Inner.Direction = Direction.Output;
                pair.Outer.Direction = Direction.Input;
                // Adding the aliases again on each layout keeps terminals linked to the loop after
                // a load or an undo.
                Loop.AddTerminalAlias(pair.Outer);
                Loop.NestedDiagram.AddTerminalAlias(pair.Inner);
            }

            UpdateTerminalGeometry();
        }

        private void UpdateTerminalGeometry()
        {
            var history = HistoryTerminals;
            foreach (var pair in HistoryTerminals)
            {
                // The height is rounded up to a multiple of 5 and spread evenly by pair index, so
                // at height 30 with three pairs the offsets are 0, 10 and 20.
                var scaledBoundsW = Height.ToNearestMultiple(5f, NearestMultiple.Ceil);
                var scaledHeightOffset = (HistoryTerminals.IndexOf(pair) * scaledBoundsW) / history.Count();
                // Outer hotspots sit on the left edge at x 0 and inner ones on the right edge at x
                // Width, each at the same height.
                pair.Outer.Hotspot = new SMPoint(0, TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small) + scaledHeightOffset);
                pair.Inner.Hotspot = new SMPoint(Width, TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small) + scaledHeightOffset);
            }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var sourceModelVisitor = visitor as IVirtualInstrumentVisitor;
            if (sourceModelVisitor != null)
            {
                if (sourceModelVisitor.BaseCalling == ElementVisitorBaseCalling.PreCall)
                {
                    base.AcceptVisitor(visitor);
                }

                sourceModelVisitor.VisitLeftShiftRegister(this);

                if (sourceModelVisitor.BaseCalling == ElementVisitorBaseCalling.PostCall)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc/>
        public override BorderNodeTerminal GetPreferredWireableTerminal(IEnumerable<Diagram> diagramPathEndToStart, DiagramPoint nearPoint)
        {
            var preferred = base.GetPreferredWireableTerminal(diagramPathEndToStart, nearPoint);
            // With one pair there is only one terminal per diagram, so the base choice is already
            // the nearest one.
            if (preferred == null || HistoryDepth == 1)
            {
                // If History Depth is 1 then Border node implementation will suffice.
                return preferred;
            }

            // Wire to the nearest end terminal on the preferred diagram.
            var preferredDiagram = preferred.Diagram;
            var point = nearPoint.TransformTo(preferredDiagram);

            // Picks the terminal on the preferred diagram whose hotspot is closest to the pointer,
            // so a wire lands on the history row the user aimed at.
            return BorderNodeTerminals
                .Where(t => t.Diagram == preferredDiagram)
                .OrderBy(t => ModelGeometryHelpers.Distance(point.Point, t.HotspotDiagramPoint.Point)).First();
        }

        /// <inheritdoc/>
        public override string SpecificKind
        {
            get
            {
                if (Structure != null)
                {
                    // Prefixed with the structure's kind, so the kind names the loop type it
                    // belongs to.
                    return Structure.SpecificKind + "." + XmlElementName.LocalName;
                }

                return base.SpecificKind;
            }
        }

        /// <summary>
        /// The property symbol for <see cref="LeftShiftRegister.BorderNodeTerminals" />.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol
            BorderNodeTerminalsPropertySymbol = BorderNode.ExposeVariableBorderNodeTerminalsProperty<LeftShiftRegister>(PropertySerializers.BorderNodeTerminalsAllVariableReferenceSerializer);

        /// <summary>
        /// The property symbol exposing <see cref="RightShiftRegister"/>.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol RightRegisterPropertySymbol =
            ExposeStaticProperty<LeftShiftRegister>(
                "RightRegister",
                obj =>
                {
                    // The live right register's identifier is copied in before saving, so the
                    // saved id follows the current pairing and not a stale parsed one.
                    if (obj.RightShiftRegister != null)
                    {
                        obj.RightShiftRegisterIdentifierFromParse.Identifier = obj.RightShiftRegister.Identifier;
                    }

                    return obj.RightShiftRegisterIdentifierFromParse;
                },
                (obj, value) =>
                {
                    var idValue = (IdContainer)value;
                    if (idValue == null)
                    {
                        // A null value clears the id to the empty id instead of leaving the old
                        // one in place.
                        obj.RightShiftRegisterIdentifierFromParse.Identifier = Linking.ContentId.EmptyId;
                    }
                    else
                    {
                        obj.RightShiftRegisterIdentifierFromParse = idValue;
                    }

                    if (obj.RightShiftRegister != null)
                    {
                        // An already linked right register takes the loaded id so the two ends
                        // still match each other.
                        obj.RightShiftRegister.SetIdentifier(obj.RightShiftRegisterIdentifierFromParse.Identifier);
                    }
                },
                PropertySerializers.IdContainerSerializer);

        /// <summary>
        /// The PropertySymbol for <see cref="LeftShiftRegister.RightShiftRegister"/>.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol RightShiftRegisterPropertySymbol =
            ExposeStaticPropertyForLinkedContextPropagation<LeftShiftRegister>(
                "RightShiftRegister",
                obj => obj.RightShiftRegister,
                (obj, value) =>
                {
                    obj.RightShiftRegister = (RightShiftRegister)value;
                },
                PropertySerializers.NonObservingIdentifierReferenceSerializer);
    }
}
