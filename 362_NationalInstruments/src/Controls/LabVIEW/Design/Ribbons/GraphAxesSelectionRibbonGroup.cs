/*
 * Ribbon group whose combo box lists a view model's Collection and shows its SelectedItem.
 * Assigning GraphAxesViewModel makes it the DataContext, rebuilds both combo box bindings and
 * subscribes weakly to the view model's Collection and SelectedItem notifications. Whenever either
 * of those fires, ReceiveWeakEvent rebuilds the bindings again. The constructor loads the markup
 * before it assigns the view model, because the property callback uses _AxesList.
 */
using System;
using System.Windows;
using NationalInstruments.ShellControls.Ribbon;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    public partial class GraphAxesSelectionRibbonGroup : RibbonGroup, IWeakEventListener
    {
        #region Dependency Properties
        /// <summary>
        /// Dependency property for <see cref="GraphAxesViewModel"/>
        /// </summary>
        public static readonly DependencyProperty GraphAxesViewModelProperty =
            DependencyProperty.Register("GraphAxesViewModel",
                                        typeof(GraphAxesViewModel),
                                        typeof(GraphAxesSelectionRibbonGroup),
                                        new PropertyMetadata(OnGraphAxesVMChanged));
        #endregion

        public GraphAxesViewModel GraphAxesViewModel
        {
            get { return (GraphAxesViewModel)GetValue(GraphAxesViewModelProperty); }
            set { SetValue(GraphAxesViewModelProperty, value); }
        }

        /// <summary>
        /// Runs on every change to the property, including the first assignment from the
        /// constructor, where the old value is null and only the new subscriptions are added.
        /// </summary>
        private static void OnGraphAxesVMChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            GraphAxesSelectionRibbonGroup ribbonGroup = sender as GraphAxesSelectionRibbonGroup;
            if (ribbonGroup != null)
            {
                // SetupBindings takes DataContext as its binding source, so DataContext must be
                // set first.
                ribbonGroup.DataContext = e.NewValue;
                ribbonGroup.SetupBindings();
                GraphPlotsViewModel oldVM = e.OldValue as GraphPlotsViewModel;
                if (oldVM != null)
                {
                    PropertyChangedEventManager.RemoveListener(oldVM, ribbonGroup, "Collection");
                    PropertyChangedEventManager.RemoveListener(oldVM, ribbonGroup, "SelectedItem");
                }
                // Subscribing through the weak event manager keeps the view model from holding
                // this group alive.
                PropertyChangedEventManager.AddListener(ribbonGroup.GraphAxesViewModel, ribbonGroup, "Collection");
                PropertyChangedEventManager.AddListener(ribbonGroup.GraphAxesViewModel, ribbonGroup, "SelectedItem");
            }
        }

        #region IWeakEventListener Members
        /// <summary>
        /// Either property change replaces both bindings; property change events are reported as handled.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            bool handled = false;
            if (managerType == typeof(PropertyChangedEventManager))
            {
                // Any PropertyChangedEventManager event counts as handled, whatever the property
                // name; events from other managers return false.
                handled = true;
                PropertyChangedEventArgs pce = (PropertyChangedEventArgs)e;
                if (pce.PropertyName == "Collection" ||
                    pce.PropertyName == "SelectedItem")
                {
                    SetupBindings();
                }
            }
            return handled;
        }
        #endregion

        #region Constructors
        public GraphAxesSelectionRibbonGroup(GraphAxesViewModel graphAxesVM)
        {
            InitializeComponent();
            _AxesList.DropDownOpened += _AxesList_DropDownOpened;
            this.GraphAxesViewModel = graphAxesVM;
        }
        #endregion

        private void SetupBindings()
        {
            // Both bindings are removed and recreated rather than updated, so each call starts
            // again from the current DataContext.
            this._AxesList.ClearValue(ComboBox.SelectedItemProperty);
            this._AxesList.ClearValue(ItemsControl.ItemsSourceProperty);
            Binding dropDownsBinding = new Binding();
            // The source is the object in DataContext at this moment, so a later DataContext
            // change needs another call, which the property callback makes.
            dropDownsBinding.Source = this.DataContext;
            dropDownsBinding.Path = new PropertyPath("Collection");
            _AxesList.SetBinding(ItemsControl.ItemsSourceProperty, dropDownsBinding);

            Binding textBinding = new Binding();
            textBinding.Source = DataContext;
            textBinding.Path = new PropertyPath("SelectedItem");
            // Two-way, so picking an axis writes back to SelectedItem; if the view model then
            // reports SelectedItem changed, ReceiveWeakEvent rebuilds the bindings.
            textBinding.Mode = BindingMode.TwoWay;
            _AxesList.SetBinding(Selector.SelectedItemProperty, textBinding);
        }

        private void _AxesList_DropDownOpened(object sender, EventArgs e)
        {
            // Gives the combo box focus whenever its list opens.
            _AxesList.Focus();
        }
    }
}
