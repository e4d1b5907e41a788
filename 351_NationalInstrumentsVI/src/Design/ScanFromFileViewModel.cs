/*
 * Gives the scan from file node a growable glyph view model with its icon taken from the MocCommon
 * resources. It reports the format string terminal as the single commonly constant terminal.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for Scan from file node.
    /// </summary>
    public class ScanFromFileViewModel : GrowableNodeGlyphsViewModel<ScanFromFile>
    {
        /// <summary>
        /// Constructor for <see cref="ScanFromFileViewModel"/>.
        /// </summary>
        /// <param name="element">The ScanFromFile node model.</param>
        public ScanFromFileViewModel(ScanFromFile element)
            : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            // The icon path is resolved against the MocCommonResource type, not this assembly's
            // own resources.
            get { return new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/ScanFromFile"); }
        }

        /// <inheritdoc />
        public override IEnumerable<NodeTerminal> CommonlyConstantTerminals
        {
            get
            {
                // Only the format string terminal is returned, so it is the one terminal listed as
                // commonly constant.
                yield return Model.FormatStringTerminal;
            }
        }
    }
}
