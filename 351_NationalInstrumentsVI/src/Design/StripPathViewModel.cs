using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// ViewModel for StripPath node
	/// </summary>
	public sealed class StripPathViewModel : NodeViewModel
	{
        /// <summary>
        /// Initializes a new instance of the StripPathViewModel class
        /// </summary>
        /// <param name="element">The element.</param>
        public StripPathViewModel(StripPath element)
            : base(element)
        {
        }

        /// <summary>
        /// <see cref="NodeViewModel.ForegroundUri"/>
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // Builds a new ResourceUri per read. The path is relative to VIModelResources, so
            // moving the icon resource there means changing this string.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/StripPath"); }
        }
	}
}
