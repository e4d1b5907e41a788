/*
 * An attached Brushes property that makes a Control's Background follow its IsReadOnly value,
 * using the Indicator brush when read-only and the Control brush otherwise. Setting Brushes on a
 * Control creates one Watcher for it, kept in a private attached property, and asks it to rebind.
 * The Watcher binds Background to IsReadOnly through a MatchedValueConverter and also listens for
 * Background changes. It only replaces Background when there is no local value or when the local
 * value is its own earlier binding, so a brush or binding set by other code is left in place.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Implements logic to apply primary or secondary background based on the value of Control.IsReadOnly.
    /// </summary>
    public sealed class ReadOnlyBackgroundHelper : FrameworkElement
    {
        /// <summary>
        /// Identifies the <see cref="GetBrushes"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BrushesProperty =
            DependencyProperty.RegisterAttached("Brushes", typeof(DualBrush), typeof(ReadOnlyBackgroundHelper), new PropertyMetadata(default(DualBrush), BrushesChanged));

        /// <summary>
        /// Holds the one Watcher created for each control, so later Brushes changes reuse it
        /// instead of adding more Background listeners.
        /// </summary>
        private static readonly DependencyProperty WatcherProperty =
            DependencyProperty.RegisterAttached("Watcher", typeof(Watcher), typeof(ReadOnlyBackgroundHelper), new PropertyMetadata(null));

        /// <summary>
        /// Gets the dual brushes of an element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The dual brushes.</returns>
        public static DualBrush GetBrushes(UIElement element)
        {
            DalneLix.NotNull(element.GuardParam("element"));

            return (DualBrush)element.GetValue(BrushesProperty);
        }

        /// <summary>
        /// Sets the dual brushes of an element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The new value.</param>
        public static void SetBrushes(UIElement element, DualBrush value)
        {
            DalneLix.NotNull(element.GuardParam("element"));
            element.SetValue(BrushesProperty, value);
        }

        private static Watcher GetWatcher(UIElement element)
        {
            DalneLix.NotNull(element.GuardParam("element"));
            return (Watcher)element.GetValue(WatcherProperty);
        }

        private static void SetWatcher(UIElement element, Watcher value)
        {
            DalneLix.NotNull(element.GuardParam("element"));
            element.SetValue(WatcherProperty, value);
        }

        /// <summary>
        /// Elements that are not Controls are ignored; for a Control, each Brushes change rebinds
        /// with the binding check on, so a binding this helper made earlier is replaced by one
        /// using the new brushes.
        /// </summary>
        private static void BrushesChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            Control control = sender as Control;
            if (control != null)
            {
                Watcher watcher = GetWatcher(control);
                if (watcher == null)
                {
                    watcher = new Watcher(control);
                    SetWatcher(control, watcher);
                }

                watcher.ResetBinding();
            }
        }

        private sealed class Watcher
        {
            private readonly Control _control;
            private readonly DependencyPropertyListener _listener;
            /// <summary>
            /// The binding this watcher set most recently, used to recognize its own binding among
            /// the local values of Background.
            /// </summary>
            private Binding _lastBinding;

            internal Watcher(Control control)
            {
                _control = control;
                // Listens for Background changes so the binding can be restored after the local
                // value has been cleared.
                _listener = new DependencyPropertyListener(control, "Background");
                _listener.Changed += ControlBackgroundChanged;
            }

            internal void ResetBinding()
            {
                ResetBinding(true);
            }

            /// <summary>
            /// Passes false, so a change caused by the watcher's own binding, such as IsReadOnly
            /// toggling, does not trigger another rebind; only an unset Background is rebound.
            /// </summary>
            private void ControlBackgroundChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
            {
                ResetBinding(false);
            }

            private void ResetBinding(bool checkBindingExpression)
            {
                // ReadLocalValue yields a BindingExpression when Background is bound, the brush
                // when set locally, or UnsetValue when no local value exists.
                object bindingExpressionOrBrush = _control.ReadLocalValue(Control.BackgroundProperty);
                if (CanSetBinding(bindingExpressionOrBrush, checkBindingExpression))
                {
                    DualBrush brushes = GetBrushes(_control);
                    // Without brushes there is nothing to bind, and Background is left as it is.
                    if (brushes == null)
                    {
                        return;
                    }

                    // Maps IsReadOnly true to the Indicator brush and false to the Control brush.
                    MatchedValueConverter converter = new MatchedValueConverter();
                    converter.Matches.Add(new MatchPair { Value = true, Result = brushes.Indicator });
                    converter.Matches.Add(new MatchPair { Value = false, Result = brushes.Control });

                    Binding bindingToSet = _control.CreateBinding("IsReadOnly", converter);
                    _control.SetBinding(Control.BackgroundProperty, bindingToSet);

                    _lastBinding = bindingToSet;
                }
            }

            private bool CanSetBinding(object value, bool checkBindingExpression)
            {
                // Free to set iff we're either:
                // (A) Unset, OR
                // (B) We're checking and our tracked binding matches theirs.
                if (DependencyProperty.UnsetValue.Equals(value))
                {
                    return true;
                }

                if (checkBindingExpression)
                {
                    // Only a binding whose ParentBinding is the very Binding object this watcher
                    // set counts as its own; a binding from other code or a local brush blocks
                    // rebinding.
                    BindingExpression actualExpression = value as BindingExpression;
                    return actualExpression != null && ReferenceEquals(_lastBinding, actualExpression.ParentBinding);
                }

                return false;
            }
        }
    }
}
