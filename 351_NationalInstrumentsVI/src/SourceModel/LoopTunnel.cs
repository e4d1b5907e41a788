using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir;
using Tunnel = NationalInstruments.SourceModel.Tunnel;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// LoopTunnel represents a member of the SourceModel.
    /// </summary>
    public class LoopTunnel : NationalInstruments.SourceModel.SimpleTunnel
    {
        #region Serialization

        private const string ElementName = "LoopTunnel";
        bool _isConditional; 

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Constructor for parser.
        /// </summary>
        /// <param name="elementCreateInfo">Element create information.</param>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static LoopTunnel Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new LoopTunnel();
            node.Initialize(elementCreateInfo);
            return node;
        }

        #endregion

        private TunnelModeType _tunnelMode = TunnelModeType.LastValue;

        #region constructors

        /// <summary>
        /// This constructor is used by the LoopTunnel compound factory method.
        /// The purpose of this constructor is to make sure TerminalIdentifier properties are set correctly.
        /// </summary>
        public LoopTunnel()
        {
            // Identifiers are fixed at construction so saved files and the parser can match the
            // outer and inner terminals by name; both are base-class terminals that already exist
            // here.
            this.OuterTerminal.TerminalIdentifier = "o0";
            this.InnerTerminal.TerminalIdentifier = "i0";
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the containing loop structure of the tunnel.
        /// </summary>
        public Loop Loop
        {
            get
            {
                return (Loop)this.Structure;
            }
        }

        /// <summary>
        /// Gets or sets the tunnel mode for the tunnel. 
        /// </summary>
        public TunnelModeType TunnelMode
        {
            get
            {
                return _tunnelMode;
            }
            set
            {
                if (_tunnelMode != value)
                {
                    var oldValue = _tunnelMode;
                    // The field changes before enlisting, so the undo/redo setter only has to
                    // write the field back and never re-runs this setter's logic.
                    _tunnelMode = value; // set before Enlist so that the PropertySetter can just set the field
                    this.TransactionRecruiter.EnlistPropertyItem(this, nameof(TunnelMode), oldValue, _tunnelMode, (y, _) => _tunnelMode = y, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        ///  Gets or sets whether tunnel is set for auto mode
        /// </summary>
        public bool AutoIndex
        {
            // AutoIndex is true only in Auto mode, so Concatenate also reads as false.
            get { return _tunnelMode == TunnelModeType.Auto; }
            set
            {
                // Clearing AutoIndex always falls back to LastValue, even when the mode was
                // Concatenate.
                if (value)
                    TunnelMode = TunnelModeType.Auto;
                else TunnelMode = TunnelModeType.LastValue;
            }
        }

        /// <summary>
        ///  Gets or sets whether tunnel is set for concatenating mode
        /// </summary>
        public bool Concatenating
        {
            get { return _tunnelMode == TunnelModeType.Concatenate; }
            set
            {
                // Setting false does nothing; the mode only changes when another mode is chosen.
                if (value)
                    TunnelMode = TunnelModeType.Concatenate;
            }
        }

        /// <summary>
        ///  Gets or sets whether tunnel is set for last-value mode
        /// </summary>
        public bool LastValue
        {
            get { return _tunnelMode == TunnelModeType.LastValue; }
            set
            {
                // As with Concatenating, false is ignored and the current mode stays.
                if (value)
                    TunnelMode = TunnelModeType.LastValue;
            }
        }
        /// <summary>
        /// Gets or sets whether loop should stop when condition is met.
        /// </summary>
        public bool IsConditional
        {
            get => _isConditional;
            set
            {
                // Terminals are added or removed only when the flag really flips, so setting the
                // same value twice never duplicates or deletes a condition terminal.
                if (UpdateIsConditional(value))
                {
                    if (value)
                    {
                        ConvertNonconditionalToConditionalTunnel();
                    }
                    else
                    {
                        ConvertConditionalToNonconditionalTunnel();
                    }
                    // Docking and layout run after the terminal change because a conditional
                    // tunnel is taller and has one more inner terminal to place.
                    EnsureDocking();
                    EnsureView(EnsureViewHints.Bounds | EnsureViewHints.Template);
                }
            }
        }

        private bool UpdateIsConditional(bool value)
        {
            if (_isConditional != value)
            {
                // The flag flips before enlisting, so the old value sent to the transaction is the
                // negation of the new one.
                _isConditional = !_isConditional;
                this.TransactionRecruiter.EnlistPropertyItem(this, nameof(IsConditional), !_isConditional, _isConditional, (y, _) => _isConditional = y, TransactionHints.Semantic);
                return true;
            }
            return false;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// When go inside a component associated with this element is added to Components,
        /// this function is automatically called. You can use this function to do activities relating to 
        /// component added to Components collection.
        /// </summary>
        /// <param name="component">new added component.</param>
        protected override void OnComponentInserted(NationalInstruments.SourceModel.Element component)
        {
            base.OnComponentInserted(component);

            var terminal = component as NationalInstruments.SourceModel.BorderNodeTerminal;

            if (terminal != null && Loop != null)
            {
                // Terminals are registered as aliases with the diagram or the loop that sees them,
                // depending on which side of the border they face.
                if (terminal.Role == BorderNodeTerminalRole.NestedDiagramSiblingExterior)
                {
                    Loop.NestedDiagram.AddTerminalAlias(terminal);
                }
                else if (terminal.Role == BorderNodeTerminalRole.StructureSiblingInterior)
                {
                    Loop.AddTerminalAlias(terminal);
                }
            }
        }

        /// <summary>
        /// Indicates whether this node can be converted to auto indexed tunnel
        /// </summary>
        public virtual bool CanSetAutoIndex
        {
            get
            {
                // Input tunnels can auto-index only when fed an array; output tunnels can always
                // build one.
                return PrimaryOuterTerminal.DataType.IsArray() || PrimaryOuterTerminal.Direction == Direction.Output;
            }
        }

        /// <summary>
        /// Indicates whether this node can be converted to concatenating tunnel.
        /// </summary>
        public virtual bool CanSetConcatenating
        {
            get
            {
                return PrimaryOuterTerminal.Direction == Direction.Output;
            }
        }

        /// <summary>
        /// Indicates whether this node can be converted to last value tunnel
        /// </summary>
        public virtual bool CanSetLastValue
        {
            get
            {
                return PrimaryOuterTerminal.Direction == Direction.Output;
            }
        }

        /// <summary>
        /// Indicates whether this node can be converted to shift register
        /// </summary>
        public virtual bool CanChangeToShiftRegister
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Indicates whether this node can be toggled between conditional and non-conditional
        /// </summary>
        public virtual bool CanToggleConditionalTunnel
        {
            get { return PrimaryOuterTerminal.Direction == Direction.Output; }
        }

        /// <summary>
        /// Verifies that this model is still valid
        /// </summary>
        /// <param name="context">Validation context</param>
        /// <returns>True if okay, false if not</returns>
        public override bool CheckModel(ValidationContext context)
        {
            context.Assert(Multiplicity == BorderNodeMultiplicity.One, "invalid multiplicity");
            // The expected shape is one outer terminal with one inner terminal, or two when
            // conditional; otherwise two sibling terminals are allowed.
            context.Assert((OuterTerminals.Count() == 1 && (InnerTerminals.Count() == 1 || InnerTerminals.Count() == 2)) || SiblingTerminals.Count() == 2, "invalid terminal count");

            return base.CheckModel(context);
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor vi)
            {
                vi.VisitLoopTunnel(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc/>
        public override void TransferProperties(NationalInstruments.SourceModel.BorderNode replacementNode)
        {
            if (replacementNode is LoopTunnel loopTunnel)
            {
                // The mode is copied before the conditional flag; setting IsConditional on the
                // replacement adds its condition terminal there.
                loopTunnel.TunnelMode = TunnelMode;
                loopTunnel.IsConditional = IsConditional;
            }

            base.TransferProperties(replacementNode);
        }

        /// <summary>
        /// Override this method to implement general sizing and layout behavior
        /// </summary>
        /// <param name="hints">Layout hints that influence the results</param>
        /// <param name="oldBoundsMinusNewBounds">What area is questionable after layout</param>
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            EnsureViewWork(hints, oldBoundsMinusNewBounds);
        }

        /// <summary>
        /// Recursive model to view function
        /// </summary>
        /// <param name="hints"></param>
        public override void EnsureView(EnsureViewHints hints)
        {
            EnsureViewWork(hints, new RectDifference());
        }

        private void EnsureViewWork(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            // Terminals are arranged before the base layout so bounds are computed from their
            // current positions.
            ArrangeTerminals();

            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
        }

        /// <summary>
        /// Replaces this tunnel with a shift register.  Note that this tunnel should not be used after this
        /// call.
        /// </summary>
        /// <param name="createMatching">If true, then we'll create a right shift register with a matching left
        /// shift register, otherwise we'll just create a right shift register</param>
        /// <returns>New content that should now be used, either the right shift register, or the left
        /// shift register if such an existed</returns>
        public NationalInstruments.SourceModel.Tunnel ConvertToShiftRegister(bool createMatching)
        {
            if (!CanChangeToShiftRegister)
                return this;

            // A left/right pair is always made; the one this tunnel does not become is removed
            // below unless a matching pair was asked for.
            var sr = Loop.MakeShiftRegisters();
            Tunnel replacementTunnel = sr.LeftShiftRegister;
            Tunnel removedTunnel = sr;
            // Both registers take this tunnel's vertical position so the replacement appears where
            // the tunnel was.
            replacementTunnel.Top = this.Top;
            sr.Top = this.Top;
            sr.EnsureDocking();

            (replacementTunnel as LeftShiftRegister)?.EnsureTerminals();
            (removedTunnel as RightShiftRegister)?.EnsureTerminals();

            // an output tunnel is replaced by the right shift register
            if (PrimaryOuterTerminal.Direction == Direction.Output)
            {
                // By default an input tunnel becomes the left register; an output tunnel swaps the
                // roles.
                replacementTunnel = sr;
                removedTunnel = sr.LeftShiftRegister;
            }

            if (!createMatching)
                this.Loop.RemoveChild(removedTunnel);

            // After Replace this tunnel is detached, so callers must use the returned tunnel.
            Replace(replacementTunnel);
            return replacementTunnel;
        }

        /// <inheritdoc/>
        public override bool TerminalIdentifiersMatchAliasParent
        {
            get { return false; }
        }

        private void ConvertConditionalToNonconditionalTunnel()
        {
            // The condition terminal is taken to be the last inner terminal, as added in the
            // conditional conversion.
            InnerTerminals.Last().Delete();
        }

        private void ConvertNonconditionalToConditionalTunnel()
        {
            // The condition terminal sits on the first nested diagram and is typed Boolean so a
            // stop condition can be wired.
            var conditionTerminal = MakeInnerTerminal(string.Empty, "condition", Structure.NestedDiagrams.First());
            conditionTerminal.DataType = SolvaNia.Boolean;
        }

        /// <summary>
        /// Override this property to change the size hint for this element.  
        /// </summary>
        public override SMSize DefaultSize
        {
            get 
            {
                var height = 10.0f;
                // Ten is already a multiple of 5, so this stays 10; a conditional tunnel is 13 x
                // 20 and a plain one 13 x 10.
                var extraConditionHeight = height.ToNearestMultiple(5, NearestMultiple.Next);
                var conditionHeight = height;

                if (IsConditional)
                {
                    conditionHeight = extraConditionHeight + height;
                }

                return new SMSize(13.0f, conditionHeight); 
            }
        }

        /// <summary>
        /// the specific kind string
        /// </summary>
        public override string SpecificKind
        {
            get
            {
                // The kind is qualified by the structure's kind, e.g. "<loop kind>.LoopTunnel",
                // when docked to a structure.
                return (Structure != null) ? Structure.SpecificKind + "." + this.XmlElementName.LocalName : base.SpecificKind;
            }
        }

        #endregion

        #region Property Symbols

        /// <summary>
        ///  Auto index property
        /// </summary>
        public static readonly PropertySymbol AutoIndexPropertySymbol =
         ExposeStaticProperty<LoopTunnel>(nameof(AutoIndex),
             element => element.AutoIndex,
             ((element, value) => element.AutoIndex = (Boolean)value),
             VIPropertySerializers.AutoIndexSerializer,
             false);

        /// <summary>
        ///  Tunnel mode property
        /// </summary>
        public static readonly PropertySymbol TunnelModePropertySymbol =
         ExposeStaticProperty<LoopTunnel>(nameof(TunnelMode),
             element => element.TunnelMode,
             ((element, value) => element.TunnelMode = (TunnelModeType)value),
             PropertySerializers.IntegerSerializer,
             TunnelModeType.LastValue);

        /// <summary>
        ///  is conditional property
        /// </summary>
        public static readonly PropertySymbol IsConditionalPropertySymbol = ExposeStaticProperty<LoopTunnel>(
            nameof(IsConditional),
            element => element.IsConditional,
            (element, value) => { },
            VIPropertySerializers.IsConditionalSerializer,
            false);

        #endregion

        #region Supporting types

        /// <summary>
        /// Modes of a loop tunnel.
        /// </summary>
        public enum TunnelModeType
        {
            /// <summary>
            /// Values are saved as integers by TunnelModePropertySymbol, so reordering these
            /// members changes the meaning of saved files.
            /// </summary>
            Auto,
            Concatenate, 
            LastValue, 
        }

        #endregion
    }
}
