/*
 * Gives feedback while software items are dragged over a system design edit control: it overrides
 * the mouse cursor, shows a text adorner message and turns off the root diagram highlight. The
 * constructor hooks drag events on the edit control and canvas, and OnCleanup unhooks them. Each
 * enter and preview drag-over rebuilds the visuals from the movement helper's reparenting
 * information. Leave and drop restore the saved cursor and highlight through paired save/restore
 * flags, so repeated overrides keep only the first original value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.Design;

namespace NationalInstruments.SystemDiagram.Design
{
    internal sealed class DesignViewSoftwareDragDropPolicy
    {
        private readonly SystemDesignEditControl _editControl;

        private readonly SystemDiagramCanvas _canvas;

        /// <summary>
        /// The single message adorner currently shown; each update removes it before a new one can
        /// be added.
        /// </summary>
        private TextMessageAdorner _textMessageAdorner;

        /// <summary>
        /// Cursor in effect before the first override; it is meaningful only while
        /// _isOverridingCursor is true.
        /// </summary>
        private Cursor _previousCursor;


        private bool _isOverridingCursor;

        /// <summary>
        /// Root highlight state saved by the first override; it is meaningful only while
        /// _isOverridingRootHighlight is true.
        /// </summary>
        private bool _previousRootHighlight;

        private bool _isOverridingRootHighlight;

        /// <summary>
        /// The edit control gets enter, preview-over, leave and drop handlers, while the canvas
        /// gets only enter and leave.
        /// </summary>
        public DesignViewSoftwareDragDropPolicy(SystemDesignEditControl editControl, SystemDiagramCanvas canvas)
        {
            _editControl = editControl;
            _canvas = canvas;
            DragDrop.AddDragEnterHandler(_editControl, HandleDragEnter);
            DragDrop.AddPreviewDragOverHandler(_editControl, HandlePreviewDragOver);
            DragDrop.AddDragLeaveHandler(_editControl, HandleDragLeave);
            DragDrop.AddDropHandler(_editControl, HandleDrop);
            DragDrop.AddDragEnterHandler(canvas, HandleCanvasDragEnter);
            DragDrop.AddDragLeaveHandler(canvas, HandleCanvasDragLeave);
        }

        /// <summary>
        /// Unregisters the same six handlers the constructor added; it does not reset the cursor,
        /// message or highlight.
        /// </summary>
        public void OnCleanup()
        {
            DragDrop.RemoveDragEnterHandler(_editControl, HandleDragEnter);
            // This removes the PreviewDragOver handler that the constructor registered.
            DragDrop.RemovePreviewDragOverHandler(_editControl, HandlePreviewDragOver);
            DragDrop.RemoveDragLeaveHandler(_editControl, HandleDragLeave);
            DragDrop.RemoveDropHandler(_editControl, HandleDrop);
            DragDrop.RemoveDragEnterHandler(_canvas, HandleCanvasDragEnter);
            DragDrop.RemoveDragLeaveHandler(_canvas, HandleCanvasDragLeave);
        }

        private void HandlePreviewDragOver(object sender, DragEventArgs e)
        {
            UpdateDragVisuals(e.DragPosition);
        }

        private void HandleDragEnter(object sender, DragEventArgs e)
        {
            UpdateDragVisuals(e.DragPosition);
        }

        /// <summary>
        /// Only a drag of project items that carry a model definition type hides the root highlight
        /// on entering the canvas.
        /// </summary>
        private void HandleCanvasDragEnter(object sender, DragEventArgs e)
        {
            if (IsProjectItemSoftwareDrag(e))
            {
                OverrideRootHighlight(shouldHighlight: false);
            }
        }

        private void HandleDrop(object sender, DragEventArgs e)
        {
            ResetDragState();
        }

        private void HandleDragLeave(object sender, DragEventArgs e)
        {
            ResetDragState();
        }

        private void HandleCanvasDragLeave(object sender, DragEventArgs e)
        {
            ResetDragState();
        }

        /// <summary>
        /// Each step does nothing if nothing was overridden or shown, so calling this repeatedly
        /// has no further effect.
        /// </summary>
        private void ResetDragState()
        {
            RestorePreviousOverrideCursor();
            HideTooltipMessage();
            RestorePreviousRootHighlight();
        }

        /// <summary>
        /// The existing override cursor is saved only on the first call. If NoDrop is set on
        /// several drag-over events, the restore still returns the cursor from before the drag.
        /// </summary>
        private void SetOverrideCursor(Cursor cursor)
        {
            if (!_isOverridingCursor)
            {
                _isOverridingCursor = true;
                _previousCursor = PlatformMouse.OverrideCursor;
            }

            PlatformMouse.OverrideCursor = cursor;
        }

        private void RestorePreviousOverrideCursor()
        {
            if (_isOverridingCursor)
            {
                _isOverridingCursor = false;
                PlatformMouse.OverrideCursor = _previousCursor;
                _previousCursor = null;
            }
        }

        /// <summary>
        /// The first root diagram view model among the designer's view models, or null if there is
        /// none.
        /// </summary>
        private SystemDiagramRootDiagramViewModel GetRootDiagramViewModel()
        {
            return _editControl.Designer.ViewModel.ViewModels.OfType<SystemDiagramRootDiagramViewModel>().FirstOrDefault();
        }

        /// <summary>
        /// With no root view model, nothing is saved or changed. The original ShowHighlightRect is
        /// captured only on the first override.
        /// </summary>
        private void OverrideRootHighlight(bool shouldHighlight)
        {
            SystemDiagramRootDiagramViewModel rootDiagramViewModel = GetRootDiagramViewModel();
            if (rootDiagramViewModel == null)
            {
                return;
            }

            if (!_isOverridingRootHighlight)
            {
                _previousRootHighlight = rootDiagramViewModel.ShowHighlightRect;
                _isOverridingRootHighlight = true;
            }

            rootDiagramViewModel.SetShowHighlightRect(shouldHighlight);
        }

        /// <summary>
        /// While the root view model is missing, this does nothing and the flag stays set, so a
        /// later call can still restore the highlight.
        /// </summary>
        private void RestorePreviousRootHighlight()
        {
            SystemDiagramRootDiagramViewModel rootDiagramViewModel = GetRootDiagramViewModel();
            if (_isOverridingRootHighlight && rootDiagramViewModel != null)
            {
                rootDiagramViewModel.SetShowHighlightRect(_previousRootHighlight);
                _isOverridingRootHighlight = false;
            }
        }

        /// <summary>
        /// Returns true when any dragged project item has an envoy with a model definition type; an
        /// empty payload gives false.
        /// </summary>
        private bool IsProjectItemSoftwareDrag(DragEventArgs e)
        {
            IEnumerable<ProjectItemViewModel> dragDropData = ProjectItemViewModel.GetDragDropData(e.Data);
            if (!dragDropData.Any())
            {
                return false;
            }

            return dragDropData.Any((ProjectItemViewModel vm) => vm.Envoy?.ModelDefinitionType != null);
        }

        /// <summary>
        /// The message is cleared first, so each update shows at most one adorner. All is true on
        /// an empty sequence, so a drag with no software items also returns at the next check, with
        /// only the message cleared.
        /// </summary>
        private void UpdateDragVisuals(UIPosition dragPosition)
        {
            HideTooltipMessage();
            IEnumerable<ReparentingInformation> ss = GetSoftwareInfos();
            if (ss.All(IsDragLockAdornerPresent))
            {
                return;
            }

            // The designer parent under the drag position. When there is none, the cursor and
            // highlight are left as they are.
            IDesignerParent designerParent = DesignerNodeHelpers.GetDesignerParent(VisualTreeWalker.GetVisualAtPosition(_editControl, dragPosition, null), false)?.Interface;
            if (designerParent == null)
            {
                return;
            }

            // The root highlight is turned off whenever some designer parent is hovered.
            OverrideRootHighlight(shouldHighlight: false);
            // The candidate targets are every non-root designer parent that accepts the software
            // and is not inside a hardware icon view. The query is lazy and is re-evaluated by
            // each Any and by the later search.
            IEnumerable<IDesignerParent> source = (from p in _editControl.Designer.ViewModel.ViewModels.OfType<IDesignerParent>().NotOfType<RootDiagramViewModel, IDesignerParent>()
                where p.CanAddChildren(ss)
                select p).Where((IDesignerParent p) => !IsUnderIconViewModel(p));
            // The branch order matters: a hardware icon view refuses the drop even when other
            // candidates exist.
            if (designerParent is SystemHardwareIconViewModel)
            {
                SetOverrideCursor(Core.DragDrop.NoDropCursor);
                ShowDragDropTooltipMessage(dragPosition, LocalizedStrings.CannotDropSoftwareIntoIconViewMessage);
            }
            else if (!source.Any())
            {
                // With no target anywhere, the message tells a conflicting software section apart
                // from a plain lack of compatible targets.
                SetOverrideCursor(Core.DragDrop.NoDropCursor);
                string message = ((!IsSoftwareSectionWithConflictingSoftware(designerParent, ss)) ? LocalizedStrings.NoCompatibleTargetsMessage : LocalizedStrings.ItemAlreadyExistsOnTargetMessage);
                ShowDragDropTooltipMessage(dragPosition, message);
            }
            else if (designerParent is RootDiagramViewModel)
            {
                // Hovering the root while targets exist keeps the normal cursor and only hints at
                // dragging into a software section.
                RestorePreviousOverrideCursor();
                ShowDragDropTooltipMessage(dragPosition, LocalizedStrings.DragToSoftwareSectionMessage);
            }
            else if (designerParent.CanAddChildren(ss))
            {
                // The hovered parent accepts the drop directly, so all feedback is removed,
                // including the highlight override made just above.
                ResetDragState();
            }
            else if (IsSoftwareSectionWithConflictingSoftware(designerParent, ss))
            {
                SetOverrideCursor(Core.DragDrop.NoDropCursor);
                ShowDragDropTooltipMessage(dragPosition, LocalizedStrings.ItemAlreadyExistsOnTargetMessage);
            }
            else if (FindCompatibleParentWithSameTopLevelViewModel(designerParent, source) != null)
            {
                // A compatible parent sits under the same top-level view model as the hovered one,
                // so the cursor stays normal and the message points there.
                RestorePreviousOverrideCursor();
                ShowDragDropTooltipMessage(dragPosition, LocalizedStrings.DragToSoftwareSectionMessage);
            }
            else
            {
                SetOverrideCursor(Core.DragDrop.NoDropCursor);
                ShowDragDropTooltipMessage(dragPosition, LocalizedStrings.IncompatibleTargetMessage);
            }
        }

        /// <summary>
        /// True only when the element's transaction manager has an active composite transaction
        /// whose first DragLockStatusTransactionTag has HasAdorner set. A missing manager,
        /// transaction or tag gives false.
        /// </summary>
        private bool IsDragLockAdornerPresent(ReparentingInformation info)
        {
            var activeTransaction = info.ViewModel.Element.TransactionManager?.ActiveCompositeTransaction;
            DragLockStatusTransactionTag firstTag = activeTransaction == null ? null : TagCollectionHelpers.GetFirstTag<DragLockStatusTransactionTag>(activeTransaction);
            return firstTag?.HasAdorner ?? false;
        }

        /// <summary>
        /// The check uses the highest ancestor below the root, so anything nested at any depth
        /// inside a hardware icon view counts.
        /// </summary>
        private bool IsUnderIconViewModel(IDesignerParent parent)
        {
            if (parent is IViewModel node && GetTopLevelViewModel(node) is SystemHardwareIconViewModel)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only a hardware diagram view model marked as a software group, with a resolvable target
        /// process, can conflict. Dragged elements that are not processes are ignored, so a drag
        /// with no processes yields true from All.
        /// </summary>
        private bool IsSoftwareSectionWithConflictingSoftware(IDesignerParent parent, IEnumerable<ReparentingInformation> reparentingInfos)
        {
            if (!(parent is SystemHardwareDiagramViewModel systemHardwareDiagramViewModel) || !systemHardwareDiagramViewModel.IsSoftwareGroup)
            {
                return false;
            }

            IProcess parentProcess = GetAssociatedTargetProcess(systemHardwareDiagramViewModel);
            if (parentProcess == null)
            {
                return false;
            }

            return (from s in reparentingInfos.Select((ReparentingInformation i) => i.Element).OfType<ISystemDocumentContent>()
                select s.SystemModelContent).OfType<IProcess>().All((IProcess c) => parentProcess.ParentProcessContainsConflictingSoftware(c));
        }

        /// <summary>
        /// Uses the view model's own process or, failing that, its parent's. It returns the
        /// GetInternalsIfDefined result when that is a process, otherwise null.
        /// </summary>
        private IProcess GetAssociatedTargetProcess(SystemHardwareDiagramViewModel diagramViewModel)
        {
            IProcess process = diagramViewModel?.SystemModelContent as IProcess;
            if (process == null)
            {
                process = (diagramViewModel?.ParentViewModel as IProvideSystemDocumentContent)?.SystemModelContent as IProcess;
            }

            return process?.GetInternalsIfDefined() as IProcess;
        }

        /// <summary>
        /// Returns the first compatible parent that shares the hovered parent's top-level ancestor.
        /// It returns null when the hovered parent is not a view model or nothing matches.
        /// </summary>
        private IDesignerParent FindCompatibleParentWithSameTopLevelViewModel(IDesignerParent hoveredParent, IEnumerable<IDesignerParent> allCompatibleParents)
        {
            if (!(hoveredParent is IViewModel node))
            {
                return null;
            }

            IViewModel topLevelViewModel = GetTopLevelViewModel(node);
            foreach (IDesignerParent allCompatibleParent in allCompatibleParents)
            {
                if (allCompatibleParent is IViewModel node2 && GetTopLevelViewModel(node2) == topLevelViewModel)
                {
                    return allCompatibleParent;
                }
            }

            return null;
        }

        /// <summary>
        /// Keeps the movement helper's current reparenting entries whose elements are software; the
        /// filter runs lazily on each enumeration.
        /// </summary>
        private IEnumerable<ReparentingInformation> GetSoftwareInfos()
        {
            return _editControl.Designer.ViewModel.MovementHelper.ReparentingInformation.Where(IsSoftwareReparentingInfo);
        }

        private bool IsSoftwareReparentingInfo(ReparentingInformation info)
        {
            if (!(info.Element is ISystemDocumentContent systemDocumentContent))
            {
                return false;
            }

            // Content with a null system model counts as not software.
            return systemDocumentContent.SystemModelContent?.IsKind<SoftwareKind>() ?? false;
        }

        /// <summary>
        /// Climbs until the parent is null or a RootDiagramViewModel. For example, section →
        /// hardware view → root yields the hardware view, and a node with no parent returns itself.
        /// </summary>
        private IViewModel GetTopLevelViewModel(IViewModel viewModel)
        {
            while (viewModel.ParentViewModel != null && !(viewModel.ParentViewModel is RootDiagramViewModel))
            {
                viewModel = viewModel.ParentViewModel;
            }

            return viewModel;
        }

        /// <summary>
        /// A new adorner is placed at the drag position converted to edit-control coordinates.
        /// Without an adorner layer, nothing is shown and the field is left unchanged.
        /// </summary>
        private void ShowDragDropTooltipMessage(UIPosition position, string message)
        {
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(_editControl);
            if (adornerLayer != null)
            {
                _textMessageAdorner = new TextMessageAdorner(_editControl)
                {
                    Message = message,
                    Position = position.GetPosition(_editControl)
                };
                adornerLayer.Add(_textMessageAdorner);
            }
        }

        /// <summary>
        /// The field is cleared even when no adorner layer is found, so the next show starts fresh.
        /// </summary>
        private void HideTooltipMessage()
        {
            if (_textMessageAdorner != null)
            {
                AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(_editControl);
                if (adornerLayer != null)
                {
                    adornerLayer.Remove(_textMessageAdorner);
                }

                _textMessageAdorner = null;
            }
        }
    }
}
