using NationalInstruments.Core;
namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Includes GraphBaseModel to define PlotAreaMargin type and other related function.
    /// </summary>
    /// <remarks>
    /// This interface is marked as internal for now. Need to publicize
    /// when we have a policy in place to constrict classes to implement only interfaces from
    /// our own assembly.
    /// </remarks>
    internal interface IGraphModelWithPlotAreaMargin
    {
        /// <summary>
        /// Gets and sets the plot area margin.
        /// </summary>
        SMThickness PlotAreaMargin { get; set; }

        /// <summary>
        /// Gets and sets a flag dictating if the scale layout should be suppressed or not.
        /// </summary>
        bool SuppressScaleLayout { get; set; }
    }
}
