namespace NationalInstruments.AutoLayout
{
    /// <summary>
    /// A nested diagram (a frame) of a <see cref="ContainerNode"/>. Its nodes' bounds are relative to the container's
    /// inner top left.
    /// </summary>
    public class SimpleNestedGraph : SimpleGraph
    {
        /// <summary>
        /// Makes frame <paramref name="diagramId"/> of <paramref name="parentNode"/>.
        /// </summary>
        public SimpleNestedGraph(ContainerNode parentNode, int diagramId, int gridSize)
            : base(gridSize)
        {
            ParentNode = parentNode;
            DiagramId = diagramId;
        }

        /// <summary>Gets the container of the frame.</summary>
        public ContainerNode ParentNode { get; }

        /// <summary>Gets the index of the frame in its container.</summary>
        public int DiagramId { get; }

        /// <inheritdoc />
        protected override void AcceptGraph(IGraphVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
