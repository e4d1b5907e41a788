/*
 * Notifies each system-model element in a subtree being deleted, deepest first, before base
 * deletion runs.
 */
using System;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    [NoTwoStageConstructionAttribute(Explanation = "This is a base class inherited by other classes and never instantiated directly.")]
    internal class SystemModelContentBase : Content
    {
        protected override void OnDeleting()
        {
            foreach (var systemElement in GetSelfAndDescendantsBreadthFirst().OfType<SystemModelContentBase>().Reverse())
            {
                systemElement.OnAncestorDeleting();
            }

            base.OnDeleting();
        }

        /// <summary>
        /// Does nothing by default, and is also called on the element being deleted itself.
        /// </summary>
        protected virtual void OnAncestorDeleting()
        {
        }
    }
}
