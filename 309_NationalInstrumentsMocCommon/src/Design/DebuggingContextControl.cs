using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Control that display a sessions, threads and callstack view
    /// </summary>
    [TemplatePart(Name = "PART_Sessions_container", Type = typeof(DockPanel))]
    [TemplatePart(Name = "PART_Threads_container", Type = typeof(DockPanel))]
    [TemplatePart(Name = "PART_Callstack", Type = typeof(ListBox))]
    internal sealed class DebuggingContextControl : Control
    {
        #region Properties
        /// <summary>
        /// Gets the DockPanel that encapsulate the Dropdown for the sessions
        /// </summary>
        internal DockPanel SessionsPanel { get; private set; }

        /// <summary>
        /// Gets the DockPanel that encapsulate the Dropdown for the threads
        /// </summary>
        internal DockPanel ThreadsPanel { get; private set; }

        /// <summary>
        /// Gets the ListBox that contains all callstack entries
        /// </summary>
        private ListBox CallStackList { get; set; }

        #endregion

        /// <summary>
        /// Initializes a new DebuggingContextControl
        /// </summary>
        public DebuggingContextControl()
        {
            // Makes WPF look up the theme style keyed by this type, which supplies the template
            // with the named parts.
            DefaultStyleKey = typeof(DebuggingContextControl);
        }

        /// <summary>
        /// Event handler for MouseLeftButtonUp of the callstack list "PART_Callstack"
        /// </summary>
        private void OnCallStackListMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Any data context other than this view model, or a click with no selected item,
            // changes nothing.
            var viewModel = DataContext as DebuggingContextViewModel;
            if (viewModel != null && CallStackList != null
                && CallStackList.SelectedItem != null)
            {
                // Runs on mouse-up rather than on selection change, so clicking the item that is
                // already selected still makes it active again.
                viewModel.ActiveCallStackElement = (CallStackElementInfo)CallStackList.SelectedItem;
            }
        }

        /// <summary>
        /// This is called after application of the template.
        /// This is used to get the named parts of the template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Both panels stay null when the template lacks the parts, and the view model's
            // visibility code reads them without checking.
            SessionsPanel = GetTemplateChild("PART_Sessions_container") as DockPanel;
            ThreadsPanel = GetTemplateChild("PART_Threads_container") as DockPanel;

            CallStackList = GetTemplateChild("PART_Callstack") as ListBox;
            if (CallStackList != null)
            {
                // Removing before adding keeps the handler attached once when the template is
                // applied more than once to the same list.
                CallStackList.MouseLeftButtonUp -= new MouseButtonEventHandler(OnCallStackListMouseLeftButtonUp);
                CallStackList.MouseLeftButtonUp += new MouseButtonEventHandler(OnCallStackListMouseLeftButtonUp);
            }
        }
    }
}
