using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The view model behind the <see cref="SetMatrixElements"/> node's UI in the diagram.
    /// </summary>
    public class SetMatrixElementsViewModel : GrowableNodeGlyphsViewModel<SetMatrixElements>
    {
        /// <summary>
        /// Creates a new <see cref="SetMatrixElementsViewModel"/>
        /// </summary>
        /// <param name="element">The <see cref="SetMatrixElements"/> this SourceModel is connected to</param>
        public SetMatrixElementsViewModel(SetMatrixElements element)
            : base(element)
        {
        }

        /// <summary>
        /// The uri for the foreground of the node in the diagram.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // Resolved against the assembly of VIModelResources; the path must match an embedded
            // image there.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/SetMatrixElements"); }
        }
    }
}
