using System.Windows;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Defines serveral core concepts for LifetimeManagedControls:
    /// * Register routed event
    /// </summary>
    public static class LifetimeManagedControl
    {
        /// <summary>
        /// Identifies the Register routed event. 
        /// </summary>
        public static readonly RoutedEvent RegisterEvent = EventManager.RegisterRoutedEvent("Register",
                RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ILifetimeManagedControl));
    }
}
