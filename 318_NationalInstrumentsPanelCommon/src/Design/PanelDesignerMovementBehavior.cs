/*
 * Answers movement-related capability questions for a designer selection. Keyboard movement,
 * make-space and guide-line support are each decided by grouping the moveable view elements by
 * layout behavior and requiring every group's IMovementBehavior to agree. Move-handle support
 * instead depends on a flag set at construction and on the shape of the selection.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Panel designer movement behavior.
    /// </summary>
    public class PanelDesignerMovementBehavior : DesignerMovementBehavior
    {
        /// <summary>
        /// This flag is set once in the constructor. The parameterless constructor leaves it false,
        /// and then IsMoveHandleSupported always returns false.
        /// </summary>
        private readonly bool _isMoveHandleEnabled;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PanelDesignerMovementBehavior()
            : this(false)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public PanelDesignerMovementBehavior(bool enableMoveHandle)
        {
            _isMoveHandleEnabled = enableMoveHandle;
        }

        /// <inheritdoc />
        public override bool IsKeyboardMovementSupported(IEnumerable<IViewModel> selection)
        {
            bool isKeyboardMovementSupported = false;
            var groups = GroupByLayoutBehavior(selection);
            foreach (var group in groups)
            {
                var layoutBehavior = group.Key;
                var viewElements = group;
                // A missing IMovementBehavior counts as unsupported through ?. and ?? false. Any
                // such group makes the method return false at once, and an empty set of groups
                // leaves the result false.
                if (layoutBehavior.QueryService<IMovementBehavior>().FirstOrDefault()?.IsKeyboardMovementSupported(viewElements) ?? false)
                {
                    isKeyboardMovementSupported = true;
                }
                else
                {
                    return false;
                }
            }

            return isKeyboardMovementSupported;
        }

        /// <inheritdoc />
        public override bool IsMakeSpaceSupported(IEnumerable<IViewModel> selection)
        {
            bool isMakeSpaceSupported = false;
            var groups = GroupByLayoutBehavior(selection);
            foreach (var group in groups)
            {
                var layoutBehavior = group.Key;
                var viewElements = group;
                if (layoutBehavior.QueryService<IMovementBehavior>().FirstOrDefault()?.IsMakeSpaceSupported(viewElements) ?? false)
                {
                    isMakeSpaceSupported = true;
                }
                else
                {
                    // This uses the same veto rule as keyboard movement; for example, two groups
                    // where only the second refuses still give false.
                    return false;
                }
            }

            return isMakeSpaceSupported;
        }

        /// <inheritdoc />
        public override bool AreGuideLinesSupported(IEnumerable<IViewModel> selection)
        {
            bool areGuideLinesSupported = false;
            var groups = GroupByLayoutBehavior(selection);
            foreach (var group in groups)
            {
                var layoutBehavior = group.Key;
                var viewElements = group;
                if (layoutBehavior.QueryService<IMovementBehavior>().FirstOrDefault()?.AreGuideLinesSupported(viewElements) ?? false)
                {
                    areGuideLinesSupported = true;
                }
                else
                {
                    return false;
                }
            }

            // The result is true only when at least one group exists and all groups agreed.
            return areGuideLinesSupported;
        }

        /// <remarks>
        /// If feature to enable move handle is enabled, return true only for mouse selection not consisting of
        /// an array item, false otherwise.
        /// </remarks>
        public override bool IsMoveHandleSupported(IEnumerable<IViewModel> selection)
        {
            if (!_isMoveHandleEnabled)
            {
                return false;
            }

            // With the flag on, an empty selection reports support. This differs from the
            // group-based checks above, which report false for an empty selection.
            if (selection.IsEmpty())
            {
                return true;
            }

            // A selection of several items never gets a move handle; only a single item is
            // considered.
            if (selection.HasExactly(1))
            {
                if (selection.Single() is IViewElementViewModel viewElementViewModel)
                {
                    // The element must be moveable, and its logical model's direct owner must not
                    // be an ArrayViewerModel, so a moveable element inside an array still gets
                    // false.
                    return viewElementViewModel.Moveable && !IsOwnerArray(viewElementViewModel);
                }
            }

            // This is reached for a single item that is not an IViewElementViewModel, or for more
            // than one item.
            return false;
        }

        private IEnumerable<IGrouping<ILayoutBehavior, IViewElement>> GroupByLayoutBehavior(IEnumerable<IViewModel> selection)
        {
            // GetMoveableViewElements already yields view elements, so they are grouped directly
            // by their logical model's layout behavior with no Select step.
            return GetMoveableViewElements(selection)
                .GroupBy(
                    viewElement => viewElement.LogicalModel.GetLayoutBehavior(),
                    new LayoutBehaviorEqualityComparer());
        }

        private static bool IsOwnerArray(IViewElementViewModel viewElementViewModel)
        {
           // Only the immediate Owner is checked, so an element nested more deeply under an array
           // is not detected here.
           return viewElementViewModel.ViewElement.LogicalModel.Owner is ArrayViewerModel;
        }
    }
}
