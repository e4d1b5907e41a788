using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Decrement node ViewModel
	/// </summary>
	public class TimestampDecrementViewModel : NodeViewModel
	{
		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="model"></param>
        public TimestampDecrementViewModel(NationalInstruments.VI.SourceModel.TimestampDecrement model) : base(model) { }

		/// <summary>
		/// Represents the visual design of the ViewElement.
		/// </summary>
		public override IEnumerable<RenderData> RenderData
		{
			get
			{
				// Every timestamp node here yields this same stock triangle first; only the second
				// image differs. The iterator is lazy, so new image data is made on each
				// enumeration.
				yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof (PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle") };
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Decrement") };
			}
		}
	}
}
