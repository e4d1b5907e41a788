using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// A factory class to build commands in shell toolbar
    /// </summary>
    public class ToolBarContentBuilder : ShellToolBarContentBuilder
    {
        /// <summary>
        /// The builder holds the window id only to pass it to each toolbar content it creates.
        /// </summary>
        private Guid WindowId { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="toolWindowId">The id of the tool window that receives the commands.</param>
        public ToolBarContentBuilder(Guid toolWindowId)
        {
            WindowId = toolWindowId;
        }

        /// <summary>
        /// Creates a ToolBarContent object
        /// </summary>
        /// <param name="leftAndRightGroups">The command groups to show in the toolbar.</param>
        protected override ShellToolBarContent CreateShellToolBarContent(IEnumerable<VisualLayoutCommandContent> leftAndRightGroups)
        {
            // Every content built here routes its commands to the same tool window.
            return new ToolBarContent(leftAndRightGroups, WindowId);
        }
    }

    /// <summary>
    /// A class to configure a tool window toolbar with custom commands.
    /// </summary>
    public class ToolBarContent : ShellToolBarContent
    {
        private Guid WindowId { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="groups">The command groups to show in the toolbar.</param>
        /// <param name="toolWindowId">The id of the tool window that receives the commands.</param>
        public ToolBarContent(IEnumerable<VisualLayoutCommandContent> groups, Guid toolWindowId) : base(groups)
        {
            WindowId = toolWindowId;
        }

        /// <summary>
        /// By default, will forward events to the tool window specified by this.WindowId
        /// </summary>
        public override ICommandSourceEx FindCommandSource(ICommandEx command, DocumentEditSite editSite, bool show)
        {
            // Commands resolve against the data pane's view model rather than the active document.
            // The show flag controls whether the tool window is brought forward.
            return editSite.ShowToolWindow(WindowId, show).AsType<DataPaneView>().ViewModel.FindCommandSource(command, editSite, show);
        }
    }

    /// <summary>
    /// Extension methods to use the toolbar builder
    /// </summary>
    public static class ToolBarContentBuilderHelpers
    {
        /// <summary>
        /// Extension method to use the custom toolbar builder.
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        public static IDisposable? AddToolBarContent(this ICommandPresentationContext context)
        {
            // Returns null and adds nothing when the context is not a CommandContentBuilder. The
            // fixed id ties this toolbar to the tool window registered under it.
            return (context as CommandContentBuilder)?.AddRootContentBuilder(new ToolBarContentBuilder(new Guid("{5FF24AA0-3F64-4FDB-862B-D12100FB1E3D}")));
        }
    }
}
