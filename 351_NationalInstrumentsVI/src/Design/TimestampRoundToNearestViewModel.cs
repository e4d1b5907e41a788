using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// RoundToNearest node ViewModel
	/// </summary>
	public class TimestampRoundToNearestViewModel : NodeViewModel
	{
		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="model"></param>
        public TimestampRoundToNearestViewModel(NationalInstruments.VI.SourceModel.TimestampRoundToNearest model) : base(model) { }

		/// <summary>
		/// Represents the visual design of the ViewElement.
		/// </summary>
		public override IEnumerable<RenderData> RenderData
		{
			get
			{
				// The shared stock triangle is yielded before the node-specific glyph, as in the
				// other timestamp nodes. Each enumeration of this iterator creates fresh image
				// data.
				yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof (PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle") };
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/RoundToNearest") };
			}
		}
	}
}
