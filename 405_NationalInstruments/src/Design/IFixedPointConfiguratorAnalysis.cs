using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Interface that communicates between the DesignPanel and the FixedPointConfigurator
    /// (i.e. mxFPOverlayPlugin.lvlib:_FPOverlay.lvclass).
    /// </summary>
    public interface IFixedPointConfiguratorAnalysis
    {
        /// <summary>
        /// Gets the fixed point analysis data.
        /// </summary>
        IFixedPointConfiguratorAnalysisData GetFixedPointAnalysisData(
            NationalInstruments.SourceModel.Terminal terminal, IFixedPointViewModel fixedPointViewModel, bool useAccumulatorData);

        /// <summary>
        /// Creates the fixed point analysis panel.
        /// </summary>
        UserControl CreateFixedPointAnalysisPanel(
            NationalInstruments.SourceModel.Terminal terminal, IFixedPointViewModel fixedPointViewModel, bool useAccumulatorData);

        /// <summary>
        /// Gets or sets the suggestion type of the fixed point analysis.
        /// </summary>
        ValriTor SuggestedFixedPointType { get; set; }

        /// <summary>
        /// Gets or sets whether PCX data is available for configured control.
        /// </summary>
        bool IsTerminalDataPresent { get; set; }
    }
}
