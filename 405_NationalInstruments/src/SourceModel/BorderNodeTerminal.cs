namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A terminal of a border node: it faces either the diagram that holds the structure or one of the structure's
    /// nested diagrams (its <see cref="AssociatedDiagram"/>).
    /// </summary>
    public partial class BorderNodeTerminal : WireableTerminal
    {
        private Diagram _associatedDiagram;

        /// <summary>Gets the border node of the terminal.</summary>
        public BorderNode BorderNode => Owner as BorderNode;

        /// <summary>Gets or sets the nested diagram the terminal faces; null for a terminal on the outside.</summary>
        public Diagram AssociatedDiagram
        {
            get
            {
                return _associatedDiagram;
            }

            set
            {
                if (_associatedDiagram != value)
                {
                    var oldValue = _associatedDiagram;
                    _associatedDiagram = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(AssociatedDiagram), oldValue, value, (v, _) => _associatedDiagram = v);
                }
            }
        }

        /// <inheritdoc />
        public override Diagram Diagram => _associatedDiagram ?? (IsInner ? BorderNode?.Structure?.PrimaryNestedDiagram : null) ?? base.Diagram;
    }
}
