using NationalInstruments.SourceModel;
using System;
using System.Linq;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// This type is here to have one (and only one) SD base class to put shared functionality that would otherwise have to live on the SourceModel base classes
    /// </summary>
    [NoTwoStageConstruction(Explanation = "This is a base class inherited by other classes and never instantiated directly.")]
    internal class SystemModelContentBase : Content
    {
        /// <inheritdoc />
        protected override void OnDeleting()
        {
            // Descendants are visited deepest-first by reversing the breadth-first order, so each
            // child sees OnAncestorDeleting before its parent, and all of them run before the base
            // deletion.
            foreach (var item in GetSelfAndDescendantsBreadthFirst().OfType<SystemModelContentBase>().Reverse())
            {
                item.OnAncestorDeleting();
            }
            // The base deletion runs only after every descendant has been notified, so the tree is
            // still intact during those callbacks.
            base.OnDeleting();
        }

        /// <summary>
        /// This method is called on the element and every descendant of the element when the element is being deleted.
        /// </summary>
        protected virtual void OnAncestorDeleting()
        {
        }
    }
}
