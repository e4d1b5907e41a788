namespace NationalInstruments.SourceModel
{
    // Written new: a node brings its view up to date after loading or a change (309's literals and nodes, 341's
    // hardware override it); the base keeps the node at least its minimum size.
    public abstract partial class Node
    {
        /// <summary>
        /// Brings the view of this node up to date; with <see cref="EnsureViewHints.Size"/>, grows it to its minimum
        /// size.
        /// </summary>
        /// <param name="hints">The parts of the view to bring up to date.</param>
        public virtual void EnsureView(EnsureViewHints hints = EnsureViewHints.All)
        {
            if ((hints & EnsureViewHints.Size) != 0)
            {
                var minimum = MinimumSize;
                if (Width < minimum.Width)
                {
                    Width = minimum.Width;
                }
                if (Height < minimum.Height)
                {
                    Height = minimum.Height;
                }
            }
        }
    }
}
