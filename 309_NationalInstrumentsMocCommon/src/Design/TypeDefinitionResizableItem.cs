/*
 * Decides whether a view element sits inside a strict type definition that forbids resizing and,
 * if so, supplies an IResizableItem that blocks resizing. CreateIfNeeded walks up the parent view
 * model chain from the given view model. It checks each Element model, and the grouped-control
 * owner of that model, for a strict type-definition connection that is not resizable. The returned
 * wrapper holds the original view model, not the ancestor that matched. It reports
 * ResizeDirections.None and passes the cursor, placement, aspect ratio and adorner members through
 * to that view model, with fixed defaults when it is absent.
 */
using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Forwards resize related methods from an IViewModel of a constrained object within a TypeDefinition to the calling IViewModel
    /// </summary>
    public class TypeDefinitionResizableItem : IResizableItem
    {
        [CLSCompliant(false)]
        public static TypeDefinitionResizableItem CreateIfNeeded(IElementViewModel viewModel)
        {
            // The walk starts at the view model itself, so an element that is directly constrained
            // also matches; models that are not an Element are skipped.
            for (IViewModel currVM = viewModel; currVM != null; currVM = currVM.ParentViewModel)
            {
                Element model = currVM.Model as Element;
                if (model == null)
                    continue;

                // The wrapper is built from the original view model, so the pass-through members
                // describe the element being resized rather than the type-definition ancestor.
                if (model.IsConnectedToStrictTypeDefinition() && !model.IsTypeDefinitionResizable())
                    return new TypeDefinitionResizableItem(viewModel as ViewElementViewModel);

                // Uses only the first IGroupedControlInfoService. Any null in the chain leaves
                // groupedOwner null, and this check is skipped for that level.
                Element groupedOwner = model.QueryService<IGroupedControlInfoService>().FirstOrDefault()?.GetGroupedControlInfo(model as UIModel)?.GroupedControlOwner as Element;
                if (groupedOwner != null && groupedOwner.IsConnectedToStrictTypeDefinition() && !groupedOwner.IsTypeDefinitionResizable())
                    return new TypeDefinitionResizableItem(viewModel as ViewElementViewModel);
            }
            // Null when no Element in the chain, nor its grouped owner, is strictly connected and
            // non-resizable.
            return null;
        }

        private TypeDefinitionResizableItem(ViewElementViewModel viewElementViewModel)
        {
            // This is null when the caller's view model is not a ViewElementViewModel, which is
            // why every pass-through member checks it first.
            _viewElementViewModel = viewElementViewModel;
        }

        /// <summary>
        /// A fixed weight of 0.1 for every T.
        /// </summary>
        public double GetWeight<T>()
        {
            return 0.1;
        }

        /// <summary>
        /// Reports the request as handled for every T.
        /// </summary>
        public bool GetHandled<T>()
        {
            return true;
        }

        #region IResizableItem

        public PlatformCursor PlacementCursor
        {
            get
            {
                // With no wrapped view model, each pass-through property returns a neutral
                // default: an empty cursor, the preserved position or normal aspect ratio.
                if (_viewElementViewModel == null)
                    return PlatformCursor.EmptyCursor;
                return _viewElementViewModel.PlacementCursor;
            }
        }

        public PlacementPosition PlacementPosition
        {
            get
            {
                if (_viewElementViewModel == null)
                    return PlacementPosition.PreservePosition;
                return _viewElementViewModel.PlacementPosition;
            }
        }

        public ResizeDirections ResizeDirections
        {
            get
            {
                // Since the constrained element within the TypeDefinition can't be resized, set this resize direction to none
                return ResizeDirections.None;
            }
        }

        public AspectRatioBehavior AspectRatioBehavior
        {
            get
            {
                if (_viewElementViewModel == null)
                    return AspectRatioBehavior.Normal;
                return _viewElementViewModel.AspectRatioBehavior;
            }
        }

        public ResizeAdorner CreateResizeAdorner(bool softSelect)
        {
            // Returns no adorner, and likewise no adorner options below, when nothing is wrapped.
            if (_viewElementViewModel == null)
                return null;

            return _viewElementViewModel.CreateResizeAdorner(softSelect);
        }

        public ResizeAdornerOptions GetResizeAdornerOptions(bool softSelect)
        {
            if (_viewElementViewModel == null)
                return null;

            return _viewElementViewModel.GetResizeAdornerOptions(softSelect);
        }

        #endregion IResizableItem

        private readonly ViewElementViewModel _viewElementViewModel;
    }
}
