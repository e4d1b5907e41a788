/*
 * Implements the resource tracking tool window view and registers its window type with the shell
 * through MEF export metadata. The shell calls CreateToolWindow, which builds a view model over
 * the single shared data instance. That view model then creates the control on demand, binds it as
 * DataContext, and routes the grid's highlight command to the current row.
 */
using System;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// Interaction logic for ResourceTrackingControl.xaml
    /// </summary>
    public partial class ResourceTrackingControl
    {
        /// <summary>
        /// Parsed from the constant below; the same string is also used as the UniqueID export
        /// metadata, so the two identifiers always match.
        /// </summary>
        public static readonly Guid WindowId = new Guid(WindowIdValue);
        public const string WindowIdValue = "{52E6F1E2-48BA-46AF-BD83-08B9446A7BA0}";

        internal ResourceTrackingControl(ResourceTrackingViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            // The highlight command acts on the grid's current row, and the view model passes that
            // row on to the shared data for highlighting in the source.
            CommandBindings.Add(new CommandBinding(DataGrid.HighlightCommand, (s, e) => viewModel.HighlightItem(_dataGrid.CurrentItem)));
        }

        private void HandleCheckBoxPreviewDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Prevent the CheckBox from firing double click events
            e.Handled = true;
        }
    }

    [Export(typeof(IToolWindowType))]
    [ExportMetadata("UniqueID", ResourceTrackingControl.WindowIdValue)]
    [Name(typeof(ResourceTrackingControl))]
    [ExportMetadata("SmallImagePath", "pack://application:,,,/NationalInstruments.CCode;component/Resources/Images/CNodeResources_16x16.png")]
    [ExportMetadata("LargeImagePath", "")]
    [ExportMetadata("DefaultCreationTime", ToolWindowCreationTime.OnViewOpen)]
    [ExportMetadata("DefaultCreationMode", ToolWindowCreationMode.Create)]
    [ExportMetadata("DefaultLocation", ToolWindowLocation.BottomTabWellGroup)]
    [ExportMetadata("AssociatedDocumentType", "")]
    [ExportMetadata("Weight", 0.3)]
    [ExportMetadata("ForceOpenPinned", false)]
    [ExportMetadata("VisibleInApplicationMenu", VisibilityOption.HideByDefault)]
    public class ResourceTrackingToolWindowType : ToolWindowType
    {
        public override IToolWindowViewModel CreateToolWindow(ToolWindowEditSite editSite)
        {
            // Every window gets the same shared data instance, so all windows show the same list
            // of items.
            return new ResourceTrackingViewModel(Host.GetSharedExportedValue<ResourceTrackingViewModelSharedData>())
            {
                EditSite = editSite
            };
        }
    }
}
