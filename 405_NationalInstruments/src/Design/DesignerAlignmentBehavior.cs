using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Aligns a designer's selection (a service of <see cref="IDesignerLayoutBehavior"/>).
    /// </summary>
    public interface IDesignerAlignmentBehavior
    {
        /// <summary>Gets whether the selection can be aligned so.</summary>
        bool CanAlign(IEnumerable<IViewModel> selection, AlignmentType alignmentType);

        /// <summary>Aligns the selection.</summary>
        void Align(IEnumerable<IViewModel> selection, AlignmentType alignmentType);
    }

    /// <summary>
    /// The designer's alignment: the alignable elements of the selection (and its selected wire segments) align as
    /// one undoable step (<see cref="AlignmentCommandHelper"/>); each alignment is a method a designer may override.
    /// </summary>
    public class DesignerAlignmentBehavior : IDesignerAlignmentBehavior
    {
        /// <summary>Two alignable elements or more, or two selected wire segments or more, align.</summary>
        public virtual bool CanAlign(IEnumerable<IViewModel> selection, AlignmentType alignmentType)
        {
            var elements = AlignmentCommandHelper.GetMoveableElements(selection).ToList();
            return elements.Count(element => !(element is SourceModel.Wire)) > 1
                || (elements.All(element => element is SourceModel.Wire) && AlignmentCommandHelper.GetSelectedSegments(selection).Skip(1).Any());
        }

        /// <inheritdoc />
        public void Align(IEnumerable<IViewModel> selection, AlignmentType alignmentType)
        {
            switch (alignmentType)
            {
                case AlignmentType.TopEdges:
                    AlignTopEdges(selection);
                    break;
                case AlignmentType.VerticalCenters:
                    AlignVerticalCenters(selection);
                    break;
                case AlignmentType.BottomEdges:
                    AlignBottomEdges(selection);
                    break;
                case AlignmentType.LeftEdges:
                    AlignLeftEdges(selection);
                    break;
                case AlignmentType.HorizontalCenters:
                    AlignHorizontalCenters(selection);
                    break;
                case AlignmentType.RightEdges:
                    AlignRightEdges(selection);
                    break;
            }
        }

        protected virtual void AlignBottomEdges(IEnumerable<IViewModel> selection) => Execute(selection, AlignmentType.BottomEdges);

        protected virtual void AlignHorizontalCenters(IEnumerable<IViewModel> selection) => Execute(selection, AlignmentType.HorizontalCenters);

        protected virtual void AlignLeftEdges(IEnumerable<IViewModel> selection) => Execute(selection, AlignmentType.LeftEdges);

        protected virtual void AlignRightEdges(IEnumerable<IViewModel> selection) => Execute(selection, AlignmentType.RightEdges);

        protected virtual void AlignTopEdges(IEnumerable<IViewModel> selection) => Execute(selection, AlignmentType.TopEdges);

        protected virtual void AlignVerticalCenters(IEnumerable<IViewModel> selection) => Execute(selection, AlignmentType.VerticalCenters);

        /// <summary>Gets the view models of the selection that may be aligned.</summary>
        protected IEnumerable<IViewElementViewModel> GetAlignableViewElementViewModels(IEnumerable<IViewModel> selection)
        {
            return selection.OfType<IViewElementViewModel>().Where(viewModel => viewModel.Alignable && viewModel.ViewElement != null);
        }

        private static void Execute(IEnumerable<IViewModel> selection, AlignmentType alignmentType)
        {
            var transactionManager = AlignmentCommandHelper.GetTransactionManager(selection);
            if (transactionManager != null)
            {
                AlignmentCommandHelper.Execute(selection, transactionManager, alignmentType);
            }
        }
    }
}
