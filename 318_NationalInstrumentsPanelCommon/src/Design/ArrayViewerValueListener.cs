using System;
using System.Windows;
using System.Windows.Data;
using ArrayViewer = NationalInstruments.Controls.Primitives.ArrayViewer;

namespace NationalInstruments.PanelCommon.Design
{
    // Written new (declared in no part): 309's array constant view model listens through it to the value of the array
    // viewer it is bound to.

    /// <summary>
    /// Raises <see cref="ValueChanged"/> when the value of an array viewer changes. It follows the value through a
    /// one-way binding, so it holds the viewer only weakly.
    /// </summary>
    public sealed class ArrayViewerValueListener : DependencyObject
    {
        private static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value",
            typeof(object),
            typeof(ArrayViewerValueListener),
            new PropertyMetadata(null, (sender, e) => ((ArrayViewerValueListener)sender).ValueChanged?.Invoke(sender, EventArgs.Empty)));

        /// <summary>
        /// Creates a listener of an array viewer's value.
        /// </summary>
        /// <param name="arrayViewer">The array viewer.</param>
        public ArrayViewerValueListener(ArrayViewer arrayViewer)
        {
            BindingOperations.SetBinding(this, ValueProperty, new Binding(nameof(ArrayViewer.Value)) { Source = arrayViewer, Mode = BindingMode.OneWay });
        }

        /// <summary>
        /// Raised when the array viewer's value changes.
        /// </summary>
        public event EventHandler ValueChanged;
    }
}
