using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Config.Hardware
{
	/// <summary>
	/// Represents an attached property to define the TreeViewItem expanding state.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class TreeViewBindingHelper : DependencyObject
	{
        /// <summary>
        /// Identifies the ExpandSourcePath attached dependency property.
        /// </summary>
        public static DependencyProperty ExpandSourcePathProperty = DependencyProperty.RegisterAttached("ExpandSourcePath", typeof(string), typeof(TreeViewBindingHelper), new PropertyMetadata(null, OnExpandSourcePathPropertyChanged));

        /// <summary>
        /// Gets the TreeViewItem expanding source path attached to the specified DependencyObject.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <returns>The ExpandSource path.</returns>
        public static string GetExpandSourcePath(DependencyObject d)
        {
            return (string)d.GetValue(ExpandSourcePathProperty);
        }

        /// <summary>
        /// Sets the ExpandSource path attached to the specified DependencyObject.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="value">The ExpandSourcePath to set.</param>
        public static void SetExpandSourcePath(DependencyObject d, string value)
        {
            d.SetValue(ExpandSourcePathProperty, value);
        }

        /// <summary>
        /// This method is called when the ExpandSourcePath changes.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">PropertyChangedEventArgs</param>
        public static void OnExpandSourcePathPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only framework elements can take a binding. The path is bound two-way so expanding
            // the item in the UI writes back to the data item.
            var fe = d as FrameworkElement;
            if (fe != null && e.NewValue != null)
            {
                // The binding has no source, so it resolves against the element's DataContext,
                // meaning the bound tree item.
                var binding = new Binding(e.NewValue.ToString());
                binding.Mode = BindingMode.TwoWay;
                fe.SetBinding(TreeViewItem.IsExpandedProperty, binding);
            }
        }

        /// <summary>
        /// Identifies the SelectSourcePath dependency property.
        /// </summary>
        public static DependencyProperty SelectSourcePathProperty = DependencyProperty.RegisterAttached("SelectSourcePath", typeof(string), typeof(TreeViewBindingHelper), new PropertyMetadata(null, OnSelectSourcePathPropertyChanged));

        /// <summary>
        /// Gets the TreeViewItem select source path attached to the specified DependencyObject.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <returns>The SelectSource path.</returns>
        public static string GetSelectSourcePath(DependencyObject d)
        {
            return (string)d.GetValue(SelectSourcePathProperty);
        }

        /// <summary>
        /// Sets the SelectSource path attached to the specified DependencyObject.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="value">The SelectSourcePath to set.</param>
        public static void SetSelectSourcePath(DependencyObject d, string value)
        {
            d.SetValue(SelectSourcePathProperty, value);
        }

        /// <summary>
        /// This method is called when the SelectSourcePath changes.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">PropertyChangedEventArgs</param>
        public static void OnSelectSourcePathPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The selection state is bound two-way to the named property of the item's
            // DataContext.
            var fe = d as FrameworkElement;
            if (fe != null && e.NewValue != null)
            {
                var binding = new Binding(e.NewValue.ToString());
                binding.Mode = BindingMode.TwoWay;
                fe.SetBinding(TreeViewItem.IsSelectedProperty, binding);
            }
        }
    }
}
