namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A Primitive diagram node that determines if the parameters passed in are equal in value.
    /// </summary>
    public sealed class IsEqualPrimitive : Primitive, IHasCompareAggregatesProperty, IOverloadGroup
    {
        /// <summary>
        /// Starts false, so new nodes do not compare aggregates as a whole until the setting is
        /// changed.
        /// </summary>
        private bool _compareAggregates = false;

        /// <summary>
        /// Private so that nodes are built only through Create, which always attaches the
        /// three-terminal layout.
        /// </summary>
        private IsEqualPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }
        /// <summary>
        /// Copies CompareAggregates, which the base constructor does not know about; without it,
        /// copies would fall back to false.
        /// </summary>
        private IsEqualPrimitive(Diagram newParentDiagram, IsEqualPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Goes through the setter, so a change from the default raises a property-change
            // notification on the copy.
            CompareAggregates = nodeToCopy.CompareAggregates;
        }

        /// <inheritdoc />
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            // Base equivalence is checked first; only then is compareAgainst treated as an
            // IsEqualPrimitive.
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            // With "as", a non-IsEqualPrimitive gives null, so the next line depends on the base
            // check having rejected other node types.
            IsEqualPrimitive isEqualPrimitive = compareAgainst as IsEqualPrimitive;
            // Two nodes that differ only in CompareAggregates are not equivalent, because the
            // setting changes how aggregates are compared.
            if (CompareAggregates != isEqualPrimitive.CompareAggregates)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates a new <see cref="IsEqualPrimitive"/> on the specified diagram.
        /// </summary>
        /// <param name="diagram">Diagram object containing the CDF primitive node.</param>
        /// <returns>A new <see cref="IsEqualPrimitive"/> created by the specified diagram.</returns>
        public static IsEqualPrimitive Create(Diagram diagram)
        {
            // Returns a new node with CompareAggregates false.
            return new IsEqualPrimitive(diagram);
        }

        /// <summary>
        /// <para>Accepts the specified visitor.</para>
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch, so INodeVisitor must declare VisitIsEqualPrimitive.
            visitor.VisitIsEqualPrimitive(this);
        }

        /// <summary>
        /// <para>Copies within the new parent node.</para>
        /// </summary>
        /// <param name="newParentNode">The new parent node.</param>
        /// <param name="copyInfo">The copy information.</param>
        /// <returns>The newly constructed copy.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException if the new parent is not a Diagram; the copy
            // constructor carries CompareAggregates across.
            return new IsEqualPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Whether aggregates are compared as a whole.
        /// </summary>
        public bool CompareAggregates
        {
            get
            {
                return _compareAggregates;
            }
            set
            {
                // Notifies only on a real change, so setting the same value twice raises no event.
                if (_compareAggregates != value)
                {
                    _compareAggregates = value;
                    // Raised after the field is updated, so listeners read the new value.
                    NotifyPropertyChange(nameof(CompareAggregates));
                }
            }
        }

        /// <summary>
        /// <para>Represents the output for this node. Evaluates to <see langword="true"/> or
        /// <see langword="false"/>.</para>
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>
        /// <para>Represents the y input for this node.</para>
        /// </summary>
        public Terminal YTerminal => Terminals[1];

        /// <summary>
        /// <para>Represents the x input for this node.</para>
        /// </summary>
        public Terminal XTerminal => Terminals[2];

        /// <summary>
        /// Returns the IsEqual overload group.
        /// </summary>
        public string OverloadGroup => IsEqualOverloadGroup;

        /// <summary>
        /// Returns the overload group subid.
        /// </summary>
        public string OverloadGroupSubId
        {
            get
            {
                // The full type name is the sub-ID, so renaming the class or moving it to another
                // namespace changes this value.
                return typeof(IsEqualPrimitive).ToString();
            }
        }

        /// <summary>
        /// The unmodified node.
        /// </summary>
        public Node OriginalNode { get; set; }

        /// <summary>
        /// The OverloadGroup value for IsEqualPrimitive.
        /// </summary>
        public const string IsEqualOverloadGroup = "NI:IsEqual";

        /// <summary>
        /// The order sets the Terminals indices: output at 0, y at 1, x at 2. YTerminal and
        /// XTerminal depend on this. SideIndex sets placement on the node separately, with x at
        /// right slot 0 above y at right slot 1, so the visual order differs from the index order.
        /// </summary>
        private static readonly NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] _terminalData = new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] {
new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo()
{
// SideIndex puts this output on the left side.
Name = @"x = y?",
Direction = NationalInstruments.Dfir.Direction.Output,
Usage = NationalInstruments.Dfir.TerminalUsage.Data,
DataType = NationalInstruments.DataTypes.SolvaNia.Boolean,
SideIndex = new NationalInstruments.CommonModel.SideIndex(NationalInstruments.CommonModel.TerminalSide.Left, 0),
},new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo()
{
Name = @"y",
Direction = NationalInstruments.Dfir.Direction.Input,
Usage = NationalInstruments.Dfir.TerminalUsage.DataNoWrite,
DataType = NationalInstruments.DataTypes.SolvaNia.Double,
SideIndex = new NationalInstruments.CommonModel.SideIndex(NationalInstruments.CommonModel.TerminalSide.Right, 1),
},new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo()
{
Name = @"x",
Direction = NationalInstruments.Dfir.Direction.Input,
Usage = NationalInstruments.Dfir.TerminalUsage.DataNoWrite,
DataType = NationalInstruments.DataTypes.SolvaNia.Double,
SideIndex = new NationalInstruments.CommonModel.SideIndex(NationalInstruments.CommonModel.TerminalSide.Right, 0),
}
};

        public override int ResourceId => 1102;

        public Terminal IsXEqualToYTerminal => Terminals[0];
    }
}
