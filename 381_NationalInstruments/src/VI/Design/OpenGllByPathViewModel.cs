using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel corresponding to OpenGllByPath model.
    /// </summary>
    public sealed class OpenGllByPathViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the OpenGllByPathViewModel class.
        /// </summary>
        /// <param name="element">The OpenGllByPath model.</param>
        public OpenGllByPathViewModel(OpenGllByPath element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the URI to the image we'll draw
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The path has no leading slash, unlike the CreateControlNode resource path.
                return new ResourceUri(this, "Design/Resources/OpenGllByPath");
            }
        }
    }
}
