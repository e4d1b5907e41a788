#pragma warning disable 1591

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using NationalInstruments.ShellControls;
    using NationalInstruments.ShellControls.Ribbon;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Modeling;
    using NationalInstruments.LabVIEW.Design;
    using NationalInstruments.ShellControls;
    
    
    /// <summary>
    /// Provides a Command/User Interface for deleting an XY-Graph cursor from the view.
    /// </summary>
    [AddToSelectionContextTabGroupSet(ContextTabGroupSetIds.GraphContextRibbonGroupSetId)]
    [ExportRibbonGroup(ID="CursorsDeleteRibbonGroupID", Text="Delete Cursor", Description="Deletes the selected cursor.", ToolTipText="Deletes the selected cursor", ToolTipDescription="Use to delete selected cursor.", ToolTipImage="NationalInstruments.Controls.Converted.GraphCursorDeleteTooltip.png", ResourceType=typeof(RibbonResources))]
    public partial class GraphCursorsDeleteRibbonGroup : RibbonGroup, IWeakEventListener {
        
        /// <summary>
        /// Identifies the CursorsViewModel property.
        /// </summary>
        public static readonly DependencyProperty CursorsViewModelProperty = DependencyProperty.Register("CursorsViewModel", typeof(GraphCursorsViewModel), typeof(GraphCursorsDeleteRibbonGroup), new PropertyMetadata(OnGraphCursorViewModelChanged));
        
        /// <summary>
        /// LayoutRoot. Current value: never null
        /// </summary>
        internal Grid LayoutRoot;
        
        /// <summary>
        /// _deleteButton. Current value: never null
        /// </summary>
        internal RibbonButton _deleteButton;
        
        private bool _contentLoaded;
        
        /// <summary>
        ///GraphCursorsDeleteRibbonGroup constructor
        ///</summary>
        public GraphCursorsDeleteRibbonGroup(GraphCursorsViewModel graphCursorsVM) {
            // The XAML loads first so that _deleteButton exists before the change callback uses
            // it.
            this.InitializeComponent();
            // Setting the property runs OnGraphCursorViewModelChanged, which sets the button state
            // and registers the listener.
            this.CursorsViewModel = graphCursorsVM;
        }
        
        /// <summary>
        ///Get or Set the provided GraphCursorsViewModel needed to track the state of the Graph with respect
        ///to its cursors.
        ///</summary>
        public NationalInstruments.Controls.LabVIEW.Design.Ribbons.GraphCursorsViewModel CursorsViewModel {
            get {
                return ((NationalInstruments.Controls.LabVIEW.Design.Ribbons.GraphCursorsViewModel)(base.GetValue(CursorsViewModelProperty)));
            }
            set {
                base.SetValue(CursorsViewModelProperty, value);
            }
        }
        
        /// <summary>
        ///Whenever the binding to the view model is changed, we will need to hook up to an event to listen to the Listener.selectedItem to be certain that the
        ///selection of the cursor provokes the Enable/Disable property of the button here in the View/GUI.
        ///</summary>
        private static void OnGraphCursorViewModelChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e) {
            // The static callback recovers the instance from sender; a sender of any other type is
            // ignored.
            NationalInstruments.Controls.LabVIEW.Design.Ribbons.GraphCursorsDeleteRibbonGroup graphCursorsDeleteRibbonGroup = (sender as NationalInstruments.Controls.LabVIEW.Design.Ribbons.GraphCursorsDeleteRibbonGroup);
            if ((graphCursorsDeleteRibbonGroup != null)) {
                NationalInstruments.Controls.LabVIEW.Design.Ribbons.GraphCursorsViewModel oldBinding = (e.OldValue as NationalInstruments.Controls.LabVIEW.Design.Ribbons.GraphCursorsViewModel);
                if ((oldBinding != null)) {
                    // The old view model's listener is removed so that it stops toggling the
                    // button.
                    System.ComponentModel.PropertyChangedEventManager.RemoveListener(oldBinding, graphCursorsDeleteRibbonGroup, "SelectedItem");
                }
                // A null view model disables the button.
                if (((graphCursorsDeleteRibbonGroup.CursorsViewModel == null) 
                            || (graphCursorsDeleteRibbonGroup.CursorsViewModel.SelectedItem == null))) {
                    graphCursorsDeleteRibbonGroup._deleteButton.IsEnabled = false;
                }
                else {
                    graphCursorsDeleteRibbonGroup._deleteButton.IsEnabled = true;
                }
                NationalInstruments.Controls.LabVIEW.Design.Ribbons.GraphCursorsViewModel graphCursorsVM = graphCursorsDeleteRibbonGroup.CursorsViewModel;
                // The new listener is added after the button state has been set from the current
                // selection.
                if ((graphCursorsVM != null)) {
                    System.ComponentModel.PropertyChangedEventManager.AddListener(graphCursorsVM, graphCursorsDeleteRibbonGroup, "SelectedItem");
                }
            }
        }
        
        /// <summary>
        ///Routine needed to implement our IWeakEventListener interface so that we will be notified when a
        ///cursor is selected on the graph.  The selection may come from a variety of sources and we
        ///need to switch between being Enabled and Disabled based on the cursor state.
        ///</summary>
        public bool ReceiveWeakEvent(System.Type managerType, object sender, System.EventArgs e) {
            bool result = false;
            // Only PropertyChangedEventManager notifications are handled; any other manager gets
            // false back.
            if ((managerType == typeof(System.ComponentModel.PropertyChangedEventManager))) {
                System.ComponentModel.PropertyChangedEventArgs cast = ((System.ComponentModel.PropertyChangedEventArgs)(e));
                if ((cast.PropertyName == "SelectedItem")) {
                    if (((this.CursorsViewModel != null) 
                                && (this.CursorsViewModel.SelectedItem != null))) {
                        // The button is enabled only while both the view model and its
                        // SelectedItem are non-null.
                        this._deleteButton.IsEnabled = true;
                    }
                    else {
                        this._deleteButton.IsEnabled = false;
                    }
                    // True reports that the SelectedItem notification was handled.
                    result = true;
                }
            }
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/NationalInstruments.Controls.LabVIEW.Design;component/Ribbons/GraphCursorsDelet" +
                        "eRibbonGroup.Silverlight.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this._deleteButton = ((NationalInstruments.ShellControls.Ribbon.RibbonButton)(this.FindName("_deleteButton")));
        }
    }
}

#pragma warning restore 1591
