using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for the <see cref="OpenComponentReference"/> model element.
    /// </summary>
    public sealed class OpenComponentReferenceViewModel : NodeViewModel
    {
        #region Construction & Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenComponentReferenceViewModel"/> class.
        /// </summary>
        /// <param name="element">The underlying <see cref="OpenComponentReference"/> model element handled by this view model.</param>
        public OpenComponentReferenceViewModel(OpenComponentReference element)
			: base(element)
        {
        }

        #endregion

        #region Overrides of NodeViewModel

        /// <summary>
        /// Gets the foreground resource URI.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // The image is resolved relative to this view model's own assembly, not the shared
            // MocCommon resources.
            get { return new ResourceUri(this, "Design/Resources/OpenComponentReference"); }
        }

        #endregion
    }
}
