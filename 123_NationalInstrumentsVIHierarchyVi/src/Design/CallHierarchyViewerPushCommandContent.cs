/*
 * Adds the show-call-hierarchy command to context menus and adds the view-menu command to
 * application content. For a context menu it first tries the selection: if it is a single method
 * call whose target envoy the call hierarchy supports, the command is bound to that envoy. Failing
 * that, it checks the clicked visual. If that is a project item with a supported envoy and at most
 * one project item is selected, the same command is added with Weight 0.9.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.VI.HierarchyViewer;

namespace NationalInstruments.VI.HierarchyViewer.Design
{
    /// <summary>
    /// Command content for the class hierarchy viewer push command.
    /// </summary>
    [ExportPushCommandContent]
    public class CallHierarchyViewerPushCommandContent : PushCommandContent
    {
        /// <inheritDoc />
        public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
            base.CreateContextMenuContent(context, sourceVisual);
            Envoy envoy;
            // The selection takes precedence, and the project-item path below is tried only when
            // this returns false.
            if (TryGetSingleMethodCallEnvoy(context.Selection, out envoy))
            {
                var command = new ShellCommandInstance(CallHierarchyCommands.ShowCallHierarchyCommand, envoy);
                context.Add(command);
            }
            else if (TryGetSingleVIProjectItem(sourceVisual, out envoy))
            {
                var command = new ShellCommandInstance(CallHierarchyCommands.ShowCallHierarchyCommand, envoy)
                {
                    Weight = 0.9
                };
                context.Add(command);
            }          
        }

        /// <inheritDoc />
        public override void CreateApplicationContent(ICommandPresentationContext context)
        {
            base.CreateApplicationContent(context);
            context.Add(CallHierarchyCommands.ShowCallHierarchyViewMenuCommand);
        }

        /// <summary>
        /// Reads the envoy from the visual's data context, so a data context that is not a
        /// ProjectItemViewModel, or one without an envoy, fails the check. HasFewerThanOrExactly(1)
        /// accepts zero or one selected project items.
        /// </summary>
        private static bool TryGetSingleVIProjectItem(PlatformVisual sourceVisual, out Envoy envoy)
        {
            envoy = null;
            var projectViewModel = sourceVisual.DataContext as ProjectItemViewModel;
            if (projectViewModel?.Envoy != null 
                && projectViewModel.ProjectExplorerViewModel.SelectedProjectItems.HasFewerThanOrExactly(1)
                && CallHierarchyCommands.IsEnvoySupportedOnCallHierarchy(projectViewModel.Envoy))
            {
                envoy = projectViewModel.Envoy;
                return true;
            }

            return false;
        }

        internal static bool TryGetSingleMethodCallEnvoy(IEnumerable<IViewModel> selection, out Envoy envoy)
        {
            envoy = null;
            if (selection != null
                && selection.HasExactly(1)
                && selection.First().Model is MethodCall methodCall)
            {
                envoy = methodCall.GetTargetEnvoy();
            }

            // The out envoy can be non-null even when this returns false, because the method
            // call's target is found but not supported. Callers must therefore go by the return
            // value.
            return envoy != null && CallHierarchyCommands.IsEnvoySupportedOnCallHierarchy(envoy);
        }
    }
}
