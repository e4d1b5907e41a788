using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the main point of design time interaction for <see cref="ReshapeArray"/>.
    /// </summary>
    public class ReshapeArrayViewModel : GrowableNodeGlyphsViewModel<ReshapeArray>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReshapeArrayViewModel"/> class for the
        /// specified <see cref="ReshapeArray"/>.
        /// </summary>
        /// <param name="element">Source model element this class represents.</param>
        public ReshapeArrayViewModel(ReshapeArray element) : base(element)
        {
        }

        /// <summary>
        /// Gets the URI that identifies the unique <see cref="ResourceUri"/>.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The path is resolved against the assembly that holds MocCommonResource, so the
                // icon must live in that assembly's resources under this relative path.
                return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ReshapeArray");
            }
        }
    }
}
