using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.DataFilesPane.Shell
{
    /// <summary>
    /// Data files pane tool bar content builder.
    /// </summary>
    public class DataFilesPaneToolBarContentBuilder : ShellToolBarContentBuilder
    {
        /// <summary>
        /// Id of the tool window that this builder's toolbar content belongs to.
        /// </summary>
        private Guid WindowId { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataFilesPaneToolBarContentBuilder"/> class.
        /// </summary>
        /// <param name="toolWindowId">a guid of data pane <see cref="DataFilesPaneControl"/> content provider. </param>
        public DataFilesPaneToolBarContentBuilder(Guid toolWindowId)
        {
            WindowId = toolWindowId;
        }

        /// <inheritdoc cref="ShellToolBarContentBuilder.CreateShellToolBarContent"/>
        protected override ShellToolBarContent CreateShellToolBarContent(
            IEnumerable<VisualLayoutCommandContent> leftAndRightGroups)
        {
            // Passes the window id on so the content can find the pane when a command is executed.
            return new DataFilesPaneToolBarContent(leftAndRightGroups, WindowId);
        }
    }
}
