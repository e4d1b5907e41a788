using System;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime.Server;
using NationalInstruments.RuntimeSerialization;
using System.Globalization;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Base class for managing events from a UI element in an application.
    /// </summary>
    /// <remarks>Do not derive new classes from this classes.  Instead, createa a class that derives from BehaviorManager&lt;T&gt; where
    /// T is the type of DependencyObject to create the manager for</remarks>
    public abstract class EventBehaviorManager : DependencyObject
    {
        #region Attached Properties
        /// <summary>
        /// Identifies the RuntimeTypeDescriptor XAML attached property.
        /// </summary>
        public static readonly DependencyProperty RuntimeTypeDescriptorProperty =
            DependencyProperty.Register(
            "RuntimeTypeDescriptor",
            typeof(string),
            typeof(EventBehaviorManager),
            new FrameworkPropertyMetadata(string.Empty)
            );

        /// <summary>
        /// Identifies the LockPanel XAML attached property.
        /// </summary>
        /// <remarks>This proeprty determines whether to use deferinputevents when sending the event.</remarks>
        public static readonly DependencyProperty LockPanelProperty =
            DependencyProperty.Register(
            "LockPanel",
            typeof(bool),
            typeof(EventBehaviorManager),
            new FrameworkPropertyMetadata(false)
            );
        #endregion

        #region Initialization
        /// <summary>
        /// Creates an instance of a EventBehaviorManager.
        /// </summary>
        protected EventBehaviorManager()
        {
        }

        #region Properties

        /// <summary>
        /// Gets or sets the runtime type descriptor.
        /// </summary>
        public string RuntimeTypeDescriptor
        {
            get { return GetValue(RuntimeTypeDescriptorProperty) as string; }
            set { SetValue(RuntimeTypeDescriptorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the lock panel property.  This determines whether the panel is deferred when events are received.
        /// </summary>
        public bool LockPanel
        {
            get { return (bool)GetValue(LockPanelProperty); }
            set { SetValue(LockPanelProperty, value); }
        }

        /// <summary>
        /// A static event handler for creating new behavior managers.
        /// </summary>
        /// <param name="sender">The sender of the behavior manager creation, this must support all methods of the base behavior manager.</param>
        /// <param name="e">The args to check for a new behavior manager.  If this is not an EventBehaviorManager, then this event handler does nothing.</param>
        protected static void HandleEventBehaviorChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var target = sender as DependencyObject;
            if (e.NewValue is EventBehaviorManager behavior)
            {
                behavior.BindToTarget(target);
            }
        }

        /// <summary>
        /// Initialize the binding managers on the first set of the behavior manager.
        /// </summary>
        /// <param name="target">The target object of the attached property.</param>
        /// <remarks>If you override this method, make sure to set the Target property.</remarks>
        protected virtual void BindToTarget(DependencyObject target)
        {
            Target = (PlatformVisual)target;
        }

        /// <summary>
        ///  Gets or sets the target object that this behavior is attached to.
        /// </summary>
        protected PlatformVisual Target { get; private set; }

        /// <summary>
        ///  Gets the root panel for the control.
        /// </summary>
        protected PlatformVisual RootPanel
        {
            get
            {
                // The root panel is looked up once and cached; it is retried only while the cached
                // value is still NullVisual.
                if (_rootPanel == PlatformVisual.NullVisual)
                {
                    _rootPanel = (PlatformVisual)FrontPanelRuntimeOwner.GetRootPanel(Target);
                }
                return _rootPanel;
            }
        }

        /// <summary>
        /// Gets the runtime panel that this behavior applies to.
        /// </summary>
        protected IRuntimePanel RuntimePanel
        {
            get
            {
                if (_runtimePanel == null)
                {
                    // The cast assumes the root panel's visual implements IRuntimePanel and throws
                    // otherwise.
                    _runtimePanel = (IRuntimePanel)RootPanel.Visual;
                }
                return _runtimePanel;
            }
        }

        /// <summary>
        /// Gets the event source ID.
        /// </summary>
        protected virtual uint EventSourceId
        {
            get
            {
                // Zero means not yet computed, so if the parsed id itself is 0 it is parsed again
                // on every access.
                if (_eventSourceId == 0)
                {

                    var controlInfo = FrontPanelViewProperties.GetModelIdentifier(Target);
                    // This throws if the model identifier is not an unsigned integer.
                    _eventSourceId = uint.Parse(controlInfo, CultureInfo.InvariantCulture);
                }
                return _eventSourceId;
            }
        }

        /// <summary>
        /// Gets the control reference for the control associated with this manager.
        /// </summary>
        protected ControlReference ControlReference
        {
            get
            {
                return RuntimePanel.GetControlReferenceForControl(Target);
            }
        }

        private uint _eventSourceId;
        private PlatformVisual _rootPanel;
        private IRuntimePanel _runtimePanel;

        #endregion
        #endregion

        /// <summary>
        /// Gets the control reference for another control in the same panel as the context.
        /// </summary>
        /// <param name="control">The control to get the control reference for.</param>
        /// <returns>The control reference.</returns>
        /// <remarks>This is specifically to support controls that identify other controls via a bound dependency property.</remarks>
        protected ControlReference GetControlReferenceForControl(PlatformVisual control)
        {
            // A NullVisual maps to control reference 0 without asking the panel.
            if (control == PlatformVisual.NullVisual)
                return 0;
            return RuntimePanel.GetControlReferenceForControl(control);
        }

        /// <summary>
        /// Send an event to the panel core.  This event is fire and complete.  The return data is not processed/returned.
        /// </summary>
        /// <param name="eventTypeId">The event type identifier.</param>
        /// <param name="eventData">The event data to send.</param>
        /// <returns>A task that will complete once the event is finished occurring.</returns>
        protected async Task OccurEventAsync(uint eventTypeId, object eventData)
        {
            await OccurEventAsync(eventTypeId, eventData, false);
        }

        /// <summary>
        /// Send an event to the panel core.  This event is fire and complete.  The return data is not processed/returned.
        /// </summary>
        /// <param name="eventTypeId">The event type identifier.</param>
        /// <param name="eventData">The event data to send.</param>
        /// <param name="mustCompletedBeforeAbort">Whether or not to wait to complete before aborting post time.</param>
        /// <returns>A task that will complete once the event is finished occurring.</returns>
        protected async Task OccurEventAsync(uint eventTypeId, object eventData, bool mustCompletedBeforeAbort)
        {
            if (RuntimePanel != null)
            {
                using (StartSendEvent(false))
                {
                    try
                    {
                        // The event source id and type descriptor are read when the event is sent,
                        // so a descriptor changed before this point is picked up.
                        await RuntimePanel.OccurEventAsync(EventSourceId, eventTypeId, eventData, RuntimeTypeDescriptor, mustCompletedBeforeAbort);
                    }
                    catch (InvalidOperationException)
                    {
                        // do nothing.  the event sink was null.  ignore the event.
                    }
                }
            }
        }

        /// <summary>
        /// Send a blocking event to the panel core.  This event is full server roundtrip with a return and data transfer.
        /// Causing the ui thread to block until there is a server respond.
        /// </summary>
        /// <param name="eventTypeId">The event type identifier.</param>
        /// <param name="eventData">The event data to send.</param>
        /// <returns>A cluster containing the event data.</returns>
        protected DataValues.ICluster SendFilterEvent(uint eventTypeId, object eventData)
        {
            DataValues.ICluster output = null;
            if (RuntimePanel != null)
            {
                using (StartSendEvent(true))
                {
                    try
                    {
                        // This call omits the must-complete flag, unlike the async path.
                        var task = RuntimePanel.OccurEventAsync(EventSourceId, eventTypeId, eventData, RuntimeTypeDescriptor);
                        // Dispatcher must be running under a frame.
                        PlatformDispatcherHelpers.PushFrameUntilComplete((PlatformDispatcher)Dispatcher, task, CancellationToken.None, Timeout.InfiniteTimeSpan, TimeSpan.Zero, PushFrameFlags.BlockInput, out output);
                    }
                    catch (InvalidOperationException)
                    {
                        // do nothing.  the event sink was null.  ignore the event.
                    }
                }
            }
            // This returns null when there is no runtime panel or the event sink was missing.
            return output;
        }

        private IDisposable StartSendEvent(bool forceLockPanel)
        {
            // Filter events always defer input; ordinary events defer it only when LockPanel is
            // set.
            if (LockPanel | forceLockPanel)
            {
                return InputEventManager.AddDeferInputEventsOver((FrameworkElement)RootPanel, true);
            }

            // The shared disabled instance lets callers always use a using block, whether or not
            // input was deferred.
            return DisposeAction.DisabledInstance;
        }
    }
}
