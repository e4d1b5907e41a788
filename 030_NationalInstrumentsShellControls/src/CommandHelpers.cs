/*
 * Adds and removes whole sets of command and input bindings on a UIElement through the
 * CommandExtensions getters, and provides an empty Executed handler. Connect and Disconnect are
 * meant to be paired with the same collection objects, because disconnecting removes each binding
 * passed in one by one.
 */
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.ShellControls
{
    public static class CommandHelpers
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "TODO - I don't know why this has to be this way")]
        public static void ConnectToUIElement(UIElement element, CommandBindingCollection commands, InputBindingCollection inputs)
        {
            // Either collection may be null and is then skipped; the element is passed straight to
            // CommandExtensions without a check.
            if (commands != null)
            {
                CommandExtensions.GetCommandBindings(element).AddRange(commands);
            }

            if (inputs != null)
            {
                CommandExtensions.GetInputBindings(element).AddRange(inputs);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "TODO - I don't know why this has to be this way")]
        public static void DisconnectFromUIElement(UIElement element, CommandBindingCollection commands, InputBindingCollection inputs)
        {
            // A null element makes disconnecting a no-op.
            if (element == null) return;

            // Both the passed collection and the element's own collection must be non-null. Only
            // the listed bindings are removed, so bindings added by other callers stay on the
            // element.
            if (commands != null && CommandExtensions.GetCommandBindings(element) != null)
            {
                foreach (CommandBinding binding in commands)
                {
                    CommandExtensions.GetCommandBindings(element).Remove(binding);
                }
            }

            if (inputs != null && CommandExtensions.GetInputBindings(element) != null)
            {
                foreach (InputBinding binding in inputs)
                {
                    CommandExtensions.GetInputBindings(element).Remove(binding);
                }
            }
        }

        /// <summary>
        /// Has the ExecutedRoutedEventHandler signature and an empty body, so it can be supplied
        /// wherever an Executed handler is required without causing side effects.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Noop", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public static void HandleNoop(object sender, ExecutedRoutedEventArgs e)
        {
            // Do nothing
        }
    }
}
