using NationalInstruments.Core;
using NationalInstruments.PanelCommon;
using NationalInstruments.VI.Design;
using System;
using System.Collections.Generic;
using System.Json;
using System.Linq;
using NationalInstruments.PanelCommon.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Routes events sent by the HTML Panel back to the appropriate view model using a weak reference
    /// </summary>
    public class HtmlPanelEventDispatcher : NationalInstruments.PanelCommon.IHtmlPanelEventDispatcher
    {
        /// <summary>
        /// Weak references keep the dispatcher from holding view models alive; dead entries are
        /// removed only when the same event is registered again.
        /// </summary>
        private readonly Dictionary<string, List<WeakReference>> _allEventListeners = new Dictionary<string, List<WeakReference>>();

        /// <summary>
        /// Constructs an event dispatcher that will listen to a given IHtmlEditorUpdateService.
        /// </summary>
        /// <param name="updateService">The event source.</param>
        public HtmlPanelEventDispatcher(NationalInstruments.PanelCommon.IHtmlEditorUpdateService updateService)
        {
            // The dispatcher subscribes with no way to unsubscribe, so the service keeps it alive
            // for as long as the service lives.
            updateService.ProcessInternalEvent += ProcessInternalEvent;
        }

        ///<summary> Register to listen for the given internal event.  The viewModel will receive a callback if the event
        /// occurs and the ControlId provided matches the ViewModel's HtmlId.  Unregistration is handled by the WeakReference,
        /// no explicit unregistration is necessary.
        ///</summary>
        ///<param name="eventName">The name of the event to listen for.</param>
        ///<param name="viewModel">The viewmodel that should receive the event.</param>
        ///<exception cref="InvalidOperationException">Thrown when the viewModel is already registered for the given event.</exception>
        public void RegisterEventListener(string eventName, IHtmlComponentViewModel viewModel)
        {
            List<WeakReference> viewModels = null;
            _allEventListeners.TryGetValue(eventName, out viewModels);
            if (viewModels == null)
            {
                viewModels = new List<WeakReference>();
                _allEventListeners[eventName] = viewModels;
            }
            else
            {
                viewModels.PruneDeadReferences();
                // The duplicate check runs after pruning, so a collected view model does not block
                // a new registration.
                if (viewModels.Any(r => r.Target == viewModel))
                {
                    throw new InvalidOperationException("View model has already registered for this event");
                }
            }

            viewModels.Add(new WeakReference(viewModel));            
        }
        //Implementation of event routing.
        private void ProcessInternalEvent(object sender, UpdateServiceProcessInternalEventEventArgs e)
        {
            var allInternalEvents = e.Data;
            
            // Focus events handled by the editor service end dispatch before any listeners are
            // looked at.
            if (sender is HtmlEditorUpdateService && ((HtmlEditorUpdateService)sender).ProcessFocusEvent(e))
            {
                return;
            }

            // Data is null when the page sent an empty payload.
            if (allInternalEvents == null)
            {
                return;
            }

            foreach (KeyValuePair<string, JsonValue> eventItem in allInternalEvents)
            {
                string key = eventItem.Key;

                List<WeakReference> targetReferences = null;
                if (_allEventListeners.TryGetValue(key, out targetReferences))
                {
                    var candidateMatches = targetReferences
                        .GetAlive<IHtmlComponentViewModel>()
                        .Where(vm => vm.ConnectionHelper.HtmlId == e.Id && vm.ParentViewModel != null);
                    var matchingTargetReference = candidateMatches.FirstOrDefault();
                    if (matchingTargetReference != null)
                    {
                        matchingTargetReference.HandleHtmlEvent(key, eventItem.Value);
                    }

                    // Only the first match receives the event; extra matches are reported but get
                    // nothing. The query is enumerated a second time here.
                    if (candidateMatches.HasMoreThan(1))
                    {
                        Log.ReportErrorInternal(0x9C49A53Bu, "More than one active HTML view model is registered in HtmlPanelEventDispatcher for the same control ID.");
                    }
                }
            }
        }
    }
}
