using System.Collections.Generic;

namespace NationalInstruments.Design
{
    // Written new (no part of this generation declares it): part 318's ClusterViewModel declares it; the members are
    // those its implementers (309's array constant, 362's tab control) give it.

    /// <summary>A view model whose view holds the views of its children's view models.</summary>
    public interface IViewElementParentView
    {
        /// <summary>Gets the view models whose views the view holds.</summary>
        IEnumerable<IViewElementViewModel> Children { get; }

        /// <summary>Puts a child's view into the view.</summary>
        /// <param name="child">The child's view model.</param>
        void AddChild(IViewElementViewModel child);

        /// <summary>Takes a child's view out of the view.</summary>
        /// <param name="child">The child's view model.</param>
        void RemoveChild(IViewElementViewModel child);

        /// <summary>Makes sure the view shows a child's view.</summary>
        /// <param name="child">The child's view model.</param>
        void EnsureVisual(IViewElementViewModel child);

        /// <summary>Tells the view that a child's bounds changed.</summary>
        /// <param name="child">The child's view model.</param>
        void ChildBoundsUpdated(IViewElementViewModel child);
    }
}
