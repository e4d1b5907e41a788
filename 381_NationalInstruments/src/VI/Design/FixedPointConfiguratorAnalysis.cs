using System.ComponentModel.Composition;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides data and graphical user interface for fixed point types
    /// Data can be used to change MetadataModification for conversion
    /// </summary>
    [Export(typeof(IFixedPointConfiguratorAnalysis))]
    public class FixedPointConfiguratorAnalysis : IFixedPointConfiguratorAnalysis
    {
        /// <summary>
        /// Holds the view model from the latest call only; each call below replaces it.
        /// </summary>
        private FloatToFixedAnalysisViewModel _viewModel;

        /// <summary>
        /// Returns a fixed point analysis data object
        /// </summary>
        /// <param name="terminal">terminal to get analysis data for</param>
        /// <param name="fixedPointViewModel">view model for the fixed point configurator</param>
        /// <param name="useAccumulatorData">whether or not to use the accumulator's histogram data</param>
        /// <returns>the set of data to use for analysis</returns>
        public IFixedPointConfiguratorAnalysisData GetFixedPointAnalysisData (Terminal terminal, IFixedPointViewModel fixedPointViewModel, bool useAccumulatorData)
        {
            // The analysis view model itself serves as the returned data object.
            _viewModel = new FloatToFixedAnalysisViewModel(terminal, fixedPointViewModel, useAccumulatorData);
            
            return _viewModel;
        }

        /// <summary>
        /// Create a user control containing the f2f analysis UI
        /// </summary>
        /// <param name="terminal">Source terminal</param>
        /// <param name="fixedPointViewModel">FPC view model</param>
        /// <param name="useAccumulatorData">Indicates whether to look for the accumulator ranges</param>
        /// <returns>The analysis data user control</returns>
        public UserControl CreateFixedPointAnalysisPanel(Terminal terminal, IFixedPointViewModel fixedPointViewModel, bool useAccumulatorData)
        {
            _viewModel = new FloatToFixedAnalysisViewModel(terminal, fixedPointViewModel, useAccumulatorData);

            // With no analysis data there is no panel, so callers must handle a null result.
            if (!_viewModel.HasAnalysis)
                return null;

            // The panel receives the imported composition host, which MEF sets after construction,
            // so this relies on the export having been composed.
            return new FloatToFixedAnalysisGraphControl(Host)
            {
                DataContext = _viewModel
            };
        }

        /// <summary>
        /// Return the suggested fixed point type
        /// </summary>
        public ValriTor SuggestedFixedPointType { get; set; }

        /// <summary>
        /// Property accessor for the presence of terminal data.
        /// </summary>
        public bool IsTerminalDataPresent { get; set; }

        /// <summary>
        /// Reference to the Composition Host service
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }
    }
}
