using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new: the smallest size of a panel element, which 362's digital table and waveform viewer raise and the
    // element's view model keeps its view to (VisualViewModel.ViewMinimumSize).
    public abstract partial class VisualModel
    {
        /// <summary>Gets the smallest size the element may take: by default its smallest width and height.</summary>
        public virtual SMSize MinimumSize => new SMSize(MinWidth, MinHeight);
    }
}
