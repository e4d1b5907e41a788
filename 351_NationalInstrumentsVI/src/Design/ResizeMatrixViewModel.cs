using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model class for ResizeMatrix node element.
    /// </summary>
    public sealed class ResizeMatrixViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="element"><see cref="ResizeMatrix"/> element.</param>
        public ResizeMatrixViewModel(ResizeMatrix element) : base(element) { }
        
        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            // The ResizeMatrix icon path belongs to VIModelResources. Renaming the resource entry
            // or moving it under another owning type needs this string and type changed together,
            // or the node draws without its icon.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/ResizeMatrix"); }
        }
    }
}
