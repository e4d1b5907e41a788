using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

// Written new (declared in no part): an editing root of a designer, from its users (the docked palette and palette
// control view models, the context palettes, 309's context palette helper), which read its envoy and its view model.
namespace NationalInstruments.Design
{
    /// <summary>
    /// A root that a designer edits (a designer shows one per model of computation it hosts): the envoy of the
    /// definition edited, whose keywords choose the palette, and the view model that renders it, whose resources name
    /// its model of computation.
    /// </summary>
    public class EditingRootContext
    {
        /// <summary>Initializes a new instance of the <see cref="EditingRootContext"/> class with no root (the
        /// context of what no document edits).</summary>
        public EditingRootContext()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="EditingRootContext"/> class.</summary>
        /// <param name="associatedEnvoy">The envoy of the definition edited.</param>
        /// <param name="renderingViewModel">The view model that renders the root.</param>
        public EditingRootContext(Envoy associatedEnvoy, IViewModel renderingViewModel)
        {
            AssociatedEnvoy = associatedEnvoy;
            _renderingViewModel = renderingViewModel;
        }

        /// <summary>Initializes a new instance of the <see cref="EditingRootContext"/> class whose view model is made
        /// when it is first asked for.</summary>
        /// <param name="associatedEnvoy">The envoy of the definition edited.</param>
        /// <param name="createRenderingViewModel">Makes the view model that renders the root.</param>
        internal EditingRootContext(Envoy associatedEnvoy, System.Func<IViewModel> createRenderingViewModel)
        {
            AssociatedEnvoy = associatedEnvoy;
            _createRenderingViewModel = createRenderingViewModel;
        }

        private System.Func<IViewModel> _createRenderingViewModel;
        private IViewModel _renderingViewModel;

        /// <summary>Gets the envoy of the definition edited; null for the context of what no document edits.</summary>
        public Envoy AssociatedEnvoy { get; }

        /// <summary>Gets the view model that renders the root.</summary>
        public IViewModel RenderingViewModel
        {
            get
            {
                if (_renderingViewModel == null && _createRenderingViewModel != null)
                {
                    _renderingViewModel = _createRenderingViewModel();
                    _createRenderingViewModel = null;
                }
                return _renderingViewModel;
            }
        }
    }
}
