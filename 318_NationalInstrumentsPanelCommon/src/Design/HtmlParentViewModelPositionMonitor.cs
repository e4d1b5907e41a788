using System;
using System.Collections.Generic;
using System.Json;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    // Written new (part 351 holds a later version in NationalInstruments.VI.Design): the monitor PanelViewModel makes
    // for an HTML panel.

    /// <summary>
    /// Gathers the position and size changes of the HTML children of a parent view model during an atomic action, and
    /// sends them to the editor's page in one message when the action completes.
    /// </summary>
    public class HtmlParentViewModelPositionMonitor
    {
        private readonly ElementViewModel _viewModel;
        private readonly Dictionary<string, Tuple<ViewElementViewModel, JsonObject>> _childBoundsChanges =
            new Dictionary<string, Tuple<ViewElementViewModel, JsonObject>>();

        /// <summary>Initializes a new instance of the <see cref="HtmlParentViewModelPositionMonitor"/> class.</summary>
        /// <param name="viewModel">The parent view model.</param>
        public HtmlParentViewModelPositionMonitor(ElementViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        private IHtmlEditorUpdateService UpdateService => _viewModel.DocumentEditor?.QueryService<IHtmlEditorUpdateService>().FirstOrDefault();

        /// <summary>Notes the new position of a child.</summary>
        /// <param name="childViewModel">The child's view model.</param>
        public void OnUpdateChildViewPosition(ViewElementViewModel childViewModel)
        {
            NoteChange(childViewModel, "left", bounds => bounds.Left, "top", bounds => bounds.Top);
        }

        /// <summary>Notes the new size of a child.</summary>
        /// <param name="childViewModel">The child's view model.</param>
        public void OnUpdateChildViewSize(ViewElementViewModel childViewModel)
        {
            NoteChange(childViewModel, "width", bounds => bounds.Width, "height", bounds => bounds.Height);
        }

        /// <summary>At the last pass of an atomic action, sends the changes of the parent's children noted since the
        /// last one, then forgets all that was noted.</summary>
        /// <param name="args">The pass.</param>
        public void OnAtomicActionComplete(AtomicActionCompleteEventArgs args)
        {
            var updateService = UpdateService;
            if (args.NeedsAnotherPass || !_childBoundsChanges.Any() || updateService == null)
            {
                return;
            }
            var changedIds = new JsonArray();
            var changedValues = new JsonArray();
            foreach (var change in _childBoundsChanges.Where(c => c.Value.Item1.ParentViewModel == _viewModel))
            {
                changedIds.Add(new JsonPrimitive(change.Key));
                changedValues.Add(change.Value.Item2);
            }
            if (changedIds.Count > 0)
            {
                updateService.PropertyChangeMultiple(changedIds, changedValues);
            }
            _childBoundsChanges.Clear();
        }

        private void NoteChange(ViewElementViewModel childViewModel, string firstName, Func<SMRect, float> first, string secondName, Func<SMRect, float> second)
        {
            var model = childViewModel.Element as UIModel;
            var htmlViewModel = childViewModel as IHtmlViewModel;
            if (model == null || htmlViewModel == null || UpdateService == null)
            {
                return;
            }
            var htmlId = HtmlGenerationHelper2.GetHtmlIdentifier(model);
            Tuple<ViewElementViewModel, JsonObject> change;
            if (!_childBoundsChanges.TryGetValue(htmlId, out change))
            {
                change = Tuple.Create(childViewModel, new JsonObject());
                _childBoundsChanges[htmlId] = change;
            }
            var bounds = htmlViewModel.Bounds;
            change.Item2[firstName] = JsonModelDataTypeSerializer.SerializePosition(first(bounds));
            change.Item2[secondName] = JsonModelDataTypeSerializer.SerializePosition(second(bounds));
        }
    }
}
