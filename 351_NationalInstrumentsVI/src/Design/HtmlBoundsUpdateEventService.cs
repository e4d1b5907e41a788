/*
 * Forwards bounds reported by the HTML editor update service onto the matching visual models of a
 * front panel. The constructor subscribes to the service's BoundsUpdate event, and view models
 * register themselves, held only through weak references. On each event the handler looks up a
 * live, parented view model for each reported HTML id and keeps those whose model is a VisualModel
 * owned by an IViewElement. It collects the pairs first, then writes all the bounds inside one
 * front panel transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.PanelCommon.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Communicates change of model bounds to view models (GetComponentInfo).
    /// </summary>
    public class HtmlBoundsUpdateEventService : IHtmlBoundsUpdateEventService
    {
        private readonly FrontPanel _frontPanel;
        private readonly List<WeakReference> _boundsUpdateListeners = new List<WeakReference>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="updateService">interface for accessing update service</param>
        /// <param name="frontPanel">used to update viewModel bounds</param>
        public HtmlBoundsUpdateEventService(NationalInstruments.PanelCommon.IHtmlEditorUpdateService updateService, FrontPanel frontPanel)
        {
            updateService.BoundsUpdate += BoundsUpdate;
            _frontPanel = frontPanel;
        }

        /// <inheritdoc/>
        public void RegisterForBoundsUpdates(NationalInstruments.PanelCommon.Design.IHtmlComponentViewModel viewModel)
        {
            // Collected view models are pruned before the duplicate check, so the check compares
            // only against live targets, and a new view model can reuse a slot freed by
            // collection.
            _boundsUpdateListeners.PruneDeadReferences();
            if (_boundsUpdateListeners.Any(r => r.Target == viewModel))
            {
                // Registering the same live view model a second time throws instead of being
                // ignored.
                throw new InvalidOperationException("View model has already registered for this event");
            }
            _boundsUpdateListeners.Add(new WeakReference(viewModel));
        }

        private void BoundsUpdate(object sender, UpdateServiceBoundsUpdateEventArgs e)
        {
            // dictionary of bounds to update after transaction
            var boundsToSet = new List<Tuple<VisualModel, SMRect>>();
            foreach (var kvp in e.BoundsData)
            {
                // find view model
                var controlId = kvp.Key;
                // View models without a parent view model are skipped; if several live ones share
                // the id, the first one registered wins, and ids with no match are dropped.
                var visualModel = _boundsUpdateListeners
                    .GetAlive<NationalInstruments.PanelCommon.Design.IHtmlComponentViewModel>()
                    .FirstOrDefault(vm => vm.ConnectionHelper.HtmlId == controlId && vm.ParentViewModel != null)?.Model as VisualModel;

                // set newBounds of viewmodel
                if (visualModel != null && visualModel.Owner is IViewElement)
                {
                    var bounds = kvp.Value;
                    boundsToSet.Add(new Tuple<VisualModel, SMRect>(visualModel, bounds));
                }
            }

            // set newBounds transactionally
            _frontPanel.TransactionManager.TransactViewControlsSizeBehavior("Update model bounds from HTML view", () =>
            {
                // The bounds are only assigned here, inside the transaction, so every change from
                // one event lands in a single transaction.
                foreach (var newBounds in boundsToSet)
                {
                    newBounds.Item1.Bounds = newBounds.Item2;
                }
            });
        }
    }
}
