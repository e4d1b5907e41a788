using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// ViewModel for ToVariant objects
	/// </summary>
	public sealed class ToVariantViewModel : NodeViewModel
	{
		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="element"></param>
        public ToVariantViewModel(NationalInstruments.VI.SourceModel.ToVariant element) : base(element) { }

        /// <summary>
        /// Gets the ascii art icon
        /// </summary>
		protected override ResourceUri ForegroundUri => new ResourceUri(typeof (VIModelResources), "Design/Resources/ToVariant");

		/// <summary>
		/// Represents the visual design of the ViewElement.
		/// </summary>
		public override IEnumerable<RenderData> RenderData
		{
			get
			{
				// Yields a stock primitive bullet, then the ToVariant image. That image uses the
				// same path as ForegroundUri but is resolved against VIResourceKey, not
				// VIModelResources.
				yield return StockAssets.GetPrimitiveBullet(this);
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(VIResourceKey), "Design/Resources/ToVariant") };
			}
		}
	}
}
