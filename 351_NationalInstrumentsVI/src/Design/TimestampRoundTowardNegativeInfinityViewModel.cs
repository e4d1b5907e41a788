/*
 * Draws the timestamp round-toward-negative-infinity node from two images: the stock primitive
 * triangle, then this node's own glyph. It overrides RenderData directly instead of supplying a
 * ForegroundUri.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// RoundTowardNegativeInfinity node ViewModel
	/// </summary>
	public class TimestampRoundTowardNegativeInfinityViewModel : NodeViewModel
	{
		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="model"></param>
        public TimestampRoundTowardNegativeInfinityViewModel(NationalInstruments.VI.SourceModel.TimestampRoundTowardNegativeInfinity model) : base(model) { }

		/// <summary>
		/// Represents the visual design of the ViewElement.
		/// </summary>
		public override IEnumerable<RenderData> RenderData
		{
			// The iterator is lazy, so each enumeration builds a fresh pair of image entries.
			get
			{
				// The triangle comes first and is shared with the other timestamp node view
				// models. Only the second image differs between them.
				yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof (PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle") };
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/RoundTowardNegativeInfinity") };
			}
		}
	}
}
