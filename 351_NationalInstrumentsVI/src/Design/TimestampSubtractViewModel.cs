using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
	// Written new (no part declares it; VIViewModelProvider registers it): like the other timestamp node view models, the stock
	// triangle under the node's glyph, the subtract node's image key as the tree gives it (381's Subtract node image).

	/// <summary>
	/// Timestamp subtract node ViewModel
	/// </summary>
	public class TimestampSubtractViewModel : NodeViewModel
	{
		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="model"></param>
		public TimestampSubtractViewModel(NationalInstruments.VI.SourceModel.TimestampSubtract model) : base(model) { }

		/// <summary>
		/// Represents the visual design of the ViewElement.
		/// </summary>
		public override IEnumerable<RenderData> RenderData
		{
			get
			{
				yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle") };
				yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Subtract") };
			}
		}
	}
}
