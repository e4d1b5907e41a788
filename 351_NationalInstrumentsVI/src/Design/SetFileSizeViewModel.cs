using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// ViewModel for SetFileSize node
	/// </summary>
	public sealed class SetFileSizeViewModel : NodeViewModel
	{
        /// <summary>
        /// Initializes a new instance of the SetFileSizeViewModel class
        /// </summary>
        /// <param name="element">The element.</param>
        public SetFileSizeViewModel(SourceModel.SetFileSize element)
            : base(element)
        {
        }

        /// <summary>
        /// <see cref="NodeViewModel.ForegroundUri"/>
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // Each read builds a fresh ResourceUri. The path is relative to VIModelResources and
            // has to match the icon resource's location there.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/SetFileSize"); }
        }
	}
}
