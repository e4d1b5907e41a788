/*
 * Forwards changes of one dependency property on a replaceable source object to a callback.
 * SetSource binds a private object-typed dependency property on this element to the chosen
 * property of the source, and that property's change callback runs the stored action. While a
 * rebinding is in progress, a flag keeps the callback from running the action, so only later
 * changes on the bound source reach it.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Use this when you need to establish a dynamic binding between a DependencyPropert
    /// on a DependencyObject that is known to you.
    /// You should not use this for a pure DataBinding, or for an INotifyPropertyChanged
    /// style binding.
    /// </summary>
    public class DependencyPropertyWithDynamicSourceListener : FrameworkElement
    {
        public DependencyPropertyWithDynamicSourceListener(
            DependencyProperty dependencyProperty,
            DependencyObject source,
            Action changeAction)
        {
            // The fields are assigned before SetSource because SetSource reads _dependencyProperty
            // to build the binding path.
            _dependencyProperty = dependencyProperty;
            _changeAction = changeAction;
            SetSource(source);
        }

        public void SetSource(DependencyObject source)
        {
            // Raised before ClearValue and SetBinding, which can both change the bound value.
            // Switching from a source whose value is 5 to one whose value is 7 therefore does not
            // run the action.
            _establishingBinding = true;

            // Clear the old binding.
            ClearValue(DependencyPropertyWithDynamicSourceListenerDependencyProperty);

            // Create the data binding to our source.
            Binding binding = new Binding
            {
                Source = source,
                Path = new PropertyPath(_dependencyProperty),
            };

            // Establish the new binding.
            SetBinding(DependencyPropertyWithDynamicSourceListenerDependencyProperty, binding);

            _establishingBinding = false;
        }

        /// <summary>
        /// Typed as object with a null default, so a property of any type can be bound through it.
        /// </summary>
        public static readonly DependencyProperty DependencyPropertyWithDynamicSourceListenerDependencyProperty =
            DependencyProperty.Register("DependencyPropertyWithDynamicSourceListenerDependencyProperty",
                                        typeof (object),
                                        typeof (DependencyPropertyWithDynamicSourceListener),
                                        new PropertyMetadata(null, new PropertyChangedCallback(
                                                                       (d, e) =>
                                                                           {
                                                                               var l =
                                                                                   (DependencyPropertyWithDynamicSourceListener
                                                                                    ) d;
                                                                               // Value changes made while SetSource clears or
                                                                               // attaches the binding are ignored.
                                                                               if (!l._establishingBinding)
                                                                               {
                                                                                   l._changeAction();
                                                                               }
                                                                           })));

        private Action _changeAction;
        private DependencyProperty _dependencyProperty;
        private bool _establishingBinding;
    }
}
