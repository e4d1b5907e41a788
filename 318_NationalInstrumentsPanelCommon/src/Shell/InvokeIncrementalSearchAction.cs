// Written new: the incremental search action that 341's soft front panel launcher page names (its class is not in the
// tree): typed letters select the first item of the items control whose text starts with them.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace NationalInstruments.Shell.Behaviors
{
    /// <summary>Searches an items control's items as the user types; a key the search takes doesn't scroll the target.</summary>
    public class InvokeIncrementalSearchAction : TriggerAction<ItemsControl>
    {
        /// <summary>The scroll viewer that must not scroll on the keys the search takes.</summary>
        public static readonly DependencyProperty PreventScrollTargetProperty = DependencyProperty.Register(
            nameof(PreventScrollTarget), typeof(ScrollViewer), typeof(InvokeIncrementalSearchAction));

        private string _searchText = string.Empty;

        /// <summary>Gets or sets the scroll viewer that must not scroll on the keys the search takes.</summary>
        public ScrollViewer PreventScrollTarget
        {
            get { return (ScrollViewer)GetValue(PreventScrollTargetProperty); }
            set { SetValue(PreventScrollTargetProperty, value); }
        }

        /// <summary>Gets or sets whether the action ends the search instead.</summary>
        public bool CloseIncrementalSearch { get; set; }

        /// <inheritdoc />
        protected override void Invoke(object parameter)
        {
            var keyArgs = parameter as KeyEventArgs;
            if (CloseIncrementalSearch || keyArgs == null || keyArgs.Key < Key.A || keyArgs.Key > Key.Z || AssociatedObject == null)
            {
                _searchText = string.Empty;
                return;
            }
            _searchText += keyArgs.Key.ToString();
            var match = AssociatedObject.Items.Cast<object>().FirstOrDefault(item => item?.ToString().StartsWith(_searchText, StringComparison.OrdinalIgnoreCase) == true);
            if (match != null)
            {
                (AssociatedObject.ItemContainerGenerator.ContainerFromItem(match) as FrameworkElement)?.BringIntoView();
                keyArgs.Handled = PreventScrollTarget != null;
            }
        }
    }
}
