using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.RuntimeSerialization;
using System;
using System.Collections.Generic;
using System.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using DependencyObject = System.Windows.DependencyObject;
using FrameworkPropertyMetadata = System.Windows.FrameworkPropertyMetadata;
using PropertyChangedCallback = System.Windows.PropertyChangedCallback;
using DependencyPropertyChangedEventArgs = System.Windows.DependencyPropertyChangedEventArgs;
using PropertyMetadata = System.Windows.PropertyMetadata;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Used to manage the emission of control events from a visible control.
    /// </summary>
    [StableApi]
    public abstract class EventBehaviorManager : DependencyObject
    {
        /// <summary>
        /// Holds the runtime type name that is passed with each event, so handlers registered for
        /// that type receive it. Defaults to the empty string.
        /// </summary>
        public static readonly DependencyProperty RuntimeTypeDescriptorProperty =
            DependencyProperty.Register(nameof(RuntimeTypeDescriptor), typeof(string), typeof(EventBehaviorManager),
                new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// When true, input over the root panel is deferred while each asynchronous event is sent.
        /// Filter events always lock, whatever this is set to.
        /// </summary>
        public static readonly DependencyProperty LockPanelProperty =
            DependencyProperty.Register(nameof(LockPanel), typeof(bool), typeof(EventBehaviorManager),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Zero means "not resolved yet", so a runtime identifier of 0 is looked up again on every
        /// access.
        /// </summary>
        private uint _eventSourceId;
        private PlatformVisual _rootPanel;
        private IRuntimePanel _runtimePanel;

        /// <summary>
        /// EventBehaviorManger Constructor.
        /// </summary>
        protected EventBehaviorManager()
        {
        }

        // Runtime type name of the control, e.g. RuntimeCheckBox
        // used as a target for EventViewBase.RegisterEventHandler
        public string RuntimeTypeDescriptor
        {
            get
            {
                return GetValue(RuntimeTypeDescriptorProperty) as string;
            }

            set
            {
                SetValue(RuntimeTypeDescriptorProperty, value);
            }
        }

        public bool LockPanel
        {
            get
            {
                return (bool)GetValue(LockPanelProperty);
            }

            set
            {
                SetValue(LockPanelProperty, value);
            }
        }

        /// <summary>
        /// Handles the event behavior being assigned to an element by binding to the target.
        /// Use of this method requires that TargetType be specified using the EventBehaviorAttribute attached to the class.
        /// If the EventBehaviorAttribute does not specify a TargetType (for example if the EventBehaviorManager subclass needs to
        /// manage multiple element types), this method should not be used.
        /// </summary>
        /// <param name="sender">The target of the behavior.</param>
        /// <param name="e">Additional arguments passed to the change handler.</param>
        protected static void HandleEventBehaviorChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var target = sender as DependencyObject;
            // Only a newly assigned behavior is bound. The old behavior is not unbound here.
            if (e.NewValue is EventBehaviorManager newBehavior)
            {
                newBehavior.BindToTarget(target);
            }
        }

        /// <summary>
        /// Gets whether this behavior is bound to an HTML element.
        /// </summary>
        protected bool IsBoundToHtml
        {
            get { return !IsBoundToWpf; }
        }

        /// <summary>
        /// Gets whether this behavior is bound to a WPF element.
        /// </summary>
        protected bool IsBoundToWpf
        {
            // Requires Target to be set, so the check is only valid after BindToTarget.
            get { return (Target.AsPlatformSpecificView is FrameworkElement); }
        }

        /// <summary>
        /// Gets the JavaScript event handler in our the TypeScript UI model that this should hook into.
        /// </summary>
        protected virtual string HtmlEventName => string.Empty;

        /// <summary>Sets the target element that this behavior-management applies to.</summary>
        /// <param name="target">The target.</param>
        protected virtual void BindToTarget(DependencyObject target)
        {
            // The cast throws InvalidCastException if the target is not a PlatformVisual.
            Target = (PlatformVisual)target;

            var htmlTarget = Target.AsPlatformSpecificView as HtmlPanelControlElement;
            // HTML registration happens only when a subclass supplies a non-empty HtmlEventName,
            // so the base class never registers.
            if (htmlTarget != null && !string.IsNullOrEmpty(HtmlEventName))
            {
                htmlTarget.RegisterEventBehavior(this, HtmlEventName);
            }
        }

        /// <summary>
        /// Called from HTML UI to register control event.
        /// </summary>
        /// <param name="eventJson">The event data.</param>
        public void ControlEventOccurred(String eventJson)
        {
            // Throws if the text is not a JSON object. The call goes to the JsonObject overload,
            // never to the obsolete dictionary one.
            var eventData = (JsonObject)JsonValue.Parse(eventJson);
            ControlEventOccurred(eventData);
        }

        /// <summary>
        /// Called from HTML UI to register control event.
        /// </summary>
        /// <param name="eventData">The event data.</param>
        [Obsolete("Use JsonObject version instead")]
        public virtual void ControlEventOccurred(IDictionary<string, object> htmlEventData)
        {
        }

        /// <summary>
        /// Called from HTML UI to register control event.
        /// </summary>
        /// <param name="eventData">The event data.</param>
        public virtual void ControlEventOccurred(JsonObject htmlEventData)
        {
            // Reached when a subclass receives HTML events but does not override this method.
            Log.ReportErrorInternal(
                629907313u,
                "HTML control event handler not implemented");
        }

        /// <summary>Gets the target of this behavior.</summary>
        protected PlatformVisual Target { get; private set; }

        /// <summary>
        /// Gets the RootPanel associated with this behaviors target.
        /// </summary>
        protected PlatformVisual RootPanel
        {
            get
            {
                // The root panel is cached after the first lookup and never refreshed, so moving
                // the target to another panel is not reflected.
                if (_rootPanel == PlatformVisual.NullVisual)
                {
                    var htmlControl = Target.AsPlatformSpecificView as HtmlPanelControlElement;
                    if (htmlControl != null)
                    {
                        // The panelControl (PanelPresenter) will always be in the WPF panel tree. 
                        // This is done for properly evaluating Selectable/DataContext bindings.
                        // If WPF cannot evaluate a binding it will search up the tree for an element
                        // that has a value set for the property (in this case HtmlPanelControlElement.DataContext).
                        // This will lead to an infinite recursion on code such as FrontPanelRuntimeOwner.GetRootPanel(Target)
                        // since it will continually evaulate this code over the descendant chaing built by the 
                        // PanelPresenter inside the HtmlPanelControlElement.
                        _rootPanel = FrontPanelRuntimeOwner.GetRootPanel(htmlControl.PanelControl);
                    }
                    else
                    {
                        _rootPanel = FrontPanelRuntimeOwner.GetRootPanel(Target);
                    }
                }

                return _rootPanel;
            }
        }

        /// <summary>Gets the runtime panel associated with this behaviors target.</summary>
        protected IRuntimePanel RuntimePanel
        {
            get
            {
                if (_runtimePanel == null)
                {
                    // Requires the root panel's Visual to implement IRuntimePanel, or the cast
                    // throws. The result is cached like the root panel.
                    _runtimePanel = (IRuntimePanel)RootPanel.Visual;
                }

                return _runtimePanel;
            }
        }

        /// <summary>
        /// Gets the event source ID of the StaticEvent that is triggered by this control.
        /// Derived classes can change this to support different triggers, but make sure that
        /// the identifier remains stable. This ID corresponds to the ID generated by the model
        /// and assigned to the control and event in FrontPanelControlUpdater.
        /// </summary>
        protected virtual uint EventSourceId
        {
            get
            {
                if (_eventSourceId == 0)
                {
                    _eventSourceId = FrontPanelViewProperties.GetRuntimeIdentifier(Target);
                }

                return _eventSourceId;
            }
        }

        /// <summary>
        /// Gets the control reference associated with this behavior.
        /// </summary>
        protected ControlReference ControlReference
        {
            get
            {
                return RuntimePanel.GetControlReferenceForControl(Target);
            }
        }

        /// <summary>
        /// Get a reference to the runtime object associated with the control, or the RuntimeInvalidValue if there isn't one.
        /// </summary>
        protected ControlReference GetControlReferenceForControl(PlatformVisual control)
        {
            if (control == null)
            {
                // If control is null there is no ControlReference for it, but we shouldn't throw an exception.
                return ControlReference.None;
            }
            return RuntimePanel.GetControlReferenceForControl(control);
        }

        /// <summary>Occur an event. No timeout: the operation may block until the event is executed or the event source is complete.</summary>
        /// <param name="eventTypeId">The Event TypeId (corresponds to the event data type name)</param>
        /// <param name="eventData">The event data.</param>
        protected async Task OccurEventAsync(uint eventTypeId, object eventData)
        {
            await OccurEventAsync(eventTypeId, eventData, mustCompletedBeforeAbort: false);
        }
     
        /// <summary>
        /// mustCompletedBeforeAbort is passed through to the runtime panel. Panel locking follows
        /// only the LockPanel setting.
        /// </summary>
        protected async Task OccurEventAsync(uint eventTypeId, object eventData, bool mustCompletedBeforeAbort)
        {
            if (RuntimePanel != null)
            {
                // The deferral is disposed only after the await has finished, so input stays
                // deferred for the whole time the event is in flight.
                using (StartSendEvent(false))
                {
                    try
                    {
                        await RuntimePanel.OccurEventAsync(EventSourceId, eventTypeId, eventData, RuntimeTypeDescriptor, mustCompletedBeforeAbort);
                    }
                    catch (InvalidOperationException)
                    {
                        // If the remote invocation fails we can't really do anything about it
                    }
                }
            }
        }

        /// <summary>
        /// Sends a filter event.
        /// </summary>
        /// <param name="eventTypeId">The event type ID.</param>
        /// <param name="eventData">The event data.</param>
        /// <returns>The filter event's result.</returns>
        protected ICluster SendFilterEvent(uint eventTypeId, object eventData)
        {
            // Stays null if there is no runtime panel or if the invocation throws
            // InvalidOperationException, so callers must handle a null result.
            ICluster result = null;
            if (RuntimePanel != null)
            {
                using (StartSendEvent(true))
                {
                    try
                    {
                        var task = RuntimePanel.OccurEventAsync(EventSourceId, eventTypeId, eventData, RuntimeTypeDescriptor);
                        // Blocks the caller with no timeout and runs a nested dispatcher frame
                        // until the filter event returns, so that UI work can continue meanwhile.
                        // Code must be safe to re-enter during this call.
                        ((PlatformDispatcher)Dispatcher).PushFrameUntilComplete(task, CancellationToken.None, Timeout.InfiniteTimeSpan, TimeSpan.Zero, PushFrameFlags.AllowNestedOperations, out result);
                    }
                    catch (InvalidOperationException)
                    {
                        // If the remote invocation fails we can't really do anything about it
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Dispatch and if necessary lock the panel while sending the event.
        /// </summary>
        private IDisposable StartSendEvent(bool forceLockPanel)
        {
            if (LockPanel || forceLockPanel)
            {
                // Requires the root panel to be a FrameworkElement, or the cast throws.
                return InputEventManager.AddDeferInputEventsOver((FrameworkElement)RootPanel, true);
            }
            else
            {
                // The disabled instance lets both paths use the same "using" statement without
                // locking anything.
                return DisposeAction.DisabledInstance;
            }
        }
    }
}
