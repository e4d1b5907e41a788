/*
 * Defines an attached bool property for GroupOutlineControl. When the value changes, it moves the
 * nearest Adorner above the control to the selected-group border layer for true or the normal
 * group border layer for false. It does this through the reflection-based SetAdornerZOrder
 * extension, so a selected group's border is drawn above the others.
 */
namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;
    using NationalInstruments.Comparison.View;

    /// <summary>
    /// Provides the behavior for the GroupOutlineControl so that the layer orders are reordered while Clicking on the border.
    /// </summary>
    internal static class GroupOutlineControlBehavior
    {
        /// <summary>
        /// The default is false, and the callback runs only when the value really changes.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.RegisterAttached(
            "IsSelected",
            typeof(bool),
            typeof(GroupOutlineControlBehavior),
            new UIPropertyMetadata(false, OnIsSelectedPropertyChanged));

        public static bool GetIsSelected(GroupOutlineControl groupControl)
        {
            return (bool)groupControl.GetValue(IsSelectedProperty);
        }

        public static void SetIsSelected(GroupOutlineControl groupControl, bool value)
        {
            groupControl.SetValue(IsSelectedProperty, value);
        }

        private static void OnIsSelectedPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            if (dependencyObject is GroupOutlineControl groupControl)
            {
                // If the control has no Adorner ancestor, or that adorner has no AdornerLayer
                // ancestor, the z-order is left as it is.
                var border = FindAncestor<Adorner>(groupControl);
                if (border != null)
                {
                    var adornerLayer = FindAncestor<AdornerLayer>(border);
                    if (adornerLayer != null)
                    {
                        if ((bool)eventArgs.NewValue)
                        {
                            adornerLayer.SetAdornerZOrder(border, CompareViewAdornerLayers.SelectedGroupBorderLayer);
                        }
                        else
                        {
                            adornerLayer.SetAdornerZOrder(border, CompareViewAdornerLayers.GroupBorderLayer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks visual parents upward and returns the first one of type T, or null at the root;
        /// the starting object itself is never matched.
        /// </summary>
        private static T FindAncestor<T>(DependencyObject dependencyObject)
        where T : DependencyObject
        {
            var parent = VisualTreeHelper.GetParent(dependencyObject);
            if (parent == null)
            {
                return null;
            }

            return parent as T ?? FindAncestor<T>(parent);
        }
    }
}
