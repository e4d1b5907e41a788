using System;
using System.Windows;
using System.Windows.Input;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;


namespace NationalInstruments.LabVIEW.FrontPanelRuntime
{
    /// <summary>
    /// Object that handles registering and managing the events 
    /// associated with a control on the Front Panel to determine if a 
    /// susequent event should acutally signal that a LV event handler
    /// in the event structure should be unlocked and allowed to execute
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class EventHandlerInfo
    {
        /// <summary>
        /// Cached copy on the event name
        /// </summary>
        private string _eventName;

        /// <summary>
        /// Cached copy of runtime support object
        /// </summary>
        private FrontPanelRunTimeSupport _runtime;

        /// <summary>
        /// Registers for event.
        /// 
        /// Takes a generic framewrk element and extracts a generic event for that element, we could check the type to see if we can optimize when the thing is known
        /// only Mouse over events caused a problem previously as they get swallowed up so this works around that
        /// </summary>
        /// <param name="runtime">The runtime.</param>
        /// <param name="f">The framework element.</param>
        /// <param name="name">The name of the event.</param>
        public void RegisterForEvent(FrontPanelRunTimeSupport runtime, FrameworkElement f, string name)
        {
            // Stored before attaching so the handler reports this name; one instance holds only
            // one name, so reusing it for a second registration renames the first.
            _eventName = name;
            _runtime = runtime;

            // see if we can determine the type
            Type type = f.GetType();

            // when an event is raised check to see if we need to set this as the last event to get the focus
            System.Reflection.EventInfo[] eventInfo = type.GetEvents(BindingFlags.Instance | BindingFlags.Public);

            // Every public instance event whose name matches exactly is hooked; an unknown name
            // hooks nothing and raises no error.
            foreach (System.Reflection.EventInfo event1 in eventInfo)
            {
                // register for the event propertly
                if (event1.Name == name)
                {
                    // Looked up by name through reflection, so GenericHandler must stay public and
                    // keep this name.
                    MethodInfo method = GetType().GetMethod("GenericHandler", BindingFlags.Instance | BindingFlags.Public);
                    // Building a delegate of the event's own type from a handler taking EventArgs
                    // relies on delegate parameter variance, so only events whose argument type
                    // derives from EventArgs can bind.
                    event1.AddEventHandler(f, Delegate.CreateDelegate(event1.EventHandlerType, this, method));
                }
            }
        }

        /// <summary>
        /// Registers for mouse routed event.
        /// </summary>
        /// <param name="runtime">The runtime.</param>
        /// <param name="f">The f.</param>
        /// <param name="e">The e.</param>
        /// <param name="name">The name.</param>
        public void RegisterForMouseRoutedEvent(FrontPanelRunTimeSupport runtime, FrameworkElement f, RoutedEvent e, string name)
        {
            _eventName = name;
            _runtime = runtime;

            // when an event is raised check to see if we need to set this as the last event to get the focus
            MouseButtonEventHandler handler = new MouseButtonEventHandler(MouseRoutedHandler);
            // Passing true for handledEventsToo still delivers mouse button events after a control
            // has already marked them handled.
            f.AddHandler(e, handler, true);
        }

        /// <summary>
        /// Mouses the routed handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void MouseRoutedHandler(object sender, MouseButtonEventArgs e)
        {
            // Forwards the event name given at registration, not the routed event's own name.
            _runtime.DoGenericEventAction(sender, _eventName, e);
        }

        /// <summary>
        /// Generic_s the handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        public void GenericHandler(object sender, EventArgs e)
        {
            _runtime.DoGenericEventAction(sender, _eventName, e);
        }
    }
}
