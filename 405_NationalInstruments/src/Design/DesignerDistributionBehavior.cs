/*
 * Decides whether a designer's selection can be distributed, and distributes it. CanDistribute
 * counts the selection's moveable elements, or its selected wire segments when every moveable
 * element is a wire, against the number the type needs. Distribute sends each type to its own
 * virtual method. Each of those methods by default passes its type to Execute, which looks up the
 * selection's transaction manager and hands the work to DistributeCommandHelper. Without a
 * transaction manager, nothing is distributed.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Distributes a designer's selection (a service of <see cref="IDesignerLayoutBehavior"/>).
    /// </summary>
    public interface IDesignerDistributionBehavior
    {
        /// <summary>Gets whether the selection can be distributed so.</summary>
        bool CanDistribute(IEnumerable<IViewModel> selection, DistributeType distributionType);

        /// <summary>Distributes the selection.</summary>
        void Distribute(IEnumerable<IViewModel> selection, DistributeType distributionType);
    }

    /// <summary>
    /// The designer's distribution: the alignable elements of the selection (and its selected wire segments) are
    /// spaced as one undoable step (<see cref="DistributeCommandHelper"/>); each distribution is a method a designer
    /// may override.
    /// </summary>
    public class DesignerDistributionBehavior : IDesignerDistributionBehavior
    {
        /// <summary>Compressing needs two elements (or wire segments), spacing three.</summary>
        public virtual bool CanDistribute(IEnumerable<IViewModel> selection, DistributeType distributionType)
        {
            // The moveable elements are listed once, so the all-wires test and the count below
            // read the same items.
            var elements = AlignmentCommandHelper.GetMoveableElements(selection).ToList();
            // Both compress types need 2 items, and every other type needs 3. For example, with
            // two nodes selected, HorizontalCompress gives 2 >= 2 (true), while LeftEdges gives 2
            // >= 3 (false).
            var needed = distributionType == DistributeType.HorizontalCompress || distributionType == DistributeType.VerticalCompress ? 2 : 3;
            // All is true on an empty list, so an empty selection is judged by its selected
            // segments. In a mixed selection, wires are left out of the count, so two nodes and
            // one wire do not reach the 3 that spacing needs.
            return elements.All(element => element is SourceModel.Wire)
                ? AlignmentCommandHelper.GetSelectedSegments(selection).Count() >= needed
                : elements.Count(element => !(element is SourceModel.Wire)) >= needed;
        }

        /// <inheritdoc />
        public void Distribute(IEnumerable<IViewModel> selection, DistributeType distributionType)
        {
            // A DistributeType that has no case here does nothing.
            switch (distributionType)
            {
                case DistributeType.TopEdges:
                    DistributeTopEdges(selection);
                    break;
                case DistributeType.VerticalCenters:
                    DistributeVerticalCenters(selection);
                    break;
                case DistributeType.BottomEdges:
                    DistributeBottomEdges(selection);
                    break;
                case DistributeType.VerticalGap:
                    DistributeVerticalGap(selection);
                    break;
                case DistributeType.VerticalCompress:
                    DistributeVerticalCompress(selection);
                    break;
                case DistributeType.LeftEdges:
                    DistributeLeftEdges(selection);
                    break;
                case DistributeType.HorizontalCenters:
                    DistributeHorizontalCenters(selection);
                    break;
                case DistributeType.RightEdges:
                    DistributeRightEdges(selection);
                    break;
                case DistributeType.HorizontalGap:
                    DistributeHorizontalGap(selection);
                    break;
                case DistributeType.HorizontalCompress:
                    DistributeHorizontalCompress(selection);
                    break;
            }
        }

        /// <summary>
        /// Each default passes only its own type to Execute, so a designer can override one
        /// distribution and leave the others as they are.
        /// </summary>
        protected virtual void DistributeBottomEdges(IEnumerable<IViewModel> selection) => Execute(selection, DistributeType.BottomEdges);

        protected virtual void DistributeHorizontalCenters(IEnumerable<IViewModel> selection) => Execute(selection, DistributeType.HorizontalCenters);

        protected virtual void DistributeHorizontalCompress(IEnumerable<IViewModel> selection) => Execute(selection, DistributeType.HorizontalCompress);

        protected virtual void DistributeHorizontalGap(IEnumerable<IViewModel> selection) => Execute(selection, DistributeType.HorizontalGap);

        protected virtual void DistributeLeftEdges(IEnumerable<IViewModel> selection) => Execute(selection, DistributeType.LeftEdges);

        protected virtual void DistributeRightEdges(IEnumerable<IViewModel> selection) => Execute(selection, DistributeType.RightEdges);

        protected virtual void DistributeTopEdges(IEnumerable<IViewModel> selection) => Execute(selection, DistributeType.TopEdges);

        protected virtual void DistributeVerticalCenters(IEnumerable<IViewModel> selection) => Execute(selection, DistributeType.VerticalCenters);

        protected virtual void DistributeVerticalCompress(IEnumerable<IViewModel> selection) => Execute(selection, DistributeType.VerticalCompress);

        protected virtual void DistributeVerticalGap(IEnumerable<IViewModel> selection) => Execute(selection, DistributeType.VerticalGap);

        /// <summary>Gets the view models of the selection that may be distributed.</summary>
        protected IEnumerable<IViewElementViewModel> GetDistributableViewElementViewModels(IEnumerable<IViewModel> selection)
        {
            // This uses the same filter as alignment: only view models marked Alignable that have
            // a view element are kept.
            return selection.OfType<IViewElementViewModel>().Where(viewModel => viewModel.Alignable && viewModel.ViewElement != null);
        }

        private static void Execute(IEnumerable<IViewModel> selection, DistributeType distributionType)
        {
            // The transaction manager is found through the alignment helper. When it is null, the
            // call returns without doing anything and raises no error.
            var transactionManager = AlignmentCommandHelper.GetTransactionManager(selection);
            if (transactionManager != null)
            {
                DistributeCommandHelper.Execute(selection, transactionManager, distributionType);
            }
        }
    }
}
