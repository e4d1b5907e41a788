/*
 * Acts as the row container of PackageListGridView, a toggle button whose own IsChecked and whose
 * template's PART_CheckBox are both bound to the selection binding the grid supplies. Its Checked
 * and Unchecked overrides report to the owning grid, which recounts the rows to update SelectAll.
 * When the binding is set to null, the row's IsChecked binding is cleared and the check box is
 * bound to the row's own IsChecked instead.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    public class PackageListGridViewItem : ToggleButton
    {
        public static DependencyProperty VersionTemplateProperty = DependencyProperty.Register(
            nameof(VersionTemplate),
            typeof(DataTemplate),
            typeof(PackageListGridViewItem));

        static PackageListGridViewItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PackageListGridViewItem),
                new FrameworkPropertyMetadata(typeof(PackageListGridViewItem)));
        }

        private BindingBase _selectionMemberBinding;
        /// <summary>
        /// The template part, which stays null if the template has no PART_CheckBox.
        /// </summary>
        private ToggleButton _selectionCheckBox;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The old part's binding is cleared before a new template part is taken, since the
            // template can be applied more than once.
            if (_selectionCheckBox != null)
            {
                BindingOperations.ClearBinding(_selectionCheckBox, ToggleButton.IsCheckedProperty);
            }

            // The direct cast throws if a part with this name exists but is not a ToggleButton.
            _selectionCheckBox = (ToggleButton)GetTemplateChild("PART_CheckBox");
            // Binds only when both exist; when the binding arrives after the template, the setter
            // attaches it instead.
            if (_selectionCheckBox != null &&
                SelectionMemberBinding != null)
            {
                _selectionCheckBox.SetBinding(ToggleButton.IsCheckedProperty, SelectionMemberBinding);
            }
        }

        public BindingBase SelectionMemberBinding
        {
            get => _selectionMemberBinding;
            set
            {
                // Compared by reference, so assigning the same binding instance again does
                // nothing.
                if (_selectionMemberBinding != value)
                {
                    _selectionMemberBinding = value;
                    if (_selectionMemberBinding != null)
                    {
                        // Set the binding from the selection member to our 'IsChecked' property so OneWayToSource binding
                        // passes on the selection changes via single-checkbox click from the item container.

                        // Hook up the binding at the container level too.
                        // Setting the binging above will trigger the OnIsCheckedPropertyChanged, except this
                        // won't happen if the initial binding on the selection member (IsRowSelected) of the item
                        // isn't true (if already checked).
                        this.SetBinding(ToggleButton.IsCheckedProperty, _selectionMemberBinding);
                        // Before the template is applied the part is null, and OnApplyTemplate
                        // binds it later.
                        _selectionCheckBox?.SetBinding(ToggleButton.IsCheckedProperty, _selectionMemberBinding);
                    }
                    else if (_selectionMemberBinding == null)
                    {
                        // Without a member binding, the row's IsChecked stops following the item
                        // and the check box mirrors the row's own IsChecked.
                        BindingOperations.ClearBinding(this, ToggleButton.IsCheckedProperty);
                        _selectionCheckBox?.SetBinding(ToggleButton.IsCheckedProperty, new Binding()
                        {
                            Source = this,
                            Path = new PropertyPath("IsChecked"),
                        });
                    }
                }
            }
        }

        public DataTemplate VersionTemplate
        {
            get { return (DataTemplate)GetValue(VersionTemplateProperty); }
            set { SetValue(VersionTemplateProperty, value); }
        }

        protected override void OnChecked(RoutedEventArgs e)
        {
            // ItemsControlFromItemContainer finds the owning items control; when it is missing or
            // not a PackageListGridView no notification is sent.
            base.OnChecked(e);
            (ItemsControl.ItemsControlFromItemContainer(this) as PackageListGridView)?.NotifySingleItemSelectionChanged();
        }

        protected override void OnUnchecked(RoutedEventArgs e)
        {
            // The grid ignores this notification while it is itself writing row states.
            base.OnUnchecked(e);
            (ItemsControl.ItemsControlFromItemContainer(this) as PackageListGridView)?.NotifySingleItemSelectionChanged();
        }
    }
}
