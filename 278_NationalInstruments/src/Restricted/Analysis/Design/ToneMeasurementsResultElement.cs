/*
 * Holds one tone measurement result as four settable properties: an ID plus the tone's frequency,
 * amplitude and phase, with no behavior of its own.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    internal class ToneMeasurementsResultElement
    {
        public int ID { get; set; }
        public double Frequency { get; set; }
        public double Amplitude { get; set; }
        public double Phase { get; set; }
    }
}
