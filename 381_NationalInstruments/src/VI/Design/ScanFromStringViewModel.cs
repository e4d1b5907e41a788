using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.ControlModel;
using NationalInstruments.ControlModel.Interface;
using NationalInstruments.MocCommon;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for the Scan From String glyph.
    /// </summary>
    public class ScanFromStringViewModel : GrowableNodeGlyphsViewModel<NationalInstruments.VI.SourceModel.ScanFromString>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScanFromStringViewModel"/> class.
        /// </summary>
        /// <param name="element">Underlying source element.</param>
        public ScanFromStringViewModel(ScanFromString element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the foreground uri.
        /// </summary>
        /// <value>The foreground uri.</value>
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/ScanFromString"); }
        }

        #region ICommonlyConstantTerminalConstant

        /// <summary>
        /// Gets the commonly constant terminals of the scan from string node.
        /// </summary>
        /// <value>Commonly constant terminals.</value>
        public override IEnumerable<Terminal> CommonlyConstantTerminals
        {
            get
            {
                // Only the format string terminal is offered as commonly constant; the other
                // terminals are left out.
                yield return Model.FormatStringTerminal;
            }
        }

        #endregion // ICommonlyConstantTerminalConstant
    }
}
