/*
 * Shows a photo of the hovered device or chassis in the context help pane of three editor types.
 * The constructor builds one collapsed, size-capped Grid that serves as the content visual. Each
 * ChangeSourceVisualAsync call clears and collapses that grid, then adds a single image and makes
 * it visible only when three things hold: the source offers an IContextHelpInfoService, a host
 * exists, and a photo path comes back for the help id at the mouse position.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Content provider for device and chassis images of an NSG system model
    /// </summary>
    [Export(typeof(IContextHelpContentProvider))]
    sealed class ContextHelpModelImageContentProvider :
        IContextHelpContentProvider
    {
        [ImportingConstructor]
        public ContextHelpModelImageContentProvider(ICompositionHost host)
        {
            Host = host;
            Weight = 0.05;
            // The size counts as static because the grid is capped at 500 wide by 200 high
            // whatever image it holds.
            IsContentSizeStatic = true;
            ModelImageContainer = new  Grid
            {
                MaxHeight = 200,
                MaxWidth = 500,
                Visibility = Visibility.Collapsed
            };
            ContentVisual = ModelImageContainer;
        }

        public ICompositionHost Host { get; private set; }

        public double Weight { get; private set; }

        /// <summary>
        /// Yields the full type names of three editor controls, so the provider applies only in
        /// those editors.
        /// </summary>
        public IEnumerable<string> EditorContexts
        {
            get
            {
                yield return typeof(SystemDesignEditControl).ToString();
                yield return typeof(LiveSystemEditControl).ToString();
                yield return typeof(NationalInstruments.Restricted.SystemDiagram.Design.SystemDocumentSctEditControl).ToString();
            }
        }

        public PlatformVisual ContentVisual { get; private set; }

        public bool IsContentSizeStatic { get; private set; }

        public void PreviewChangeSourceVisual(object serviceProvider)
        {
        }

        public Task ChangeSourceVisualAsync(object serviceProvider, UIPosition mousePosition)
        {
            var helpInfo = serviceProvider.QueryService<IContextHelpInfoService>().FirstOrDefault();
            // Clearing and collapsing first means the previous image never stays on screen when
            // the new source has no help info or no photo path.
            ModelImageContainer.Children.Clear();
            ModelImageContainer.Visibility = Visibility.Collapsed;
            if (helpInfo != null && Host != null)
            {
                string imagePath = HelpCommonHelpers.GetModelPhotoPath(helpInfo.GetHelpId(mousePosition), Host);
                if (!string.IsNullOrEmpty(imagePath))
                {
                    ModelImageContainer.Children.Add(new Image { Source = ResourceHelpers.LoadImageFromPath(imagePath) });
                    ModelImageContainer.Visibility = Visibility.Visible;
                }
            }

            // The work above is synchronous, so an already completed task with an empty string is
            // returned.
            var tcs = new NITaskCompletionSource<string>(nameof(ChangeSourceVisualAsync));
            tcs.SetResult(string.Empty);
            return tcs.Task;
        }

        public Grid ModelImageContainer { get; private set; }
    }
}
