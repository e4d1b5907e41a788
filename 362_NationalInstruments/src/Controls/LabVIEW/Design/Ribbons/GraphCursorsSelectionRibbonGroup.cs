using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.Utility;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.Core;
using NationalInstruments.ShellControls;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Provides a Command/User Interface Element that provides a Selection of the currently active cursor for a graph or chart.
    /// The XY-Graph uses this ribbon group.
    /// </summary>
    [AddToSelectionContextTabGroupSet(ContextTabGroupSetIds.GraphContextRibbonGroupSetId)]
    [ExportRibbonGroup(ID = "CursorsSelectionRibbonGroupID",
        Text = "Cursors",
        Description = "Allows selecting a new cursor to move, delete, or configure.",
        ResourceType = typeof(RibbonResources),
        ToolTipText = "Select Cursor",
        ToolTipDescription = "Use to change the active cursor",
        ToolTipImage = "NationalInstruments.Controls.Converted.GraphCursorSelectionTooltip.png"
        )]
    public partial class GraphCursorsSelectionRibbonGroup : RibbonGroup, IWeakEventListener
    {

        /// <summary>
        /// InitializeComponent must run before the DropDownOpened hookup and the view model
        /// assignment, because both touch _CursorsList.
        /// </summary>
        public GraphCursorsSelectionRibbonGroup(GraphCursorsViewModel graphCursorsVM)
        {
            this.InitializeComponent();
            _CursorsList.DropDownOpened +=new EventHandler(_CursorsList_DropDownOpened); 
            this.GraphCursorsViewModel = graphCursorsVM; 
         }
        /// <summary>
        /// This rebuilds both bindings from the current DataContext, so it must run after
        /// DataContext has been set.
        /// </summary>
        private void SetupBindings()
        {
            //Clearing the default selected item.
            _CursorsList.ClearValue(ComboBox.SelectedItemProperty);                        
            // The old SelectedItem and ItemsSource values are cleared before rebinding, so no
            // selection from the previous source is left behind.
            _CursorsList.ClearValue(ItemsControl.ItemsSourceProperty);

            Binding itemsSourceBinding = new Binding();
            itemsSourceBinding.Source = DataContext;
            itemsSourceBinding.Path = new PropertyPath("Collection");
            // ItemsSource is bound before SelectedItem so that the selected item can be matched
            // against the new list.
            _CursorsList.SetBinding(ComboBox.ItemsSourceProperty, itemsSourceBinding);

            Binding selectedItemBinding = new Binding();
            selectedItemBinding.Source = DataContext;
            selectedItemBinding.Path = new PropertyPath("SelectedItem");
            // TwoWay mode lets a pick in the combo box write back to the view model's
            // SelectedItem.
            selectedItemBinding.Mode = BindingMode.TwoWay;
            _CursorsList.SetBinding(ComboBox.SelectedItemProperty, selectedItemBinding);

        }

        private void _CursorsList_DropDownOpened(object sender, EventArgs e)
        {
            // Moving focus to the list when its drop-down opens.
            _CursorsList.Focus();
        }

        #region DependencyProperties
        //Properties Allow binding to the graph
        public static readonly DependencyProperty GraphCursorsViewModelProperty = DependencyProperty.Register(
            "GraphCursorsViewModel", typeof(GraphCursorsViewModel),
            typeof(GraphCursorsSelectionRibbonGroup),
            new PropertyMetadata(OnGraphCursorViewModelChanged));

        /// <summary>
        /// Get or Set the provided GraphCursorsViewModel needed to track the state of the Graph with respect
        /// to its cursors.
        /// 
        /// This is the ViewModel.
        /// </summary>
        public GraphCursorsViewModel GraphCursorsViewModel
        {
            get { return (GraphCursorsViewModel)GetValue(GraphCursorsViewModelProperty); }
            set { SetValue(GraphCursorsViewModelProperty, value); }
        }

        /// <summary>
        /// Whenever the binding to the view model is changed, we will need to hook up to an event to listen to the Listener.selectedItem to be certain that the
        /// selection of the cursor provokes the particular cursor we are selecting to be highlighted in the GUI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        static void OnGraphCursorViewModelChanged(Object sender, DependencyPropertyChangedEventArgs args)
        {
            GraphCursorsSelectionRibbonGroup graphCursorsSelectionRibbonGroup = sender as GraphCursorsSelectionRibbonGroup;
            if (graphCursorsSelectionRibbonGroup != null)
            {
                // DataContext is set to the new view model before SetupBindings, because the
                // bindings use DataContext as their source.
                graphCursorsSelectionRibbonGroup.DataContext = args.NewValue;
                graphCursorsSelectionRibbonGroup.SetupBindings();
                //see if there is an old binding, unregister from it if there is
                var oldBinding = args.OldValue as GraphCursorsViewModel;
                // Both of the old view model's listeners are removed so that it no longer triggers
                // rebinding.
                if (oldBinding != null)
                {
                    PropertyChangedEventManager.RemoveListener(oldBinding, graphCursorsSelectionRibbonGroup, "Collection");
                    PropertyChangedEventManager.RemoveListener(oldBinding, graphCursorsSelectionRibbonGroup, "SelectedItem");
                }
                //See if we need to diable the box because nothing is selected.
                if (graphCursorsSelectionRibbonGroup.GraphCursorsViewModel == null || graphCursorsSelectionRibbonGroup.GraphCursorsViewModel.SelectedItem == null)
                {
                    // The box is disabled while there is no view model or nothing is selected.
                    graphCursorsSelectionRibbonGroup._CursorsList.IsEnabled = false;
                }
                else
                {
                    graphCursorsSelectionRibbonGroup._CursorsList.IsEnabled = true;
                }
                
                //Now register for property changes.
                var graphCursorsVM = graphCursorsSelectionRibbonGroup.GraphCursorsViewModel;
                // Listening to both Collection and SelectedItem means a replaced list or a new
                // selection both lead to a rebind.
                if (graphCursorsVM != null)
                {
                    PropertyChangedEventManager.AddListener(graphCursorsVM, graphCursorsSelectionRibbonGroup, "Collection");
                    PropertyChangedEventManager.AddListener(graphCursorsVM, graphCursorsSelectionRibbonGroup, "SelectedItem");
                }

            }
        }

        #endregion

        /// <summary>
        /// Routine needed to implement our IWeakEventListener interface so that we will be notified when a 
        /// cursor is selected on the graph.  The selection may come from a variety of sources and we
        /// need to switch between being Enabled and Disabled based on the cursor state.
        /// </summary>
        /// <param name="managerType"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool ReceiveWeakEvent(Type managerType, Object sender, EventArgs e)
        {
            bool result = false;
            if (managerType == typeof(PropertyChangedEventManager))
            {
                result = true;
                System.ComponentModel.PropertyChangedEventArgs cast = (System.ComponentModel.PropertyChangedEventArgs)e;
                if ( cast.PropertyName == "Collection" || cast.PropertyName == "SelectedItem")
                {
                    // Every Collection or SelectedItem change rebuilds both bindings, even when
                    // the selection was made through this box.
                    SetupBindings();
                    if (this.GraphCursorsViewModel != null && this.GraphCursorsViewModel.SelectedItem != null)
                    {
                        this._CursorsList.IsEnabled = true;
                    }
                    else
                    {
                        this._CursorsList.IsEnabled = false;
                    }
                   
                }
            }
            // result is true for notifications from the PropertyChangedEventManager, and false
            // otherwise.
            return result;
        }
    }
}
