using System.Collections.Generic;
using System.ComponentModel.Composition;

using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Conversion
{
    /// <summary>
    /// The <see cref="AlignAndResampleExpressTransform"/> class represents the transform for the Align and Resample Expess VI.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    public class AlignAndResampleExpressTransform : AnalysisExpressVITransform
    {
        /// <summary>
        /// Gets the path to configuration wizard for this Express VI.
        /// </summary>
        protected override string WizardPath => @"<vilib>:\express\express signal manip\AlignandResampleConfig.llb\Configure Align and Resample.vi";

        /// <summary>
        /// Gets the name of the new GVI.
        /// </summary>
        protected override QualifiedName NewQualifiedName => new QualifiedName("NI", "Analysis", "Resampling", "Align and Resample Express.gvi");

        /// <summary>
        /// Gets the terminal mapper.
        /// </summary>
        protected override PersistedNameTerminalMapper TerminalMapper
        {
            // Each list position is the terminal at that index; an empty string has no persisted
            // name, so that terminal is not mapped.
            get
            {
                // A new mapper is built on every read, and the order of entries must match
                // terminal order, so a change of position remaps a different terminal.
                return new PersistedNameTerminalMapper(
                    new List<string>()
                    {
                        "R6",
                        "R1",
                        "R0",
                        string.Empty,
                        string.Empty,
                        "B0",
                        string.Empty,
                        "L2",
                        "L6",
                        "L1",
                        "L0",
                        "T0"
                    });
            }
        }

        /// <summary>
        /// Gets the mapping of the input VI settings to the configured values.
        /// </summary>
        protected override Dictionary<string, string> ConfigurationMapper
        {
            get
            {
                // Keys are the wizard's setting names and values are the persisted names of the
                // terminals the settings are mapped to. A new instance is built on each read.
                return new Dictionary<string, string>
                {
                    { "Export Global", "T2" },
                    { "Open Interval", "T1" },
                    { "Interpolation", "L4" },
                    { "Continuous", "T3" },
                    { "Align", "B3" },
                    { "Source Signal", "L5" },
                    { "Interpolation Mode", "L3" },
                    { "Alias Rejection (dB)", "B1" },
                    { "Normalized Bandwidth", "B2" }
                };
            }
        }
    }
}
