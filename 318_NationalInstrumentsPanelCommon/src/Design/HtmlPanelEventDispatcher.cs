/*
 * Routes events arriving from the HTML page to the view models registered for them. Listeners are
 * added per event name through RegisterEventListener and held in weak references. When the update
 * service raises ProcessInternalEvent, the handler first passes the event to the service's focus
 * handling. It then looks up each top-level key of the event data as an event name. The data for
 * that key goes to one listener whose HtmlId matches the event's Id.
 */
using System;
using System.Collections.Generic;
using System.Json;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Dispatches HTML event names to registered <see cref="IHtmlViewModel"/> instances.
    /// </summary>
    public class HtmlPanelEventDispatcher : IHtmlPanelEventDispatcher
    {
        /// <summary>
        /// Keyed by event name. Weak references let a registration not keep its view model alive.
        /// </summary>
        private readonly Dictionary<string, List<WeakReference>> _allEventListeners = new Dictionary<string, List<WeakReference>>();

        /// <summary>
        /// Constructs a new instance of the <see cref="HtmlPanelEventDispatcher"/> class.
        /// </summary>
        /// <param name="updateService">The <see cref="IHtmlEditorUpdateService"/> used to receive events from the HTML.</param>
        public HtmlPanelEventDispatcher(IHtmlEditorUpdateService updateService)
        {
            // Subscribing here means the update service's event holds a reference to this
            // dispatcher from construction onward.
            updateService.ProcessInternalEvent += ProcessInternalEvent;
        }
        
        /// <inheritdoc />
        public void RegisterEventListener(string eventName, IHtmlComponentViewModel viewModel)
        {
            List<WeakReference> viewModels = null;
            // A name seen for the first time gets a new empty list, so the duplicate check below
            // only runs for names that already have listeners.
            _allEventListeners.TryGetValue(eventName, out viewModels);

            if (viewModels == null)
            {
                viewModels = new List<WeakReference>();
                _allEventListeners[eventName] = viewModels;
            }
            else
            {
                // Prune any existing dead references first.
                viewModels.PruneDeadReferences();
                // WeakReference.Target is an object, so this is a reference comparison.
                // Registering the same instance twice for one name throws.
                var alreadyListener = viewModels.Any(r => r.Target == viewModel);
                if (alreadyListener)
                {
                    throw new InvalidOperationException("View model has already registered for this event");
                }
            }

            viewModels.Add(new WeakReference(viewModel));
        }

        private void ProcessInternalEvent(object sender, UpdateServiceProcessInternalEventEventArgs e)
        {
            var jsValues = e.Data;
            
            var updateService = sender as HtmlEditorUpdateService;
            // Focus processing runs before the null check, so it also happens for events that
            // carry no data.
            updateService?.TryProcessFocusEvent(e);
            if (jsValues == null)
            {
                return;
            }

            foreach (KeyValuePair<string, JsonValue> jsValue in jsValues)
            {
                var name = jsValue.Key;

                List<WeakReference> viewModels = null;
                // Event names that nobody registered for are ignored.
                if (!_allEventListeners.TryGetValue(name, out viewModels))
                {
                    continue;
                }

                // This query is lazy, so FirstOrDefault and HasMoreThan each evaluate it again.
                var activeViewModels = viewModels
                    .GetAlive<IHtmlComponentViewModel>().Where(vm => vm.ConnectionHelper.HtmlId == e.Id && vm.ParentViewModel != null);

                var activeVM = activeViewModels.FirstOrDefault();
                if (activeVM != null)
                {
                    // Only the first matching view model receives the event.
                    activeVM.HandleHtmlEvent(name, jsValue.Value);
                }
                // Any further matches get no event; they are only reported.
                if (activeViewModels.HasMoreThan(1))
                {
                    Log.ReportErrorInternal(2622072123, "More than one active HTML view model is registered in HtmlPanelEventDispatcher for the same control ID.");
                }
            }
        }
    }
}
