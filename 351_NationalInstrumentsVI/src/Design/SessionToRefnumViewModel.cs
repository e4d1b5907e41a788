using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// ViewModel for <see cref="SessionToRefnum"/> nodes.
	/// </summary>
	public sealed class SessionToRefnumViewModel : NodeViewModel
	{
		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="element">The vi sourcemodel element</param>
		public SessionToRefnumViewModel(SourceModel.SessionToRefnum element)
			:base(element)
		{
		}

		/// <summary>
		/// The <see cref="ResourceUri"/> to the shareable node's diagram icon.
		/// </summary>
		protected override ResourceUri ForegroundUri => new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/SessionToRefnum");
	}
}
