using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.ProjectExplorer.Design
{
    /// <summary>
    /// Builds the project explorer tool window's tool bar: its content finds the visuals of its commands in that tool
    /// window. Written new (declared in no part) for ProjectExplorerToolBarContentBuilderHelpers, as the other tool
    /// windows' builders (288's data pane, 361's data files pane) are written.
    /// </summary>
    public class ProjectExplorerToolBarContentBuilder : ShellToolBarContentBuilder
    {
        private readonly Guid _toolWindowId;

        /// <summary>Initializes a new instance of the <see cref="ProjectExplorerToolBarContentBuilder"/> class.</summary>
        /// <param name="toolWindowId">The id of the project explorer's tool window.</param>
        public ProjectExplorerToolBarContentBuilder(Guid toolWindowId)
        {
            _toolWindowId = toolWindowId;
        }

        /// <inheritdoc />
        protected override ShellToolBarContent CreateShellToolBarContent(IEnumerable<VisualLayoutCommandContent> leftAndRightGroups)
        {
            return new ProjectExplorerToolBarContent(leftAndRightGroups, _toolWindowId);
        }

        private sealed class ProjectExplorerToolBarContent : ShellToolBarContent
        {
            private readonly Guid _toolWindowId;

            public ProjectExplorerToolBarContent(IEnumerable<VisualLayoutCommandContent> groups, Guid toolWindowId)
                : base(groups)
            {
                _toolWindowId = toolWindowId;
            }

            public override ICommandSourceEx FindCommandSource(ICommandEx command, DocumentEditSite editSite, bool show)
            {
                // The explorer's window shows the commands: the window, or its view model, locates their visuals.
                var window = editSite?.ShowToolWindow(_toolWindowId, show) ?? PlatformVisual.NullVisual;
                var locator = window.Visual as ICommandSourceLocator ?? window.DataContext as ICommandSourceLocator;
                return locator?.FindCommandSource(command, editSite, show);
            }
        }
    }
}
