using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Encapsulates the logic necessary to configure and display the connector pane information in the context help
    /// </summary>
    [Export(typeof(IContextHelpContentProvider))]
    public class ContextHelpConnectorPaneContentProvider : IContextHelpContentProvider, IDisposable
    {
        /// <summary>
        /// Template requires an editor of this type when using VIDiagramControl.
        /// </summary>
        public IEnumerable<string> EditorContexts
        {
            get
            {
                // Matched by full type-name string, so renaming or moving that type silently
                // detaches this provider.
                yield return "NationalInstruments.VI.Design.VIDiagramControl";
            }
        }

        /// <summary>
        /// Gets the relative weight of the help content provider
        /// </summary>
        public double Weight { get; private set; }

        /// <summary>
        /// Gets the visual containing the the help content
        /// </summary>
        public PlatformVisual ContentVisual { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the content is sized by the container
        /// </summary>
        /// <remarks>If this value is false, the new content will desire the full height and the current content will be given the remainder.</remarks>
        public bool IsContentSizeStatic { get; private set; }

        /// <summary>
        /// Sets the context to initialize a content provider that requires a snapshot of the original view.
        /// </summary>
        /// <remarks>Called when the content provider is getting contents.</remarks>
        public void PreviewChangeSourceVisual(object serviceProvider)
        {
            //do nothing - not needed
        }

        /// <summary>
        /// Determines the content to display for the source visual.
        /// </summary>
        /// <remarks>Called when the content provider is retrieving content.</remarks>
        /// <returns>
        /// new content visual.
        /// </returns>
        public Task ChangeSourceVisualAsync(object serviceProvider, UIPosition mousePosition)
        {
            PlatformFrameworkEventSource.Log.UpdateContextHelpConnectorPaneContentStart(serviceProvider);

            // ViewModel is set only if the content visual is a ContextHelpConnectorPaneControl;
            // without it this call only logs start and stop.
            if (ViewModel != null)
            {
                if (serviceProvider == null)
                {
                    //Clear out the pane to the default state
                    ViewModel.ClearConnectorPane();
                }
                else
                {
                    // Grab the context help info from the service provider
                    // There should be exactly 1 instance of this each type for each VIDiagramControl context help element (function, node, wire, etc)
                    var contextHelpInfo = serviceProvider.QueryService<IContextHelpInfoService>().FirstOrDefault();
                    // Both services are needed; if either is missing or has no view model, the
                    // pane keeps its previous content.
                    var nodeVisual = serviceProvider.QueryService<IContextHelpNodeVisualService>().FirstOrDefault();
                    if ((contextHelpInfo != null)
                        && (nodeVisual != null)
                        && (nodeVisual.ViewModelForContextHelpVisual != null))
                    {
                        ViewModel.HelpElementName = contextHelpInfo.ElementDisplayName;
                        ViewModel.ConfigureConnectorPane(nodeVisual);
                    }
                }
            }

            PlatformFrameworkEventSource.Log.UpdateContextHelpConnectorPaneContentStop(serviceProvider);

            // The result is not used as content; ContentVisual is updated in place through
            // ViewModel.
            return Task.FromResult((object)null);
        }

        /// <summary>
        /// Gets the view model used for visualization
        /// </summary>
        public ContextHelpConnectorPaneViewModel ViewModel { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public ContextHelpConnectorPaneContentProvider()
        {
            // Static sizing means the container sizes this pane, rather than it claiming the full
            // height.
            Weight = .10;
            IsContentSizeStatic = true;
            ContentVisual = new PlatformVisual(new ContextHelpConnectorPaneControl());

            // The cast guards against ContentVisual wrapping something other than the pane
            // control.
            var pane = ContentVisual.AsFrameworkElement as ContextHelpConnectorPaneControl;
            if (pane != null)
            {
                ViewModel = pane.ViewModel;
            }
        }

        /// <summary>
        /// Disposes of the resources used by the content provider and resets the content provider state appropriately
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposeAll)
        {
            // Clear out the connector pane when the context help closes
            if (ViewModel != null)
            {
                // Clears the pane only; this provider holds nothing else to release, and the flag
                // is not checked.
                ViewModel.ClearConnectorPane();
            }
        }
    }
}
