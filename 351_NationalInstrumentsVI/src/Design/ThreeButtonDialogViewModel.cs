using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// ViewModel for ThreeButtonDialog objects
	/// </summary>
	public sealed class ThreeButtonDialogViewModel : NodeViewModel
	{
		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="element"></param>
        public ThreeButtonDialogViewModel(NationalInstruments.VI.SourceModel.ThreeButtonDialog element) : base(element) { }

        /// <summary>
        /// Gets the ascii art icon
        /// </summary>
		protected override ResourceUri ForegroundUri => new ResourceUri(typeof (VIModelResources), "Design/Resources/ThreeButtonDialog");
	}
}
