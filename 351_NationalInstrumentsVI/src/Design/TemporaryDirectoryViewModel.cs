using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// ViewModel for TemporaryDirectory node
	/// </summary>
	public sealed class TemporaryDirectoryViewModel : NodeViewModel
	{
        /// <summary>
        /// Initializes a new instance of the TemporaryDirectoryViewModel class
        /// </summary>
        /// <param name="element">The element.</param>
        public TemporaryDirectoryViewModel(TemporaryDirectory element)
            : base(element)
        {
        }

        /// <summary>
        /// <see cref="NodeViewModel.ForegroundUri"/>
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // A new ResourceUri is returned on each read. The path is resolved against
            // VIModelResources and must match where the icon resource is stored.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/TemporaryDirectory"); }
        }
	}
}
