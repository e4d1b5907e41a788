namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A view model for NI.LabVIEW.VI/SourceModel/ArrayIndex
    /// </summary>
    public class ArrayIndexViewModel : GrowableNodeGlyphsViewModel<NationalInstruments.VI.SourceModel.ArrayIndex>, NationalInstruments.Design.ICustomizeTerminalVisuals
    {
        /// <summary>
        /// Constructor for ArrayIndexViewModel
        /// </summary>
        /// <param name="element">model instance</param>
        public ArrayIndexViewModel(NationalInstruments.VI.SourceModel.ArrayIndex element)
            : base(element)
        {
        }

        /// <summary>
        /// get foreground resource identifier for loading corresponding image
        /// </summary>
        protected override NationalInstruments.SourceModel.ResourceUri ForegroundUri => new NationalInstruments.SourceModel.ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "Resources/Diagram/Nodes/IndexArray");

        /// <summary>
        /// get the rank of the current node
        /// </summary>
        public int Rank => Model.Rank;

        /// <summary>
        /// This function is invoked when model property changes
        /// </summary>
        /// <param name="modelElement">The element whose property changed</param>
        /// <param name="propertyName">The name of the property that has changed</param>
        /// <param name="transactionItem">The transaction item that caused the change</param>
        public override void ModelPropertyChanged(NationalInstruments.SourceModel.Element modelElement, string propertyName, NationalInstruments.SourceModel.TransactionItem transactionItem)
        {
            // The base call runs first so its own handling of the change is done before Rank
            // bindings refresh.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Only a change of Rank is forwarded here; the Rank property reads straight from the
            // model, so bindings need this notice to update.
            if (propertyName == "Rank")
            {
                NotifyPropertyChanged("Rank");
            }
        }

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
			// Returning the null visual suppresses the per-terminal platform visual for this node.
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
