using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides attached DependencyProperties that add a MouseOverCommand to a FrameworkWorkElement.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class is primarily used by Active Properties. It adds the ability
    /// to have Active Properties to execute command for FilterMenuItems when the mouse moves
    /// over the FilterMenuItem.
    /// </para>
    /// <para>
    /// Attached <see cref="ICommand"/>s receive a boolean parameter that indicates
    /// whether the mouse is entering or leaving the target.
    /// </para>
    /// <para>
    /// It works like this:
    /// We use an attached <see cref="MouseOverCommandProperty"/> property, that keeps the ICommand.
    /// When a command is set on the element, we attach to the MouseEnter and MouseLeave events
    /// and convert the MouseEnter/Leave into CanExecute/Execute calls. When the command is removed
    /// we also remove the event handlers.
    /// </para>
    /// </remarks>
    public static class MouseOverBehavior
    {
        /// <summary>
        /// This dependency property can be used on a UIElement to give it an <see cref="ICommand"/> to
        /// be executed when the user has the mouse over the UIElement.
        /// </summary>
        /// <example>
        /// <code>    &lt;Border local:MouseOverBehavior.MouseOverCommand="{Binding}"/></code>
        /// </example>
        public static readonly DependencyProperty MouseOverCommandProperty =
            DependencyProperty.RegisterAttached("MouseOverCommand", typeof(ICommand), typeof(MouseOverBehavior),
                new FrameworkPropertyMetadata(null, OnMouseOverCommandChanged));

        /// <summary>
        /// This dependency property can be used on a UIElement to give it an <see cref="ICommand"/> to
        /// be executed when the user has the mouse over the UIElement.
        /// </summary>
        /// <param name="target"> Target object </param>
        /// <returns>the value of the <see cref="MouseOverBehavior.MouseOverCommandProperty"/> ICommand</returns>
        public static ICommand GetMouseOverCommand(DependencyObject target)
        {
            // Returns null when no command has been attached to the target.
            return (ICommand)target.GetValue(MouseOverCommandProperty);
        }

        /// <summary>
        /// This dependency property can be used on a UIElement to give it an <see cref="ICommand"/> to
        /// be executed when the user has the mouse over the UIElement.
        /// </summary>
        /// <param name="target"> Target object</param>
        /// <param name="value">ICommand to be executed when the mouse moves over the target</param>
        public static void SetMouseOverCommand(DependencyObject target, ICommand value)
        {
            // Setting null detaches the mouse handlers through OnMouseOverCommandChanged.
            target.SetValue(MouseOverCommandProperty, value);
        }

        /// <summary>
        /// Handles DependencyPropertyChangedEventArgs on the MouseOverCommandProperty.
        /// It hooks or unhooks the mouse events when the command gets set or reset.
        /// </summary>
        /// <param name="target">the target object whose property changed</param>
        /// <param name="e">DependencyPropertyChangedEventArgs</param>
        private static void OnMouseOverCommandChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            DependencyObject dpo = target;
            UIElement elt = dpo as UIElement;

            // The property may be set on a non-UIElement; that is ignored rather than thrown on.
            if (elt == null)
            {
                // Only UIElements raise mouse events, so there is nothing to hook up.
                return;
            }

            // Hook only on the null to non-null step; swapping one command for another leaves the
            // existing handlers in place, so they are never added twice.
            if ((e.NewValue != null) && (e.OldValue == null))
            {
                // We didn't have an ICommand and now we have one, so we hook up.
                elt.MouseEnter += MouseEnter;
                elt.MouseLeave += MouseLeave;
            }
            else
            {
                // Unhook only when the command is cleared; the handlers read the current command
                // at event time, so a replaced command needs no rewiring.
                if ((e.NewValue == null) && (e.OldValue != null))
                {
                    // We had an ICommand and now it's removed, so we hook down.
                    elt.MouseEnter -= MouseEnter;
                    elt.MouseLeave -= MouseLeave;
                }
            }
        }

        /// <summary>
        /// Attempt to execute a command.
        /// </summary>
        /// <param name="sender">sender of mouse event</param>
        /// <param name="parameter">additional parameter, namely: mouse has entered?</param>
        private static void ExecuteCommand(object sender, bool parameter)
        {
            DependencyObject elt = sender as DependencyObject;
            // Mouse events from a non-DependencyObject sender cannot carry the attached command.
            if (elt == null)
            {
                return;
            }

            // The command is read at event time, so the latest value set on the element is the one
            // run.
            ICommand command = GetMouseOverCommand(elt);

            if (command == null)
            {
                // No command found on the element. Finish now.
                return;
            }

            // If the command is not allowed, we are done.
            if (command.CanExecute(parameter))
            {
                // The parameter is true on enter and false on leave, which the command casts back
                // to bool.
                command.Execute(parameter);
            }
        }

        /// <summary>
        /// Handles a MouseEntering event to whatever UI element that command is bound on.
        /// </summary>
        /// <param name="sender">sender of mouse event</param>
        /// <param name="e">RoutedEventArgs</param>
        private static void MouseEnter(object sender, RoutedEventArgs e)
        {
            ExecuteCommand(sender, true);
        }

        /// <summary>
        /// Handles a MouseLeaving event to whatever UI element that command is bound on.
        /// </summary>
        /// <param name="sender">sender of mouse event</param>
        /// <param name="e">RoutedEventArgs</param>
        private static void MouseLeave(object sender, RoutedEventArgs e)
        {
            ExecuteCommand(sender, false);
        }
    }
}
