using System;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using System.Windows;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Panel view model for <see cref="VisualDefinitionDocument" /> documents.
    /// </summary>
    public class GTypeControlDefinitionPanelViewModel : VisualDefinitionPanelViewModel
    {
        /// <summary>
        /// Initializes a new instance of the ControlDefinitionPanelViewModel class.
        /// </summary>
        /// <param name="model">The model associated with this instance.</param>
        public GTypeControlDefinitionPanelViewModel(Element model)
            : base(model)
        {
        }

        /// <summary>
        /// Creates and prepares the context help infrastructure (e.g. GenericContextHelpInfoService) to provide context help information.
        /// </summary>
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            // Replaces the base help info service with an element based one; the HTML service gets
            // an empty string.
            SetService<IContextHelpInfoService>(new ElementContextHelpInfoService(this, true));

            SetService<IContextHelpHtmlService>(new DefaultContextHelpHtmlService(String.Empty));
        }

        /// <summary>
        /// Creates the view suitable for hosting in a ShellContainer.
        /// </summary>
        /// <returns>
        /// Object representing the view.
        /// When possible, this should return the DataContext set on the returned object.
        /// By setting the DataContext, any user code initializing the created object with a custom build will have their data context available.
        /// </returns>
        public override object CreateView()
        {
            var view = base.CreateView();
            var dependencyObj = view as DependencyObject;
            // A view that is not a DependencyObject is returned without a path resolver.
            if (dependencyObj != null)
            {
                // To ensure that the FP picks up the path resolver
                var runtimePathResolver = new DesignerRuntimePathResolver(ControlPanelModel.Definition.ReferencingEnvoy);
                // Set on the view so the front panel canvas finds a resolver tied to the
                // definition's referencing envoy.
                PanelCanvas.SetRuntimePathResolver(dependencyObj, runtimePathResolver);
            }

            return view;
        }
    }
}
