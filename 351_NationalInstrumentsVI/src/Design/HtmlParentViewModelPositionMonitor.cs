using System;
using System.Collections.Generic;
using System.Json;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Class which monitors changes to the position / size of child viewmodels belonging to a parent and calls the HTML editor update services as needed.
    /// </summary>
    public class HtmlParentViewModelPositionMonitor
    {
        private readonly ViewElementParentViewModel _viewModel;
        private IHtmlEditorUpdateService _updateService;

        private IHtmlEditorUpdateService UpdateService
        {
            get
            {
                if (_updateService == null)
                {
                    this._updateService = _viewModel.DocumentEditor?.QueryService<IHtmlEditorUpdateService>().FirstOrDefault();
                }

                return _updateService;
            }
        }

        /// <summary>
        /// Changes are buffered per HTML id until the atomic action completes, and each child's
        /// left, top, width and height are merged into one object.
        /// </summary>
        private readonly Dictionary<string, Tuple<ViewElementViewModel, JsonObject>> _childBoundsChanges = new Dictionary<string, Tuple<ViewElementViewModel, JsonObject>>();
        
        /// <summary>
        /// Instantiates the html parent view model position monitor
        /// </summary>
        /// <param name="viewModel">the parent view model</param>
        public HtmlParentViewModelPositionMonitor(ViewElementParentViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// Sends the child view position to the html panel
        /// </summary>
        /// <param name="childViewModel">the child view model</param>
        public void OnUpdateChildViewPosition(ViewElementViewModel childViewModel)
        {            
            SMRect bounds;
            string htmlId;
            // GetBoundsAndId adds the buffer entry, so the indexer below always finds the id.
            if(!GetBoundsAndId(childViewModel, out bounds, out htmlId) || UpdateService == null)
            {
                return;
            }                                    

            //Update position           
            _childBoundsChanges[htmlId].Item2["left"] = JsonModelDataTypeSerializer.SerializePosition(bounds.Left);
            _childBoundsChanges[htmlId].Item2["top"] = JsonModelDataTypeSerializer.SerializePosition(bounds.Top);                                                                     
        }

        /// <summary>
        /// Sends the child view size to the html panel
        /// </summary>
        /// <param name="childViewModel">the child view model</param>
        public void OnUpdateChildViewSize(ViewElementViewModel childViewModel)
        {
            SMRect bounds;
            string htmlId;
            if (!GetBoundsAndId(childViewModel, out bounds, out htmlId) || UpdateService == null)
            {
                return;
            }

            //Update size
            _childBoundsChanges[htmlId].Item2["width"] = JsonModelDataTypeSerializer.SerializePosition(bounds.Width);
            _childBoundsChanges[htmlId].Item2["height"] = JsonModelDataTypeSerializer.SerializePosition(bounds.Height);
        }

        /// <summary>
        /// Sends buffered updates to the html panel and clears them
        /// </summary>
        public void OnAtomicActionComplete(AtomicActionCompleteEventArgs args)
        {
            // The flush waits for the last pass of the action, so intermediate bounds are not sent
            // to the page.
            if (!args.NeedsAnotherPass && _childBoundsChanges.Any() && this.UpdateService != null)
            {
                JsonArray changedIds = new JsonArray();
                JsonArray changedValues = new JsonArray();

                foreach (var childId in _childBoundsChanges.Keys)
                {
                    //Accumulate all changes for children of our view model                 
                    if (_childBoundsChanges[childId].Item1.ParentViewModel == _viewModel)
                    {
                        changedIds.Add(new JsonPrimitive(childId));
                        var change = _childBoundsChanges[childId].Item2;
                        changedValues.Add(change);
                    }
                }

                if (changedIds.Count > 0)
                {
                    this.UpdateService.PropertyChangeMultiple(changedIds, changedValues);
                }
                // Clearing here also throws away entries skipped above; they are not carried over
                // to the next action.
                this._childBoundsChanges.Clear();
            }
        }

        private bool GetBoundsAndId(ViewElementViewModel childViewModel, out SMRect adjustedBounds, out string htmlId)
        {
            adjustedBounds = SMRect.InvalidSMRect;
            htmlId = null;
            var childModel = childViewModel.Model as IGenerateHtml;
            if (childModel == null)
            {
                return false;
            }

            var htmlChildViewModel = childViewModel as IHtmlViewModel;
            if (htmlChildViewModel == null)
            {
                return false;
            }
            htmlId = childModel.HtmlGenerationHelper.HtmlId;

            // The first view model seen for an id is kept; a later view model with the same id
            // reuses that entry.
            if (!_childBoundsChanges.ContainsKey(htmlId))
            {
                _childBoundsChanges[htmlId] = new Tuple<ViewElementViewModel, JsonObject>(childViewModel, new JsonObject());
            }

            // The bounds come from the view model, not from the model.
            adjustedBounds = htmlChildViewModel.Bounds;
            return true;
        }
    }
}
