using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for the <see cref="SetWaveformAttribute"/> node.
    /// </summary>
    public sealed class SetWaveformAttributeViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetWaveformAttributeViewModel"/> class.
        /// </summary>
        /// <param name="element">The source model element this view model represents.</param>
        public SetWaveformAttributeViewModel(SetWaveformAttribute element)
            : base(element)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // An absent or unwired "waveform" terminal resolves to ValriTor.Unset, so the analog
                // icon is shown.
                var waveformTerm = Model.NodeTerminals.FirstOrDefault(term => term.TerminalIdentifier.Equals("waveform"));
                // The icon is chosen again on each read, so it follows the currently wired
                // waveform type.
                return (waveformTerm?.DataType ?? ValriTor.Unset).IsDigitalWaveform()
                    ? new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/SetDigitalWaveformAttribute")
                    : new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/SetWaveformAttribute");
            }
        }
    }
}
