using System.Collections.Generic;
using System.ComponentModel.Composition;

using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Conversion
{
    /// <summary>
    /// The <see cref="AmplitudeAndLevelMeasurementsExpressTransform"/> class represents the transform for the Amplitude and Level Measurements Expess VI.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    public class AmplitudeAndLevelMeasurementsExpressTransform : AnalysisExpressVITransform
    {
        /// <summary>
        /// Gets the path to configuration wizard for this Express VI.
        /// </summary>
        protected override string WizardPath => @"<vilib>:\express\express analysis\AmpandLevelConfig.llb\Configure Amplitude and Level Measurements.vi";

        /// <summary>
        /// Gets the name of the new GVI.
        /// </summary>
        protected override QualifiedName NewQualifiedName => new QualifiedName("NI", "Analysis", "Measurement", "Amplitude and Level Measurements Express.gvi");

        /// <summary>
        /// Gets the Terminal Mapper.
        /// </summary>
        protected override PersistedNameTerminalMapper TerminalMapper
        {
            get
            {
                // Position matters: each index maps to one terminal, and empty strings keep the
                // indexes of terminals that have no persisted name.
                return new PersistedNameTerminalMapper(
                    new List<string>()
                    {
                        "L0",
                        string.Empty,
                        "B2",
                        "R3",
                        "T1",
                        string.Empty,
                        "T2",
                        "T0",
                        "R1",
                        string.Empty,
                        "R0",
                        "L4",
                        string.Empty,
                        string.Empty,
                        "R2",
                        "R4"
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
                // Only the voltage window and the selected measurements are carried over from the
                // wizard settings; other settings get no entry here.
                return new Dictionary<string, string>
                {
                    { "Voltage Window", "L2" },
                    { "Selected Measurements", "L1" }
                };
            }
        }
    }
}
