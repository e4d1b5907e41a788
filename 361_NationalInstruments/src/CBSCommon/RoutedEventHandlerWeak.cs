using System;
using System.Reflection;
using System.Windows;

namespace NationalInstruments.CBSCommon
{
    // Written new (declared in no part; the data files pane's view model hands its context menu handler to its view
    // through it): a routed event handler that holds its target weakly, so the view does not keep the view model alive.

    /// <summary>
    /// A routed event handler that calls a method of a target it holds weakly; once the target is collected the handler
    /// does nothing.
    /// </summary>
    public sealed class RoutedEventHandlerWeak
    {
        private readonly WeakReference _target;
        private readonly MethodInfo _method;

        /// <summary>Initializes a new instance of the <see cref="RoutedEventHandlerWeak"/> class.</summary>
        /// <param name="target">The object whose method handles the event.</param>
        /// <param name="handler">The handler (a method of <paramref name="target"/>).</param>
        public RoutedEventHandlerWeak(object target, RoutedEventHandler handler)
        {
            _target = new WeakReference(target);
            _method = handler.Method;
            Handler = OnEvent;
        }

        /// <summary>Gets the handler to add to the event.</summary>
        public RoutedEventHandler Handler { get; }

        private void OnEvent(object sender, RoutedEventArgs e)
        {
            var target = _target.Target;
            if (target != null)
            {
                _method.Invoke(target, new[] { sender, e });
            }
        }
    }
}
