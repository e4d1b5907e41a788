using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Used in help visual results to display the help connector pane
    /// </summary>
    [Export(typeof (IContextHelpContentProvider))]
    public class ContextHelpConnectorPaneContentProvider : IContextHelpContentProvider
    {
        /// <summary>
        /// This is the ContextHelpConnectorPaneViewModel for the visual.
        /// </summary>
        public ContextHelpConnectorPaneViewModel ViewModel { get; private set; }

        /// <summary>
        /// Constructor for ContextHelpConnectorPaneContentProvider
        /// </summary>
        public ContextHelpConnectorPaneContentProvider()
        {
            // The weight sets the relative size of this content in the help web view layout.
            Weight = 0.1;
            IsContentSizeStatic = true;

            // Create content visual.
            ContentVisual = new PlatformVisual(new ContextHelpConnectorPaneControl());

            // Get the ViewModel.
            var control = ContentVisual.AsFrameworkElement as ContextHelpConnectorPaneControl;

            // ViewModel stays null if the visual is not a ContextHelpConnectorPaneControl, and
            // every later method then does nothing.
            if (control != null)
            {
                ViewModel = control.ViewModel;
            }
        }

        /// <summary>
        /// Returns the weight for the content visual used in web view layout.
        /// </summary>
        public double Weight { get; private set; }

        /// <summary>
        /// Context that this content does support.
        /// </summary>
        public IEnumerable<string> EditorContexts { get { yield return LocalizationHelpers.NotLocalized("NationalInstruments.VI.Design.VIDiagramControl"); } }

        /// <summary>
        /// Content visual that is used for giving users more option to display help information.
        /// </summary>
        public PlatformVisual ContentVisual { get; private set; }

        /// <summary>
        /// Flag that indicates whether the content depends on the source visual associated with the help topic.
        /// </summary>
        public bool IsContentSizeStatic { get; private set; }

        /// <summary>
        /// Dispose abstraction that is part of IDisposable.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose abstraction that is part of IDisposable.
        /// </summary>
        protected virtual void Dispose(bool disposeAll)
        {
            if (ViewModel != null)
            {
                // disposeAll is ignored; the connector pane is cleared on either path.
                ViewModel.ClearConnectorPane();
            }            
        }

        /// <summary>
        /// Notifies the content provider that the source visual (used to query source visual associated with the help topic) will be changing.
        /// This will be called prior to calling ChangeSourceVisual
        /// </summary>
        /// <remarks>The implementation for this method is optional -- this method can simply do nothing.</remarks>
        public void PreviewChangeSourceVisual(object serviceProvider)
        {
        }

        /// <summary>
        /// Notifies the help content provider that it's associated source visual will be changing.
        /// </summary>
        /// <param name="serviceProvider">The service provider for the help topic element.</param>
        /// <param name="mousePosition">The position the mouse when it last hovered over the relevant UI element, or
        /// <c>null</c> if the mouse position is not available (e.g. keyboard shortcut).</param>
        /// <returns>A task that will be completed when the content provider has finished updating its content.</returns>
        public Task ChangeSourceVisualAsync(object serviceProvider, UIPosition mousePosition)
        {
            if (ViewModel != null)
            {
                // A null provider means no help topic, so the pane is emptied.
                if (serviceProvider == null)
                {// Clear out VM
                    ViewModel.ClearConnectorPane();
                }
                else
                { // Setup VM
                    var infoService = serviceProvider.QueryService<IContextHelpInfoService>().FirstOrDefault();
                    var visualService = serviceProvider.QueryService<IContextHelpNodeVisualService>().FirstOrDefault();

                    // If either service or the node view model is missing, the pane keeps its
                    // previous content.
                    if(infoService != null && (visualService!=null) && (visualService.ViewModelForContextHelpVisual != null))
                    {
                        ViewModel.HelpElementName = infoService.ElementDisplayName;
                        ViewModel.ConfigureConnectorPane(visualService);
                    }
                }
            }

            // All work is synchronous, so an already-completed task is returned.
            return Task.FromResult<object>(null);
        }
    }
}
