using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// View mode for two state image button
    /// </summary>
    public class TwoStateImageButtonViewModel : BooleanImageButtonBaseViewModel
    {
        /// <summary>
        /// The static ResourceUri for the foreground image.
        /// </summary>
        private static readonly ResourceUri _foregroundUri = new ResourceUri(typeof(TwoStateImageButtonViewModel), @"Resources/FrontPanel/TwoStateImageButton");

        /// <summary>
        /// Initializes a new instance of <see cref="TwoStateImageButtonViewModel"/>.
        /// </summary>
        /// <param name="model">The model that this view model represents.</param>
        public TwoStateImageButtonViewModel(TwoStateImageButtonModel model) : base(model)
        {
        }

        /// <summary>
        /// Gets the URI for the foreground image.
        /// </summary>
        protected override ResourceUri ForegroundUri => _foregroundUri;
    }
}
