/*
 * Maps a node type name to the dictionary of terminal aliases for that node, using two static
 * tables that are always consulted in the same order. One table is built by a collection
 * initializer when the class's static fields are initialized. The other is filled under a lock on
 * the first call to GetTerminalAliases and then kept for the life of the process.
 * GetTerminalAliases searches the lock-built table first and, on a miss, falls back to the
 * initializer-built table through a private helper; it returns null when neither table knows the
 * name. Each stored value is whatever a node class's static GetTerminalAliases member returned
 * when its entry was added, and every later lookup hands back that same stored object.
 */
using System.Collections.Generic;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Helper class.
    /// </summary>
    public static class AnalysisNodeHelper
    {
        //Temporary hack until memstrm support is added to s-code
        /// <summary>
        /// Utility method to discover whether a given memstrm-compatible function has
        /// an advanced memstrm signature.
        /// The memstrms signature at the wrapper level will be the same as the non-memstrm
        /// function, so this is how we obtain terminal aliases until the memstrm-compatible
        /// functions are added.
        /// </summary>
        private static readonly IDictionary<string, IDictionary<string, string>> _advancedNodeTerminalAliases = new Dictionary<string, IDictionary<string, string>>()
        {
            { "WaveGeneratorSineDBLNode", WaveGeneratorSineDBLNode.GetTerminalAliases },
            { "WaveGeneratorSquareDBLNode", WaveGeneratorSquareDBLNode.GetTerminalAliases },
            { "WaveGeneratorTriangleDBLNode", WaveGeneratorTriangleDBLNode.GetTerminalAliases },
            { "WaveGeneratorSawtoothDBLNode", WaveGeneratorSawtoothDBLNode.GetTerminalAliases },
            { "WaveGeneratorArbitraryArrayNode", WaveGeneratorArbitraryArrayNode.GetTerminalAliases },
            { "WaveGeneratorArbitraryDBLNode", WaveGeneratorArbitraryDBLNode.GetTerminalAliases },
            { "WaveGeneratorArbitraryWaveformNode", WaveGeneratorArbitraryWaveformNode.GetTerminalAliases },
            { "WaveGeneratorConfigurableArrayNode", WaveGeneratorConfigurableArrayNode.GetTerminalAliases },
            { "WaveGeneratorConfigurableDBLNode", WaveGeneratorConfigurableDBLNode.GetTerminalAliases },
            { "WaveGeneratorConfigurableWaveformNode", WaveGeneratorConfigurableWaveformNode.GetTerminalAliases },
            { "WaveGeneratorFormulaArrayNode", WaveGeneratorFormulaArrayNode.GetTerminalAliases },
            { "WaveGeneratorFormulaDBLNode", WaveGeneratorFormulaDBLNode.GetTerminalAliases },
            { "WaveGeneratorFormulaWaveformNode", WaveGeneratorFormulaWaveformNode.GetTerminalAliases },
            { "NoiseGeneratorBinomialArrayNode", NoiseGeneratorBinomialArrayNode.GetTerminalAliases },
            { "NoiseGeneratorBinomialDBLNode", NoiseGeneratorBinomialDBLNode.GetTerminalAliases },
            { "NoiseGeneratorBinomialWaveformNode", NoiseGeneratorBinomialWaveformNode.GetTerminalAliases },
            { "NoiseGeneratorPoissonArrayNode", NoiseGeneratorPoissonArrayNode.GetTerminalAliases },
            { "NoiseGeneratorPoissonDBLNode", NoiseGeneratorPoissonDBLNode.GetTerminalAliases },
            { "NoiseGeneratorPoissonWaveformNode", NoiseGeneratorPoissonWaveformNode.GetTerminalAliases },
            { "NoiseGeneratorBernoulliArrayNode", NoiseGeneratorBernoulliArrayNode.GetTerminalAliases },
            { "NoiseGeneratorBernoulliDBLNode", NoiseGeneratorBernoulliDBLNode.GetTerminalAliases },
            { "NoiseGeneratorBernoulliWaveformNode", NoiseGeneratorBernoulliWaveformNode.GetTerminalAliases },
            { "NoiseGeneratorPeriodicRandomArrayNode", NoiseGeneratorPeriodicRandomArrayNode.GetTerminalAliases },
            { "NoiseGeneratorPeriodicRandomWaveformNode", NoiseGeneratorPeriodicRandomWaveformNode.GetTerminalAliases },
            { "NoiseGeneratorPeriodicRandomDBLNode", NoiseGeneratorPeriodicRandomDBLNode.GetTerminalAliases },
            { "NoiseGeneratorGammaArrayNode", NoiseGeneratorGammaArrayNode.GetTerminalAliases },
            { "NoiseGeneratorGammaDBLNode", NoiseGeneratorGammaDBLNode.GetTerminalAliases },
            { "NoiseGeneratorGammaWaveformNode", NoiseGeneratorGammaWaveformNode.GetTerminalAliases },
            { "NoiseGeneratorHaltonArrayNode", NoiseGeneratorHaltonArrayNode.GetTerminalAliases },
            { "NoiseGeneratorHaltonDBLNode", NoiseGeneratorHaltonDBLNode.GetTerminalAliases },
            { "NoiseGeneratorHaltonWaveformNode", NoiseGeneratorHaltonWaveformNode.GetTerminalAliases },
            { "NoiseGeneratorRichtmeyerArrayNode", NoiseGeneratorRichtmeyerArrayNode.GetTerminalAliases },
            { "NoiseGeneratorRichtmeyerDBLNode", NoiseGeneratorRichtmeyerDBLNode.GetTerminalAliases },
            { "NoiseGeneratorRichtmeyerWaveformNode", NoiseGeneratorRichtmeyerWaveformNode.GetTerminalAliases },
            { "NoiseGeneratorInverseFWaveformNode", NoiseGeneratorInverseFWaveformNode.GetTerminalAliases },
            { "NoiseGeneratorInverseFArrayNode", NoiseGeneratorInverseFArrayNode.GetTerminalAliases },
            { "NoiseGeneratorInverseFDBLNode", NoiseGeneratorInverseFDBLNode.GetTerminalAliases },
            { "NoiseGeneratorUniformDBLNode", NoiseGeneratorUniformDBLNode.GetTerminalAliases },
            { "NoiseGeneratorGaussianDBLNode", NoiseGeneratorGaussianDBLNode.GetTerminalAliases },
            { "PatternGeneratorSineArrayNode", PatternGeneratorSineArrayNode.GetTerminalAliases },
            { "PatternGeneratorSineWaveformNode", PatternGeneratorSineWaveformNode.GetTerminalAliases },
            { "PatternGeneratorTriangleArrayNode", PatternGeneratorTriangleArrayNode.GetTerminalAliases },
            { "PatternGeneratorTriangleWaveformNode", PatternGeneratorTriangleWaveformNode.GetTerminalAliases },
            { "PatternGeneratorPulseArrayNode", PatternGeneratorPulseArrayNode.GetTerminalAliases },
            { "PatternGeneratorPulseWaveformNode", PatternGeneratorPulseWaveformNode.GetTerminalAliases },
            { "PatternGeneratorChirpArrayNode", PatternGeneratorChirpArrayNode.GetTerminalAliases },
            { "PatternGeneratorChirpWaveformNode", PatternGeneratorChirpWaveformNode.GetTerminalAliases },
            { "PatternGeneratorImpulseArrayNode", PatternGeneratorImpulseArrayNode.GetTerminalAliases },
            { "PatternGeneratorImpulseWaveformNode", PatternGeneratorImpulseWaveformNode.GetTerminalAliases },
            { "PatternGeneratorGaussianModulatedSineArrayNode", PatternGeneratorGaussianModulatedSineArrayNode.GetTerminalAliases },
            { "PatternGeneratorGaussianModulatedSineWaveformNode", PatternGeneratorGaussianModulatedSineWaveformNode.GetTerminalAliases },
            { "PatternGeneratorGaussianMonopulseArrayNode", PatternGeneratorGaussianMonopulseArrayNode.GetTerminalAliases },
            { "PatternGeneratorGaussianMonopulseWaveformNode", PatternGeneratorGaussianMonopulseWaveformNode.GetTerminalAliases },
            { "PatternGeneratorSincArrayNode", PatternGeneratorSincArrayNode.GetTerminalAliases },
            { "PatternGeneratorSincWaveformNode", PatternGeneratorSincWaveformNode.GetTerminalAliases },
            { "PatternGeneratorPeriodicSincArrayNode", PatternGeneratorPeriodicSincArrayNode.GetTerminalAliases },
            { "PatternGeneratorPeriodicSincWaveformNode", PatternGeneratorPeriodicSincWaveformNode.GetTerminalAliases },
            { "CurveFittingLinearDBLScalarNode", CurveFittingLinearDBLScalarNode.GetTerminalAliases },
            { "CurveFittingGeneralPolynomialDBLScalarNode", CurveFittingGeneralPolynomialDBLScalarNode.GetTerminalAliases },
            { "CurveFittingPowerDBLArrayNode", CurveFittingPowerDBLArrayNode.GetTerminalAliases },
            { "CurveFittingLogarithmDBLArrayNode", CurveFittingLogarithmDBLArrayNode.GetTerminalAliases },
            { "CurveFittingExponentialDBLArrayNode", CurveFittingExponentialDBLArrayNode.GetTerminalAliases },
            { "CurveFittingExponentialDBLScalarNode", CurveFittingExponentialDBLScalarNode.GetTerminalAliases },
            { "CurveFittingExponentialWaveformSingleChannelNode", CurveFittingExponentialWaveformSingleChannelNode.GetTerminalAliases },
            { "CurveFittingExponentialWaveformMultipleChannelNode", CurveFittingExponentialWaveformMultipleChannelNode.GetTerminalAliases },
            { "CurveFittingGaussianPeakDBLArrayNode", CurveFittingGaussianPeakDBLArrayNode.GetTerminalAliases },
            { "CurveFittingGaussianPeakWaveformSingleChannelNode", CurveFittingGaussianPeakWaveformSingleChannelNode.GetTerminalAliases },
            { "CurveFittingGaussianPeakWaveformMultipleChannelNode", CurveFittingGaussianPeakWaveformMultipleChannelNode.GetTerminalAliases },
            { "HistogramContinuousDBLNode", HistogramContinuousDBLNode.GetTerminalAliases },
            { "HistogramArbitraryBinsDBLArraySingleChannelNode", HistogramArbitraryBinsDBLArraySingleChannelNode.GetTerminalAliases },
            { "ButterworthLowpassFilterCDBArrayNode", ButterworthLowpassFilterCDBArrayNode.GetTerminalAliases },
            { "ButterworthHighpassFilterCDBArrayNode", ButterworthHighpassFilterCDBArrayNode.GetTerminalAliases },
            { "ButterworthBandpassFilterCDBArrayNode", ButterworthBandpassFilterCDBArrayNode.GetTerminalAliases },
            { "ButterworthBandstopFilterCDBArrayNode", ButterworthBandstopFilterCDBArrayNode.GetTerminalAliases },
            { "ButterworthLowpassFilterCDBNode", ButterworthLowpassFilterCDBNode.GetTerminalAliases },
            { "ButterworthHighpassFilterCDBNode", ButterworthHighpassFilterCDBNode.GetTerminalAliases },
            { "ButterworthBandpassFilterCDBNode", ButterworthBandpassFilterCDBNode.GetTerminalAliases },
            { "ButterworthBandstopFilterCDBNode", ButterworthBandstopFilterCDBNode.GetTerminalAliases },
            { "ButterworthLowpassFilterDBLNode", ButterworthLowpassFilterDBLNode.GetTerminalAliases },
            { "ButterworthHighpassFilterDBLNode", ButterworthHighpassFilterDBLNode.GetTerminalAliases },
            { "ButterworthBandpassFilterDBLNode", ButterworthBandpassFilterDBLNode.GetTerminalAliases },
            { "ButterworthBandstopFilterDBLNode", ButterworthBandstopFilterDBLNode.GetTerminalAliases },
            { "ChebyshevLowpassFilterDBLArrayNode", ChebyshevLowpassFilterDBLArrayNode.GetTerminalAliases },
            { "ChebyshevLowpassFilterCDBArrayNode", ChebyshevLowpassFilterCDBArrayNode.GetTerminalAliases },
            { "ChebyshevLowpassFilterDBLNode", ChebyshevLowpassFilterDBLNode.GetTerminalAliases },
            { "ChebyshevLowpassFilterCDBNode", ChebyshevLowpassFilterCDBNode.GetTerminalAliases },
            { "ChebyshevLowpassFilter2DDBLArrayNode", ChebyshevLowpassFilter2DDBLArrayNode.GetTerminalAliases },
            { "ChebyshevLowpassFilterSingleChannelNode", ChebyshevLowpassFilterSingleChannelNode.GetTerminalAliases },
            { "ChebyshevLowpassFilterMultipleChannelNode", ChebyshevLowpassFilterMultipleChannelNode.GetTerminalAliases },
            { "ChebyshevHighpassFilterDBLArrayNode", ChebyshevHighpassFilterDBLArrayNode.GetTerminalAliases },
            { "ChebyshevHighpassFilterCDBArrayNode", ChebyshevHighpassFilterCDBArrayNode.GetTerminalAliases },
            { "ChebyshevHighpassFilterDBLNode", ChebyshevHighpassFilterDBLNode.GetTerminalAliases },
            { "ChebyshevHighpassFilterCDBNode", ChebyshevHighpassFilterCDBNode.GetTerminalAliases },
            { "ChebyshevHighpassFilter2DDBLArrayNode", ChebyshevHighpassFilter2DDBLArrayNode.GetTerminalAliases },
            { "ChebyshevHighpassFilterSingleChannelNode", ChebyshevHighpassFilterSingleChannelNode.GetTerminalAliases },
            { "ChebyshevHighpassFilterMultipleChannelNode", ChebyshevHighpassFilterMultipleChannelNode.GetTerminalAliases },
            { "ChebyshevBandpassFilterDBLArrayNode", ChebyshevBandpassFilterDBLArrayNode.GetTerminalAliases },
            { "ChebyshevBandpassFilterCDBArrayNode", ChebyshevBandpassFilterCDBArrayNode.GetTerminalAliases },
            { "ChebyshevBandpassFilterDBLNode", ChebyshevBandpassFilterDBLNode.GetTerminalAliases },
            { "ChebyshevBandpassFilterCDBNode", ChebyshevBandpassFilterCDBNode.GetTerminalAliases },
            { "ChebyshevBandpassFilter2DDBLArrayNode", ChebyshevBandpassFilter2DDBLArrayNode.GetTerminalAliases },
            { "ChebyshevBandpassFilterSingleChannelNode", ChebyshevBandpassFilterSingleChannelNode.GetTerminalAliases },
            { "ChebyshevBandpassFilterMultipleChannelNode", ChebyshevBandpassFilterMultipleChannelNode.GetTerminalAliases },
            { "ChebyshevBandstopFilterDBLArrayNode", ChebyshevBandstopFilterDBLArrayNode.GetTerminalAliases },
            { "ChebyshevBandstopFilterCDBArrayNode", ChebyshevBandstopFilterCDBArrayNode.GetTerminalAliases },
            { "ChebyshevBandstopFilterDBLNode", ChebyshevBandstopFilterDBLNode.GetTerminalAliases },
            { "ChebyshevBandstopFilterCDBNode", ChebyshevBandstopFilterCDBNode.GetTerminalAliases },
            { "ChebyshevBandstopFilter2DDBLArrayNode", ChebyshevBandstopFilter2DDBLArrayNode.GetTerminalAliases },
            { "ChebyshevBandstopFilterSingleChannelNode", ChebyshevBandstopFilterSingleChannelNode.GetTerminalAliases },
            { "ChebyshevBandstopFilterMultipleChannelNode", ChebyshevBandstopFilterMultipleChannelNode.GetTerminalAliases },
            { "InverseChebyshevLowpassFilterDBLArrayNode", InverseChebyshevLowpassFilterDBLArrayNode.GetTerminalAliases },
            { "InverseChebyshevLowpassFilterCDBArrayNode", InverseChebyshevLowpassFilterCDBArrayNode.GetTerminalAliases },
            { "InverseChebyshevLowpassFilterDBLNode", InverseChebyshevLowpassFilterDBLNode.GetTerminalAliases },
            { "InverseChebyshevLowpassFilterCDBNode", InverseChebyshevLowpassFilterCDBNode.GetTerminalAliases },
            { "InverseChebyshevLowpassFilter2DDBLArrayNode", InverseChebyshevLowpassFilter2DDBLArrayNode.GetTerminalAliases },
            { "InverseChebyshevLowpassFilterSingleChannelNode", InverseChebyshevLowpassFilterSingleChannelNode.GetTerminalAliases },
            { "InverseChebyshevLowpassFilterMultipleChannelNode", InverseChebyshevLowpassFilterMultipleChannelNode.GetTerminalAliases },
            { "InverseChebyshevHighpassFilterDBLArrayNode", InverseChebyshevHighpassFilterDBLArrayNode.GetTerminalAliases },
            { "InverseChebyshevHighpassFilterCDBArrayNode", InverseChebyshevHighpassFilterCDBArrayNode.GetTerminalAliases },
            { "InverseChebyshevHighpassFilterDBLNode", InverseChebyshevHighpassFilterDBLNode.GetTerminalAliases },
            { "InverseChebyshevHighpassFilterCDBNode", InverseChebyshevHighpassFilterCDBNode.GetTerminalAliases },
            { "InverseChebyshevHighpassFilter2DDBLArrayNode", InverseChebyshevHighpassFilter2DDBLArrayNode.GetTerminalAliases },
            { "InverseChebyshevHighpassFilterSingleChannelNode", InverseChebyshevHighpassFilterSingleChannelNode.GetTerminalAliases },
            { "InverseChebyshevHighpassFilterMultipleChannelNode", InverseChebyshevHighpassFilterMultipleChannelNode.GetTerminalAliases },
            { "InverseChebyshevBandpassFilterDBLArrayNode", InverseChebyshevBandpassFilterDBLArrayNode.GetTerminalAliases },
            { "InverseChebyshevBandpassFilterCDBArrayNode", InverseChebyshevBandpassFilterCDBArrayNode.GetTerminalAliases },
            { "InverseChebyshevBandpassFilterDBLNode", InverseChebyshevBandpassFilterDBLNode.GetTerminalAliases },
            { "InverseChebyshevBandpassFilterCDBNode", InverseChebyshevBandpassFilterCDBNode.GetTerminalAliases },
            { "InverseChebyshevBandpassFilter2DDBLArrayNode", InverseChebyshevBandpassFilter2DDBLArrayNode.GetTerminalAliases },
            { "InverseChebyshevBandpassFilterSingleChannelNode", InverseChebyshevBandpassFilterSingleChannelNode.GetTerminalAliases },
            { "InverseChebyshevBandpassFilterMultipleChannelNode", InverseChebyshevBandpassFilterMultipleChannelNode.GetTerminalAliases },
            { "InverseChebyshevBandstopFilterDBLArrayNode", InverseChebyshevBandstopFilterDBLArrayNode.GetTerminalAliases },
            { "InverseChebyshevBandstopFilterCDBArrayNode", InverseChebyshevBandstopFilterCDBArrayNode.GetTerminalAliases },
            { "InverseChebyshevBandstopFilterDBLNode", InverseChebyshevBandstopFilterDBLNode.GetTerminalAliases },
            { "InverseChebyshevBandstopFilterCDBNode", InverseChebyshevBandstopFilterCDBNode.GetTerminalAliases },
            { "InverseChebyshevBandstopFilter2DDBLArrayNode", InverseChebyshevBandstopFilter2DDBLArrayNode.GetTerminalAliases },
            { "InverseChebyshevBandstopFilterSingleChannelNode", InverseChebyshevBandstopFilterSingleChannelNode.GetTerminalAliases },
            { "InverseChebyshevBandstopFilterMultipleChannelNode", InverseChebyshevBandstopFilterMultipleChannelNode.GetTerminalAliases },
            { "EllipticLowpassFilterDBLArrayNode", EllipticLowpassFilterDBLArrayNode.GetTerminalAliases },
            { "EllipticLowpassFilterCDBArrayNode", EllipticLowpassFilterCDBArrayNode.GetTerminalAliases },
            { "EllipticLowpassFilterDBLNode", EllipticLowpassFilterDBLNode.GetTerminalAliases },
            { "EllipticLowpassFilterCDBNode", EllipticLowpassFilterCDBNode.GetTerminalAliases },
            { "EllipticLowpassFilter2DDBLArrayNode", EllipticLowpassFilter2DDBLArrayNode.GetTerminalAliases },
            { "EllipticLowpassFilterSingleChannelNode", EllipticLowpassFilterSingleChannelNode.GetTerminalAliases },
            { "EllipticLowpassFilterMultipleChannelNode", EllipticLowpassFilterMultipleChannelNode.GetTerminalAliases },
            { "EllipticHighpassFilterDBLArrayNode", EllipticHighpassFilterDBLArrayNode.GetTerminalAliases },
            { "EllipticHighpassFilterCDBArrayNode", EllipticHighpassFilterCDBArrayNode.GetTerminalAliases },
            { "EllipticHighpassFilterDBLNode", EllipticHighpassFilterDBLNode.GetTerminalAliases },
            { "EllipticHighpassFilterCDBNode", EllipticHighpassFilterCDBNode.GetTerminalAliases },
            { "EllipticHighpassFilter2DDBLArrayNode", EllipticHighpassFilter2DDBLArrayNode.GetTerminalAliases },
            { "EllipticHighpassFilterSingleChannelNode", EllipticHighpassFilterSingleChannelNode.GetTerminalAliases },
            { "EllipticHighpassFilterMultipleChannelNode", EllipticHighpassFilterMultipleChannelNode.GetTerminalAliases },
            { "EllipticBandpassFilterDBLArrayNode", EllipticBandpassFilterDBLArrayNode.GetTerminalAliases },
            { "EllipticBandpassFilterCDBArrayNode", EllipticBandpassFilterCDBArrayNode.GetTerminalAliases },
            { "EllipticBandpassFilterDBLNode", EllipticBandpassFilterDBLNode.GetTerminalAliases },
            { "EllipticBandpassFilterCDBNode", EllipticBandpassFilterCDBNode.GetTerminalAliases },
            { "EllipticBandpassFilter2DDBLArrayNode", EllipticBandpassFilter2DDBLArrayNode.GetTerminalAliases },
            { "EllipticBandpassFilterSingleChannelNode", EllipticBandpassFilterSingleChannelNode.GetTerminalAliases },
            { "EllipticBandpassFilterMultipleChannelNode", EllipticBandpassFilterMultipleChannelNode.GetTerminalAliases },
            { "EllipticBandstopFilterDBLArrayNode", EllipticBandstopFilterDBLArrayNode.GetTerminalAliases },
            { "EllipticBandstopFilterCDBArrayNode", EllipticBandstopFilterCDBArrayNode.GetTerminalAliases },
            { "EllipticBandstopFilterDBLNode", EllipticBandstopFilterDBLNode.GetTerminalAliases },
            { "EllipticBandstopFilterCDBNode", EllipticBandstopFilterCDBNode.GetTerminalAliases },
            { "EllipticBandstopFilter2DDBLArrayNode", EllipticBandstopFilter2DDBLArrayNode.GetTerminalAliases },
            { "EllipticBandstopFilterSingleChannelNode", EllipticBandstopFilterSingleChannelNode.GetTerminalAliases },
            { "EllipticBandstopFilterMultipleChannelNode", EllipticBandstopFilterMultipleChannelNode.GetTerminalAliases },
            { "BesselLowpassFilterDBLArrayNode", BesselLowpassFilterDBLArrayNode.GetTerminalAliases },
            { "BesselLowpassFilterCDBArrayNode", BesselLowpassFilterCDBArrayNode.GetTerminalAliases },
            { "BesselLowpassFilterDBLNode", BesselLowpassFilterDBLNode.GetTerminalAliases },
            { "BesselLowpassFilterCDBNode", BesselLowpassFilterCDBNode.GetTerminalAliases },
            { "BesselLowpassFilter2DDBLArrayNode", BesselLowpassFilter2DDBLArrayNode.GetTerminalAliases },
            { "BesselLowpassFilterSingleChannelNode", BesselLowpassFilterSingleChannelNode.GetTerminalAliases },
            { "BesselLowpassFilterMultipleChannelNode", BesselLowpassFilterMultipleChannelNode.GetTerminalAliases },
            { "BesselHighpassFilterDBLArrayNode", BesselHighpassFilterDBLArrayNode.GetTerminalAliases },
            { "BesselHighpassFilterCDBArrayNode", BesselHighpassFilterCDBArrayNode.GetTerminalAliases },
            { "BesselHighpassFilterDBLNode", BesselHighpassFilterDBLNode.GetTerminalAliases },
            { "BesselHighpassFilterCDBNode", BesselHighpassFilterCDBNode.GetTerminalAliases },
            { "BesselHighpassFilter2DDBLArrayNode", BesselHighpassFilter2DDBLArrayNode.GetTerminalAliases },
            { "BesselHighpassFilterSingleChannelNode", BesselHighpassFilterSingleChannelNode.GetTerminalAliases },
            { "BesselHighpassFilterMultipleChannelNode", BesselHighpassFilterMultipleChannelNode.GetTerminalAliases },
            { "BesselBandpassFilterDBLArrayNode", BesselBandpassFilterDBLArrayNode.GetTerminalAliases },
            { "BesselBandpassFilterCDBArrayNode", BesselBandpassFilterCDBArrayNode.GetTerminalAliases },
            { "BesselBandpassFilterDBLNode", BesselBandpassFilterDBLNode.GetTerminalAliases },
            { "BesselBandpassFilterCDBNode", BesselBandpassFilterCDBNode.GetTerminalAliases },
            { "BesselBandpassFilter2DDBLArrayNode", BesselBandpassFilter2DDBLArrayNode.GetTerminalAliases },
            { "BesselBandpassFilterSingleChannelNode", BesselBandpassFilterSingleChannelNode.GetTerminalAliases },
            { "BesselBandpassFilterMultipleChannelNode", BesselBandpassFilterMultipleChannelNode.GetTerminalAliases },
            { "BesselBandstopFilterDBLArrayNode", BesselBandstopFilterDBLArrayNode.GetTerminalAliases },
            { "BesselBandstopFilterCDBArrayNode", BesselBandstopFilterCDBArrayNode.GetTerminalAliases },
            { "BesselBandstopFilterDBLNode", BesselBandstopFilterDBLNode.GetTerminalAliases },
            { "BesselBandstopFilterCDBNode", BesselBandstopFilterCDBNode.GetTerminalAliases },
            { "BesselBandstopFilter2DDBLArrayNode", BesselBandstopFilter2DDBLArrayNode.GetTerminalAliases },
            { "BesselBandstopFilterSingleChannelNode", BesselBandstopFilterSingleChannelNode.GetTerminalAliases },
            { "BesselBandstopFilterMultipleChannelNode", BesselBandstopFilterMultipleChannelNode.GetTerminalAliases },
            { "EquiRippleLowpassFilterDBLArrayNode", EquiRippleLowpassFilterDBLArrayNode.GetTerminalAliases },
            { "EquiRippleLowpassFilterCDBArrayNode", EquiRippleLowpassFilterCDBArrayNode.GetTerminalAliases },
            { "EquiRippleLowpassFilterDBLNode", EquiRippleLowpassFilterDBLNode.GetTerminalAliases },
            { "EquiRippleLowpassFilterCDBNode", EquiRippleLowpassFilterCDBNode.GetTerminalAliases },
            { "EquiRippleLowpassFilter2DDBLArrayNode", EquiRippleLowpassFilter2DDBLArrayNode.GetTerminalAliases },
            { "EquiRippleLowpassFilterSingleChannelNode", EquiRippleLowpassFilterSingleChannelNode.GetTerminalAliases },
            { "EquiRippleLowpassFilterMultipleChannelNode", EquiRippleLowpassFilterMultipleChannelNode.GetTerminalAliases },
            { "EquiRippleHighpassFilterDBLArrayNode", EquiRippleHighpassFilterDBLArrayNode.GetTerminalAliases },
            { "EquiRippleHighpassFilterCDBArrayNode", EquiRippleHighpassFilterCDBArrayNode.GetTerminalAliases },
            { "EquiRippleHighpassFilterDBLNode", EquiRippleHighpassFilterDBLNode.GetTerminalAliases },
            { "EquiRippleHighpassFilterCDBNode", EquiRippleHighpassFilterCDBNode.GetTerminalAliases },
            { "EquiRippleHighpassFilter2DDBLArrayNode", EquiRippleHighpassFilter2DDBLArrayNode.GetTerminalAliases },
            { "EquiRippleHighpassFilterSingleChannelNode", EquiRippleHighpassFilterSingleChannelNode.GetTerminalAliases },
            { "EquiRippleHighpassFilterMultipleChannelNode", EquiRippleHighpassFilterMultipleChannelNode.GetTerminalAliases },
            { "EquiRippleBandpassFilterDBLArrayNode", EquiRippleBandpassFilterDBLArrayNode.GetTerminalAliases },
            { "EquiRippleBandpassFilterCDBArrayNode", EquiRippleBandpassFilterCDBArrayNode.GetTerminalAliases },
            { "EquiRippleBandpassFilterDBLNode", EquiRippleBandpassFilterDBLNode.GetTerminalAliases },
            { "EquiRippleBandpassFilterCDBNode", EquiRippleBandpassFilterCDBNode.GetTerminalAliases },
            { "EquiRippleBandpassFilter2DDBLArrayNode", EquiRippleBandpassFilter2DDBLArrayNode.GetTerminalAliases },
            { "EquiRippleBandpassFilterSingleChannelNode", EquiRippleBandpassFilterSingleChannelNode.GetTerminalAliases },
            { "EquiRippleBandpassFilterMultipleChannelNode", EquiRippleBandpassFilterMultipleChannelNode.GetTerminalAliases },
            { "EquiRippleBandstopFilterDBLArrayNode", EquiRippleBandstopFilterDBLArrayNode.GetTerminalAliases },
            { "EquiRippleBandstopFilterCDBArrayNode", EquiRippleBandstopFilterCDBArrayNode.GetTerminalAliases },
            { "EquiRippleBandstopFilterDBLNode", EquiRippleBandstopFilterDBLNode.GetTerminalAliases },
            { "EquiRippleBandstopFilterCDBNode", EquiRippleBandstopFilterCDBNode.GetTerminalAliases },
            { "EquiRippleBandstopFilter2DDBLArrayNode", EquiRippleBandstopFilter2DDBLArrayNode.GetTerminalAliases },
            { "EquiRippleBandstopFilterSingleChannelNode", EquiRippleBandstopFilterSingleChannelNode.GetTerminalAliases },
            { "EquiRippleBandstopFilterMultipleChannelNode", EquiRippleBandstopFilterMultipleChannelNode.GetTerminalAliases },
            { "FIRWindowedLowpassFilterDBLArrayNode", FIRWindowedLowpassFilterDBLArrayNode.GetTerminalAliases },
            { "FIRWindowedLowpassFilterCDBArrayNode", FIRWindowedLowpassFilterCDBArrayNode.GetTerminalAliases },
            { "FIRWindowedLowpassFilterDBLNode", FIRWindowedLowpassFilterDBLNode.GetTerminalAliases },
            { "FIRWindowedLowpassFilterCDBNode", FIRWindowedLowpassFilterCDBNode.GetTerminalAliases },
            { "FIRWindowedLowpassFilter2DDBLArrayNode", FIRWindowedLowpassFilter2DDBLArrayNode.GetTerminalAliases },
            { "FIRWindowedLowpassFilterSingleChannelNode", FIRWindowedLowpassFilterSingleChannelNode.GetTerminalAliases },
            { "FIRWindowedLowpassFilterMultipleChannelNode", FIRWindowedLowpassFilterMultipleChannelNode.GetTerminalAliases },
            { "FIRWindowedHighpassFilterDBLArrayNode", FIRWindowedHighpassFilterDBLArrayNode.GetTerminalAliases },
            { "FIRWindowedHighpassFilterCDBArrayNode", FIRWindowedHighpassFilterCDBArrayNode.GetTerminalAliases },
            { "FIRWindowedHighpassFilterDBLNode", FIRWindowedHighpassFilterDBLNode.GetTerminalAliases },
            { "FIRWindowedHighpassFilterCDBNode", FIRWindowedHighpassFilterCDBNode.GetTerminalAliases },
            { "FIRWindowedHighpassFilter2DDBLArrayNode", FIRWindowedHighpassFilter2DDBLArrayNode.GetTerminalAliases },
            { "FIRWindowedHighpassFilterSingleChannelNode", FIRWindowedHighpassFilterSingleChannelNode.GetTerminalAliases },
            { "FIRWindowedHighpassFilterMultipleChannelNode", FIRWindowedHighpassFilterMultipleChannelNode.GetTerminalAliases },
            { "FIRWindowedBandpassFilterDBLArrayNode", FIRWindowedBandpassFilterDBLArrayNode.GetTerminalAliases },
            { "FIRWindowedBandpassFilterCDBArrayNode", FIRWindowedBandpassFilterCDBArrayNode.GetTerminalAliases },
            { "FIRWindowedBandpassFilterDBLNode", FIRWindowedBandpassFilterDBLNode.GetTerminalAliases },
            { "FIRWindowedBandpassFilterCDBNode", FIRWindowedBandpassFilterCDBNode.GetTerminalAliases },
            { "FIRWindowedBandpassFilter2DDBLArrayNode", FIRWindowedBandpassFilter2DDBLArrayNode.GetTerminalAliases },
            { "FIRWindowedBandpassFilterSingleChannelNode", FIRWindowedBandpassFilterSingleChannelNode.GetTerminalAliases },
            { "FIRWindowedBandpassFilterMultipleChannelNode", FIRWindowedBandpassFilterMultipleChannelNode.GetTerminalAliases },
            { "FIRWindowedBandstopFilterDBLArrayNode", FIRWindowedBandstopFilterDBLArrayNode.GetTerminalAliases },
            { "FIRWindowedBandstopFilterCDBArrayNode", FIRWindowedBandstopFilterCDBArrayNode.GetTerminalAliases },
            { "FIRWindowedBandstopFilterDBLNode", FIRWindowedBandstopFilterDBLNode.GetTerminalAliases },
            { "FIRWindowedBandstopFilterCDBNode", FIRWindowedBandstopFilterCDBNode.GetTerminalAliases },
            { "FIRWindowedBandstopFilter2DDBLArrayNode", FIRWindowedBandstopFilter2DDBLArrayNode.GetTerminalAliases },
            { "FIRWindowedBandstopFilterSingleChannelNode", FIRWindowedBandstopFilterSingleChannelNode.GetTerminalAliases },
            { "FIRWindowedBandstopFilterMultipleChannelNode", FIRWindowedBandstopFilterMultipleChannelNode.GetTerminalAliases },
            { "SignalCorrelationAutoCDBNode", SignalCorrelationAutoCDBNode.GetTerminalAliases },
            { "SignalCorrelationAutoScalarDBLNode", SignalCorrelationAutoScalarDBLNode.GetTerminalAliases },
            { "SignalCorrelationCrossCDBNode", SignalCorrelationCrossCDBNode.GetTerminalAliases },
            { "SignalCorrelationCrossScalarDBLNode", SignalCorrelationCrossScalarDBLNode.GetTerminalAliases },
            { "SignalCorrelationCross1DDBLAndScalarDBLNode", SignalCorrelationCross1DDBLAndScalarDBLNode.GetTerminalAliases },
            { "SignalCorrelationCrossScalarDBLAnd1DDBLNode", SignalCorrelationCrossScalarDBLAnd1DDBLNode.GetTerminalAliases },
            { "SignalCorrelation2DAutoDBLNode", SignalCorrelation2DAutoDBLNode.GetTerminalAliases },
            { "SignalCorrelation2DAutoCDBNode", SignalCorrelation2DAutoCDBNode.GetTerminalAliases },
            { "SignalCorrelation2DCrossDBLNode", SignalCorrelation2DCrossDBLNode.GetTerminalAliases },
            { "SignalCorrelation2DCrossCDBNode", SignalCorrelation2DCrossCDBNode.GetTerminalAliases },
            { "SignalCorrelationMatrixAutoDBLNode", SignalCorrelationMatrixAutoDBLNode.GetTerminalAliases },
            { "SignalCorrelationMatrixAutoCDBNode", SignalCorrelationMatrixAutoCDBNode.GetTerminalAliases },
            { "LimitTestingConstantFrequencySingleChannelNode", LimitTestingConstantFrequencySingleChannelNode.GetTerminalAliases },
            { "LimitTestingConstantFrequencyMultipleChannelNode", LimitTestingConstantFrequencyMultipleChannelNode.GetTerminalAliases },
            { "LimitTestingVariableTimeSingleChannelNode", LimitTestingVariableTimeSingleChannelNode.GetTerminalAliases },
            { "LimitTestingVariableFrequencySingleChannelNode", LimitTestingVariableFrequencySingleChannelNode.GetTerminalAliases },
            { "ToneMeasurementsSingleToneSingleChannelNode", ToneMeasurementsSingleToneSingleChannelNode.GetTerminalAliases },
            { "ToneMeasurementsSingleToneMultipleChannelNode", ToneMeasurementsSingleToneMultipleChannelNode.GetTerminalAliases },
            { "ToneMeasurementsMultipleToneSingleChannelNode", ToneMeasurementsMultipleToneSingleChannelNode.GetTerminalAliases },
            { "ToneMeasurementsMultipleToneMultipleChannelNode", ToneMeasurementsMultipleToneMultipleChannelNode.GetTerminalAliases },
            { "ToneMeasurementsSingleToneSingleChannelCDBNode", ToneMeasurementsSingleToneSingleChannelCDBNode.GetTerminalAliases },
            { "ToneMeasurementsSingleToneMultipleChannelCDBNode", ToneMeasurementsSingleToneMultipleChannelCDBNode.GetTerminalAliases },
            { "ToneMeasurementsMultipleToneSingleChannelCDBNode", ToneMeasurementsMultipleToneSingleChannelCDBNode.GetTerminalAliases },
            { "ToneMeasurementsMultipleToneMultipleChannelCDBNode", ToneMeasurementsMultipleToneMultipleChannelCDBNode.GetTerminalAliases },
            { "ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsNode", ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsNode.GetTerminalAliases },
            { "ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDBNode", ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDBNode.GetTerminalAliases },
            { "FFTSpectrumMagPhaseSingleShotDBLNode", FFTSpectrumMagPhaseSingleShotDBLNode.GetTerminalAliases },
            { "FFTSpectrumMagPhaseSingleShotDBLArrayNode", FFTSpectrumMagPhaseSingleShotDBLArrayNode.GetTerminalAliases },
            { "FFTSpectrumMagPhaseSingleShotCDBArrayNode", FFTSpectrumMagPhaseSingleShotCDBArrayNode.GetTerminalAliases },
            { "FFTSpectrumMagPhaseSingleShot2DDBLArrayNode", FFTSpectrumMagPhaseSingleShot2DDBLArrayNode.GetTerminalAliases },
            { "FFTSpectrumMagPhaseSingleShot2DCDBArrayNode", FFTSpectrumMagPhaseSingleShot2DCDBArrayNode.GetTerminalAliases },
            { "FFTSpectrumMagPhaseSingleShotSingleChannelNode", FFTSpectrumMagPhaseSingleShotSingleChannelNode.GetTerminalAliases },
            { "FFTSpectrumMagPhaseSingleShotMultipleChannelNode", FFTSpectrumMagPhaseSingleShotMultipleChannelNode.GetTerminalAliases },
            { "FFTSpectrumMagPhaseSingleShotSingleChannelCDBNode", FFTSpectrumMagPhaseSingleShotSingleChannelCDBNode.GetTerminalAliases },
            { "FFTSpectrumMagPhaseSingleShotMultipleChannelCDBNode", FFTSpectrumMagPhaseSingleShotMultipleChannelCDBNode.GetTerminalAliases },
            { "FFTSpectrumMagPhaseContinuousSingleChannelNode", FFTSpectrumMagPhaseContinuousSingleChannelNode.GetTerminalAliases },
            { "FFTSpectrumMagPhaseContinuousMultipleChannelNode", FFTSpectrumMagPhaseContinuousMultipleChannelNode.GetTerminalAliases },
            { "FFTSpectrumMagPhaseContinuousSingleChannelCDBNode", FFTSpectrumMagPhaseContinuousSingleChannelCDBNode.GetTerminalAliases },
            { "FFTSpectrumMagPhaseContinuousMultipleChannelCDBNode", FFTSpectrumMagPhaseContinuousMultipleChannelCDBNode.GetTerminalAliases },
            { "FFTSpectrumMagPhaseContinuousDBLArrayNode", FFTSpectrumMagPhaseContinuousDBLArrayNode.GetTerminalAliases },
            { "FFTSpectrumMagPhaseContinuousCDBArrayNode", FFTSpectrumMagPhaseContinuousCDBArrayNode.GetTerminalAliases },
            { "FFTSpectrumMagPhaseContinuous2DDBLArrayNode", FFTSpectrumMagPhaseContinuous2DDBLArrayNode.GetTerminalAliases },
            { "FFTSpectrumMagPhaseContinuous2DCDBArrayNode", FFTSpectrumMagPhaseContinuous2DCDBArrayNode.GetTerminalAliases },
            { "FFTSpectrumRealImSingleShotSingleChannelNode", FFTSpectrumRealImSingleShotSingleChannelNode.GetTerminalAliases },
            { "FFTSpectrumRealImSingleShotMultipleChannelNode", FFTSpectrumRealImSingleShotMultipleChannelNode.GetTerminalAliases },
            { "FFTSpectrumRealImSingleShotSingleChannelCDBNode", FFTSpectrumRealImSingleShotSingleChannelCDBNode.GetTerminalAliases },
            { "FFTSpectrumRealImSingleShotMultipleChannelCDBNode", FFTSpectrumRealImSingleShotMultipleChannelCDBNode.GetTerminalAliases },
            { "FFTSpectrumRealImSingleShotDBLArrayNode", FFTSpectrumRealImSingleShotDBLArrayNode.GetTerminalAliases },
            { "FFTSpectrumRealImSingleShotCDBArrayNode", FFTSpectrumRealImSingleShotCDBArrayNode.GetTerminalAliases },
            { "FFTSpectrumRealImSingleShot2DDBLArrayNode", FFTSpectrumRealImSingleShot2DDBLArrayNode.GetTerminalAliases },
            { "FFTSpectrumRealImSingleShot2DCDBArrayNode", FFTSpectrumRealImSingleShot2DCDBArrayNode.GetTerminalAliases },
            { "FFTSpectrumRealImContinuousSingleChannelNode", FFTSpectrumRealImContinuousSingleChannelNode.GetTerminalAliases },
            { "FFTSpectrumRealImContinuousMultipleChannelNode", FFTSpectrumRealImContinuousMultipleChannelNode.GetTerminalAliases },
            { "FFTSpectrumRealImContinuousSingleChannelCDBNode", FFTSpectrumRealImContinuousSingleChannelCDBNode.GetTerminalAliases },
            { "FFTSpectrumRealImContinuousMultipleChannelCDBNode", FFTSpectrumRealImContinuousMultipleChannelCDBNode.GetTerminalAliases },
            { "FFTSpectrumRealImContinuousDBLArrayNode", FFTSpectrumRealImContinuousDBLArrayNode.GetTerminalAliases },
            { "FFTSpectrumRealImContinuousCDBArrayNode", FFTSpectrumRealImContinuousCDBArrayNode.GetTerminalAliases },
            { "FFTSpectrumRealImContinuous2DDBLArrayNode", FFTSpectrumRealImContinuous2DDBLArrayNode.GetTerminalAliases },
            { "FFTSpectrumRealImContinuous2DCDBArrayNode", FFTSpectrumRealImContinuous2DCDBArrayNode.GetTerminalAliases },
            { "AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBLNode", AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBLNode.GetTerminalAliases },
            { "AmplitudeMeasurementsACDCAndRMSContinuousSingleChannelNode", AmplitudeMeasurementsACDCAndRMSContinuousSingleChannelNode.GetTerminalAliases },
            { "AmplitudeMeasurementsACDCAndRMSContinuousMultipleChannelNode", AmplitudeMeasurementsACDCAndRMSContinuousMultipleChannelNode.GetTerminalAliases },
            { "AmplitudeMeasurementsAmplitudeLevelsSingleChannelNode", AmplitudeMeasurementsAmplitudeLevelsSingleChannelNode.GetTerminalAliases },
            { "AmplitudeMeasurementsAmplitudeLevelsMultipleChannelNode", AmplitudeMeasurementsAmplitudeLevelsMultipleChannelNode.GetTerminalAliases },
            { "AmplitudeMeasurementsCycleAverageRMSSingleChannelNode", AmplitudeMeasurementsCycleAverageRMSSingleChannelNode.GetTerminalAliases },
            { "AmplitudeMeasurementsCycleAverageRMSMultipleChannelNode", AmplitudeMeasurementsCycleAverageRMSMultipleChannelNode.GetTerminalAliases },
            { "LinearScaleDBLNode", LinearScaleDBLNode.GetTerminalAliases },
            { "LinearScale1DCDBNode", LinearScale1DCDBNode.GetTerminalAliases },
            { "LinearScale2DCDBNode", LinearScale2DCDBNode.GetTerminalAliases },
            { "NormalizeRangeDBLNode", NormalizeRangeDBLNode.GetTerminalAliases },
            { "MapRangesDBLNode", MapRangesDBLNode.GetTerminalAliases },
            { "MapTableSingleChannelNode", MapTableSingleChannelNode.GetTerminalAliases },
            { "MapTableMultipleChannelNode", MapTableMultipleChannelNode.GetTerminalAliases },
            { "MapTableDBLNode", MapTableDBLNode.GetTerminalAliases },
            { "MapTable1DDBLNode", MapTable1DDBLNode.GetTerminalAliases },
            { "MapTable2DDBLNode", MapTable2DDBLNode.GetTerminalAliases },
            { "MapTableArraysSingleChannelNode", MapTableArraysSingleChannelNode.GetTerminalAliases },
            { "MapTableArraysMultipleChannelNode", MapTableArraysMultipleChannelNode.GetTerminalAliases },
            { "MapTableArraysDBLNode", MapTableArraysDBLNode.GetTerminalAliases },
            { "MapTableArrays1DDBLNode", MapTableArrays1DDBLNode.GetTerminalAliases },
            { "MapTableArrays2DDBLNode", MapTableArrays2DDBLNode.GetTerminalAliases },
            { "MapTableClusterSingleChannelNode", MapTableClusterSingleChannelNode.GetTerminalAliases },
            { "MapTableClusterMultipleChannelNode", MapTableClusterMultipleChannelNode.GetTerminalAliases },
            { "MapTableClusterDBLNode", MapTableClusterDBLNode.GetTerminalAliases },
            { "MapTableCluster1DDBLNode", MapTableCluster1DDBLNode.GetTerminalAliases },
            { "MapTableCluster2DDBLNode", MapTableCluster2DDBLNode.GetTerminalAliases },
            { "NormalizeSingleChannelNode", NormalizeSingleChannelNode.GetTerminalAliases },
            { "NormalizeMultipleChannelNode", NormalizeMultipleChannelNode.GetTerminalAliases },
            { "Normalize1DDBLNode", Normalize1DDBLNode.GetTerminalAliases },
            { "Normalize2DDBLNode", Normalize2DDBLNode.GetTerminalAliases },
            { "NormalizeDBLNode", NormalizeDBLNode.GetTerminalAliases },
            { "ScaleSingleChannelNode", ScaleSingleChannelNode.GetTerminalAliases },
            { "ScaleMultipleChannelNode", ScaleMultipleChannelNode.GetTerminalAliases },
            { "Scale1DDBLNode", Scale1DDBLNode.GetTerminalAliases },
            { "Scale2DDBLNode", Scale2DDBLNode.GetTerminalAliases },
            { "QuickScaleSingleChannelNode", QuickScaleSingleChannelNode.GetTerminalAliases },
            { "QuickScaleMultipleChannelNode", QuickScaleMultipleChannelNode.GetTerminalAliases },
            { "QuickScale1DDBLNode", QuickScale1DDBLNode.GetTerminalAliases },
            { "QuickScale2DDBLNode", QuickScale2DDBLNode.GetTerminalAliases },
            { "QuickScaleDBLNode", QuickScaleDBLNode.GetTerminalAliases },
            { "ResampleConstantToConstantContinuousCDBNode", ResampleConstantToConstantContinuousCDBNode.GetTerminalAliases },
            { "ResampleConstantToConstantContinuous2DCDBNode", ResampleConstantToConstantContinuous2DCDBNode.GetTerminalAliases },
            { "ResampleConstantToConstantContinuousSingleChannelCDBNode", ResampleConstantToConstantContinuousSingleChannelCDBNode.GetTerminalAliases },
            { "ResampleConstantToConstantContinuousMultipleChannelCDBNode", ResampleConstantToConstantContinuousMultipleChannelCDBNode.GetTerminalAliases },
            { "ResampleConstantToConstantSingleShotSingleChannelNode", ResampleConstantToConstantSingleShotSingleChannelNode.GetTerminalAliases },
            { "ResampleConstantToConstantSingleShotMultipleChannelNode", ResampleConstantToConstantSingleShotMultipleChannelNode.GetTerminalAliases },
            { "ResampleConstantToVariableDBLNode", ResampleConstantToVariableDBLNode.GetTerminalAliases },
            { "ResampleConstantToVariableCDBNode", ResampleConstantToVariableCDBNode.GetTerminalAliases },
            { "ResampleConstantToVariable2DDBLNode", ResampleConstantToVariable2DDBLNode.GetTerminalAliases },
            { "ResampleConstantToVariable2DCDBNode", ResampleConstantToVariable2DCDBNode.GetTerminalAliases },
            { "ResampleConstantToVariableSingleChannelNode", ResampleConstantToVariableSingleChannelNode.GetTerminalAliases },
            { "ResampleConstantToVariableSingleChannelCDBNode", ResampleConstantToVariableSingleChannelCDBNode.GetTerminalAliases },
            { "ResampleConstantToVariableMultipleChannelNode", ResampleConstantToVariableMultipleChannelNode.GetTerminalAliases },
            { "ResampleConstantToVariableMultipleChannelCDBNode", ResampleConstantToVariableMultipleChannelCDBNode.GetTerminalAliases },
            { "ResampleRationalDBLNode", ResampleRationalDBLNode.GetTerminalAliases },
            { "ResampleRationalCDBNode", ResampleRationalCDBNode.GetTerminalAliases },
            { "ResampleRational2DDBLNode", ResampleRational2DDBLNode.GetTerminalAliases },
            { "ResampleRational2DCDBNode", ResampleRational2DCDBNode.GetTerminalAliases },
            { "ResampleRationalSingleChannelNode", ResampleRationalSingleChannelNode.GetTerminalAliases },
            { "ResampleRationalSingleChannelCDBNode", ResampleRationalSingleChannelCDBNode.GetTerminalAliases },
            { "ResampleRationalMultipleChannelNode", ResampleRationalMultipleChannelNode.GetTerminalAliases },
            { "ResampleRationalMultipleChannelCDBNode", ResampleRationalMultipleChannelCDBNode.GetTerminalAliases },
            { "ResampleVariableToConstantArrayOfPairsNode", ResampleVariableToConstantArrayOfPairsNode.GetTerminalAliases },
            { "ResampleVariableToConstantNArraysOfPairsNode", ResampleVariableToConstantNArraysOfPairsNode.GetTerminalAliases },
            { "ResampleVariableToConstantPairOfArraysNode", ResampleVariableToConstantPairOfArraysNode.GetTerminalAliases },
            { "ResampleVariableToConstantNPairsOfArraysNode", ResampleVariableToConstantNPairsOfArraysNode.GetTerminalAliases }
        };

        /// <summary>
        /// Fetch the "advanced" terminal names.
        /// </summary>
        private static bool GetAdvancedTerminalAliases(string nodeName, out IDictionary<string, string> terminalAliases)
        {
            // TryGetValue does both the test and the fetch in one hash lookup. On a miss it
            // returns false and sets terminalAliases to null, so the caller gets null without any
            // extra assignment. The table behind it was filled with Add calls from a collection
            // initializer, so a repeated key there would throw while the static fields are
            // initialized and make the whole class unusable. A null nodeName makes TryGetValue
            // throw ArgumentNullException rather than returning false. Keys are compared with the
            // default string comparer, which is ordinal and case-sensitive.
            return _advancedNodeTerminalAliases.TryGetValue(nodeName, out terminalAliases);
        }

        /// <summary>
        /// Stays null until the first GetTerminalAliases call builds it, and it is never reassigned
        /// afterwards, so the null test inside the lock decides whether the building work runs. It
        /// is deliberately not readonly, since it must be assigned after type initialization. Its
        /// keys are consulted before those of the initializer-built table, so a name placed in both
        /// tables would always resolve here.
        /// </summary>
        private static IDictionary<string, IDictionary<string, string>> _nodeTerminalAliases = null;

        /// <summary>
        /// Used only to serialize the one-time building of the lazy table. Keeping it private means
        /// no outside code can take the same lock and block or deadlock the lookups. It guards
        /// nothing else; the final TryGetValue calls run after the lock is released.
        /// </summary>
        private static readonly object _nodeTerminalAliasesLock = new object();

        /// <summary>
        /// Resolves nodeName in two steps: the lazily built table first, then the initializer-built
        /// table. For example, "WaveGeneratorSineArrayNode" is found in the first table,
        /// "WaveGeneratorSineDBLNode" misses it and is found in the second, and an unknown name
        /// such as "NoSuchNode" misses both and comes back as null. Callers therefore have to
        /// handle a null result. Passing a null name throws from the first TryGetValue.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases(string nodeName)
        {
            // The lock is taken on every call, even after the table exists. That costs an
            // uncontended lock per lookup but guarantees that no caller can observe the table
            // while another thread is still filling it. Leaving the lock also publishes all of the
            // writes made inside it to any thread that enters it later.
            lock (_nodeTerminalAliasesLock)
            {
            // Only the first thread to get the lock finds the field null and builds the table.
            // Every thread that acquires the lock afterwards sees it set and skips straight to the
            // lookup, so the registration below runs once per process.
            if (null == _nodeTerminalAliases)
            { 
                // The field is assigned before the entries are added. No other caller sees it
                // half-filled, because every reader has to pass through the same lock before
                // reading the field.
                _nodeTerminalAliases = new Dictionary<string, IDictionary<string, string>>();
                    // Entries here use the indexer rather than Add, so a repeated key would
                    // silently overwrite the earlier value instead of throwing. The Sine array and
                    // waveform variants live in this table, while the Sine DBL variant lives in
                    // the initializer-built table. A lookup of "WaveGeneratorSineDBLNode" misses
                    // here and is answered by the fallback.
                    _nodeTerminalAliases["WaveGeneratorSineArrayNode"] = WaveGeneratorSineArrayNode.GetTerminalAliases;
                    _nodeTerminalAliases["WaveGeneratorSineWaveformNode"] = WaveGeneratorSineWaveformNode.GetTerminalAliases;
                    // Square follows the same split as Sine. The array and waveform variants are
                    // registered here, and the DBL variant is found only through the fallback
                    // table.
                    _nodeTerminalAliases["WaveGeneratorSquareArrayNode"] = WaveGeneratorSquareArrayNode.GetTerminalAliases;
                    _nodeTerminalAliases["WaveGeneratorSquareWaveformNode"] = WaveGeneratorSquareWaveformNode.GetTerminalAliases;
                    // Triangle keeps the same split: array and waveform here, and the DBL variant
                    // in the initializer-built table.
                    _nodeTerminalAliases["WaveGeneratorTriangleArrayNode"] = WaveGeneratorTriangleArrayNode.GetTerminalAliases;
                    _nodeTerminalAliases["WaveGeneratorTriangleWaveformNode"] = WaveGeneratorTriangleWaveformNode.GetTerminalAliases;
                    // Sawtooth also has only its array and waveform variants here. The Arbitrary,
                    // Configurable and Formula wave generators appear only in the fallback table,
                    // so they resolve through the second lookup.
                    _nodeTerminalAliases["WaveGeneratorSawtoothArrayNode"] = WaveGeneratorSawtoothArrayNode.GetTerminalAliases;
                    _nodeTerminalAliases["WaveGeneratorSawtoothWaveformNode"] = WaveGeneratorSawtoothWaveformNode.GetTerminalAliases;
                    // Uniform noise has its array and waveform forms here and its DBL form in the
                    // fallback table. "NoiseGeneratorUniformDBLNode" therefore misses this
                    // dictionary and is found by the second lookup.
                    _nodeTerminalAliases["NoiseGeneratorUniformArrayNode"] = NoiseGeneratorUniformArrayNode.GetTerminalAliases;
                    _nodeTerminalAliases["NoiseGeneratorUniformWaveformNode"] = NoiseGeneratorUniformWaveformNode.GetTerminalAliases;
                    // Gaussian noise has the same split as Uniform, with the DBL form in the
                    // fallback table. Every other noise generator family, such as Binomial,
                    // Poisson, Bernoulli, Gamma, Halton, Richtmeyer and InverseF, is registered
                    // only in the fallback table.
                    _nodeTerminalAliases["NoiseGeneratorGaussianArrayNode"] = NoiseGeneratorGaussianArrayNode.GetTerminalAliases;
                    _nodeTerminalAliases["NoiseGeneratorGaussianWaveformNode"] = NoiseGeneratorGaussianWaveformNode.GetTerminalAliases;
                    // The ramp pattern generators, both by-samples and by-increment, appear only
                    // in this table. A typo in one of these keys would make the name miss here and
                    // then miss the fallback too, so the caller would get null.
                    _nodeTerminalAliases["PatternGeneratorRampBySamplesArrayNode"] = PatternGeneratorRampBySamplesArrayNode.GetTerminalAliases;
                    _nodeTerminalAliases["PatternGeneratorRampBySamplesWaveformNode"] = PatternGeneratorRampBySamplesWaveformNode.GetTerminalAliases;
                    // The increment-based ramp pair follows the same rule as the sample-based
                    // pair: array and waveform variants, both resolved only from this table.
                    _nodeTerminalAliases["PatternGeneratorRampByIncrementArrayNode"] = PatternGeneratorRampByIncrementArrayNode.GetTerminalAliases;
                    _nodeTerminalAliases["PatternGeneratorRampByIncrementWaveformNode"] = PatternGeneratorRampByIncrementWaveformNode.GetTerminalAliases;
                    // Linear curve fitting has its array and both waveform variants here, while
                    // "CurveFittingLinearDBLScalarNode" lives in the fallback table. The two names
                    // differ only in their suffix, and that suffix alone decides which table
                    // answers.
                    _nodeTerminalAliases["CurveFittingLinearDBLArrayNode"] = CurveFittingLinearDBLArrayNode.GetTerminalAliases;
                    _nodeTerminalAliases["CurveFittingLinearWaveformSingleChannelNode"] = CurveFittingLinearWaveformSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["CurveFittingLinearWaveformMultipleChannelNode"] = CurveFittingLinearWaveformMultipleChannelNode.GetTerminalAliases;
                    // General polynomial fitting follows the linear pattern: the array and
                    // waveform forms are here, and the DBL scalar form is in the fallback table.
                    // Power, logarithm, exponential and Gaussian-peak fits appear only in the
                    // fallback table.
                    _nodeTerminalAliases["CurveFittingGeneralPolynomialDBLArrayNode"] = CurveFittingGeneralPolynomialDBLArrayNode.GetTerminalAliases;
                    _nodeTerminalAliases["CurveFittingGeneralPolynomialWaveformSingleChannelNode"] = CurveFittingGeneralPolynomialWaveformSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["CurveFittingGeneralPolynomialWaveformMultipleChannelNode"] = CurveFittingGeneralPolynomialWaveformMultipleChannelNode.GetTerminalAliases;
                    // The statistics nodes, covering 1D, 2D, single-channel and multiple-channel
                    // forms, are registered only in this table and have no counterpart in the
                    // fallback.
                    _nodeTerminalAliases["StatisticsDBLArrayNode"] = StatisticsDBLArrayNode.GetTerminalAliases;
                    _nodeTerminalAliases["Statistics2DDBLArrayNode"] = Statistics2DDBLArrayNode.GetTerminalAliases;
                    _nodeTerminalAliases["StatisticsSingleChannelNode"] = StatisticsSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["StatisticsMultipleChannelNode"] = StatisticsMultipleChannelNode.GetTerminalAliases;
                    // The single-shot histogram variants for waveform and DBL-array input are
                    // registered here. The fallback table holds only "HistogramContinuousDBLNode"
                    // and the arbitrary-bins array node.
                    _nodeTerminalAliases["HistogramSingleShotWfmSingleChannelNode"] = HistogramSingleShotWfmSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["HistogramSingleShotWfmMultipleChannelNode"] = HistogramSingleShotWfmMultipleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["HistogramSingleShotDBLArraySingleChannelNode"] = HistogramSingleShotDBLArraySingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["HistogramSingleShotDBLArrayMultipleChannelNode"] = HistogramSingleShotDBLArrayMultipleChannelNode.GetTerminalAliases;
                    // The continuous waveform and DBL-array histogram variants are here. The
                    // scalar "HistogramContinuousDBLNode" misses this table because that exact key
                    // is absent, and it is resolved by the fallback.
                    _nodeTerminalAliases["HistogramContinuousWfmSingleChannelNode"] = HistogramContinuousWfmSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["HistogramContinuousWfmMultipleChannelNode"] = HistogramContinuousWfmMultipleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["HistogramContinuousDBLArraySingleChannelNode"] = HistogramContinuousDBLArraySingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["HistogramContinuousDBLArrayMultipleChannelNode"] = HistogramContinuousDBLArrayMultipleChannelNode.GetTerminalAliases;
                    // Each Butterworth filter kind contributes four entries here: DBL array, 2D
                    // DBL array, single channel and multiple channel. Its CDB array, CDB and DBL
                    // variants sit in the fallback table. For example,
                    // "ButterworthLowpassFilterCDBNode" misses here and is found by the second
                    // lookup.
                    _nodeTerminalAliases["ButterworthLowpassFilterDBLArrayNode"] = ButterworthLowpassFilterDBLArrayNode.GetTerminalAliases;
                    _nodeTerminalAliases["ButterworthLowpassFilter2DDBLArrayNode"] = ButterworthLowpassFilter2DDBLArrayNode.GetTerminalAliases;
                    _nodeTerminalAliases["ButterworthLowpassFilterSingleChannelNode"] = ButterworthLowpassFilterSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["ButterworthLowpassFilterMultipleChannelNode"] = ButterworthLowpassFilterMultipleChannelNode.GetTerminalAliases;
                    // The highpass Butterworth entries repeat the lowpass grouping, and their
                    // complex and scalar variants likewise resolve through the fallback table.
                    _nodeTerminalAliases["ButterworthHighpassFilterDBLArrayNode"] = ButterworthHighpassFilterDBLArrayNode.GetTerminalAliases;
                    _nodeTerminalAliases["ButterworthHighpassFilter2DDBLArrayNode"] = ButterworthHighpassFilter2DDBLArrayNode.GetTerminalAliases;
                    _nodeTerminalAliases["ButterworthHighpassFilterSingleChannelNode"] = ButterworthHighpassFilterSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["ButterworthHighpassFilterMultipleChannelNode"] = ButterworthHighpassFilterMultipleChannelNode.GetTerminalAliases;
                    // The bandpass Butterworth entries keep the same four-way grouping. The
                    // Chebyshev, Inverse Chebyshev, Elliptic, Bessel, EquiRipple and FIR-windowed
                    // filters are registered only in the fallback table, including their array and
                    // channel forms.
                    _nodeTerminalAliases["ButterworthBandpassFilterDBLArrayNode"] = ButterworthBandpassFilterDBLArrayNode.GetTerminalAliases;
                    _nodeTerminalAliases["ButterworthBandpassFilter2DDBLArrayNode"] = ButterworthBandpassFilter2DDBLArrayNode.GetTerminalAliases;
                    _nodeTerminalAliases["ButterworthBandpassFilterSingleChannelNode"] = ButterworthBandpassFilterSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["ButterworthBandpassFilterMultipleChannelNode"] = ButterworthBandpassFilterMultipleChannelNode.GetTerminalAliases;
                    // The bandstop entries complete the Butterworth group. To add another
                    // Butterworth variant, put it in exactly one of the two tables, because a copy
                    // here would hide any entry for the same name in the fallback.
                    _nodeTerminalAliases["ButterworthBandstopFilterDBLArrayNode"] = ButterworthBandstopFilterDBLArrayNode.GetTerminalAliases;
                    _nodeTerminalAliases["ButterworthBandstopFilter2DDBLArrayNode"] = ButterworthBandstopFilter2DDBLArrayNode.GetTerminalAliases;
                    _nodeTerminalAliases["ButterworthBandstopFilterSingleChannelNode"] = ButterworthBandstopFilterSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["ButterworthBandstopFilterMultipleChannelNode"] = ButterworthBandstopFilterMultipleChannelNode.GetTerminalAliases;
                    // The DBL, 2D DBL, single-channel and multiple-channel autocorrelation nodes
                    // are registered here. The CDB, scalar DBL, 2D auto and matrix auto
                    // correlation variants resolve through the fallback table.
                    _nodeTerminalAliases["SignalCorrelationAutoDBLNode"] = SignalCorrelationAutoDBLNode.GetTerminalAliases;
                    _nodeTerminalAliases["SignalCorrelationAuto2DDBLNode"] = SignalCorrelationAuto2DDBLNode.GetTerminalAliases;
                    _nodeTerminalAliases["SignalCorrelationAutoSingleChannelNode"] = SignalCorrelationAutoSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["SignalCorrelationAutoMultipleChannelNode"] = SignalCorrelationAutoMultipleChannelNode.GetTerminalAliases;
                    // Cross-correlation mirrors the autocorrelation split. The mixed 1D-and-scalar
                    // cross variants, which exist in both argument orders, are fallback-only.
                    _nodeTerminalAliases["SignalCorrelationCrossDBLNode"] = SignalCorrelationCrossDBLNode.GetTerminalAliases;
                    _nodeTerminalAliases["SignalCorrelationCross2DDBLNode"] = SignalCorrelationCross2DDBLNode.GetTerminalAliases;
                    _nodeTerminalAliases["SignalCorrelationCrossSingleChannelNode"] = SignalCorrelationCrossSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["SignalCorrelationCrossMultipleChannelNode"] = SignalCorrelationCrossMultipleChannelNode.GetTerminalAliases;
                    // Only the constant-time limit tests are registered here. The
                    // constant-frequency, variable-time and variable-frequency limit tests are
                    // looked up in the fallback table.
                    _nodeTerminalAliases["LimitTestingConstantTimeSingleChannelNode"] = LimitTestingConstantTimeSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["LimitTestingConstantTimeMultipleChannelNode"] = LimitTestingConstantTimeMultipleChannelNode.GetTerminalAliases;
                    // The pulse measurement nodes have no entry in the fallback table, so this
                    // table is their only source of aliases.
                    _nodeTerminalAliases["PulseMeasurementsSingleChannelNode"] = PulseMeasurementsSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["PulseMeasurementsMultipleChannelNode"] = PulseMeasurementsMultipleChannelNode.GetTerminalAliases;
                    // The transition measurement nodes likewise resolve only from this table.
                    _nodeTerminalAliases["TransitionMeasurementsSingleChannelNode"] = TransitionMeasurementsSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["TransitionMeasurementsMultipleChannelNode"] = TransitionMeasurementsMultipleChannelNode.GetTerminalAliases;
                    // The peak amplitude measurements appear only here. The amplitude-levels and
                    // cycle-average RMS measurements appear only in the fallback table.
                    _nodeTerminalAliases["AmplitudeMeasurementsPeakAmplitudeDBLNode"] = AmplitudeMeasurementsPeakAmplitudeDBLNode.GetTerminalAliases;
                    _nodeTerminalAliases["AmplitudeMeasurementsPeakAmplitudeSingleChannelNode"] = AmplitudeMeasurementsPeakAmplitudeSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["AmplitudeMeasurementsPeakAmplitudeMultipleChannelNode"] = AmplitudeMeasurementsPeakAmplitudeMultipleChannelNode.GetTerminalAliases;
                    // "AmplitudeMeasurementsACDCAndRMSSingleShotDBLNode" is registered here, and
                    // "AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBLNode" is in the fallback
                    // table. These are two distinct ordinal keys, so each name reaches exactly one
                    // table.
                    _nodeTerminalAliases["AmplitudeMeasurementsACDCAndRMSSingleShotDBLNode"] = AmplitudeMeasurementsACDCAndRMSSingleShotDBLNode.GetTerminalAliases;
                    _nodeTerminalAliases["AmplitudeMeasurementsACDCAndRMSSingleShotSingleChannelNode"] = AmplitudeMeasurementsACDCAndRMSSingleShotSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["AmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannelNode"] = AmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannelNode.GetTerminalAliases;
                    // The "Basic" continuous AC/DC and RMS nodes are stored here. The similarly
                    // named continuous nodes without "Basic" are stored in the fallback table, and
                    // the two sets never collide because the key strings differ.
                    _nodeTerminalAliases["AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannelNode"] = AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["AmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannelNode"] = AmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannelNode.GetTerminalAliases;
                    // Linear scale has its channel, 1D DBL and 2D DBL variants here.
                    // "LinearScaleDBLNode" and the 1D and 2D CDB forms are fallback-only.
                    _nodeTerminalAliases["LinearScaleSingleChannelNode"] = LinearScaleSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["LinearScaleMultipleChannelNode"] = LinearScaleMultipleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["LinearScale1DDBLNode"] = LinearScale1DDBLNode.GetTerminalAliases;
                    _nodeTerminalAliases["LinearScale2DDBLNode"] = LinearScale2DDBLNode.GetTerminalAliases;
                    // Normalize range has its channel and array variants here and its scalar
                    // "NormalizeRangeDBLNode" in the fallback table. Map table, normalize, scale
                    // and quick scale nodes are fallback-only.
                    _nodeTerminalAliases["NormalizeRangeSingleChannelNode"] = NormalizeRangeSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["NormalizeRangeMultipleChannelNode"] = NormalizeRangeMultipleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["NormalizeRange1DDBLNode"] = NormalizeRange1DDBLNode.GetTerminalAliases;
                    _nodeTerminalAliases["NormalizeRange2DDBLNode"] = NormalizeRange2DDBLNode.GetTerminalAliases;
                    // Map ranges uses the same split as normalize range: channel and array
                    // variants here, and the scalar DBL form in the fallback table.
                    _nodeTerminalAliases["MapRangesSingleChannelNode"] = MapRangesSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["MapRangesMultipleChannelNode"] = MapRangesMultipleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["MapRanges1DDBLNode"] = MapRanges1DDBLNode.GetTerminalAliases;
                    _nodeTerminalAliases["MapRanges2DDBLNode"] = MapRanges2DDBLNode.GetTerminalAliases;
                    // The constant-to-constant continuous resampling nodes for DBL and 2D DBL are
                    // here. Their CDB counterparts, the single-shot variants, and the
                    // constant-to-variable, rational and variable-to-constant resamplers all
                    // resolve through the fallback table.
                    _nodeTerminalAliases["ResampleConstantToConstantContinuousDBLNode"] = ResampleConstantToConstantContinuousDBLNode.GetTerminalAliases;
                    _nodeTerminalAliases["ResampleConstantToConstantContinuous2DDBLNode"] = ResampleConstantToConstantContinuous2DDBLNode.GetTerminalAliases;
                    // The real-valued single- and multiple-channel continuous resampling nodes
                    // resolve here, and their CDB channel variants are in the fallback table.
                    _nodeTerminalAliases["ResampleConstantToConstantContinuousSingleChannelNode"] = ResampleConstantToConstantContinuousSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["ResampleConstantToConstantContinuousMultipleChannelNode"] = ResampleConstantToConstantContinuousMultipleChannelNode.GetTerminalAliases;
                    // The "New" channel variants are separate keys from the ones just above, so
                    // both the old and new names resolve independently to their own stored alias
                    // dictionaries.
                    _nodeTerminalAliases["ResampleConstantToConstantContinuousSingleChannelNewNode"] = ResampleConstantToConstantContinuousSingleChannelNewNode.GetTerminalAliases;
                    _nodeTerminalAliases["ResampleConstantToConstantContinuousMultipleChannelNewNode"] = ResampleConstantToConstantContinuousMultipleChannelNewNode.GetTerminalAliases;
                    // The P, PI, PD and PID controller nodes and the on-off controllers are
                    // registered only in this table. This first group is the academic P controller
                    // in its single-channel, multiple-gain and single-gain forms.
                    _nodeTerminalAliases["PContinuousAcademicSingleChannelNode"] = PContinuousAcademicSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["PContinuousAcademicMultipleGainMultipleChannelNode"] = PContinuousAcademicMultipleGainMultipleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["PContinuousAcademicSingleGainMultipleChannelNode"] = PContinuousAcademicSingleGainMultipleChannelNode.GetTerminalAliases;
                    // Each PI form registers its single-channel, multiple-gain multiple-channel
                    // and single-gain multiple-channel variants. Here it is the academic form.
                    _nodeTerminalAliases["PIContinuousAcademicSingleChannelNode"] = PIContinuousAcademicSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["PIContinuousAcademicMultipleGainMultipleChannelNode"] = PIContinuousAcademicMultipleGainMultipleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["PIContinuousAcademicSingleGainMultipleChannelNode"] = PIContinuousAcademicSingleGainMultipleChannelNode.GetTerminalAliases;
                    // The parallel PI form follows with the same three channel and gain variants.
                    _nodeTerminalAliases["PIContinuousParallelSingleChannelNode"] = PIContinuousParallelSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["PIContinuousParallelMultipleGainMultipleChannelNode"] = PIContinuousParallelMultipleGainMultipleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["PIContinuousParallelSingleGainMultipleChannelNode"] = PIContinuousParallelSingleGainMultipleChannelNode.GetTerminalAliases;
                    // PD repeats the PI layout, starting with its academic form.
                    _nodeTerminalAliases["PDContinuousAcademicSingleChannelNode"] = PDContinuousAcademicSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["PDContinuousAcademicMultipleGainMultipleChannelNode"] = PDContinuousAcademicMultipleGainMultipleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["PDContinuousAcademicSingleGainMultipleChannelNode"] = PDContinuousAcademicSingleGainMultipleChannelNode.GetTerminalAliases;
                    // The parallel PD form has the same three variants as the academic one.
                    _nodeTerminalAliases["PDContinuousParallelSingleChannelNode"] = PDContinuousParallelSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["PDContinuousParallelMultipleGainMultipleChannelNode"] = PDContinuousParallelMultipleGainMultipleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["PDContinuousParallelSingleGainMultipleChannelNode"] = PDContinuousParallelSingleGainMultipleChannelNode.GetTerminalAliases;
                    // PID has three forms, academic, parallel and series, each with the same three
                    // channel and gain variants. This group is the academic form.
                    _nodeTerminalAliases["PIDContinuousAcademicSingleChannelNode"] = PIDContinuousAcademicSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["PIDContinuousAcademicMultipleGainMultipleChannelNode"] = PIDContinuousAcademicMultipleGainMultipleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["PIDContinuousAcademicSingleGainMultipleChannelNode"] = PIDContinuousAcademicSingleGainMultipleChannelNode.GetTerminalAliases;
                    // The parallel PID variants follow the same three-way channel and gain layout.
                    _nodeTerminalAliases["PIDContinuousParallelSingleChannelNode"] = PIDContinuousParallelSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["PIDContinuousParallelMultipleGainMultipleChannelNode"] = PIDContinuousParallelMultipleGainMultipleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["PIDContinuousParallelSingleGainMultipleChannelNode"] = PIDContinuousParallelSingleGainMultipleChannelNode.GetTerminalAliases;
                    // The series PID form exists only for PID among the controllers registered
                    // here.
                    _nodeTerminalAliases["PIDContinuousSeriesSingleChannelNode"] = PIDContinuousSeriesSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["PIDContinuousSeriesMultipleGainMultipleChannelNode"] = PIDContinuousSeriesMultipleGainMultipleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["PIDContinuousSeriesSingleGainMultipleChannelNode"] = PIDContinuousSeriesSingleGainMultipleChannelNode.GetTerminalAliases;
                    // The on-off controllers have single-channel and multiple-channel variants
                    // plus a multiple-channel SP form, and none of them has a fallback entry.
                    _nodeTerminalAliases["OnOffControllerSingleChannelNode"] = OnOffControllerSingleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["OnOffControllerMultipleChannelNode"] = OnOffControllerMultipleChannelNode.GetTerminalAliases;
                    _nodeTerminalAliases["OnOffControllerSPMultipleChannelNode"] = OnOffControllerSPMultipleChannelNode.GetTerminalAliases;
            }
            }

            // TryGetValue assigns the out value on both success and failure, so this initial null
            // is only there to satisfy the declaration. It does not decide the result.
            IDictionary<string, string> terminalAliases = null;
            // This read runs after the lock is released. That is possible because the lazy table
            // is complete by the time any caller gets past the lock and is never modified again. A
            // hit here returns at once without consulting the fallback.
            if (!_nodeTerminalAliases.TryGetValue(nodeName, out terminalAliases))
            {
                // The boolean result is ignored on purpose. On a miss the helper leaves
                // terminalAliases null, and that null is what the caller receives.
                GetAdvancedTerminalAliases(nodeName, out terminalAliases);
            }
            // Returns the stored dictionary object itself, not a copy, so every caller for the
            // same name receives the same instance. A null result means the name was found in
            // neither table.
            return terminalAliases;
        }
    }
}
