/*
 * Builds the tunnel's background and foreground images through the base view model and makes their
 * mask transparent when the tunnel is not a formal part of its structure and the diagram resources
 * give an async type-asset provider for its data type. Derived tunnels opt out by overriding
 * IsFormalPartOfStructure to true.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Design
{
    public abstract class TunnelViewModel : BorderNodeViewModel
    {
        protected TunnelViewModel(NationalInstruments.SourceModel.Tunnel element) 
        : base(element)
        {
        }
        /// <summary>
        /// Defaults to false, so every tunnel gets the async check unless a subclass returns true.
        /// </summary>
        protected virtual bool IsFormalPartOfStructure => false;

        public override NineGridData BackgroundImageData
        {
            get
            {
                NineGridData data = base.BackgroundImageData;
                MaskDrawingIfAsyncTunnel(data);
                return data;
            }
        }

        public override NineGridData ForegroundImageData
        {
            get
            {
                NineGridData data = base.ForegroundImageData;
                MaskDrawingIfAsyncTunnel(data);
                return data;
            }
        }

        private void MaskDrawingIfAsyncTunnel(NineGridData data)
        {
            // The check is cheap first: the resource lookup only runs for tunnels that are not
            // formal parts of the structure.
            if (!IsFormalPartOfStructure &&
                Host.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets(this, DataType)
                is IAsyncTypeAssetProvider)
            {
                data.MaskBrush = PlatformBrushes.Transparent;
            }
        }
    }
}
