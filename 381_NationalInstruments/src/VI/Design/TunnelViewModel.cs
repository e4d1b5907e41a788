using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Base view model class for all tunnels.
	/// </summary>
	public abstract class TunnelViewModel : BorderNodeViewModel
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TunnelViewModel" /> class.
		/// </summary>
		/// <param name="element">The element.</param>
		protected TunnelViewModel(Tunnel element) : base(element)
		{
		}

		/// <summary>
		/// Gets a value indicating whether this instance is a formal (unchecked) part of its structure.
		/// </summary>
		/// <remarks>
		/// It is possible to "break" a structure's formalness by in place element editing the structure's contents.
		/// </remarks>
		protected virtual bool IsFormalPartOfStructure
		{
			get { return false; }
		}

		/// <inheritdoc />
		public override NineGridData BackgroundImageData
		{
			get 
			{
				var data = base.BackgroundImageData;
				MaskDrawingIfAsyncTunnel(data);
				return data;
			}
		}

		/// <inheritdoc />
		public override NineGridData ForegroundImageData
		{
			get
			{
				var data = base.ForegroundImageData;
				MaskDrawingIfAsyncTunnel(data);
				return data;
			}
		}

		private void MaskDrawingIfAsyncTunnel(NineGridData data)
		{
			// Async-typed tunnels get a transparent mask unless they are a formal part of their
			// structure; the asset lookup runs on every image read.
			if (!IsFormalPartOfStructure && Host.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets(this, DataType) is IAsyncTypeAssetProvider)
			{
				// Changes the data object the base property returned, in place.
				data.MaskBrush = PlatformBrushes.Transparent;
			}
		}
	}
}
