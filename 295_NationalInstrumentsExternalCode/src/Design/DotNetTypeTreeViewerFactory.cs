/*
 * Supplies the visual for a configuration-pane command that shows a .NET type tree. One shared
 * factory instance creates a DotNetTypeTreeViewer capped at 200 units high. When a command is
 * attached, the viewer builds its type view from that command's parameter list.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Visual factory class for new .NET type treeview in the configuration pane
    /// </summary>
    internal class DotNetTypeTreeViewerFactory : VisualFactory
    {
        /// <summary>
        /// Lazy&lt;T&gt; calls the public parameterless constructor on first access, so every
        /// caller shares one instance.
        /// </summary>
        private static readonly Lazy<DotNetTypeTreeViewerFactory> _forConfigurationPaneInstance
            = new Lazy<DotNetTypeTreeViewerFactory>();

        public static ICommandVisualFactory ForConfigurationPane
        {
            get { return _forConfigurationPaneInstance.Value; }
        }

        /// <summary>
        /// Initializes a new instance of <see cref="DotNetTypeTreeViewerFactory"/> class.
        /// </summary>
        public DotNetTypeTreeViewerFactory()
        {
            // Only the tree viewer is shown, with no label next to it.
            CreateLabel = false;
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual() => new DotNetTypeTreeViewer {MaxHeight = 200};

        /// <inheritdoc />
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            base.Attach(command, visual, context);
            // The as-cast yields null when the command source is not a tree viewer, and attaching
            // then does nothing further.
            var treeViewer = GetCommandSourceForVisual(visual) as DotNetTypeTreeViewer;
            if (treeViewer != null)
            {
                if (command is ShellCommandInstance shellCommandInstance)
                {
                    // If CommandParameter is not a List<BaseCommandParameter>, null is passed
                    // here.
                    treeViewer.CreateDotNetTypeView(shellCommandInstance.CommandParameter as List<BaseCommandParameter>,
                        ScrollBarVisibility.Auto,
                        ScrollBarVisibility.Auto);
                }
            }
        }
    }
}
