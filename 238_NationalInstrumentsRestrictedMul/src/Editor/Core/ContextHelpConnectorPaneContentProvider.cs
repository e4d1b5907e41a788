using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.ContextualHelp;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Core
{
    /// <summary>
    /// Class to provide context help content for the diagram.
    /// </summary>
    [Export(typeof(IContextHelpContentProvider))]
    public class ContextHelpConnectorPaneContentProvider : IContextHelpContentProvider, IDisposable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ContextHelpConnectorPaneContentProvider()
        {
            Weight = 0.1;
            IsContentSizeStatic = true;
            ContentVisual = new PlatformVisual(new ContextHelpConnectorPaneControl());
            // If the element is not the expected control, ViewModel stays null, and every later
            // member checks for that.
            if (ContentVisual.AsFrameworkElement is ContextHelpConnectorPaneControl control)
            {
                ViewModel = control.ViewModel;
            }
        }

        /// <summary>
        /// Context help pane view model.
        /// </summary>
        public ContextHelpConnectorPaneViewModel ViewModel { get; }

        #region IContextHelpContentProvider implementation

        /// <summary>
        /// Weight for this content provider.
        /// </summary>
        public double Weight { get; }

        /// <summary>
        /// Diagram contexts in which to display this provider.
        /// </summary>
        public IEnumerable<string> EditorContexts
        {
            // The pane is offered only in DspDiagramControl editors, matched by the full type name
            // string.
            get { yield return typeof(View.DspDiagramControl).FullName; }
        }

        /// <summary>
        /// Pane visual that is displayed to the user.
        /// </summary>
        public PlatformVisual ContentVisual { get; }

        /// <summary>
        /// True if content does not resize.
        /// </summary>
        public bool IsContentSizeStatic { get; }

        /// <summary>
        /// Preview the change. This will do nothing for the pane.
        /// </summary>
        /// <param name="serviceProvider">The service provider.</param>
        public void PreviewChangeSourceVisual(object serviceProvider)
        {
        }

        /// <summary>
        /// Changes the source visual to the visual under the mouse and will configure the pane.
        /// </summary>
        /// <param name="serviceProvider">Contains relevant services</param>
        /// <param name="mousePosition">Position of the mouse</param>
        /// <returns>A Task that represents the asynchronous operation. Task.Result is null</returns>
        public Task ChangeSourceVisualAsync(object serviceProvider, UIPosition mousePosition)
        {
            // Without a view model nothing happens, but a completed task is still returned.
            if(ViewModel != null)
            {
                if(serviceProvider == null)
                {
                    // A null service provider clears the pane rather than leaving stale
                    // connections shown.
                    ViewModel.ClearConnectorPane();
                }
                else
                {
                    // Only the first registered service of each kind is used.
                    var service = serviceProvider.QueryService<IContextHelpInfoService>().FirstOrDefault();
                    var visualService = serviceProvider.QueryService<IContextHelpNodeVisualService>().FirstOrDefault();

                    if (service != null)
                    {
                        // If either service is missing, or there is no view model for the visual,
                        // the pane keeps its previous content and is not cleared.
                        if (visualService?.ViewModelForContextHelpVisual != null)
                        {
                            ViewModel.HelpElementName = service.GetHelpId(mousePosition);
                            ViewModel.ConfigureConnectorPane(visualService);
                        }
                    }
                }
            }
          
            // All work above is synchronous, so an already-completed task with a null result is
            // returned.
            return Task.FromResult<object>(null);
        }

        #endregion

        #region IDisposable implementation

        /// <summary>
        /// Disposing
        /// </summary>
        public void Dispose()
        {
            // No finalizer is declared here, so SuppressFinalize only matters for a subclass that
            // adds one.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Implements <see cref="IDisposable" />.
        /// </summary>
        /// <param name="disposeAll">True if <see cref="Dispose" /> is being called,
        /// false if the object is being finalized.</param>
        protected virtual void Dispose(bool disposeAll)
        {
            // disposeAll is not consulted, so disposal and finalization do the same thing: clear
            // the pane.
            ViewModel?.ClearConnectorPane();
        }
        #endregion
    }
}
