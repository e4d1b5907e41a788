using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// ViewModel for <see cref="SendNotification"/> Nodes
	/// </summary>
	public sealed class SendNotificationViewModel : NodeViewModel
	{
		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="element"></param>
        public SendNotificationViewModel(SourceModel.SendNotification element) : base(element) { }

		/// <summary>
		/// Gets the ascii art icon
		/// </summary>
		protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), @"Design/Resources/SendNotification");
	}
}
