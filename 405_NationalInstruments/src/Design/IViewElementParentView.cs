namespace NationalInstruments.Design
{
    // Written new (no part of this generation declares it): part 318's ClusterViewModel declares it; nothing of the tree
    // asks for a member of it.

    /// <summary>A view model whose view holds the views of its children's view models.</summary>
    public interface IViewElementParentView
    {
    }
}
