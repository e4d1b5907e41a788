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

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Provides a Command/User Interface for deleting an XY-Graph cursor from the view.
    /// </summary>
    [AddToSelectionContextTabGroupSet(ContextTabGroupSetIds.GraphContextRibbonGroupSetId)]
    [ExportRibbonGroup(ID = "CursorsDeleteRibbonGroupID",
        Text = "Delete Cursor",
        Description = "Deletes the selected cursor.",
        ToolTipText = "Deletes the selected cursor",
        ToolTipDescription = "Use to delete selected cursor.",
        ToolTipImage = "NationalInstruments.Controls.Converted.GraphCursorDeleteTooltip.png",
        ResourceType = typeof(RibbonResources)
        )]
    public partial class GraphCursorsDeleteRibbonGroup : RibbonGroup, IWeakEventListener
    {

        /// <summary>
        /// InitializeComponent runs before the view model is assigned because the change callback
        /// writes to _deleteButton, which only exists after the XAML has loaded.
        /// </summary>
        public GraphCursorsDeleteRibbonGroup(GraphCursorsViewModel graphCursorsVM)
        {
            this.InitializeComponent();
            this.CursorsViewModel = graphCursorsVM; 
         }
   #region DependencyProperties
        //Properties Allow binding to the graph
        public static readonly DependencyProperty CursorsViewModelProperty = DependencyProperty.Register(
            "CursorsViewModel", typeof(GraphCursorsViewModel),
            typeof(GraphCursorsDeleteRibbonGroup),
            new PropertyMetadata(OnGraphCursorViewModelChanged));

        
        /// <summary>
        /// Get or Set the provided GraphCursorsViewModel needed to track the state of the Graph with respect
        /// to its cursors.
        /// </summary>
        public GraphCursorsViewModel CursorsViewModel
        {
            get { return (GraphCursorsViewModel)GetValue(CursorsViewModelProperty); }
            set { SetValue(CursorsViewModelProperty, value); }
        }

        /// <summary>
        /// Whenever the binding to the view model is changed, we will need to hook up to an event to listen to the Listener.selectedItem to be certain that the
        /// selection of the cursor provokes the Enable/Disable property of the button here in the View/GUI.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void OnGraphCursorViewModelChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The callback is static, so the instance is recovered from sender; a sender of any
            // other type is ignored.
            GraphCursorsDeleteRibbonGroup graphCursorsDeleteRibbonGroup = sender as GraphCursorsDeleteRibbonGroup;
            if (graphCursorsDeleteRibbonGroup != null)
            {
                //see if there is an old binding, unregister from it if there is
                var oldBinding = e.OldValue as GraphCursorsViewModel;
                // The listener on the old view model is removed first, so a replaced view model
                // stops toggling the button.
                if (oldBinding != null)
                {
                    PropertyChangedEventManager.RemoveListener(oldBinding, graphCursorsDeleteRibbonGroup, "SelectedItem");
                }
                //See if we need to diable the button because nothing is selected.
                if (graphCursorsDeleteRibbonGroup.CursorsViewModel == null || graphCursorsDeleteRibbonGroup.CursorsViewModel.SelectedItem == null)
                {
                    // The button is disabled while there is no view model or nothing is selected.
                    graphCursorsDeleteRibbonGroup._deleteButton.IsEnabled = false;
                }
                else
                {
                    graphCursorsDeleteRibbonGroup._deleteButton.IsEnabled = true;
                }

                //Now register for property changes.
                var graphCursorsVM = graphCursorsDeleteRibbonGroup.CursorsViewModel;
                // The listener for the new view model is only added after the button state has
                // been set from its current selection.
                if (graphCursorsVM != null)
                {
                    PropertyChangedEventManager.AddListener(graphCursorsVM, graphCursorsDeleteRibbonGroup, "SelectedItem");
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
            // Only PropertyChangedEventManager notifications are handled; any other manager gets
            // false back.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                System.ComponentModel.PropertyChangedEventArgs cast = (System.ComponentModel.PropertyChangedEventArgs)e;
                if (cast.PropertyName == "SelectedItem")
                {
                    //The cursor has changed, Enable/Disable accordingly
                    if (this.CursorsViewModel != null && this.CursorsViewModel.SelectedItem != null)
                    {
                        // The delete button is enabled only while both the view model and its
                        // SelectedItem are non-null.
                        this._deleteButton.IsEnabled = true;
                    }
                    else
                    {
                        this._deleteButton.IsEnabled = false;
                    }
                    // True tells the event manager the SelectedItem notification was handled.
                    result = true;
                }
            }
            return result;
        }



    }
}
