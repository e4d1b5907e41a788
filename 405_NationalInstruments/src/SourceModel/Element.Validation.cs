namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// How the layout of a structure's nested diagrams is shown (written new: the structures that override
    /// <see cref="Structure.NestedDiagramLayout"/> name it).
    /// </summary>
    public enum NestedDiagramLayout
    {
        /// <summary>One diagram shown at a time (stacked).</summary>
        Stacked,

        /// <summary>Side by side.</summary>
        Horizontal,

        /// <summary>One above the other.</summary>
        Vertical
    }

    /// <summary>
    /// The view check and subpart lookup of an element (written new from the elements that override them).
    /// </summary>
    public abstract partial class Element
    {
        /// <summary>
        /// Checks the element's view: that its bounds and those of its parts fit together. The element asserts its
        /// conditions on the context; by default it has none.
        /// </summary>
        /// <param name="context">The check's context.</param>
        /// <returns>true if the element is valid; otherwise, false.</returns>
        public virtual bool CheckView(ValidationContext context)
        {
            return true;
        }

        /// <summary>
        /// Resolves the identity of one of the element's subparts to the element that stands for it; by default the
        /// element has no subparts.
        /// </summary>
        /// <param name="subpartId">The id of a subpart.</param>
        /// <returns>The element the subpart id refers to, or null.</returns>
        public virtual Element ResolveSubpartIdentity(string subpartId)
        {
            return null;
        }
    }

    /// <summary>
    /// The layout of a structure's nested diagrams.
    /// </summary>
    public abstract partial class Structure
    {
        /// <summary>Gets how the structure's nested diagrams are laid out: by default stacked, one shown at a time.</summary>
        public virtual NestedDiagramLayout NestedDiagramLayout => NestedDiagramLayout.Stacked;
    }
}
