namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for the SourceModel.WaveformArrayMaxAndMin
    /// This ViewModel renders a node as a primitive rectangle
    /// with an image.
    /// </summary>
    public class WaveformArrayMaxAndMinViewModel : NationalInstruments.Design.NodeViewModel
    {
        #region construction

        /// <summary>
        /// Adds no state of its own; the base view model holds the model.
        /// </summary>
        public WaveformArrayMaxAndMinViewModel(NationalInstruments.VI.SourceModel.WaveformArrayMaxAndMin model) : base(model)
        {
        }

        #endregion construction
                                
        /// <summary>
        /// Lazy iterator, so every enumeration builds new render objects. The rectangle is yielded
        /// before the image, so consumers that draw in sequence order place the icon over the
        /// rectangle.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<NationalInstruments.Core.RenderData> RenderData
        {
            get
            {
                // Create a standard primitive rectangle.
                yield return NationalInstruments.Design.StockAssets.GetPrimitiveRectangle(this);

                // Return the image to be rendered.
                yield return new NationalInstruments.Design.ViewModelImageData(this)
                {
                    ImageUri = new NationalInstruments.SourceModel.ResourceUri(
                            typeof(MocCommon.MocCommonResource),
                            @"Resources/Diagram/Nodes/ArrayMaxAndMin"),
                };
            }
        }
    }
}
