using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.DataFilesPane.Shell
{
    /// <summary>
    /// Provides an interface to dynamically modify the contents of the <see cref="ShellToolBar"/> of Data pane.
    /// </summary>
    public class DataFilesPaneToolBarContent : ShellToolBarContent
    {
        private Guid WindowId { get;  }
        
        /// <inheritdoc cref="ShellToolBarContent"/>
        public DataFilesPaneToolBarContent(IEnumerable<VisualLayoutCommandContent> groups, Guid toolWindowId)
            : base(groups)
        {
            WindowId = toolWindowId;
        }

        /// <inheritdoc/>
        public override ICommandSourceEx FindCommandSource(ICommandEx command, DocumentEditSite editSite, bool show)
        {
            // Shows the pane if asked, then forwards the lookup to its view model; this throws if
            // the window is not a DataFilesPaneControl with a DataFilesPaneViewModel context.
            return (editSite.ShowToolWindow(WindowId, show).AsType<DataFilesPaneControl>().DataContext
                as ViewModel.DataFilesPaneViewModel).FindCommandSource(command, editSite, show);
        }
    }
}
