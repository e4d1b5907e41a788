using System.Windows;
using System.Windows.Interactivity;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// A behavior to operate on <see cref="ScalableConfigurationTable"/>.
    /// </summary>
    public class SctBehavior : Behavior<ScalableConfigurationTable>
    {
        /// <summary>
        /// Called when the behavior is attached to the associated
        /// element (in this case <see cref="ScalableConfigurationTable"/>).
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            // The table holds these handlers only weakly, so it does not keep the behavior alive
            // through its Loaded subscription. The event name is looked up by reflection at run
            // time, so a misspelled name is only caught when this runs.
            WeakEventManager<ScalableConfigurationTable, RoutedEventArgs>.AddHandler(
                AssociatedObject, "Loaded", OnLoaded);
            WeakEventManager<ScalableConfigurationTable, RoutedEventArgs>.AddHandler(
                AssociatedObject, "Unloaded", OnUnloaded);
        }

        /// <summary>
        /// Called when the behavior is detached from the associated
        /// element (in this case <see cref="ScalableConfigurationTable"/>).
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();
            // AssociatedObject is still set while detaching. The same method groups must be passed
            // as when attaching, or the handlers stay registered.
            WeakEventManager<ScalableConfigurationTable, RoutedEventArgs>.RemoveHandler(
                AssociatedObject, "Loaded", OnLoaded);
            // Unloaded is removed separately because each event has its own weak registration.
            WeakEventManager<ScalableConfigurationTable, RoutedEventArgs>.RemoveHandler(
                AssociatedObject, "Unloaded", OnUnloaded);
        }

        /// <summary>
        /// Called when the associated table has been loaded.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        protected virtual void OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Called when the associated table has been unloaded.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        protected virtual void OnUnloaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
