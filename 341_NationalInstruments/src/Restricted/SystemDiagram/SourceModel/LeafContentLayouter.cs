namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Layouts <see cref="LeafContent"/>
    /// </summary>
    internal class LeafContentLayouter : ILayoutable
    {
        /// <summary>
        /// Returns the associated leaf content.
        /// </summary>
        protected LeafContent Leaf { get; }

        /// <summary>
        /// Returns the layout policy.
        /// </summary>
        protected LayoutPolicy Policy { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="leaf">Associated leaf content.</param>
        /// <param name="policy">Layout policy to use.</param>
        public LeafContentLayouter(LeafContent leaf, LayoutPolicy policy)
        {
            // Leaf bounds are fixed by this layouter regardless of content size.
            Leaf = leaf;
            Policy = policy;
        }

        /// <summary>
        /// Layouts the associated leaf content.
        /// </summary>
        /// <param name="layoutableData">Data describing the layout dynamics.</param>
        /// <returns>Returns the total height of this layoutable.</returns>
        public float Layout(LayoutableData layoutableData)
        {
            // A 5 unit margin each side: a parent width of 100 gives a leaf 90 wide at left 5.
            Leaf.Width = layoutableData.ParentWidth - 10;
            Leaf.Top = layoutableData.TopOffset;
            Leaf.Left = 5;
            // Height is always 25, so each leaf advances the parent's running height by 25.
            Leaf.Height = 25;

            return Leaf.Height;
        }
    }
}
