using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// SelectorItemListener is an attached-behavior helper component for SelectorItems.  Its purpose
    /// is to augment item selection in a manner which is supportive of the LabVIEW focus mode.  In
    /// some cases, the focus manager prevents selection after a Mouse button down event.  To be
    /// functional in LabVIEW, we need to extend the same behavior to mouse button up events.
    /// </summary>
    public static class SelectorItemListener
    {
        /// <summary>
        /// Identifies the <see cref="Target"/> attached property.
        /// </summary>
        public static readonly DependencyProperty TargetProperty = DependencyProperty.RegisterAttached(
            "Target", 
            typeof(ISelectorItemListenerTarget), 
            typeof(SelectorItemListener), 
            new PropertyMetadata(default(ISelectorItemListenerTarget), TargetChanged));

        /// <summary>
        /// Identifies the <see cref="ForceUpdateOperationProperty"/> attached property.
        /// </summary>
        /// <remarks>
        /// We don't want to expose the operation externally, so the property is defined as private.
        /// </remarks>
        private static readonly DependencyProperty ForceUpdateOperationProperty = DependencyProperty.RegisterAttached(
            "ForceUpdateOperation", 
            typeof(AbortOperation),
            typeof(SelectorItemListener), 
            new PropertyMetadata(default(AbortOperation)));

        /// <summary>
        /// (internal) Provides event handling for changes to the target dependency property.
        /// </summary>
        /// <param name="d">Dependency object</param>
        /// <param name="e">Dependency property change arguments.</param>
        private static void TargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Throws InvalidCastException if the property is set on anything other than a
            // Selector.
            var selector = (Selector)d;
            var oldTarget = (ISelectorItemListenerTarget)e.OldValue;
            var newTarget = (ISelectorItemListenerTarget)e.NewValue;

            // Handlers are unhooked from the old target using its own
            // ListenToSelectorPreviewMouseDown, so that flag must not change while the target is
            // attached, or the wrong event is unhooked and the handler stays subscribed.
            if (oldTarget != null)
            {
                if (oldTarget.ListenToSelectorPreviewMouseDown)
                {
                    selector.PreviewMouseDown -= OnSelectorItemMouseClick;
                }
                else
                {
                    selector.PreviewMouseUp -= OnSelectorItemMouseClick;
                }

                selector.SelectionChanged -= AbortRedundantNotificationOnSelectionChanged;
            }

            // Exactly one of PreviewMouseDown or PreviewMouseUp is hooked per target, so a click
            // produces one forced update, not two.
            if (newTarget != null)
            {
                if (newTarget.ListenToSelectorPreviewMouseDown)
                {
                    selector.PreviewMouseDown += OnSelectorItemMouseClick;
                }
                else
                {
                    selector.PreviewMouseUp += OnSelectorItemMouseClick;
                }

                selector.SelectionChanged += AbortRedundantNotificationOnSelectionChanged;
            }
        }

        /// <summary>
        /// (private) Aborts the current operation on selection changed because the forceful update will
        /// handle triggering binding updates.
        /// </summary>
        /// <param name="sender">The selector target.</param>
        /// <param name="e">Event arguments.</param>
        private static void AbortRedundantNotificationOnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Selector selector = (Selector)sender;

            // A selection change before the selector is loaded leaves any pending forced update
            // alone.
            if (!selector.IsLoaded)
            {
                return;
            }

            // A real selection change already drives the binding updates, so the queued same-value
            // notification would only repeat it.
            AbortCurrentOperation(selector);
        }

        /// <summary>
        /// (private) Provides event handling for selector mouse clicks.
        /// </summary>
        /// <param name="sender">The selector target.</param>
        /// <param name="e">Event arguments.</param>
        /// <remarks>
        /// Tunneling the original event to signal to the selector that whatever item changed should be
        /// notified again causes unexpected side-effects, ie default behavior is prevented, clearing
        /// whatever selection is done.  The reason for this is because the event is already being handled
        /// by the time this method gets called.
        /// </remarks>
        private static void OnSelectorItemMouseClick(object sender, MouseButtonEventArgs e)
        {
            // Clicks that do not land inside a ListBoxItem, such as on the scrollbar or empty
            // space, trigger no forced update.
            if (e.OriginalSource.AssertType<DependencyObject>().GetAncestorInclusive<ListBoxItem>() == null)
            {
                return;
            }

            var selector = (Selector)sender;
            DispatchForceUpdateOperation(GetListenerTarget(selector), selector);
        }

        /// <summary>
        /// (private) Dispatches a forceful update operation.
        /// </summary>
        /// <param name="target">The selector listener target.</param>
        /// <param name="selector">The selector control.</param>
        private static void DispatchForceUpdateOperation(ISelectorItemListenerTarget target, Selector selector)
        {
            // Any earlier queued update is aborted first, so rapid clicks leave at most one
            // outstanding operation per selector.
            AbortCurrentOperation(selector);
            // Queued at Background priority so it runs after the click's own input and selection
            // handling has finished on the dispatcher.
            SetForceUpdateOperation(
                selector, 
                selector.ToDispatchTarget().CreateAction(target.CallValueChangingWithSameValue, DispatcherPriority.Background).Dispatch());
        }

        /// <summary>
        /// (private) Gets the listener target for a selector item.
        /// </summary>
        /// <param name="selector">The selector control.</param>
        /// <returns>Returns the listener target.</returns>
        private static ISelectorItemListenerTarget GetListenerTarget(Selector selector)
        {
            return GetTarget(selector);
        }

        /// <summary>
        /// (private) Aborts the current and outstanding operation for a specified selector.
        /// </summary>
        /// <param name="selector">The selector control.</param>
        private static void AbortCurrentOperation(Selector selector)
        {
            // Relies on Abort accepting whatever the property holds, including its default before
            // any operation has been dispatched.
            GetForceUpdateOperation(selector).Abort();
        }

        /// <summary>
        /// Gets the value of the <see cref="SelectorItemListener.Target"/> property.
        /// </summary>
        /// <param name="element">The element to which the property was set.</param>
        /// <returns>The target to listen to.</returns>
        public static ISelectorItemListenerTarget GetTarget(Selector element)
        {
            DalneLix.NotNull(element.GuardParam(nameof(element)));

            return (ISelectorItemListenerTarget)element.GetValue(TargetProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="SelectorItemListener.Target"/> property.
        /// </summary>
        /// <param name="element">The element on which to set the property.</param>
        /// <param name="value">The property value.</param>
        public static void SetTarget(Selector element, ISelectorItemListenerTarget value)
        {
            DalneLix.NotNull(element.GuardParam(nameof(element)));

            element.SetValue(TargetProperty, value);
        }

        /// <summary>
        /// (private) Gets the value of the <see cref="SelectorItemListener.ForceUpdateOperationProperty"/> property.
        /// </summary>
        /// <param name="element">The element to which the property was set.</param>
        /// <returns>The forceful update operation.</returns>
        private static AbortOperation GetForceUpdateOperation(Selector element)
        {
            DalneLix.NotNull(element.GuardParam(nameof(element)));

            return (AbortOperation)element.GetValue(ForceUpdateOperationProperty);
        }

        /// <summary>
        /// (private) Sets the value of the <see cref="SelectorItemListener.ForceUpdateOperationProperty"/> property.
        /// </summary>
        /// <param name="element">The element on which to set the property.</param>
        /// <param name="value">The property value.</param>
        private static void SetForceUpdateOperation(Selector element, AbortOperation value)
        {
            DalneLix.NotNull(element.GuardParam(nameof(element)));

            element.SetValue(ForceUpdateOperationProperty, value);
        }
    }
}
