/*
 * Converts every element whose name appears in a fixed table of analysis class names, in the
 * XmlConstants.LabViewNamespaceV2009 namespace, into a MethodCall element in the
 * XmlConstants.MocCommonNamespaceV2008 namespace. For each table entry, MutateForward chains four
 * smaller forward mutations over the same root: encoding the Target attribute, converting
 * delimiters in Target, removing DomainName, and finally renaming the element.
 * FindNewlyAddedNamespaces merges the namespaces reported by these sub-mutations into one
 * dictionary, which is handed back to the caller. The result is true when any sub-mutation in any
 * pass reports a change.
 */
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <summary>
    /// The forward mutation is responsible for changing all the analysis primitive nodes into method call
    /// elements in the XML.
    /// </summary>
    internal class AnalysisGeneratedNodeToMethodCallMutation : ForwardMutation
    {
        private ICompositionHost _host;

        /// <summary>
        /// Both version and dateAdded go to the ForwardMutation base class. MutateForward reads
        /// them back through Version and DateAdded, so every sub-mutation it creates carries this
        /// mutation's version and date. The host argument is kept in _host.
        /// </summary>
        internal AnalysisGeneratedNodeToMethodCallMutation(ICompositionHost host, string version, DateTime dateAdded) : base(version, dateAdded)
        {
            _host = host;
        }

        /// <summary>
        /// Returns true if at least one sub-mutation changed the tree in any pass. On return,
        /// addedNamespaces holds the merged dictionary of namespaces reported across all passes.
        /// rootElement is passed by ref into each sub-mutation, so if one of them replaces the
        /// root, every later step and the caller see the replacement.
        /// </summary>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Sticky flag: any successful step sets it and nothing clears it, so one change in any
            // pass is enough to report true.
            bool mutated = false;
            // The out parameter must be assigned before any return. Below, it is also reused as
            // the receiving slot for each sub-mutation's own out value, and it is overwritten with
            // the merged result at the end.
            addedNamespaces = null;

            // Reads the instance table into a local. Its entries are bare local names, and each
            // iteration below qualifies them with a namespace.
            IReadOnlyList<string> analysisClassesToMutate = _analysisClassesToMutate;
            
            // Accumulates namespaces across all classes and all four steps. This dictionary, not
            // the per-step out value, is what the caller finally receives.
            var newAddedNamespaces = new Dictionary<string, Version>();
            // Each class name is handled independently. Every sub-mutation receives the whole root
            // plus the class name to act on, so an entry that matches no element just leaves each
            // step with nothing to change.
            foreach (string className in analysisClassesToMutate)
            {
                // The names to match pair each local name with the LabViewNamespaceV2009 constant.
                // An element with the same local name in another namespace is therefore a
                // different XName.
                XName nodeClassName = XName.Get(className, XmlConstants.LabViewNamespaceV2009);
                // The rename target is the same for every class; only the source name varies from
                // one iteration to the next.
                XName methodCallElementName = XName.Get("MethodCall", XmlConstants.MocCommonNamespaceV2008);
                
                // Encode the method name held in the target attribute.
                var methodNameMutation = new QualifiedNameEncodingMutation(Version.ToString(), DateAdded, nodeClassName, "Target");
                
                // Convert the delimiters of the class name held in the target attribute.
                var classNameMutation = new QualifiedNameDelimiterMutation(Version.ToString(), DateAdded, nodeClassName, "Target");

                // The Target encoding, Target delimiter and DomainName steps are all keyed on
                // nodeClassName, so they have to run before the rename at the end of the pass.
                // Once an element has been renamed to MethodCall it no longer carries
                // nodeClassName, and these steps would not reach it.
                if (methodNameMutation.MutateForward(ref rootElement, out addedNamespaces))
                {
                    mutated = true;
                    // Merges only namespace entries not already collected. Example: with {A: 1.0}
                    // already gathered and this step reporting {A: 1.0, B: 2.0}, only B: 2.0 is
                    // added. A step's out value is read only inside this branch, so namespaces
                    // from a step that returns false are never merged.
                    newAddedNamespaces.AddRange(FindNewlyAddedNamespaces(addedNamespaces, newAddedNamespaces));
                }

                // Second step on the same Target attribute, run after the encoding step. Both are
                // built with the same element name and attribute name and differ only in what they
                // do to the value.
                if (classNameMutation.MutateForward(ref rootElement, out addedNamespaces))
                {
                    mutated = true;
                    // Same merge as after the encoding step; entries the encoding step already
                    // contributed in this or an earlier pass are filtered out here.
                    newAddedNamespaces.AddRange(FindNewlyAddedNamespaces(addedNamespaces, newAddedNamespaces));
                }

                // RemoveAttributeMutation takes the element name and attribute name before version
                // and date, the reverse of the argument order used by the two Target mutations.
                var removeDomainNameAttribute = new RemoveAttributeMutation(nodeClassName, "DomainName", Version.ToString(), DateAdded);

                // Drops DomainName from elements of this class, before the rename, for the same
                // ordering reason as the Target steps.
                if (removeDomainNameAttribute.MutateForward(ref rootElement, out addedNamespaces))
                {
                    mutated = true;
                    newAddedNamespaces.AddRange(FindNewlyAddedNamespaces(addedNamespaces, newAddedNamespaces));
                }

                // The rename runs last in the pass. Unlike the other steps, it receives Version
                // itself rather than its string form, along with the base class's Attributes and a
                // further version parsed by VersionExtensions.Parse from the literal string.
                var elementRename = new ElementRenameMutation(nodeClassName, methodCallElementName, Version, DateAdded, Attributes, VersionExtensions.Parse("6.2.0f1"));
                // Every pass uses the same target name, so elements of many different analysis
                // classes can all end up as MethodCall elements in the output.
                if (elementRename.MutateForward(ref rootElement, out addedNamespaces))
                {
                    mutated = true;
                    newAddedNamespaces.AddRange(FindNewlyAddedNamespaces(addedNamespaces, newAddedNamespaces));
                }
            }

            // Replaces whatever the last sub-mutation left in the out parameter, which may be
            // null, with the accumulated dictionary. When no step reported anything, the caller
            // gets an empty dictionary rather than null.
            addedNamespaces = newAddedNamespaces;
            
            // False only when no step in any pass reported a change; the merged namespace
            // dictionary is returned through the out parameter either way.
            return mutated;
        }

        /// <summary>
        /// Lazy iterator that yields each entry of addedNamespaces whose exact key/value pair is
        /// not yet in currentNamespaces. Because the check is on the whole pair, an entry whose key
        /// is already present with a different version is still yielded; for example, current {A:
        /// 1.0} and added {A: 2.0} yields A: 2.0. Nothing runs until the caller enumerates the
        /// result, which here is AddRange on the same dictionary passed as currentNamespaces.
        /// </summary>
        private IEnumerable<KeyValuePair<string, Version>> FindNewlyAddedNamespaces(IDictionary<string, Version> addedNamespaces,
                                                                                        IDictionary<string, Version> currentNamespaces)
        {
            // A sub-mutation may leave its out value null; in that case this yields an empty
            // sequence.
            if (addedNamespaces != null)
            {
                foreach (var addedNamespace in addedNamespaces)
                {
                    // Calls the dictionary's ICollection<KeyValuePair> Contains, which matches key
                    // and value together, not ContainsKey.
                    if (!currentNamespaces.Contains(addedNamespace))
                    {
                        // Entries are produced one at a time while AddRange consumes them, so each
                        // Contains check sees the entries added before it.
                        yield return addedNamespace;
                    }
                }
            }
        }

        /// <summary>
        /// List of analysis classes to mutate
        /// </summary>
        private IReadOnlyList<string> _analysisClassesToMutate = new[]
        {
            "WaveGeneratorSineDBL",
            "WaveGeneratorSquareDBL",
            "WaveGeneratorTriangleDBL",
            "WaveGeneratorSawtoothDBL",
            "WaveGeneratorArbitraryArray",
            "WaveGeneratorArbitraryDBL",
            "WaveGeneratorArbitraryWaveform",
            "WaveGeneratorConfigurableArray",
            "WaveGeneratorConfigurableDBL",
            "WaveGeneratorConfigurableWaveform",
            "WaveGeneratorFormulaArray",
            "WaveGeneratorFormulaDBL",
            "WaveGeneratorFormulaWaveform",
            "NoiseGeneratorBinomialArray",
            "NoiseGeneratorBinomialDBL",
            "NoiseGeneratorBinomialWaveform",
            "NoiseGeneratorPoissonArray",
            "NoiseGeneratorPoissonDBL",
            "NoiseGeneratorPoissonWaveform",
            "NoiseGeneratorBernoulliArray",
            "NoiseGeneratorBernoulliDBL",
            "NoiseGeneratorBernoulliWaveform",
            "NoiseGeneratorPeriodicRandomArray",
            "NoiseGeneratorPeriodicRandomWaveform",
            "NoiseGeneratorPeriodicRandomDBL",
            "NoiseGeneratorGammaArray",
            "NoiseGeneratorGammaDBL",
            "NoiseGeneratorGammaWaveform",
            "NoiseGeneratorHaltonArray",
            "NoiseGeneratorHaltonDBL",
            "NoiseGeneratorHaltonWaveform",
            "NoiseGeneratorRichtmeyerArray",
            "NoiseGeneratorRichtmeyerDBL",
            "NoiseGeneratorRichtmeyerWaveform",
            "NoiseGeneratorInverseFWaveform",
            "NoiseGeneratorInverseFArray",
            "NoiseGeneratorInverseFDBL",
            "NoiseGeneratorUniformDBL",
            "NoiseGeneratorGaussianDBL",
            "PatternGeneratorSineArray",
            "PatternGeneratorSineWaveform",
            "PatternGeneratorTriangleArray",
            "PatternGeneratorTriangleWaveform",
            "PatternGeneratorPulseArray",
            "PatternGeneratorPulseWaveform",
            "PatternGeneratorChirpArray",
            "PatternGeneratorChirpWaveform",
            "PatternGeneratorImpulseArray",
            "PatternGeneratorImpulseWaveform",
            "PatternGeneratorGaussianModulatedSineArray",
            "PatternGeneratorGaussianModulatedSineWaveform",
            "PatternGeneratorGaussianMonopulseArray",
            "PatternGeneratorGaussianMonopulseWaveform",
            "PatternGeneratorSincArray",
            "PatternGeneratorSincWaveform",
            "PatternGeneratorPeriodicSincArray",
            "PatternGeneratorPeriodicSincWaveform",
            "CurveFittingLinearDBLScalar",
            "CurveFittingGeneralPolynomialDBLScalar",
            "CurveFittingPowerDBLArray",
            "CurveFittingLogarithmDBLArray",
            "CurveFittingExponentialDBLArray",
            "CurveFittingExponentialDBLScalar",
            "CurveFittingExponentialWaveformSingleChannel",
            "CurveFittingExponentialWaveformMultipleChannel",
            "CurveFittingGaussianPeakDBLArray",
            "CurveFittingGaussianPeakWaveformSingleChannel",
            "CurveFittingGaussianPeakWaveformMultipleChannel",
            "HistogramContinuousDBL",
            "HistogramArbitraryBinsDBLArraySingleChannel",
            "ToneMeasurementsSingleToneSingleChannel",
            "ToneMeasurementsSingleToneMultipleChannel",
            "ToneMeasurementsMultipleToneSingleChannel",
            "ToneMeasurementsMultipleToneMultipleChannel",
            "ToneMeasurementsSingleToneSingleChannelCDB",
            "ToneMeasurementsSingleToneMultipleChannelCDB",
            "ToneMeasurementsMultipleToneSingleChannelCDB",
            "ToneMeasurementsMultipleToneMultipleChannelCDB",
            "ToneMeasurementsMultipleToneMultipleChannelMultipleSpecs",
            "ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDB",
            "FFTSpectrumMagPhaseSingleShotDBL",
            "FFTSpectrumMagPhaseSingleShotDBLArray",
            "FFTSpectrumMagPhaseSingleShotCDBArray",
            "FFTSpectrumMagPhaseSingleShot2DDBLArray",
            "FFTSpectrumMagPhaseSingleShot2DCDBArray",
            "FFTSpectrumMagPhaseSingleShotSingleChannel",
            "FFTSpectrumMagPhaseSingleShotMultipleChannel",
            "FFTSpectrumMagPhaseSingleShotSingleChannelCDB",
            "FFTSpectrumMagPhaseSingleShotMultipleChannelCDB",
            "FFTSpectrumMagPhaseContinuousSingleChannel",
            "FFTSpectrumMagPhaseContinuousMultipleChannel",
            "FFTSpectrumMagPhaseContinuousSingleChannelCDB",
            "FFTSpectrumMagPhaseContinuousMultipleChannelCDB",
            "FFTSpectrumMagPhaseContinuousDBLArray",
            "FFTSpectrumMagPhaseContinuousCDBArray",
            "FFTSpectrumMagPhaseContinuous2DDBLArray",
            "FFTSpectrumMagPhaseContinuous2DCDBArray",
            "FFTSpectrumRealImSingleShotSingleChannel",
            "FFTSpectrumRealImSingleShotMultipleChannel",
            "FFTSpectrumRealImSingleShotSingleChannelCDB",
            "FFTSpectrumRealImSingleShotMultipleChannelCDB",
            "FFTSpectrumRealImSingleShotDBLArray",
            "FFTSpectrumRealImSingleShotCDBArray",
            "FFTSpectrumRealImSingleShot2DDBLArray",
            "FFTSpectrumRealImSingleShot2DCDBArray",
            "FFTSpectrumRealImContinuousSingleChannel",
            "FFTSpectrumRealImContinuousMultipleChannel",
            "FFTSpectrumRealImContinuousSingleChannelCDB",
            "FFTSpectrumRealImContinuousMultipleChannelCDB",
            "FFTSpectrumRealImContinuousDBLArray",
            "FFTSpectrumRealImContinuousCDBArray",
            "FFTSpectrumRealImContinuous2DDBLArray",
            "FFTSpectrumRealImContinuous2DCDBArray",
            "ButterworthLowpassFilterCDBArray",
            "ButterworthHighpassFilterCDBArray",
            "ButterworthBandpassFilterCDBArray",
            "ButterworthBandstopFilterCDBArray",
            "ButterworthLowpassFilterCDB",
            "ButterworthHighpassFilterCDB",
            "ButterworthBandpassFilterCDB",
            "ButterworthBandstopFilterCDB",
            "ButterworthLowpassFilterDBL",
            "ButterworthHighpassFilterDBL",
            "ButterworthBandpassFilterDBL",
            "ButterworthBandstopFilterDBL",
            "ChebyshevLowpassFilterDBLArray",
            "ChebyshevLowpassFilterCDBArray",
            "ChebyshevLowpassFilterDBL",
            "ChebyshevLowpassFilterCDB",
            "ChebyshevLowpassFilter2DDBLArray",
            "ChebyshevLowpassFilterSingleChannel",
            "ChebyshevLowpassFilterMultipleChannel",
            "ChebyshevHighpassFilterDBLArray",
            "ChebyshevHighpassFilterCDBArray",
            "ChebyshevHighpassFilterDBL",
            "ChebyshevHighpassFilterCDB",
            "ChebyshevHighpassFilter2DDBLArray",
            "ChebyshevHighpassFilterSingleChannel",
            "ChebyshevHighpassFilterMultipleChannel",
            "ChebyshevBandpassFilterDBLArray",
            "ChebyshevBandpassFilterCDBArray",
            "ChebyshevBandpassFilterDBL",
            "ChebyshevBandpassFilterCDB",
            "ChebyshevBandpassFilter2DDBLArray",
            "ChebyshevBandpassFilterSingleChannel",
            "ChebyshevBandpassFilterMultipleChannel",
            "ChebyshevBandstopFilterDBLArray",
            "ChebyshevBandstopFilterCDBArray",
            "ChebyshevBandstopFilterDBL",
            "ChebyshevBandstopFilterCDB",
            "ChebyshevBandstopFilter2DDBLArray",
            "ChebyshevBandstopFilterSingleChannel",
            "ChebyshevBandstopFilterMultipleChannel",
            "InverseChebyshevLowpassFilterDBLArray",
            "InverseChebyshevLowpassFilterCDBArray",
            "InverseChebyshevLowpassFilterDBL",
            "InverseChebyshevLowpassFilterCDB",
            "InverseChebyshevLowpassFilter2DDBLArray",
            "InverseChebyshevLowpassFilterSingleChannel",
            "InverseChebyshevLowpassFilterMultipleChannel",
            "InverseChebyshevHighpassFilterDBLArray",
            "InverseChebyshevHighpassFilterCDBArray",
            "InverseChebyshevHighpassFilterDBL",
            "InverseChebyshevHighpassFilterCDB",
            "InverseChebyshevHighpassFilter2DDBLArray",
            "InverseChebyshevHighpassFilterSingleChannel",
            "InverseChebyshevHighpassFilterMultipleChannel",
            "InverseChebyshevBandpassFilterDBLArray",
            "InverseChebyshevBandpassFilterCDBArray",
            "InverseChebyshevBandpassFilterDBL",
            "InverseChebyshevBandpassFilterCDB",
            "InverseChebyshevBandpassFilter2DDBLArray",
            "InverseChebyshevBandpassFilterSingleChannel",
            "InverseChebyshevBandpassFilterMultipleChannel",
            "InverseChebyshevBandstopFilterDBLArray",
            "InverseChebyshevBandstopFilterCDBArray",
            "InverseChebyshevBandstopFilterDBL",
            "InverseChebyshevBandstopFilterCDB",
            "InverseChebyshevBandstopFilter2DDBLArray",
            "InverseChebyshevBandstopFilterSingleChannel",
            "InverseChebyshevBandstopFilterMultipleChannel",
            "EllipticLowpassFilterDBLArray",
            "EllipticLowpassFilterCDBArray",
            "EllipticLowpassFilterDBL",
            "EllipticLowpassFilterCDB",
            "EllipticLowpassFilter2DDBLArray",
            "EllipticLowpassFilterSingleChannel",
            "EllipticLowpassFilterMultipleChannel",
            "EllipticHighpassFilterDBLArray",
            "EllipticHighpassFilterCDBArray",
            "EllipticHighpassFilterDBL",
            "EllipticHighpassFilterCDB",
            "EllipticHighpassFilter2DDBLArray",
            "EllipticHighpassFilterSingleChannel",
            "EllipticHighpassFilterMultipleChannel",
            "EllipticBandpassFilterDBLArray",
            "EllipticBandpassFilterCDBArray",
            "EllipticBandpassFilterDBL",
            "EllipticBandpassFilterCDB",
            "EllipticBandpassFilter2DDBLArray",
            "EllipticBandpassFilterSingleChannel",
            "EllipticBandpassFilterMultipleChannel",
            "EllipticBandstopFilterDBLArray",
            "EllipticBandstopFilterCDBArray",
            "EllipticBandstopFilterDBL",
            "EllipticBandstopFilterCDB",
            "EllipticBandstopFilter2DDBLArray",
            "EllipticBandstopFilterSingleChannel",
            "EllipticBandstopFilterMultipleChannel",
            "BesselLowpassFilterDBLArray",
            "BesselLowpassFilterCDBArray",
            "BesselLowpassFilterDBL",
            "BesselLowpassFilterCDB",
            "BesselLowpassFilter2DDBLArray",
            "BesselLowpassFilterSingleChannel",
            "BesselLowpassFilterMultipleChannel",
            "BesselHighpassFilterDBLArray",
            "BesselHighpassFilterCDBArray",
            "BesselHighpassFilterDBL",
            "BesselHighpassFilterCDB",
            "BesselHighpassFilter2DDBLArray",
            "BesselHighpassFilterSingleChannel",
            "BesselHighpassFilterMultipleChannel",
            "BesselBandpassFilterDBLArray",
            "BesselBandpassFilterCDBArray",
            "BesselBandpassFilterDBL",
            "BesselBandpassFilterCDB",
            "BesselBandpassFilter2DDBLArray",
            "BesselBandpassFilterSingleChannel",
            "BesselBandpassFilterMultipleChannel",
            "BesselBandstopFilterDBLArray",
            "BesselBandstopFilterCDBArray",
            "BesselBandstopFilterDBL",
            "BesselBandstopFilterCDB",
            "BesselBandstopFilter2DDBLArray",
            "BesselBandstopFilterSingleChannel",
            "BesselBandstopFilterMultipleChannel",
            "EquiRippleLowpassFilterDBLArray",
            "EquiRippleLowpassFilterCDBArray",
            "EquiRippleLowpassFilterDBL",
            "EquiRippleLowpassFilterCDB",
            "EquiRippleLowpassFilter2DDBLArray",
            "EquiRippleLowpassFilterSingleChannel",
            "EquiRippleLowpassFilterMultipleChannel",
            "EquiRippleHighpassFilterDBLArray",
            "EquiRippleHighpassFilterCDBArray",
            "EquiRippleHighpassFilterDBL",
            "EquiRippleHighpassFilterCDB",
            "EquiRippleHighpassFilter2DDBLArray",
            "EquiRippleHighpassFilterSingleChannel",
            "EquiRippleHighpassFilterMultipleChannel",
            "EquiRippleBandpassFilterDBLArray",
            "EquiRippleBandpassFilterCDBArray",
            "EquiRippleBandpassFilterDBL",
            "EquiRippleBandpassFilterCDB",
            "EquiRippleBandpassFilter2DDBLArray",
            "EquiRippleBandpassFilterSingleChannel",
            "EquiRippleBandpassFilterMultipleChannel",
            "EquiRippleBandstopFilterDBLArray",
            "EquiRippleBandstopFilterCDBArray",
            "EquiRippleBandstopFilterDBL",
            "EquiRippleBandstopFilterCDB",
            "EquiRippleBandstopFilter2DDBLArray",
            "EquiRippleBandstopFilterSingleChannel",
            "EquiRippleBandstopFilterMultipleChannel",
            "FIRWindowedLowpassFilterDBLArray",
            "FIRWindowedLowpassFilterCDBArray",
            "FIRWindowedLowpassFilterDBL",
            "FIRWindowedLowpassFilterCDB",
            "FIRWindowedLowpassFilter2DDBLArray",
            "FIRWindowedLowpassFilterSingleChannel",
            "FIRWindowedLowpassFilterMultipleChannel",
            "FIRWindowedHighpassFilterDBLArray",
            "FIRWindowedHighpassFilterCDBArray",
            "FIRWindowedHighpassFilterDBL",
            "FIRWindowedHighpassFilterCDB",
            "FIRWindowedHighpassFilter2DDBLArray",
            "FIRWindowedHighpassFilterSingleChannel",
            "FIRWindowedHighpassFilterMultipleChannel",
            "FIRWindowedBandpassFilterDBLArray",
            "FIRWindowedBandpassFilterCDBArray",
            "FIRWindowedBandpassFilterDBL",
            "FIRWindowedBandpassFilterCDB",
            "FIRWindowedBandpassFilter2DDBLArray",
            "FIRWindowedBandpassFilterSingleChannel",
            "FIRWindowedBandpassFilterMultipleChannel",
            "FIRWindowedBandstopFilterDBLArray",
            "FIRWindowedBandstopFilterCDBArray",
            "FIRWindowedBandstopFilterDBL",
            "FIRWindowedBandstopFilterCDB",
            "FIRWindowedBandstopFilter2DDBLArray",
            "FIRWindowedBandstopFilterSingleChannel",
            "FIRWindowedBandstopFilterMultipleChannel",
            "SignalCorrelationAutoCDB",
            "SignalCorrelationAutoScalarDBL",
            "SignalCorrelationCrossCDB",
            "SignalCorrelationCrossScalarDBL",
            "SignalCorrelationCross1DDBLAndScalarDBL",
            "SignalCorrelationCrossScalarDBLAnd1DDBL",
            "SignalCorrelation2DAutoDBL",
            "SignalCorrelation2DAutoCDB",
            "SignalCorrelation2DCrossDBL",
            "SignalCorrelation2DCrossCDB",
            "SignalCorrelationMatrixAutoDBL",
            "SignalCorrelationMatrixAutoCDB",
            "LimitTestingConstantFrequencySingleChannel",
            "LimitTestingConstantFrequencyMultipleChannel",
            "LimitTestingVariableTimeSingleChannel",
            "LimitTestingVariableFrequencySingleChannel",
            "AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBL",
            "AmplitudeMeasurementsACDCAndRMSContinuousSingleChannel",
            "AmplitudeMeasurementsACDCAndRMSContinuousMultipleChannel",
            "AmplitudeMeasurementsAmplitudeLevelsSingleChannel",
            "AmplitudeMeasurementsAmplitudeLevelsMultipleChannel",
            "AmplitudeMeasurementsCycleAverageRMSSingleChannel",
            "AmplitudeMeasurementsCycleAverageRMSMultipleChannel",
            "LinearScaleDBL",
            "LinearScale1DCDB",
            "LinearScale2DCDB",
            "NormalizeRangeDBL",
            "MapRangesDBL",
            "MapTableSingleChannel",
            "MapTableMultipleChannel",
            "MapTableDBL",
            "MapTable1DDBL",
            "MapTable2DDBL",
            "MapTableArraysSingleChannel",
            "MapTableArraysMultipleChannel",
            "MapTableArraysDBL",
            "MapTableArrays1DDBL",
            "MapTableArrays2DDBL",
            "MapTableClusterSingleChannel",
            "MapTableClusterMultipleChannel",
            "MapTableClusterDBL",
            "MapTableCluster1DDBL",
            "MapTableCluster2DDBL",
            "NormalizeSingleChannel",
            "NormalizeMultipleChannel",
            "Normalize1DDBL",
            "Normalize2DDBL",
            "NormalizeDBL",
            "ScaleSingleChannel",
            "ScaleMultipleChannel",
            "Scale1DDBL",
            "Scale2DDBL",
            "QuickScaleSingleChannel",
            "QuickScaleMultipleChannel",
            "QuickScale1DDBL",
            "QuickScale2DDBL",
            "QuickScaleDBL",
            "ResampleConstantToConstantContinuousCDB",
            "ResampleConstantToConstantContinuous2DCDB",
            "ResampleConstantToConstantContinuousSingleChannelCDB",
            "ResampleConstantToConstantContinuousMultipleChannelCDB",
            "ResampleConstantToConstantSingleShotSingleChannel",
            "ResampleConstantToConstantSingleShotMultipleChannel",
            "ResampleConstantToVariableDBL",
            "ResampleConstantToVariableCDB",
            "ResampleConstantToVariable2DDBL",
            "ResampleConstantToVariable2DCDB",
            "ResampleConstantToVariableSingleChannel",
            "ResampleConstantToVariableSingleChannelCDB",
            "ResampleConstantToVariableMultipleChannel",
            "ResampleConstantToVariableMultipleChannelCDB",
            "ResampleRationalDBL",
            "ResampleRationalCDB",
            "ResampleRational2DDBL",
            "ResampleRational2DCDB",
            "ResampleRationalSingleChannel",
            "ResampleRationalSingleChannelCDB",
            "ResampleRationalMultipleChannel",
            "ResampleRationalMultipleChannelCDB",
            "ResampleVariableToConstantArrayOfPairs",
            "ResampleVariableToConstantNArraysOfPairs",
            "ResampleVariableToConstantPairOfArrays",
            "ResampleVariableToConstantNPairsOfArrays",
            "WaveGeneratorSineArray",
            "WaveGeneratorSineWaveform",
            "WaveGeneratorSquareArray",
            "WaveGeneratorSquareWaveform",
            "WaveGeneratorTriangleArray",
            "WaveGeneratorTriangleWaveform",
            "WaveGeneratorSawtoothArray",
            "WaveGeneratorSawtoothWaveform",
            "NoiseGeneratorUniformArray",
            "NoiseGeneratorUniformWaveform",
            "NoiseGeneratorGaussianArray",
            "NoiseGeneratorGaussianWaveform",
            "PatternGeneratorRampBySamplesArray",
            "PatternGeneratorRampBySamplesWaveform",
            "PatternGeneratorRampByIncrementArray",
            "PatternGeneratorRampByIncrementWaveform",
            "CurveFittingLinearDBLArray",
            "CurveFittingLinearWaveformSingleChannel",
            "CurveFittingLinearWaveformMultipleChannel",
            "CurveFittingGeneralPolynomialDBLArray",
            "CurveFittingGeneralPolynomialWaveformSingleChannel",
            "CurveFittingGeneralPolynomialWaveformMultipleChannel",
            "StatisticsDBLArray",
            "Statistics2DDBLArray",
            "StatisticsSingleChannel",
            "StatisticsMultipleChannel",
            "HistogramSingleShotWfmSingleChannel",
            "HistogramSingleShotWfmMultipleChannel",
            "HistogramSingleShotDBLArraySingleChannel",
            "HistogramSingleShotDBLArrayMultipleChannel",
            "HistogramContinuousWfmSingleChannel",
            "HistogramContinuousWfmMultipleChannel",
            "HistogramContinuousDBLArraySingleChannel",
            "HistogramContinuousDBLArrayMultipleChannel",
            "ButterworthLowpassFilterDBLArray",
            "ButterworthLowpassFilter2DDBLArray",
            "ButterworthLowpassFilterSingleChannel",
            "ButterworthLowpassFilterMultipleChannel",
            "ButterworthHighpassFilterDBLArray",
            "ButterworthHighpassFilter2DDBLArray",
            "ButterworthHighpassFilterSingleChannel",
            "ButterworthHighpassFilterMultipleChannel",
            "ButterworthBandpassFilterDBLArray",
            "ButterworthBandpassFilter2DDBLArray",
            "ButterworthBandpassFilterSingleChannel",
            "ButterworthBandpassFilterMultipleChannel",
            "ButterworthBandstopFilterDBLArray",
            "ButterworthBandstopFilter2DDBLArray",
            "ButterworthBandstopFilterSingleChannel",
            "ButterworthBandstopFilterMultipleChannel",
            "SignalCorrelationAutoDBL",
            "SignalCorrelationAuto2DDBL",
            "SignalCorrelationAutoSingleChannel",
            "SignalCorrelationAutoMultipleChannel",
            "SignalCorrelationCrossDBL",
            "SignalCorrelationCross2DDBL",
            "SignalCorrelationCrossSingleChannel",
            "SignalCorrelationCrossMultipleChannel",
            "LimitTestingConstantTimeSingleChannel",
            "LimitTestingConstantTimeMultipleChannel",
            "PulseMeasurementsSingleChannel",
            "PulseMeasurementsMultipleChannel",
            "TransitionMeasurementsSingleChannel",
            "TransitionMeasurementsMultipleChannel",
            "AmplitudeMeasurementsPeakAmplitudeDBL",
            "AmplitudeMeasurementsPeakAmplitudeSingleChannel",
            "AmplitudeMeasurementsPeakAmplitudeMultipleChannel",
            "AmplitudeMeasurementsACDCAndRMSSingleShotDBL",
            "AmplitudeMeasurementsACDCAndRMSSingleShotSingleChannel",
            "AmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannel",
            "AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannel",
            "AmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannel",
            "LinearScaleSingleChannel",
            "LinearScaleMultipleChannel",
            "LinearScale1DDBL",
            "LinearScale2DDBL",
            "NormalizeRangeSingleChannel",
            "NormalizeRangeMultipleChannel",
            "NormalizeRange1DDBL",
            "NormalizeRange2DDBL",
            "MapRangesSingleChannel",
            "MapRangesMultipleChannel",
            "MapRanges1DDBL",
            "MapRanges2DDBL",
            "ResampleConstantToConstantContinuousDBL",
            "ResampleConstantToConstantContinuous2DDBL",
            "ResampleConstantToConstantContinuousSingleChannel",
            "ResampleConstantToConstantContinuousMultipleChannel",
            "ResampleConstantToConstantContinuousSingleChannelNew",
            "ResampleConstantToConstantContinuousMultipleChannelNew",
            "PContinuousAcademicSingleChannel",
            "PContinuousAcademicMultipleGainMultipleChannel",
            "PContinuousAcademicSingleGainMultipleChannel",
            "PIContinuousAcademicSingleChannel",
            "PIContinuousAcademicMultipleGainMultipleChannel",
            "PIContinuousAcademicSingleGainMultipleChannel",
            "PIContinuousParallelSingleChannel",
            "PIContinuousParallelMultipleGainMultipleChannel",
            "PIContinuousParallelSingleGainMultipleChannel",
            "PDContinuousAcademicSingleChannel",
            "PDContinuousAcademicMultipleGainMultipleChannel",
            "PDContinuousAcademicSingleGainMultipleChannel",
            "PDContinuousParallelSingleChannel",
            "PDContinuousParallelMultipleGainMultipleChannel",
            "PDContinuousParallelSingleGainMultipleChannel",
            "PIDContinuousAcademicSingleChannel",
            "PIDContinuousAcademicMultipleGainMultipleChannel",
            "PIDContinuousAcademicSingleGainMultipleChannel",
            "PIDContinuousParallelSingleChannel",
            "PIDContinuousParallelMultipleGainMultipleChannel",
            "PIDContinuousParallelSingleGainMultipleChannel",
            "PIDContinuousSeriesSingleChannel",
            "PIDContinuousSeriesMultipleGainMultipleChannel",
            "PIDContinuousSeriesSingleGainMultipleChannel",
            "OnOffControllerSingleChannel",
            "OnOffControllerMultipleChannel",
            "OnOffControllerSPMultipleChannel",
        };
    }
}
