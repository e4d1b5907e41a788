using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model class for RefnumToSession node element.
    /// </summary>
    public sealed class RefnumToSessionViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="element"><see cref="RefnumToSession"/> element.</param>
        public RefnumToSessionViewModel(RefnumToSession element) : base(element) { }
        
        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            // The type argument and the path go together: this icon is looked up under
            // MocCommonResource with the "Resources/Diagram/Nodes/" prefix. Renaming or moving the
            // resource, or switching to another owning type, breaks the diagram icon.
            get { return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/RefnumToSession"); }
        }
    }
}
