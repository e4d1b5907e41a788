using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using System.Windows.Data;
using NationalInstruments.Core;
using CurrentCulture = System.Globalization.CultureInfo;
using DataGrid = NationalInstruments.Controls.Shell.DataGrid;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// This class implements IWatchExpressionsControl for display in the UI.
    /// </summary>
    [TemplatePart(Name = "PART_Expander", Type = typeof(Expander))]
    [TemplatePart(Name = "PART_DataGrid", Type = typeof(DataGrid))]
    [TemplatePart(Name = "PART_ValueInput", Type = typeof(TextBox))]
    [TemplatePart(Name = "PART_ItemsViewSource", Type = typeof(CollectionViewSource))]
    internal sealed class WatchExpressionsControl :
        Control, IWatchExpressionsControl
    {
        private CollectionViewSource _itemsViewSource;

        /// <summary>Initializes a new instance of the WatchExpressionsControl class.</summary>
        public WatchExpressionsControl()
        {
            //Explicitly use CodeBehind style
            DefaultStyleKey = typeof(WatchExpressionsControl);
            ContextMenuSupport.AddCreateContextMenuHandler(this,HandleCreateContextMenu);
        }

        /// <summary>
        /// Gets the child DataGrid.
        /// </summary>
        public DataGrid DataGrid { get; private set; }

        /// <summary>
        /// Gets the child Expander.
        /// </summary>
        public Expander Expander { get; private set; }

        /// <summary>
        /// Gets the view model of the control.
        /// </summary>
        public IWatchExpressionsViewModel ViewModel
        {
            get { return DataContext as IWatchExpressionsViewModel; }
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Template parts are looked up with as, so any missing part leaves its property null
            // instead of throwing.
            DataGrid = GetTemplateChild("PART_DataGrid") as DataGrid;
            Expander = GetTemplateChild("PART_Expander") as Expander;
            _itemsViewSource = GetTemplateChild("PART_ItemsViewSource") as CollectionViewSource;
        }

        /// <summary>
        /// Refreshes the Collection View filtering of items.
        /// </summary>
        public void Refresh()
        {
            // Before the template is applied, or when it lacks the view source, a refresh does
            // nothing.
            if (_itemsViewSource != null)
            {
                _itemsViewSource.View.Refresh();
            }
        }

        private void HandleCreateContextMenu(object sender, RoutedEventArgs routedEventArgs)
        {
            // The handler casts to the context menu event args but adds no items.
            var args = (CreateContextMenuRoutedEventArgs) routedEventArgs;
        }
    }
}
