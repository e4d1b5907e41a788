using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.SourceModel.Extensibility;
using System.Collections.Generic;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for the ScanFromFile node.
    /// </summary>
    public class ScanFromFileViewModel : GrowableNodeGlyphsViewModel<ScanFromFile>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScanFromFileViewModel"/> class.
        /// </summary>
        /// <param name="element">The means to initialize the <see cref="ScanFromFile"/> model.</param>
        public ScanFromFileViewModel(ScanFromFile element) : base(element)
        { }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            // Foreground icon drawn on the growable node body.
            get { return new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/ScanFromFile"); }
        }

        /// <inheritdoc/>
        public override IEnumerable<Terminal> CommonlyConstantTerminals
        {
            get
            {
                // Only the format string is offered as commonly wired to a constant; the other
                // terminals are not.
                yield return Model.FormatStringTerminal;
            }
        }
    }
}
