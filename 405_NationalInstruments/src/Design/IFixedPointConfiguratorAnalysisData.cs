using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Interface that defines the required data members for populating the fixed-point analysis panel
    /// and other fixed-point visualizations.
    /// </summary>
    /// <remarks>This interface should be provided by an <see cref="IFixedPointConfiguratorAnalysis"/>
    /// class defined in a diagram plug-in to provide additional analysis capabilities to the
    /// Fixed-Point Configurator.</remarks>
    public interface IFixedPointConfiguratorAnalysisData : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets a value indicating whether the analysis data contains any valid data points.
        /// </summary>
        /// <remarks>
        /// This affects whether the certain graphics are shown in the Configurator for graphing
        /// the data, etc.
        /// </remarks>
        bool HasAnalysis { get; }

        /// <summary>
        /// Gets a value indicating whether the analysis data was generated from a complete set.
        /// </summary>
        /// <remarks>
        /// If True, this indicates that the set of samples that was analyzed represents an accurate snapshot of
        /// the dynamics of the model, from which more definitive suggestions can be made about the 
        /// quality of the current and suggested fixed-point type.
        /// </remarks>
        bool AnalysisIsComplete { get; }

        /// <summary>
        /// Gets the analysis data points that were obtained from analyzing the simulation or recorded data.
        /// </summary>
        IList<IList<Point>> GraphData { get; }

        /// <summary>
        /// Gets the range of the independent analysis axis.
        /// </summary>
        Range<int> XRange { get; }

        /// <summary>
        /// Gets the range of the dependent analysis axis.
        /// </summary>
        Range<double> YRange { get; }

        /// <summary>
        /// Gets the maximum value observed during analysis.
        /// </summary>
        double Maximum { get; }

        /// <summary>
        /// Gets the minimum value observed during analysis.
        /// </summary>
        double Minimum { get; }

        /// <summary>
        /// Gets the minimum absolute value observed during analysis.
        /// </summary>
        double MinimumAbsolute { get; }

        /// <summary>
        /// Gets the percent of observed values that overflowed the analysis settings.
        /// </summary>
        double OverflowPercentage { get; }

        /// <summary>
        /// Gets the percent of observed values that underflowed the analysis settings.
        /// </summary>
        double UnderflowPercentage { get; }

        /// <summary>
        /// Gets the rounding percentage after analyzing the simulation or recorded data.
        /// </summary>
        double RoundingPercentage { get; }

        /// <summary>
        /// Gets the measure of the ratio of the total signal power to the quantization noise
        /// power, calculated from the configured type and bit-settings.
        /// </summary>
        double SignalToQuantizationNoiseRatio { get; }

        /// <summary>
        /// Gets the measure of the ratio of the total signal power to the quantization noise
        /// power, calculated from the observed data, using the configured type and bit-settings.
        /// </summary>
        /// <remarks>
        /// <para>This value will only be relevant if <see cref="IsMeasuredDataAvailable"/> is true.</para>
        /// </remarks>
        double MeasuredSignalToQuantizationNoiseRatio { get; }

        /// <summary>
        /// Gets the percent of observed measured values that overflowed the type and bit settings.
        /// </summary>
        double MeasuredOverflowPercentage { get; }

        /// <summary>
        /// Gets the percent of observed measured values that underflowed the type and bit-settings.
        /// </summary>
        double MeasuredUnderflowPercentage { get; }

        /// <summary>
        /// Gets a value indicating whether the <see cref="MeasuredSignalToQuantizationNoiseRatio"/>,
        /// <see cref="MeasuredOverflowPercentage"/>, and <see cref="MeasuredUnderflowPercentage"/>
        /// are valid.
        /// </summary>
        /// <remarks>
        /// Typically the "measured" analysis data will only be present if this was an analysis
        /// of a running simulation.
        /// </remarks>
        bool IsMeasuredDataAvailable { get; }

        /// <summary>
        /// Gets the suggested type returned from analyzing the simulation or recorded data.
        /// </summary>
        ValriTor SuggestedType { get; }

        /// <summary>
        /// Notify data consumers that analysis calculations have completed.
        /// </summary>
        event EventHandler AnalysisCompleted;

        /// <summary>
        /// Notify data consumers of the current progress of the analysis.
        /// </summary>
        event EventHandler<ProgressChangedEventArgs> AnalysisProgressChanged;
    }
}
