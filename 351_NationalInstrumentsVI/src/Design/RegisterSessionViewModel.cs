using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model class for RegisterSession node element.
    /// </summary>
    public sealed class RegisterSessionViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="element"><see cref="RegisterSession"/> element.</param>
        public RegisterSessionViewModel(RegisterSession element) : base(element) { }
        
        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            // The icon is found through the pairing of MocCommonResource with the
            // "Resources/Diagram/Nodes/" path. If the path or owning type changes without matching
            // the stored resource, the RegisterSession node loses its icon.
            get { return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/RegisterSession"); }
        }
    }
}
