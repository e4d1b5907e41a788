using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// ViewModel for <see cref="StringToPath"/> Nodes
	/// </summary>
	public sealed class StringToPathViewModel : NodeViewModel
	{
		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="element"></param>
        public StringToPathViewModel(StringToPath element) : base(element) { }

		/// <summary>
		/// Gets the ascii art icon
		/// </summary>
		protected override ResourceUri ForegroundUri => new ResourceUri(typeof (VIModelResources), "Design/Resources/StringToPath");
	}
}
