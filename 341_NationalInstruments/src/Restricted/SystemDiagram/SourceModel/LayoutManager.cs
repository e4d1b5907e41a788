using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Simple layout manager to relayout system hardware.
    /// Launched from <see cref="SystemHardware"/>.
    /// </summary>
    internal class LayoutManager : ISystemDiagramLayoutManager
    {
        /// <summary>
        /// Returns the root element this layout manager is responsible for.
        /// </summary>
        public ISystemDiagramContent RootElement { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rootElement">The root element.</param>
        public LayoutManager(ISystemDiagramContent rootElement)
        {
            // A non SystemHardware root leaves layout disabled; OnBoundsChanged then does nothing.
            RootElement = rootElement;
            _systemHardwareRoot = RootElement as SystemHardware;
        }

        /// <summary>
        /// Called after the bounds of the root element changed.
        /// Relayout is triggered if necessary.
        /// </summary>
        public void OnBoundsChanged()
        {
            if (_systemHardwareRoot == null)
            {
                return;
            }

            // The layoutable and its policy are built once; later changes to the root border
            // treatment are not picked up.
            if (_rootLayoutable == null)
            {
                LayoutPolicy policy = new LayoutPolicy(_systemHardwareRoot.HasRootBorderTreatment);
                _rootLayoutable = LayoutableFactory.Create(RootElement, policy);
            }

            // Parent width of the root identical to the width of the hardware.
            var layoutableData = LayoutableData.CreateHardwareLayoutData(0, _systemHardwareRoot.Width, 0);
            // Throws if the factory returned null because the root is not a layoutable factory.
            _rootLayoutable.Layout(layoutableData);
        }

        private readonly SystemHardware _systemHardwareRoot;
        private ILayoutable _rootLayoutable;
    }
}
