using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// This class is a ViewModel for flat sequence tunnels.
	/// </summary>
	/// <IntendedUse>External</IntendedUse>
	public class FlatSequenceTunnelViewModel : TunnelViewModel
	{
		/// <summary>
		/// The constructor for FlatSequenceTunnelViewModel.
		/// </summary>
		/// <param name="element">The flat sequence tunnel.</param>
		public FlatSequenceTunnelViewModel(FlatSequenceTunnel element) : base(element)
		{
		}
	}
}
