namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A node that a structure builds into its nested diagrams (a loop's count and iteration terminals, say): it lies
    /// in a nested diagram but belongs to the structure. It is a view element of its diagram.
    /// </summary>
    public abstract class StructureBuiltIn : Node, IViewElement
    {
        // Its place and size are the node's (Node.View.cs).

        /// <summary>
        /// Moves the built-in node by the deltas when space is made on its diagram (by default always).
        /// </summary>
        /// <param name="helper">The make-space helper.</param>
        /// <param name="deltaX">The move along X.</param>
        /// <param name="deltaY">The move along Y.</param>
        /// <summary>
        /// Gets the structure the built-in node belongs to: the owner of the nested diagram that holds it (null while it
        /// is in none; 351's loops place their iteration and condition terminals by it).
        /// </summary>
        public Structure Structure => Owner?.Owner as Structure;

        public virtual void MoveDelta(MakeSpaceHelper helper, float deltaX, float deltaY)
        {
            Bounds = Bounds.Offseted(deltaX, deltaY);
        }

        /// <summary>Ensures all of the built-in node's view (<see cref="Node.EnsureView"/> with no hints; 351's loops call it so
        /// on their count, iteration and condition nodes, whose overrides take the hints).</summary>
        public void EnsureView()
        {
            EnsureView(EnsureViewHints.All);
        }
    }
}
