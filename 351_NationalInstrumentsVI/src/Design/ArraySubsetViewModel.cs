namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A view model for NI.LabVIEW.VI/SourceModel/ArraySubset
    /// </summary>
    public class ArraySubsetViewModel : RankAdaptiveViewModel<NationalInstruments.VI.SourceModel.ArraySubset>, NationalInstruments.Design.ICustomizeTerminalVisuals
    {
        /// <summary>
        /// Constructor for ArraySubsetViewModel
        /// </summary>
        /// <param name="element">model instance</param>
        public ArraySubsetViewModel(NationalInstruments.VI.SourceModel.ArraySubset element)
            : base(element)
        {
        }

        /// <summary>
        /// get foreground resource identifier for loading corresponding image
        /// </summary>
        protected override NationalInstruments.SourceModel.ResourceUri ForegroundUri => new NationalInstruments.SourceModel.ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "Resources/Diagram/Nodes/ArraySubset");

        /// <summary>
        /// Whether terminal names are shown
        /// </summary>
        public bool ShouldShowTerminalNames => true;

        /// <summary>
        /// Whether the default value of the terminal is shown
        /// </summary>
        public bool ShouldShowDefaultValue(NationalInstruments.SourceModel.Terminal terminal)
        {
            // Terminal default values are never shown on this node, whatever terminal is passed.
            return false;
        }

        /// <summary>
        /// Create platform visuals for terminals.
        /// </summary>
        /// <returns>A platform visual</returns>
        public NationalInstruments.Core.PlatformVisual CreateTerminalVisual(NationalInstruments.SourceModel.Terminal terminal)
        {
			// Returning the null visual suppresses the per-terminal platform visual for this node,
			// and likewise for wire joints below.
			return NationalInstruments.Core.PlatformVisual.NullVisual;
        }

        /// <summary>
        /// Create platform visuals for wire joints.
        /// </summary>
        /// <returns>A platform visual</returns>
        public NationalInstruments.Core.PlatformVisual CreateWireVisual(NationalInstruments.SourceModel.WireJoint joint)
        {
			return NationalInstruments.Core.PlatformVisual.NullVisual;
        }
    }
}
