using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// This class is responsible for the image preview in the context help window.
    /// Example: A controller is selected in a cRIO chassis, so, this exports an impage provider 
    /// that reads the documentation HTML file for the element about to be added to the diagram, .
    /// Searches for an appropriate image within the HTML file, and displays the image in the context 
    /// help window.
    /// </summary>
    [Export(typeof(IContextHelpContentProvider))]
    public class ContextHelpModelImageContentProvider : IContextHelpContentProvider
    {
        /// <summary>
        /// Gets the Composition host
        /// </summary>
        public ICompositionHost Host { get; private set; }

        /// <summary>
        /// Gets Content preference of the below help area.
        /// </summary>
        public double Weight { get; private set; }

        /// <summary>
        /// Gets the IEnumerable of Editor contexts.
        /// </summary>
        public IEnumerable<string> EditorContexts
        {
            get
            {
                // The provider only takes part when the active editor's type name matches one of
                // these three strings.
                yield return typeof(SystemDesignEditControl).ToString();
                yield return typeof(SystemManagementEditControl).ToString();
                yield return typeof(SystemDocumentSctEditControl).ToString();
            }
        }

        /// <summary>
        /// Gets the content visual 
        /// </summary>
        public PlatformVisual ContentVisual { get; private set; }

        /// <summary>
        /// Gets if the content area should stay the same height, regardless of what is showing below it.
        /// </summary>
        public bool IsContentSizeStatic { get; private set; }

        public void PreviewChangeSourceVisual(object serviceProvider)
        {
        }
        
        /// <summary>
        /// Change the help image is an element different from before gets hovered over. It basically 
        /// gets the appropriate HTML path and then sets the image container children to an Image if a valid
        /// image is found.
        /// </summary>
        /// <param name="serviceProvider">Composition Host</param>
        /// <param name="mousePosition">Mouse position</param>
        /// <returns>Task for updating view</returns>
        public Task ChangeSourceVisualAsync(object serviceProvider, UIPosition mousePosition)
        {
            // Only the first registered info service is used; with none, the pane is just cleared
            // and stays collapsed.
            IContextHelpInfoService contextHelpInfoService = serviceProvider.QueryService<IContextHelpInfoService>().FirstOrDefault();
            // Clearing first means a hover over an element with no photo never leaves the previous
            // element's image showing.
            ModelImageContainer.Children.Clear();
            ModelImageContainer.Visibility = Visibility.Collapsed;
            if (contextHelpInfoService != null && Host != null)
            {
                // An empty or null path means no photo was found for this help id, and the
                // container stays collapsed.
                string modelPicturePath = HelpCommonHelpers.GetModelPhotoPath(contextHelpInfoService.GetHelpId(mousePosition), Host);
                if (!string.IsNullOrEmpty(modelPicturePath))
                {
                    ModelImageContainer.Children.Add(new Image { Source = ResourceHelpers.LoadImageFromPath(modelPicturePath) });
                    ModelImageContainer.Visibility = Visibility.Visible;
                }
            }

            // The work above runs synchronously, so an already completed task is returned to
            // satisfy the async contract.
            TaskCompletionSource<string> taskCompletionSource = new TaskCompletionSource<string>();
            taskCompletionSource.SetResult(string.Empty);

            return taskCompletionSource.Task;
        }

        /// <summary>
        /// Gets the model image container
        /// </summary>
        public Grid ModelImageContainer { get; private set; }

        /// <summary>
        /// The container is built once here and reused for every hover; ContentVisual points at the
        /// same grid.
        /// </summary>
        [ImportingConstructor]
        public ContextHelpModelImageContentProvider(ICompositionHost host)
        {
            Host = host;
            // A low weight of 0.05 ranks this content against other help providers; the pane keeps
            // a fixed height via IsContentSizeStatic.
            Weight = .05;
            IsContentSizeStatic = true;
            ModelImageContainer = new Grid();
            // Caps the photo at 200 by 500 so a large image cannot push the help text out of view.
            ModelImageContainer.MaxHeight = 200;
            ModelImageContainer.MaxWidth = 500;
            ModelImageContainer.Visibility = Visibility.Collapsed;
            ContentVisual = ModelImageContainer;
        }
    }
}
