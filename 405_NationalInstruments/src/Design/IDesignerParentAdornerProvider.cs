namespace NationalInstruments.Design
{
    // Written new (no part of this generation declares it): part 318's ClusterViewModel declares it; nothing of the tree
    // asks for a member of it.

    /// <summary>A designer parent that shows its own feedback while elements are dragged into it.</summary>
    public interface IDesignerParentAdornerProvider
    {
    }
}
