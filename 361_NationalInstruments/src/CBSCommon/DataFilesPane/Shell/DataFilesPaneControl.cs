/*
 * Hosts the data files pane: the constructor makes the given view model the data context, and
 * applying the template finds the toolbar part, gives it a toolbar view model and, for a
 * DataFilesPaneViewModel context, passes that model's toolbar context to the toolbar commands.
 */
using System.Windows.Controls;
using NationalInstruments.CBSCommon.DataFilesPane.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.DataFilesPane.Shell
{
    /// <summary>
    /// <see cref="Control"/> for Data files pane.
    /// </summary>
    public sealed class DataFilesPaneControl : Control
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataFilesPaneControl"/> class.
        /// </summary>
        public DataFilesPaneControl(IViewModel dataFilesPaneViewModel)
        {
            // Makes style lookup use the theme style keyed by this type.
            DefaultStyleKey = typeof(DataFilesPaneControl);
            DataContext = dataFilesPaneViewModel;
        }
       
        /// <summary>
        /// Data pane shell toolbar.
        /// </summary>
        internal ShellToolBar ToolBar { get; private set; }

        /// <inheritdoc cref="Control.OnApplyTemplate"/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ToolBar = (ShellToolBar)GetTemplateChild("PART_ToolBar");

            // A template without PART_ToolBar leaves ToolBar null and skips all toolbar setup.
            if (ToolBar == null)
            {
                return;
            }
            new ShellToolBarViewModel<DataFilesPaneToolBarContent>().Initialize(null, ToolBar);

            // The type check guards the casts below, so any other data context leaves the toolbar
            // commands as they are.
            if (DataContext is DataFilesPaneViewModel)
            {
                ((ShellToolBarViewModel<DataFilesPaneToolBarContent>)ToolBar.ViewModel).UpdateCommands(((DataFilesPaneViewModel)DataContext).ToolBarContext);
            }
        }
    }
}
