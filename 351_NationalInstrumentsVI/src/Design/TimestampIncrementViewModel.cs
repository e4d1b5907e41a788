using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Increment node ViewModel
	/// </summary>
	public class TimestampIncrementViewModel : NodeViewModel
	{
		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="model"></param>
        public TimestampIncrementViewModel(NationalInstruments.VI.SourceModel.TimestampIncrement model) : base(model) { }

		/// <summary>
		/// Represents the visual design of the ViewElement.
		/// </summary>
		public override IEnumerable<RenderData> RenderData
		{
			get
			{
				// As with the other timestamp nodes, the shared stock triangle comes first and
				// only the glyph after it is node-specific. New objects are made per enumeration.
				yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof (PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle") };
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Increment") };
			}
		}
	}
}
