using System;
using System.Windows;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides data for the property changed event.
    /// </summary>
    public class TablePropertyChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TablePropertyChangedEventArgs" /> class.
        /// </summary>
        /// <param name="property">The dependency property that has changed.</param>
        /// <param name="newValue">The new value of the dependency property.</param>
        public TablePropertyChangedEventArgs(DependencyProperty property, object newValue)
        {
            // Both values are captured once at construction and exposed read-only, so every
            // handler of one notice sees the same property and value even if the table changes
            // again before it runs.
            Property = property;
            NewValue = newValue;
        }

        /// <summary>
        /// Gets the dependency property that has changed.
        /// </summary>
        public DependencyProperty Property { get; }

        /// <summary>
        /// Gets the new value of the dependency property.
        /// </summary>
        public object NewValue { get; }
    }
}
