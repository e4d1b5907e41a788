using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Controls;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Class that derives from NodeViewModel for PauseVI
    /// </summary>
    public sealed class PauseVIViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PauseVIViewModel"/> class.
        /// </summary>
        /// <param name="element">Reference to the model.</param>
        public PauseVIViewModel(PauseVI element)
            : base(element)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // Unlike the other server nodes, this glyph comes from the MocCommon resources
                // rather than from this assembly.
                return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/PauseVI");
            }
        }
    }
}
