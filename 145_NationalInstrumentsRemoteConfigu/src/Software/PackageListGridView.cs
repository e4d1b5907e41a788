/*
 * Shows package rows as PackageListGridViewItem toggle-button containers and keeps a three-state
 * SelectAll value in step with them in both directions. Each generated row receives the grid's
 * SelectionMemberBinding and VersionTemplate when it is prepared. A row's Checked or Unchecked
 * event calls NotifySingleItemSelectionChanged, which recomputes SelectAll and caches the checked
 * items; setting SelectAll pushes true or false to every row, or with null restores the cached
 * partial selection. The _isUpdatingSelection flag stops each direction from triggering the other
 * while it writes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    /// <summary>
    /// Represents a grid view designed to display the package list for selecting and viewing
    /// software components.
    /// </summary>
    public class PackageListGridView : ItemsControl
    {
        public static DependencyProperty VersionHeaderTextProperty = DependencyProperty.Register(
            nameof(VersionHeaderText),
            typeof(string),
            typeof(PackageListGridView));

        public static DependencyProperty VersionTemplateProperty = DependencyProperty.Register(
            nameof(VersionTemplate),
            typeof(DataTemplate),
            typeof(PackageListGridView));

        /// <summary>
        /// Nullable so the header check box can show the indeterminate state; defaults to false,
        /// and every change is routed to OnSelectAllChanged.
        /// </summary>
        public static DependencyProperty SelectAllProperty = DependencyProperty.Register(
            nameof(SelectAll),
            typeof(bool?),
            typeof(PackageListGridView),
            new PropertyMetadata(false, OnSelectAllPropertyChanged));

        /// <summary>
        /// Defaults to true and is not read by this class's code.
        /// </summary>
        public static DependencyProperty CanSelectAllProperty = DependencyProperty.Register(
            nameof(CanSelectAll),
            typeof(bool),
            typeof(PackageListGridView),
            new PropertyMetadata(true));

        /// <summary>
        /// True while either direction is writing, so the Checked/Unchecked and SelectAll callbacks
        /// raised by those writes return early instead of recursing.
        /// </summary>
        private bool _isUpdatingSelection = false;
        /// <summary>
        /// Items that were checked at the last per-row recount; used to restore rows when SelectAll
        /// returns to null.
        /// </summary>
        private HashSet<object> _cachedPartialSelection = new HashSet<object>();
        /// <summary>
        /// True only when some but not all rows were checked at the last recount.
        /// </summary>
        private bool _hasPartialSelection = false;

        static PackageListGridView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(PackageListGridView),
                new FrameworkPropertyMetadata(typeof(PackageListGridView)));
        }

        /// <summary>
        /// A plain CLR property, copied to a row only when its container is prepared, so changing
        /// it later does not affect rows that already exist.
        /// </summary>
        public BindingBase SelectionMemberBinding { get; set; }

        public string VersionHeaderText
        {
            get { return (string)GetValue(VersionHeaderTextProperty); }
            set { SetValue(VersionHeaderTextProperty, value); }
        }

        public DataTemplate VersionTemplate
        {
            get { return (DataTemplate)GetValue(VersionTemplateProperty); }
            set { SetValue(VersionTemplateProperty, value); }
        }

        public bool? SelectAll
        {
            get { return (bool?)GetValue(SelectAllProperty); }
            set { SetValue(SelectAllProperty, value); }
        }

        public bool CanSelectAll
        {
            get { return (bool)GetValue(CanSelectAllProperty); }
            set { SetValue(CanSelectAllProperty, value); }
        }

        /// <summary>
        /// Specifies to the container mechanism that our container is a <see cref="PackageListGridViewItem"/>.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new PackageListGridViewItem();
        }

        /// <summary>
        /// Overridden so that a <see cref="PackageListGridViewItem"/> takes its selection binding and
        /// version template from the <see cref="PackageListGridView"/>.
        /// </summary>
        protected override void PrepareContainerForItemOverride(
            DependencyObject element,
            object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            // Containers of any other type are left as the base class prepared them.
            if (element is PackageListGridViewItem row)
            {
                row.SelectionMemberBinding = SelectionMemberBinding;
                row.VersionTemplate = VersionTemplate;
            }
        }

        internal void NotifySingleItemSelectionChanged()
        {
            if (_isUpdatingSelection)
            {
                return;
            }

            UpdateCachedSelection();
        }

        private void UpdateCachedSelection()
        {
            try
            {
                _isUpdatingSelection = true;

                _cachedPartialSelection.Clear();
                var anySelected = false;
                var allSelected = true;

                // Requires ItemsSource to be set, since foreach over null throws.
                foreach (var item in ItemsSource)
                {
                    // An item whose container has not been generated counts as unchecked, which
                    // also makes allSelected false.
                    var itemIsChecked = ItemContainerGenerator.ContainerFromItem(item) is PackageListGridViewItem container &&
                        container.IsChecked == true;

                    anySelected |= itemIsChecked;
                    allSelected &= itemIsChecked;

                    if (itemIsChecked)
                    {
                        _cachedPartialSelection.Add(item);
                    }
                }

                // With 3 items and 2 checked, anySelected is true and allSelected false, so
                // SelectAll becomes null; 3 checked gives true and none gives false; an empty list
                // leaves allSelected true, so SelectAll becomes true.
                _hasPartialSelection = anySelected && !allSelected;
                // This assignment re-enters OnSelectAllChanged, which returns early because the
                // flag is set.
                SelectAll = _hasPartialSelection ? null : (bool?)allSelected;
            }
            finally
            {
                _isUpdatingSelection = false;
            }
        }

        private static void OnSelectAllPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ((PackageListGridView)obj).OnSelectAllChanged((bool?)args.NewValue);
        }

        private void OnSelectAllChanged(bool? newValue)
        {
            if (_isUpdatingSelection)
            {
                return;
            }

            try
            {
                _isUpdatingSelection = true;

                // If someone tries to clear the selection directly,
                // coerce it to false so we don't change the selection state
                // or interfere with the interaction of users and
                // the check box.
                if (!newValue.HasValue && !_hasPartialSelection)
                {
                    SelectAll = false;
                    newValue = false;
                }

                foreach (var item in ItemsSource)
                {
                    if (ItemContainerGenerator.ContainerFromItem(item) is PackageListGridViewItem container)
                    {
                        // True or false is applied to every generated row; null gives each row
                        // back its cached checked state.
                        container.IsChecked = newValue ?? _cachedPartialSelection.Contains(item);
                        // When the row's IsChecked has a binding, the target is re-read from the
                        // bound source after the write.
                        container.GetBindingExpression(ToggleButton.IsCheckedProperty)?.UpdateTarget();
                    }
                }
            }
            finally
            {
                _isUpdatingSelection = false;
            }
        }
    }
}
