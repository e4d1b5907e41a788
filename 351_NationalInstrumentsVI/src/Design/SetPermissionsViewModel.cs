using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// ViewModel for SetPermissions objects
	/// </summary>
	public sealed class SetPermissionsViewModel : NodeViewModel
	{
		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="element"></param>
        public SetPermissionsViewModel(SourceModel.SetPermissions element) : base(element) { }

		/// <summary>
		/// Gets the ascii art icon
		/// </summary>
		protected override ResourceUri ForegroundUri => new ResourceUri(typeof (VIModelResources), "Design/Resources/SetPermissions");
	}
}
