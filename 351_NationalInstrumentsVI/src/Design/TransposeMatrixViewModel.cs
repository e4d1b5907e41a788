using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// ViewModel for TransposeMatrix nodes
	/// </summary>
	public sealed class TransposeMatrixViewModel : NodeViewModel
	{
        /// <summary>
        /// Initializes a new instance of the TransposeMatrixViewModel class
        /// </summary>
        /// <param name="element">The element.</param>
        public TransposeMatrixViewModel(NationalInstruments.VI.SourceModel.TransposeMatrix element)
            : base(element)
        {
        }

        /// <summary>
        /// <see cref="NodeViewModel.ForegroundUri"/>
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // Each read constructs a new ResourceUri. The path is relative to VIModelResources, so
            // it must stay in step with the icon resource's location there.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/TransposeMatrix"); }
        }
    }
}
