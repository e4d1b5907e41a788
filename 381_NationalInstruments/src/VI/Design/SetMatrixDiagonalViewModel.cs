using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The view model behind the <see cref="SetMatrixDiagonal"/> node's UI in the diagram.
    /// </summary>
    public class SetMatrixDiagonalViewModel : GrowableNodeGlyphsViewModel<SetMatrixDiagonal>
    {
        /// <summary>
        /// Creates a new <see cref="SetMatrixDiagonalViewModel"/>
        /// </summary>
        /// <param name="element">The <see cref="SetMatrixDiagonal"/> this SourceModel is connected to</param>
        public SetMatrixDiagonalViewModel(SetMatrixDiagonal element)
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
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/SetMatrixDiagonal"); }
        }
    }
}
