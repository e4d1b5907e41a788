/*
 * Picks the node's diagram icon from the data type on its "waveform" terminal. A digital waveform
 * type gets the digital variant. Any other type, or no such terminal, gets the standard waveform
 * icon.
 */
using System;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// ViewModel for SetWaveformAttribute nodes
	/// </summary>
	public sealed class SetWaveformAttributeViewModel : NodeViewModel
	{
        /// <summary>
        /// Initializes a new instance of the SetWaveformAttributeViewModel class
        /// </summary>
        /// <param name="element">The element.</param>
        public SetWaveformAttributeViewModel(SourceModel.SetWaveformAttribute element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the node icon
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // Takes the first terminal whose identifier equals "waveform". The getter runs on
                // every read, so the icon reflects the terminal's current type.
                var firstOrDefault = Model.NodeTerminals.FirstOrDefault(term => term.TerminalIdentifier.Equals("waveform"));
                if ((firstOrDefault != null) && firstOrDefault.DataType.IsDigitalWaveform())
                {
                    return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/SetDigitalWaveformAttribute");
                }

                // Fallback when the terminal is missing or its type is not a digital waveform.
                return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/SetWaveformAttribute");
            }
        }
    }
}
