#pragma warning disable 1591

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using NationalInstruments.Controls.LabVIEW.Design.Modeling;
    using NationalInstruments.ShellControls;
    using NationalInstruments.ShellControls.Ribbon;
    using NationalInstruments.SourceModel;
    using NationalInstruments.LabVIEW.Design;
    using NationalInstruments.Utility;
    using NationalInstruments.Controls.LabVIEW.Design.Modeling;
    using NationalInstruments.Core;
    using NationalInstruments.ShellControls;
    
    
    /// <summary>
    /// Provides a Command/User Interface Element that provides a Selection of the currently active cursor for a graph or chart.
    /// The XY-Graph uses this ribbon group.
    /// </summary>
    [AddToSelectionContextTabGroupSet(ContextTabGroupSetIds.GraphContextRibbonGroupSetId)]
    [ExportRibbonGroup(ID="CursorsSelectionRibbonGroupID", Text="Cursors", Description="Allows selecting a new cursor to move, delete, or configure.", ResourceType=typeof(RibbonResources), ToolTipText="Select Cursor", ToolTipDescription="Use to change the active cursor", ToolTipImage="NationalInstruments.Controls.Converted.GraphCursorSelectionTooltip.png")]
    public partial class GraphCursorsSelectionRibbonGroup : RibbonGroup, IWeakEventListener {
        
        /// <summary>
        /// Identifies the GraphCursorsViewModel property.
        /// </summary>
        public static readonly DependencyProperty GraphCursorsViewModelProperty = DependencyProperty.Register("GraphCursorsViewModel", typeof(GraphCursorsViewModel), typeof(GraphCursorsSelectionRibbonGroup), new PropertyMetadata(OnGraphCursorViewModelChanged));
        
        /// <summary>
        /// LayoutRoot. Current value: never null
        /// </summary>
        internal Grid LayoutRoot;
        
        /// <summary>
        /// _CursorsList. Current value: never null
        /// </summary>
        internal RibbonComboBox _CursorsList;
        
        private bool _contentLoaded;
        
        /// <summary>
        ///GraphCursorsSelectionRibbonGroup constructor
        ///</summary>
        public GraphCursorsSelectionRibbonGroup(GraphCursorsViewModel graphCursorsVM) {
            // The XAML loads first because the next two lines both use _CursorsList.
            this.InitializeComponent();
            this._CursorsList.DropDownOpened += new System.EventHandler(this._CursorsList_DropDownOpened);
            // Setting this property runs the change callback, which sets DataContext, builds the
            // bindings and registers the listeners.
            this.GraphCursorsViewModel = graphCursorsVM;
        }
        
        /// <summary>
        /// The bindings take DataContext as their source, so DataContext must be set before this
        /// runs.
        /// </summary>
        private void SetupBindings() {
            // Clearing the old values first means no selection from the previous source is left
            // behind.
            this._CursorsList.ClearValue(System.Windows.Controls.Primitives.Selector.SelectedItemProperty);
            this._CursorsList.ClearValue(System.Windows.Controls.ItemsControl.ItemsSourceProperty);
            System.Windows.Data.Binding itemsSourceBinding = new System.Windows.Data.Binding();
            itemsSourceBinding.Source = this.DataContext;
            itemsSourceBinding.Path = new PropertyPath("Collection");
            // ItemsSource is bound before SelectedItem so the selected item can be matched against
            // the new list.
            this._CursorsList.SetBinding(System.Windows.Controls.ItemsControl.ItemsSourceProperty, itemsSourceBinding);
            System.Windows.Data.Binding selectedItemBinding = new System.Windows.Data.Binding();
            selectedItemBinding.Source = this.DataContext;
            selectedItemBinding.Path = new PropertyPath("SelectedItem");
            // TwoWay mode writes a pick in the combo box back to the view model.
            selectedItemBinding.Mode = System.Windows.Data.BindingMode.TwoWay;
            this._CursorsList.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, selectedItemBinding);
        }
        
        private void _CursorsList_DropDownOpened(object sender, System.EventArgs e) {
            // Focus is moved to the list when its drop-down opens.
            this._CursorsList.Focus();
        }
        
        /// <summary>
        ///Get or Set the provided GraphCursorsViewModel needed to track the state of the Graph with respect
        ///to its cursors.
        /// 
        ///This is the ViewModel.
        ///</summary>
        public NationalInstruments.Controls.LabVIEW.Design.Ribbons.GraphCursorsViewModel GraphCursorsViewModel {
            get {
                return ((NationalInstruments.Controls.LabVIEW.Design.Ribbons.GraphCursorsViewModel)(base.GetValue(GraphCursorsViewModelProperty)));
            }
            set {
                base.SetValue(GraphCursorsViewModelProperty, value);
            }
        }
        
        /// <summary>
        ///Whenever the binding to the view model is changed, we will need to hook up to an event to listen to the Listener.selectedItem to be certain that the
        ///selection of the cursor provokes the particular cursor we are selecting to be highlighted in the GUI
        ///</summary>
        private static void OnGraphCursorViewModelChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs args) {
            NationalInstruments.Controls.LabVIEW.Design.Ribbons.GraphCursorsSelectionRibbonGroup graphCursorsSelectionRibbonGroup = (sender as NationalInstruments.Controls.LabVIEW.Design.Ribbons.GraphCursorsSelectionRibbonGroup);
            if ((graphCursorsSelectionRibbonGroup != null)) {
                // DataContext must be set before SetupBindings, because the bindings use it as
                // their source.
                graphCursorsSelectionRibbonGroup.DataContext = args.NewValue;
                graphCursorsSelectionRibbonGroup.SetupBindings();
                NationalInstruments.Controls.LabVIEW.Design.Ribbons.GraphCursorsViewModel oldBinding = (args.OldValue as NationalInstruments.Controls.LabVIEW.Design.Ribbons.GraphCursorsViewModel);
                if ((oldBinding != null)) {
                    // Both of the old view model's listeners are removed so that it no longer
                    // triggers rebinding.
                    System.ComponentModel.PropertyChangedEventManager.RemoveListener(oldBinding, graphCursorsSelectionRibbonGroup, "Collection");
                    System.ComponentModel.PropertyChangedEventManager.RemoveListener(oldBinding, graphCursorsSelectionRibbonGroup, "SelectedItem");
                }
                // There is no null check: a null view model throws. The box is disabled while
                // nothing is selected.
                if ((graphCursorsSelectionRibbonGroup.GraphCursorsViewModel.SelectedItem == null)) {
                    graphCursorsSelectionRibbonGroup._CursorsList.IsEnabled = false;
                }
                else {
                    graphCursorsSelectionRibbonGroup._CursorsList.IsEnabled = true;
                }
                NationalInstruments.Controls.LabVIEW.Design.Ribbons.GraphCursorsViewModel graphCursorsVM = graphCursorsSelectionRibbonGroup.GraphCursorsViewModel;
                // Collection and SelectedItem changes both lead to a rebind.
                System.ComponentModel.PropertyChangedEventManager.AddListener(graphCursorsVM, graphCursorsSelectionRibbonGroup, "Collection");
                System.ComponentModel.PropertyChangedEventManager.AddListener(graphCursorsVM, graphCursorsSelectionRibbonGroup, "SelectedItem");
            }
        }
        
        /// <summary>
        ///Routine needed to implement our IWeakEventListener interface so that we will be notified when a
        ///cursor is selected on the graph.  The selection may come from a variety of sources and we
        ///need to switch between being Enabled and Disabled based on the cursor state.
        ///</summary>
        public bool ReceiveWeakEvent(System.Type managerType, object sender, System.EventArgs e) {
            bool result = false;
            if ((managerType == typeof(System.ComponentModel.PropertyChangedEventManager))) {
                result = true;
                System.ComponentModel.PropertyChangedEventArgs cast = ((System.ComponentModel.PropertyChangedEventArgs)(e));
                if (((cast.PropertyName == "Collection") 
                            || (cast.PropertyName == "SelectedItem"))) {
                    // Both bindings are rebuilt on every Collection or SelectedItem change, even
                    // when the change came from this box.
                    this.SetupBindings();
                    if (((this.GraphCursorsViewModel != null) 
                                && (this.GraphCursorsViewModel.SelectedItem != null))) {
                        this._CursorsList.IsEnabled = true;
                    }
                    else {
                        this._CursorsList.IsEnabled = false;
                    }
                }
            }
            // result is true only for events from the PropertyChangedEventManager.
            return result;
        }
        
        /// <summary>
        ///InitializeComponent
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/NationalInstruments.Controls.LabVIEW.Design;component/Ribbons/GraphCursorsSele" +
                        "ctionRibbonGroup.Silverlight.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this._CursorsList = ((NationalInstruments.ShellControls.Ribbon.RibbonComboBox)(this.FindName("_CursorsList")));
        }
    }
}

#pragma warning restore 1591
