using System;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Design specifications for Interleave Array.
    /// </summary>
    public class InterleaveArrayViewModel : GrowableNodeGlyphsViewModel<InterleaveArray>
    {
        /// <summary>
        /// Initializes a new instance of <see cref="InterleaveArrayViewModel"/> with the specified element.
        /// </summary>
        /// <param name="element">The element.</param>
        public InterleaveArrayViewModel(InterleaveArray element)
            : base(element)
        { }
        #region Overridden Methods

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            // Only the icon differs; growing behaviour comes from the generic base view model.
            get { return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/InterleaveArray"); }
        }
        #endregion
    }
}
