/*
 * Draws the configure-stream node as a stock primitive rectangle followed by its icon, and shows a
 * two-line text label as its content. The label is built on the first Content read and cached in
 * _textBlock, so later reads return that same TextBlock.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    internal sealed class StreamConfigureViewModel : NationalInstruments.Design.NodeViewModel
    {
		public StreamConfigureViewModel(NationalInstruments.Restricted.DataComms.VI.SourceModel.StreamConfigure element)
			: base((NationalInstruments.SourceModel.Node)element)
		{
		}
		
		/// <inheritdoc />
        public override System.Collections.Generic.IEnumerable<RenderData> RenderData
        {
            get
            {
                // RenderData is an iterator, so the rectangle and a fresh ViewModelImageData are
                // produced again on every enumeration.
                yield return StockAssets.GetPrimitiveRectangle(this);

                yield return new ViewModelImageData(this)
                {
                    ImageUri = new NationalInstruments.SourceModel.ResourceUri(typeof(NationalInstruments.DataComms.DataCommsResource), "VI/Design/Resources/StreamConfigure")
                };
            }
        }

        /// <inheritdoc />
        public override object Content
        {
            get
            {
                if (_textBlock == null)
                {
                    // The newline splits the label into Configure above Stream.
                    _textBlock = CreateTextBlockContent("Configure\nStream");
                }
                return _textBlock;
            }
		}

		private System.Windows.Controls.TextBlock _textBlock;
    }
}
