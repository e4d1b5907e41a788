using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The view model behind the <see cref="SetSubMatrix"/> node's UI in the diagram.
    /// </summary>
    public class SetSubMatrixViewModel : GrowableNodeGlyphsViewModel<SetSubMatrix>
    {
        /// <summary>
        /// Creates a new <see cref="SetSubMatrixViewModel"/>
        /// </summary>
        /// <param name="element">The <see cref="SetSubMatrix"/> this SourceModel is connected to</param>
        public SetSubMatrixViewModel(SetSubMatrix element)
            : base(element)
        {
        }

        /// <summary>
        /// The uri for the foreground of the node in the diagram.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // The resource name is spelled "SetSubmatrix" with a lower-case m, and must match the
            // embedded image exactly.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/SetSubmatrix"); }
        }
    }
}
