using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The view model of a wire: besides the wire, it knows which of the wire's segments are selected.
    /// </summary>
    public class WireViewModel : ElementViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="WireViewModel"/> class.</summary>
        public WireViewModel(Wire wire)
            : base(wire)
        {
        }

        /// <summary>Gets the selected segments of the wire.</summary>
        public IList<WireSegment> SelectedSegments { get; } = new List<WireSegment>();
    }
}
