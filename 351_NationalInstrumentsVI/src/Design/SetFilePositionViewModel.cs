using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// ViewModel for SetFilePosition node
	/// </summary>
	public sealed class SetFilePositionViewModel : NodeViewModel
	{
        /// <summary>
        /// Initializes a new instance of the SetFilePositionViewModel class
        /// </summary>
        /// <param name="element">The element.</param>
        public SetFilePositionViewModel(SourceModel.SetFilePosition element)
            : base(element)
        {
        }

        /// <summary>
        /// <see cref="NodeViewModel.ForegroundUri"/>
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // A new ResourceUri is built on every read. The path is resolved against
            // VIModelResources, so it must match where the icon resource lives there.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/SetFilePosition"); }
        }
	}
}
