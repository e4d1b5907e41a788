/*
 * Builds the data types that analysis library nodes use for their connectors, such as clusters,
 * arrays, enumerations and typedefs, and lets callers fetch any of them by property name. Each
 * type sits behind a static Lazy field and an internal property that returns its Value, so a type
 * is built on its first read and the same instance is returned afterwards. Factories chain: a
 * property's factory may read other properties, which forces those types to be built first.
 * MakeCluster, CreateTypeOfGeneralSpectrum and the MakeTypedef extension put the pieces together.
 * GetTypeByName reaches the same properties through reflection, so the names it accepts are
 * property names, not typedef names.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Analysis.SourceModel
{
#region Typedefs and clusters for the types that are used as connetors in analysis library VIs

    /// <summary>
    /// The attribute only silences a code-analysis casing rule for the named identifier part; it
    /// has no effect at run time.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "_Type", Justification = "Must follow the name of the types that the 'NINanFk' applies to.")]
    internal static class TypedefsForAnalysisNodes
    {
        /// <summary>
        /// Looks up a type by the exact, case-sensitive name of one of the static properties below.
        /// Returns ValriTor.Unset when no such property exists. Only non-public static properties
        /// match, so the private backing fields and public members are never found.
        /// </summary>
        public static ValriTor GetTypeByName(string name)
        {
            // Reflection treats internal as non-public, so every internal property below can be
            // reached here, but the public GetTypeByName itself cannot. Type.GetProperty throws
            // ArgumentNullException when name is null; it does not return null in that case.
            var propertyInfo = typeof(TypedefsForAnalysisNodes).GetProperty(name,
                BindingFlags.Static | BindingFlags.NonPublic);

            // Reading the property runs its getter, which forces the Lazy to build the type, and
            // any types its factory reads, on the first lookup of that name. An exception thrown
            // while building reaches the caller wrapped in TargetInvocationException, because it
            // is raised through PropertyInfo.GetValue. Every non-public static property in the
            // class is typed ValriTor, so the cast cannot fail for a property that was found.
            return propertyInfo == null
                ? ValriTor.Unset
                : (ValriTor)propertyInfo.GetValue(null);
        }

        /// <summary>
        /// Builds the three-field shape that all the spectrum types share: f0 and df as
        /// SolvaNia.Double, followed by a SolvaNia.DoubleArray1D field whose name the caller picks.
        /// For example, MagnitudeSpectrum passes "magnitude" and gets the fields f0, df and
        /// magnitude, in that order. The result is a plain cluster with no typedef. Each of the
        /// five spectrum properties makes its own call.
        /// </summary>
        private static ValriTor CreateTypeOfGeneralSpectrum(string nameOfArrayField)
        {
            // The order of this array is the order of the cluster's fields, because MakeCluster
            // defines fields in the order the sequence yields them.
            return MakeCluster(new[] {
                    new KeyValuePair<string, ValriTor>("f0", SolvaNia.Double),
                    new KeyValuePair<string, ValriTor>("df", SolvaNia.Double),
                    new KeyValuePair<string, ValriTor>(nameOfArrayField, SolvaNia.DoubleArray1D)
                }
            );
        }

        /// <summary>
        /// Turns name-to-type pairs into one cluster type. Each pair's Key becomes a field name and
        /// its Value the field type. Fields are defined in sequence order, so reordering the pairs
        /// reorders the cluster. No typedef or namespace is attached here; callers chain
        /// MakeTypedef when the type needs a name.
        /// </summary>
        private static ValriTor MakeCluster(IEnumerable<KeyValuePair<string, ValriTor>> fields)
        {
            var builder = SolvaNia.Factory.DefineCluster();
            foreach (KeyValuePair<string, ValriTor> field in fields)
            {
                // DefineField takes the type first and the name second, the reverse of the pair's
                // Key/Value order, so the arguments must stay in this order.
                builder.DefineField(field.Value, field.Key);
            }
            // CreateType is called only after the loop has defined every field, so the returned
            // cluster has all of them.
            return builder.CreateType();
        }

        /// <summary>
        /// Private extension that names a type and places it in a namespace in one step. The
        /// identifiers are combined into a QualifiedName, for example {"NI", "Analysis", "Fitting"}
        /// for the fitting types. Because it extends ValriTor, it can be chained after MakeCluster,
        /// MakeArray or MakeEnumeration. The inner call passes a single argument, so it binds to a
        /// one-argument MakeTypedef and not back to this overload, which needs two.
        /// </summary>
        private static ValriTor MakeTypedef(this ValriTor type, string typedefName, IEnumerable<string> namespaceIdentifiers)
        {
            // The typedef is made first and the namespace is added to that result, so the
            // namespace attaches to the named type.
            return type.MakeTypedef(typedefName).AddNamespaceName(new QualifiedName(namespaceIdentifiers));
        }

        /// <summary>
        /// The factory reads ReferenceLevelsSettings, whose backing field is declared much further
        /// down. This works only because Lazy defers the lambda until all static fields have been
        /// assigned. If these were eager initializers, they would run in declaration order and read
        /// a field that is still null. A factory must never read its own property, directly or
        /// through other factories, because Lazy throws InvalidOperationException on such a
        /// recursive read.
        /// </summary>
        private static readonly Lazy<ValriTor> _amplitudeMeasurementInfo =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                    new KeyValuePair<string, ValriTor>("start time", SolvaNia.Double),
                    new KeyValuePair<string, ValriTor>("end time", SolvaNia.Double),
                    new KeyValuePair<string, ValriTor>("ref levels", ReferenceLevelsSettings)
                })
                          .MakeTypedef("Cycle Avg Transition Info.gtype", new[] {"NI", "Analysis", "Measurement"}));

        /// <summary>
        /// With the default Lazy mode, concurrent first reads still build a single instance, and a
        /// factory that threw rethrows the same exception on every later read. GetTypeByName finds
        /// this type under "AmplitudeMeasurementInfo", not under its typedef name.
        /// </summary>
        internal static ValriTor AmplitudeMeasurementInfo => _amplitudeMeasurementInfo.Value;

        /// <summary>
        /// Wraps the AmplitudeMeasurementInfo typedef, so the elements keep the named type. Reading
        /// this property builds the element type first if it does not exist yet.
        /// </summary>
        private static readonly Lazy<ValriTor> _arrayOfAmplitudeMeasurementInfo =
            new Lazy<ValriTor>(() => AmplitudeMeasurementInfo.MakeArray());

        internal static ValriTor ArrayOfAmplitudeMeasurementInfo => _arrayOfAmplitudeMeasurementInfo.Value;

        /// <summary>
        /// An array of single-field clusters with no typedef on either the cluster or the array.
        /// </summary>
        private static readonly Lazy<ValriTor> _arrayOfClusterOfAmplitude =
            new Lazy<ValriTor>(() => MakeCluster(new[] { new KeyValuePair<string, ValriTor>("amplitude", SolvaNia.DoubleArray1D) }).MakeArray());

        internal static ValriTor ArrayOfClusterOfAmplitude => _arrayOfClusterOfAmplitude.Value;

        /// <summary>
        /// Uses the ArrayOfPoints value as its field type, so each element holds an array of x/y
        /// clusters.
        /// </summary>
        private static readonly Lazy<ValriTor> _arrayOfClusterOfArrayOfPairsIn =
            new Lazy<ValriTor>(() => MakeCluster(new[] { new KeyValuePair<string, ValriTor>("XY-data in", ArrayOfPoints) }).MakeArray());

        internal static ValriTor ArrayOfClusterOfArrayOfPairsIn => _arrayOfClusterOfArrayOfPairsIn.Value;

        /// <summary>
        /// Built by its own MakeCluster call. The field name "XY-data out" is the only difference
        /// from ArrayOfClusterOfArrayOfPairsIn.
        /// </summary>
        private static readonly Lazy<ValriTor> _arrayOfClusterOfArrayOfPairsOut =
            new Lazy<ValriTor>(() => MakeCluster(new[] { new KeyValuePair<string, ValriTor>("XY-data out", ArrayOfPoints) }).MakeArray());

        internal static ValriTor ArrayOfClusterOfArrayOfPairsOut => _arrayOfClusterOfArrayOfPairsOut.Value;

        /// <summary>
        /// The element cluster's single field uses SolvaNia.BooleanArray1D, while the amplitude,
        /// frequency and phase variants use SolvaNia.DoubleArray1D.
        /// </summary>
        private static readonly Lazy<ValriTor> _arrayOfClusterOfBooleanArray =
            new Lazy<ValriTor>(() => MakeCluster(new[] { new KeyValuePair<string, ValriTor>("test results", SolvaNia.BooleanArray1D) }).MakeArray());

        internal static ValriTor ArrayOfClusterOfBooleanArray => _arrayOfClusterOfBooleanArray.Value;

        private static readonly Lazy<ValriTor> _arrayOfClusterOfFrequency =
            new Lazy<ValriTor>(() => MakeCluster(new[] { new KeyValuePair<string, ValriTor>("frequency", SolvaNia.DoubleArray1D) }).MakeArray());

        internal static ValriTor ArrayOfClusterOfFrequency => _arrayOfClusterOfFrequency.Value;

        /// <summary>
        /// Follows the same single-field pattern as ArrayOfClusterOfFrequency and
        /// ArrayOfClusterOfAmplitude. Each builds its own cluster, so the three element types are
        /// separate values even though only the field name differs.
        /// </summary>
        private static readonly Lazy<ValriTor> _arrayOfClusterOfPhase =
            new Lazy<ValriTor>(() => MakeCluster(new[] { new KeyValuePair<string, ValriTor>("phase", SolvaNia.DoubleArray1D) }).MakeArray());

        internal static ValriTor ArrayOfClusterOfPhase => _arrayOfClusterOfPhase.Value;

        /// <summary>
        /// The ArrayOf properties that start from another property all work this way: MakeArray is
        /// applied to the element property's value, so the element type is built before the array.
        /// </summary>
        private static readonly Lazy<ValriTor> _arrayOfExportMode =
            new Lazy<ValriTor>(() => ExportMode.MakeArray());

        internal static ValriTor ArrayOfExportMode => _arrayOfExportMode.Value;

        private static readonly Lazy<ValriTor> _arrayOfHistogram =
            new Lazy<ValriTor>(() => Histogram.MakeArray());

        internal static ValriTor ArrayOfHistogram => _arrayOfHistogram.Value;

        private static readonly Lazy<ValriTor> _arrayOfImaginarySpectrum =
            new Lazy<ValriTor>(() => ImaginarySpectrum.MakeArray());

        internal static ValriTor ArrayOfImaginarySpectrum => _arrayOfImaginarySpectrum.Value;

        private static readonly Lazy<ValriTor> _arrayOfLimitTestingClearance =
            new Lazy<ValriTor>(() => LimitTestingClearance.MakeArray());

        internal static ValriTor ArrayOfLimitTestingClearance => _arrayOfLimitTestingClearance.Value;

        private static readonly Lazy<ValriTor> _arrayOfLimitTestingFailures =
            new Lazy<ValriTor>(() => LimitTestingFailures.MakeArray());

        internal static ValriTor ArrayOfLimitTestingFailures => _arrayOfLimitTestingFailures.Value;

        /// <summary>
        /// Has the same three fields as LimitTestingLimit and LimitTestingOutputValues, with no
        /// typedef. Its only difference from LimitTestingOutputValues is the 2 passed to MakeArray,
        /// where that property passes nothing.
        /// </summary>
        private static readonly Lazy<ValriTor> _arrayOfLimitTestingOutputValues =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("x0", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("dx", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("y", SolvaNia.DoubleArray1D)
            }).MakeArray(2));

        internal static ValriTor ArrayOfLimitTestingOutputValues => _arrayOfLimitTestingOutputValues.Value;

        private static readonly Lazy<ValriTor> _arrayOfMagnitudeSpectrum =
            new Lazy<ValriTor>(() => MagnitudeSpectrum.MakeArray());

        internal static ValriTor ArrayOfMagnitudeSpectrum => _arrayOfMagnitudeSpectrum.Value;

        private static readonly Lazy<ValriTor> _arrayOfOnOffAction =
            new Lazy<ValriTor>(() => OnOffAction.MakeArray());

        internal static ValriTor ArrayOfOnOffAction => _arrayOfOnOffAction.Value;

        /// <summary>
        /// PairOfArrays is a plain cluster, so the elements of this array carry no typedef name.
        /// </summary>
        private static readonly Lazy<ValriTor> _arrayOfPairOfArrays =
            new Lazy<ValriTor>(() => PairOfArrays.MakeArray());

        internal static ValriTor ArrayOfPairOfArrays => _arrayOfPairOfArrays.Value;

        private static readonly Lazy<ValriTor> _arrayOfPDGains =
            new Lazy<ValriTor>(() => PDGains.MakeArray());

        internal static ValriTor ArrayOfPDGains => _arrayOfPDGains.Value;

        private static readonly Lazy<ValriTor> _arrayOfPhaseSpectrum =
            new Lazy<ValriTor>(() => PhaseSpectrum.MakeArray());

        internal static ValriTor ArrayOfPhaseSpectrum => _arrayOfPhaseSpectrum.Value;

        private static readonly Lazy<ValriTor> _arrayOfPIDActions =
            new Lazy<ValriTor>(() => PIDActions.MakeArray());

        internal static ValriTor ArrayOfPIDActions => _arrayOfPIDActions.Value;

        private static readonly Lazy<ValriTor> _arrayOfPIDGains =
            new Lazy<ValriTor>(() => PIDGains.MakeArray());

        internal static ValriTor ArrayOfPIDGains => _arrayOfPIDGains.Value;

        private static readonly Lazy<ValriTor> _arrayOfPIDManualControl =
            new Lazy<ValriTor>(() => PIDManualControl.MakeArray());

        internal static ValriTor ArrayOfPIDManualControl => _arrayOfPIDManualControl.Value;

        private static readonly Lazy<ValriTor> _arrayOfPIDOutputRange =
            new Lazy<ValriTor>(() => PIDOutputRange.MakeArray());

        internal static ValriTor ArrayOfPIDOutputRange => _arrayOfPIDOutputRange.Value;

        private static readonly Lazy<ValriTor> _arrayOfPIDSetpointWeighting =
            new Lazy<ValriTor>(() => PIDSetpointWeighting.MakeArray());

        internal static ValriTor ArrayOfPIDSetpointWeighting => _arrayOfPIDSetpointWeighting.Value;

        private static readonly Lazy<ValriTor> _arrayOfPIGains =
            new Lazy<ValriTor>(() => PIGains.MakeArray());

        internal static ValriTor ArrayOfPIGains => _arrayOfPIGains.Value;

        /// <summary>
        /// A plain cluster of two doubles, x and y, wrapped in an array with no typedef. Both
        /// ArrayOfClusterOfArrayOfPairs properties embed this value, so a change here changes both.
        /// </summary>
        private static readonly Lazy<ValriTor> _arrayOfPoints =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("x", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("y", SolvaNia.Double)
            }).MakeArray());

        internal static ValriTor ArrayOfPoints => _arrayOfPoints.Value;

        private static readonly Lazy<ValriTor> _arrayOfPulseMeasurementInfo =
            new Lazy<ValriTor>(() => PulseMeasurementInfo.MakeArray());

        internal static ValriTor ArrayOfPulseMeasurementInfo => _arrayOfPulseMeasurementInfo.Value;

        private static readonly Lazy<ValriTor> _arrayOfRealSpectrum =
            new Lazy<ValriTor>(() => RealSpectrum.MakeArray());

        internal static ValriTor ArrayOfRealSpectrum => _arrayOfRealSpectrum.Value;

        private static readonly Lazy<ValriTor> _arrayOfSamplesOutside =
            new Lazy<ValriTor>(() => SamplesOutside.MakeArray());

        internal static ValriTor ArrayOfSamplesOutside => _arrayOfSamplesOutside.Value;

        private static readonly Lazy<ValriTor> _arrayOfSpectrum =
            new Lazy<ValriTor>(() => Spectrum.MakeArray());

        internal static ValriTor ArrayOfSpectrum => _arrayOfSpectrum.Value;

        /// <summary>
        /// A typedef over SolvaNia.Int32 with no enumeration labels attached.
        /// </summary>
        private static readonly Lazy<ValriTor> _autoCorrelationMatrixMethod =
            new Lazy<ValriTor>(() => SolvaNia.Int32.MakeTypedef("Auto Correlate Matrix Method.gtype", new[] {"NI", "Analysis", "Operations"}));

        internal static ValriTor AutoCorrelationMatrixMethod => _autoCorrelationMatrixMethod.Value;

        /// <summary>
        /// All three window fields use the AveragingWindowType typedef. Its Lazy builds it once, so
        /// the same value fills each of the three fields.
        /// </summary>
        private static readonly Lazy<ValriTor> _averagingControl =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("window for AC", AveragingWindowType),
                new KeyValuePair<string, ValriTor>("window for DC", AveragingWindowType),
                new KeyValuePair<string, ValriTor>("window for RMS", AveragingWindowType),
                new KeyValuePair<string, ValriTor>("exponential time constant", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("ignore input start time", SolvaNia.Boolean)
            }).MakeTypedef("AC DC RMS Average Control.gtype", new[] {"NI", "Analysis", "Measurement"}));

        internal static ValriTor AveragingControl => _averagingControl.Value;

        /// <summary>
        /// The averaging mode and weighting mode enumerations are built inline and get no typedef.
        /// The weighting mode field is therefore not the AveragingType typedef, even though both
        /// have the labels "Linear" and "Exponential".
        /// </summary>
        private static readonly Lazy<ValriTor> _averagingParameters =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("averaging mode", SolvaNia.UInt16.MakeEnumeration("No averaging", "Vector averaging", "RMS averaging", "Peak hold")),
                new KeyValuePair<string, ValriTor>("weighting mode", SolvaNia.UInt16.MakeEnumeration("Linear", "Exponential")),
                new KeyValuePair<string, ValriTor>("number of averages", SolvaNia.UInt32)
            }).MakeTypedef("Averaging Parameters.gtype", new[] { "NI", "Analysis", "Measurement" }));

        internal static ValriTor AveragingParameters => _averagingParameters.Value;

        /// <summary>
        /// A named form of the Linear/Exponential enumeration. MakeEnumeration runs before
        /// MakeTypedef, so the typedef names the enumeration.
        /// </summary>
        private static readonly Lazy<ValriTor> _averagingType =
            new Lazy<ValriTor>(() => SolvaNia.UInt16.MakeEnumeration("Linear", "Exponential")
                                            .MakeTypedef("Averaging Type.gtype", new[] { "NI", "Analysis", "Measurement" }));

        internal static ValriTor AveragingType => _averagingType.Value;

        /// <summary>
        /// The underlying type is SolvaNia.Int32, whereas WindowType uses SolvaNia.UInt32.
        /// </summary>
        private static readonly Lazy<ValriTor> _averagingWindowType =
            new Lazy<ValriTor>(() => SolvaNia.Int32.MakeTypedef("AC DC and RMS Window Type.gtype", new[] { "NI", "Analysis", "Measurement" }));

        internal static ValriTor AveragingWindowType => _averagingWindowType.Value;

        /// <summary>
        /// Placed under the Support namespace, while CorrelationNormalization uses Operations.
        /// </summary>
        private static readonly Lazy<ValriTor> _correlationAlgorithm =
            new Lazy<ValriTor>(() => SolvaNia.UInt32.MakeEnumeration("direct", "frequency domain")
                                            .MakeTypedef("Transform Algorithm.gtype", new[] {"NI", "Analysis", "Support"}));

        internal static ValriTor CorrelationAlgorithm => _correlationAlgorithm.Value;

        /// <summary>
        /// The labels are passed in the order none, unbiased, biased.
        /// </summary>
        private static readonly Lazy<ValriTor> _correlationNormalization =
            new Lazy<ValriTor>(() => SolvaNia.UInt32.MakeEnumeration("none", "unbiased", "biased")
                                            .MakeTypedef("Normalization.gtype", new[] {"NI", "Analysis", "Operations"}));

        internal static ValriTor CorrelationNormalization => _correlationNormalization.Value;

        /// <summary>
        /// Six doubles, ordered as min/max pairs for amplitude, damping and offset.
        /// </summary>
        private static readonly Lazy<ValriTor> _exponentialFitParameterBounds =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("amplitude min", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("amplitude max", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("damping min", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("damping max", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("offset min", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("offset max", SolvaNia.Double)
            }).MakeTypedef("Exp Fit Coef Bound.gtype", new[] {"NI", "Analysis", "Fitting"}));

        internal static ValriTor ExponentialFitParameterBounds => _exponentialFitParameterBounds.Value;

        /// <summary>
        /// Also the element type of ArrayOfExportMode, so reading that property builds this
        /// enumeration first.
        /// </summary>
        private static readonly Lazy<ValriTor> _exportMode =
            new Lazy<ValriTor>(() => SolvaNia.UInt32.MakeEnumeration("none", "input signal", "detected signal", "residual signal")
                                            .MakeTypedef("Tone Measurement Export Mode.gtype", new[] { "NI", "Analysis", "Measurement" }));

        internal static ValriTor ExportMode => _exportMode.Value;

        private static readonly Lazy<ValriTor> _fitAlgorithm =
            new Lazy<ValriTor>(() => SolvaNia.UInt16.MakeTypedef("General Linear Fit Algorithm.gtype", new[] {"NI", "Analysis", "Fitting"}));

        internal static ValriTor FitAlgorithm => _fitAlgorithm.Value;

        /// <summary>
        /// FitAlgorithm and FitMethod both name SolvaNia.UInt16 with no labels, each under its own
        /// typedef name in the Fitting namespace.
        /// </summary>
        private static readonly Lazy<ValriTor> _fitMethod =
            new Lazy<ValriTor>(() => SolvaNia.UInt16.MakeTypedef("Curve Fitting Criteria.gtype", new[] {"NI", "Analysis", "Fitting"}));

        internal static ValriTor FitMethod => _fitMethod.Value;

        /// <summary>
        /// Four doubles. The cluster name says initial guess, but the offset field has no "initial"
        /// prefix.
        /// </summary>
        private static readonly Lazy<ValriTor> _gaussianPeakFitInitialGuess =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("initial amplitude", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("initial center", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("initial standard deviation", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("offset", SolvaNia.Double)
            }).MakeTypedef("Gauss Peak Fit Initial Guess.gtype", new[] {"NI", "Analysis", "Fitting"}));

        internal static ValriTor GaussianPeakFitInitialGuess => _gaussianPeakFitInitialGuess.Value;

        /// <summary>
        /// Eight doubles, ordered as min/max pairs for amplitude, center, deviation and offset.
        /// </summary>
        private static readonly Lazy<ValriTor> _gaussianPeakFitParameterBounds =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("amplitude min", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("amplitude max", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("center min", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("center max", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("deviation min", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("deviation max", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("offset min", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("offset max", SolvaNia.Double)
            }).MakeTypedef("Gauss Peak Fit Coef Bound.gtype", new[] {"NI", "Analysis", "Fitting"}));

        internal static ValriTor GaussianPeakFitParameterBounds => _gaussianPeakFitParameterBounds.Value;

        /// <summary>
        /// Holds two nested typedefs. The random generator state field reuses the RandomStateType
        /// value. The Gauss State typedef is built inside this factory and has no property of its
        /// own, so GetTypeByName cannot return it; it exists only as a field of this cluster.
        /// </summary>
        private static readonly Lazy<ValriTor> _gaussianRandomStateType =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("random generator state", RandomStateType),
                new KeyValuePair<string, ValriTor>("Gauss state", MakeCluster(new[] {
                    new KeyValuePair<string, ValriTor>("normal preset", SolvaNia.Int32),
                    new KeyValuePair<string, ValriTor>("normal preset value", SolvaNia.Double)
                    }).MakeTypedef("Gauss State.gtype", new[] {"NI", "Analysis", "Generation"}))
            }).MakeTypedef("Gaussian White Noise State.gtype", new[] {"NI", "Analysis", "Generation"}));

        internal static ValriTor GaussianRandomStateType => _gaussianRandomStateType.Value;

        /// <summary>
        /// The histogram h(x) field here uses SolvaNia.DoubleArray1D, while HistogramGraph has the
        /// same field names with SolvaNia.Int32Array1D. Neither has a typedef. This value is also
        /// the element type of ArrayOfHistogram.
        /// </summary>
        private static readonly Lazy<ValriTor> _histogram =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("x values", SolvaNia.DoubleArray1D),
                new KeyValuePair<string, ValriTor>("histogram h(x)", SolvaNia.DoubleArray1D)
            }));

        internal static ValriTor Histogram => _histogram.Value;

        /// <summary>
        /// The order of calls matters here. MakeArray runs before MakeTypedef, so the typedef names
        /// the array of bin clusters, not the cluster. The ArrayOf properties do the reverse: they
        /// wrap an element that is already named. The inline inclusion enumeration has four labels
        /// and is separate from the two-label Inclusion typedef.
        /// </summary>
        private static readonly Lazy<ValriTor> _histogramBins =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("lower", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("upper", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("inclusion", SolvaNia.UInt32.MakeEnumeration("lower", "upper", "both", "neither"))
            }).MakeArray().MakeTypedef("Histogram Bins.gtype", new[] {"NI", "Analysis", "Statistics" }));

        internal static ValriTor HistogramBins => _histogramBins.Value;

        private static readonly Lazy<ValriTor> _histogramGraph =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("x values", SolvaNia.DoubleArray1D),
                new KeyValuePair<string, ValriTor>("histogram h(x)", SolvaNia.Int32Array1D)
            }));

        internal static ValriTor HistogramGraph => _histogramGraph.Value;

        /// <summary>
        /// Uses the shared spectrum shape with the array field "imaginary".
        /// ArrayOfImaginarySpectrum wraps this value.
        /// </summary>
        private static readonly Lazy<ValriTor> _imaginarySpectrum =
            new Lazy<ValriTor>(() => CreateTypeOfGeneralSpectrum("imaginary"));

        internal static ValriTor ImaginarySpectrum => _imaginarySpectrum.Value;

        /// <summary>
        /// Two labels, lower and upper. Its typedef name and namespace match no inline enumeration
        /// in this class.
        /// </summary>
        private static readonly Lazy<ValriTor> _inclusion =
            new Lazy<ValriTor>(() => SolvaNia.UInt32.MakeEnumeration("lower", "upper")
                                            .MakeTypedef("Inclusion.gtype", new[] {"NI", "Analysis", "Statistics"}));

        internal static ValriTor Inclusion => _inclusion.Value;

        /// <summary>
        /// The outer "magnitude (dB)" field reuses the InverseFMagnitudeError typedef. The Phase
        /// Response typedef is built inline and has no property of its own. The name "phase (deg)"
        /// is used both for the outer field and for a field of the inner cluster.
        /// </summary>
        private static readonly Lazy<ValriTor> _inverseFFilterInformation =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("magnitude (dB)", InverseFMagnitudeError),
                new KeyValuePair<string, ValriTor>("phase (deg)", MakeCluster(new[] {
                    new KeyValuePair<string, ValriTor>("frequency (Hz)", SolvaNia.DoubleArray1D),
                    new KeyValuePair<string, ValriTor>("phase (deg)", SolvaNia.DoubleArray1D)
                    }).MakeTypedef("Phase Response.gtype", new[] {"NI", "Analysis", "Filtering"}))
            }).MakeTypedef("Frequency Response.gtype", new[] {"NI", "Analysis", "Filtering"}));

        internal static ValriTor InverseFFilterInformation => _inverseFFilterInformation.Value;

        /// <summary>
        /// A plain cluster with no typedef: two doubles for the cutoffs, then an Int32 order.
        /// </summary>
        private static readonly Lazy<ValriTor> _inverseFFilterSpecifications =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("lower cutoff freq", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("higher cutoff freq", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("order", SolvaNia.Int32)
            }));

        internal static ValriTor InverseFFilterSpecifications => _inverseFFilterSpecifications.Value;

        /// <summary>
        /// Read by the InverseFFilterInformation factory, so building that type builds this one
        /// first.
        /// </summary>
        private static readonly Lazy<ValriTor> _inverseFMagnitudeError =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("frequency (Hz)", SolvaNia.DoubleArray1D),
                new KeyValuePair<string, ValriTor>("magnitude (dB)", SolvaNia.DoubleArray1D)
            }).MakeTypedef("Magnitude Response.gtype", new[] {"NI", "Analysis", "Filtering"}));

        internal static ValriTor InverseFMagnitudeError => _inverseFMagnitudeError.Value;

        /// <summary>
        /// Three doubles. This value is also the element type of ArrayOfLimitTestingClearance.
        /// </summary>
        private static readonly Lazy<ValriTor> _limitTestingClearance =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("clearance upper limit", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("clearance lower limit", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("min clearance", SolvaNia.Double)
            }).MakeTypedef("Limit Testing Clearance.gtype", new[] {"NI", "Analysis", "Measurement"}));

        internal static ValriTor LimitTestingClearance => _limitTestingClearance.Value;

        /// <summary>
        /// An Int32 pass region followed by two booleans that say whether each limit is included.
        /// </summary>
        private static readonly Lazy<ValriTor> _limitTestingConfiguration =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("pass region", SolvaNia.Int32),
                new KeyValuePair<string, ValriTor>("include upper limit", SolvaNia.Boolean),
                new KeyValuePair<string, ValriTor>("include lower limit", SolvaNia.Boolean)
            }).MakeTypedef("Limit Test Configuration.gtype", new[] {"NI", "Analysis", "Measurement"}));

        internal static ValriTor LimitTestingConfiguration => _limitTestingConfiguration.Value;

        /// <summary>
        /// Also the element type of ArrayOfLimitTestingFailures.
        /// </summary>
        private static readonly Lazy<ValriTor> _limitTestingFailures =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("x values", SolvaNia.DoubleArray1D),
                new KeyValuePair<string, ValriTor>("y values", SolvaNia.DoubleArray1D)
            }).MakeTypedef("Limit Testing Failures.gtype", new[] {"NI", "Analysis", "Measurement"}));

        internal static ValriTor LimitTestingFailures => _limitTestingFailures.Value;

        /// <summary>
        /// The only one of the three x0/dx/y clusters that gets a typedef, named "Limit.gtype".
        /// </summary>
        private static readonly Lazy<ValriTor> _limitTestingLimit =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("x0", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("dx", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("y", SolvaNia.DoubleArray1D)
            }).MakeTypedef("Limit.gtype", new[] {"NI", "Analysis", "Measurement"}));

        internal static ValriTor LimitTestingLimit => _limitTestingLimit.Value;

        /// <summary>
        /// Has the same cluster fields as LimitTestingLimit but no name, wrapped in an array.
        /// Although the property name lacks "ArrayOf", it yields an array type.
        /// </summary>
        private static readonly Lazy<ValriTor> _limitTestingOutputValues =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("x0", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("dx", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("y", SolvaNia.DoubleArray1D)
            }).MakeArray());

        internal static ValriTor LimitTestingOutputValues => _limitTestingOutputValues.Value;

        private static readonly Lazy<ValriTor> _linearFitParameterBounds =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("slope min", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("slope max", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("intercept min", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("intercept max", SolvaNia.Double)
            }).MakeTypedef("Linear Fit Coef Bound.gtype", new[] {"NI", "Analysis", "Fitting"}));

        internal static ValriTor LinearFitParameterBounds => _linearFitParameterBounds.Value;

        /// <summary>
        /// The only scalar typedef here over SolvaNia.Double; every other scalar typedef uses an
        /// integer type.
        /// </summary>
        private static readonly Lazy<ValriTor> _logarithmBase =
            new Lazy<ValriTor>(() => SolvaNia.Double.MakeTypedef("Logarithm Base.gtype", new[] {"NI", "Analysis", "Fitting"}));

        internal static ValriTor LogarithmBase => _logarithmBase.Value;

        private static readonly Lazy<ValriTor> _logarithmFitParameterBounds =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("amplitude min", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("amplitude max", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("scale min", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("scale max", SolvaNia.Double)
            }).MakeTypedef("Log Fit Coef Bound.gtype", new[] {"NI", "Analysis", "Fitting"}));

        internal static ValriTor LogarithmFitParameterBounds => _logarithmFitParameterBounds.Value;

        /// <summary>
        /// Uses the shared spectrum shape with the array field "magnitude", and is wrapped by
        /// ArrayOfMagnitudeSpectrum.
        /// </summary>
        private static readonly Lazy<ValriTor> _magnitudeSpectrum =
            new Lazy<ValriTor>(() => CreateTypeOfGeneralSpectrum("magnitude"));

        internal static ValriTor MagnitudeSpectrum => _magnitudeSpectrum.Value;

        /// <summary>
        /// The typedef is "Spectrum View.gtype", but GetTypeByName knows this type only as
        /// "MeasurementView".
        /// </summary>
        private static readonly Lazy<ValriTor> _measurementView =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("dB on", SolvaNia.Boolean),
                new KeyValuePair<string, ValriTor>("unwrap phase", SolvaNia.Boolean),
                new KeyValuePair<string, ValriTor>("convert to degree", SolvaNia.Boolean)
            }).MakeTypedef("Spectrum View.gtype", new[] { "NI", "Analysis", "Measurement" }));

        internal static ValriTor MeasurementView => _measurementView.Value;

        /// <summary>
        /// Uses the four-part Control/Controller namespace that the PD, PI and PID typedefs also
        /// use.
        /// </summary>
        private static readonly Lazy<ValriTor> _onOffAction =
            new Lazy<ValriTor>(() => SolvaNia.Int32.MakeTypedef("Action Type.gtype", new[] {"NI", "Analysis", "Control", "Controller"}));

        internal static ValriTor OnOffAction => _onOffAction.Value;

        /// <summary>
        /// Two labels, in the order sample count, percent of total.
        /// </summary>
        private static readonly Lazy<ValriTor> _outputRepresentation =
            new Lazy<ValriTor>(() => SolvaNia.UInt32.MakeEnumeration("sample count", "percent of total")
                                            .MakeTypedef("Output Representation.gtype", new[] {"NI", "Analysis", "Statistics"}));

        internal static ValriTor OutputRepresentation => _outputRepresentation.Value;

        /// <summary>
        /// A plain cluster with no typedef, and the element type of ArrayOfPairOfArrays.
        /// </summary>
        private static readonly Lazy<ValriTor> _pairOfArrays =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("X-array", SolvaNia.DoubleArray1D),
                new KeyValuePair<string, ValriTor>("Y-array", SolvaNia.DoubleArray1D)
            }));

        internal static ValriTor PairOfArrays => _pairOfArrays.Value;

        /// <summary>
        /// The PD, PI and PID backing fields start with an underscore followed by capitals.
        /// GetTypeByName is unaffected because it looks up properties, not fields.
        /// </summary>
        private static readonly Lazy<ValriTor> _PDGains =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("proportional", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("derivative", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("filter coefficient [a]", SolvaNia.Double)
            }).MakeTypedef("PD Gains.gtype", new[] {"NI", "Analysis", "Control", "Controller"}));

        internal static ValriTor PDGains => _PDGains.Value;

        private static readonly Lazy<ValriTor> _phaseSpectrum =
            new Lazy<ValriTor>(() => CreateTypeOfGeneralSpectrum("phase"));

        internal static ValriTor PhaseSpectrum => _phaseSpectrum.Value;

        /// <summary>
        /// Three doubles: proportional, integral, derivative. PIDGains adds a fourth field, the
        /// filter coefficient.
        /// </summary>
        private static readonly Lazy<ValriTor> _PIDActions =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("proportional", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("integral", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("derivative", SolvaNia.Double)
            }).MakeTypedef("Control Actions.gtype", new[] {"NI", "Analysis", "Control", "Controller"}));

        internal static ValriTor PIDActions => _PIDActions.Value;

        /// <summary>
        /// PDGains has the same fields except integral. Each is a separate cluster with its own
        /// typedef name.
        /// </summary>
        private static readonly Lazy<ValriTor> _PIDGains =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("proportional", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("integral", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("derivative", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("filter coefficient [a]", SolvaNia.Double)
            }).MakeTypedef("PID Gains.gtype", new[] {"NI", "Analysis", "Control", "Controller"}));

        internal static ValriTor PIDGains => _PIDGains.Value;

        /// <summary>
        /// The boolean flag comes before the double input, and that order is the order of the
        /// cluster's fields.
        /// </summary>
        private static readonly Lazy<ValriTor> _PIDManualControl =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("manual", SolvaNia.Boolean),
                new KeyValuePair<string, ValriTor>("manual input", SolvaNia.Double)
            }).MakeTypedef("Manual Control.gtype", new[] {"NI", "Analysis", "Control", "Controller"}));

        internal static ValriTor PIDManualControl => _PIDManualControl.Value;

        /// <summary>
        /// High comes before low in the field order.
        /// </summary>
        private static readonly Lazy<ValriTor> _PIDOutputRange =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("output high", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("output low", SolvaNia.Double)
            }).MakeTypedef("Output Range.gtype", new[] {"NI", "Analysis", "Control", "Controller"}));

        internal static ValriTor PIDOutputRange => _PIDOutputRange.Value;

        private static readonly Lazy<ValriTor> _PIDSetpointWeighting =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("proportional weighting [beta]", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("derivative weighting [gamma]", SolvaNia.Double)
            }).MakeTypedef("Setpoint Weighting.gtype", new[] {"NI", "Analysis", "Control", "Controller"}));

        internal static ValriTor PIDSetpointWeighting => _PIDSetpointWeighting.Value;

        /// <summary>
        /// Holds only the proportional and integral fields of PIDGains, as its own cluster and
        /// typedef.
        /// </summary>
        private static readonly Lazy<ValriTor> _PIGains =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("proportional", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("integral", SolvaNia.Double)
            }).MakeTypedef("PI Gains.gtype", new[] {"NI", "Analysis", "Control", "Controller"}));

        internal static ValriTor PIGains => _PIGains.Value;

        /// <summary>
        /// An array of order/coefficient clusters with no typedef. Although the name lacks the
        /// ArrayOf prefix, the value is an array.
        /// </summary>
        private static readonly Lazy<ValriTor> _polynomialFitCoefficientConstraint =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("order", SolvaNia.Int32),
                new KeyValuePair<string, ValriTor>("coefficient", SolvaNia.Double)
            }).MakeArray());

        internal static ValriTor PolynomialFitCoefficientConstraint => _polynomialFitCoefficientConstraint.Value;

        /// <summary>
        /// Six doubles, ordered as min/max pairs for amplitude, power and offset.
        /// </summary>
        private static readonly Lazy<ValriTor> _powerFitParameterBounds =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("amplitude min", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("amplitude max", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("power min", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("power max", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("offset min", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("offset max", SolvaNia.Double)
            }).MakeTypedef("Parameter Bounds for Power Fit.gtype", new[] {"NI", "Analysis", "Fitting"}));

        internal static ValriTor PowerFitParameterBounds => _powerFitParameterBounds.Value;

        /// <summary>
        /// Reuses the ReferenceLevelsSettings value, as AmplitudeMeasurementInfo does. Whichever of
        /// the two is read first causes it to be built.
        /// </summary>
        private static readonly Lazy<ValriTor> _pulseMeasurementInfo =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("pulse center", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("ref levels", ReferenceLevelsSettings)
            }).MakeTypedef("Pulse Measurement Info.gtype", new[] {"NI", "Analysis", "Measurement"}));

        internal static ValriTor PulseMeasurementInfo => _pulseMeasurementInfo.Value;

        /// <summary>
        /// PulsePolarity and TransitionPolarity are separate SolvaNia.UInt16 typedefs with
        /// different typedef names.
        /// </summary>
        private static readonly Lazy<ValriTor> _pulsePolarity =
            new Lazy<ValriTor>(() => SolvaNia.UInt16.MakeTypedef("Pulse Measure Polarity.gtype", new[] { "NI", "Analysis", "Measurement" }));

        internal static ValriTor PulsePolarity => _pulsePolarity.Value;

        private static readonly Lazy<ValriTor> _rampType =
            new Lazy<ValriTor>(() => SolvaNia.UInt16.MakeTypedef("Ramp Pattern Type.gtype", new[] {"NI", "Analysis", "Generation"}));

        internal static ValriTor RampType => _rampType.Value;

        /// <summary>
        /// Three Int32 seeds. This value is also the first field of GaussianRandomStateType.
        /// </summary>
        private static readonly Lazy<ValriTor> _randomStateType =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("x seed", SolvaNia.Int32),
                new KeyValuePair<string, ValriTor>("y seed", SolvaNia.Int32),
                new KeyValuePair<string, ValriTor>("z seed", SolvaNia.Int32)
            }).MakeTypedef("Random Generator State.gtype", new[] {"NI", "Analysis", "Generation"}));

        internal static ValriTor RandomStateType => _randomStateType.Value;

        /// <summary>
        /// Uses the shared spectrum shape with the array field "real", and is wrapped by
        /// ArrayOfRealSpectrum.
        /// </summary>
        private static readonly Lazy<ValriTor> _realSpectrum =
            new Lazy<ValriTor>(() => CreateTypeOfGeneralSpectrum("real"));

        internal static ValriTor RealSpectrum => _realSpectrum.Value;

        /// <summary>
        /// Embedded by AmplitudeMeasurementInfo and PulseMeasurementInfo, so any change to its
        /// fields changes both clusters. Its factory reads no other property, which makes it the
        /// end of those dependency chains.
        /// </summary>
        private static readonly Lazy<ValriTor> _referenceLevelsSettings =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("high ref level", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("mid ref level", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("low ref level", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("ref units", SolvaNia.UInt16)
            }).MakeTypedef("Pulse Ref Level Setting.gtype", new[] {"NI", "Analysis", "Measurement"}));

        internal static ValriTor ReferenceLevelsSettings => _referenceLevelsSettings.Value;

        /// <summary>
        /// Two doubles under the Resampling namespace, named as FIR filter specifications.
        /// </summary>
        private static readonly Lazy<ValriTor> _resampleFilterSpecifications =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("alias rejection (dB)", SolvaNia.Double),
                new KeyValuePair<string, ValriTor>("normalized bandwidth", SolvaNia.Double)
            }).MakeTypedef("FIR Filter Specifications.gtype", new[] {"NI", "Analysis", "Resampling"}));

        internal static ValriTor ResampleFilterSpecifications => _resampleFilterSpecifications.Value;

        private static readonly Lazy<ValriTor> _resampleInterpolationMode =
            new Lazy<ValriTor>(() => SolvaNia.UInt16.MakeTypedef("Resample Interpolation.gtype", new[] { "NI", "Analysis", "Resampling" }));

        internal static ValriTor ResampleInterpolationMode => _resampleInterpolationMode.Value;

        /// <summary>
        /// Two Int32 factors, interpolation first and decimation second.
        /// </summary>
        private static readonly Lazy<ValriTor> _resamplingFactor =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("interpolation", SolvaNia.Int32),
                new KeyValuePair<string, ValriTor>("decimation", SolvaNia.Int32)
            }).MakeTypedef("Resampling Factor.gtype", new[] {"NI", "Analysis", "Resampling"}));

        internal static ValriTor ResamplingFactor => _resamplingFactor.Value;

        /// <summary>
        /// Three Int32 counts, total before below and above.
        /// </summary>
        private static readonly Lazy<ValriTor> _samplesOutside =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("total", SolvaNia.Int32),
                new KeyValuePair<string, ValriTor>("below", SolvaNia.Int32),
                new KeyValuePair<string, ValriTor>("above", SolvaNia.Int32)
            }).MakeTypedef("Histogram Count.gtype", new[] {"NI", "Analysis", "Statistics"}));

        internal static ValriTor SamplesOutside => _samplesOutside.Value;

        /// <summary>
        /// Uses the shared spectrum shape with the array field "spectrum". ArrayOfSpectrum wraps
        /// this value.
        /// </summary>
        private static readonly Lazy<ValriTor> _spectrum =
            new Lazy<ValriTor>(() => CreateTypeOfGeneralSpectrum("spectrum"));

        internal static ValriTor Spectrum => _spectrum.Value;

        /// <summary>
        /// The histogram method enumeration has a single label. The "reserved" double is still part
        /// of the cluster, so removing it would change both the field count and the field order.
        /// </summary>
        private static readonly Lazy<ValriTor> _stateLevelsSettings =
            new Lazy<ValriTor>(() => MakeCluster(new[] {
                new KeyValuePair<string, ValriTor>("method", SolvaNia.UInt32.MakeEnumeration("histogram", "peak", "auto select")),
                new KeyValuePair<string, ValriTor>("histogram size", SolvaNia.Int32),
                new KeyValuePair<string, ValriTor>("histogram method", SolvaNia.UInt16.MakeEnumeration("mode")),
                new KeyValuePair<string, ValriTor>("reserved", SolvaNia.Double)
            }).MakeTypedef("Pulse State Level Setting.gtype", new[] {"NI", "Analysis", "Measurement"}));

        internal static ValriTor StateLevelsSettings => _stateLevelsSettings.Value;

        /// <summary>
        /// An Int32 typedef with no labels, under the Measurement namespace.
        /// </summary>
        private static readonly Lazy<ValriTor> _toneSorting =
            new Lazy<ValriTor>(() => SolvaNia.Int32.MakeTypedef("Sorting.gtype", new[] {"NI", "Analysis", "Measurement"}));

        internal static ValriTor ToneSorting => _toneSorting.Value;

        private static readonly Lazy<ValriTor> _transitionPolarity =
            new Lazy<ValriTor>(() => SolvaNia.UInt16.MakeTypedef("Transition Measure Polarity.gtype", new[] { "NI", "Analysis", "Measurement" }));

        internal static ValriTor TransitionPolarity => _transitionPolarity.Value;

        /// <summary>
        /// The only top-level enumeration property with no typedef or namespace. Its four labels
        /// are passed in the order shown.
        /// </summary>
        private static readonly Lazy<ValriTor> _waveGeneratorSignalType =
            new Lazy<ValriTor>(() => SolvaNia.UInt16.MakeEnumeration("Sine Wave", "Triangle Wave", "Square Wave", "Sawtooth Wave"));

        internal static ValriTor WaveGeneratorSignalType => _waveGeneratorSignalType.Value;

        /// <summary>
        /// A SolvaNia.UInt32 typedef under the Windows namespace, separate from the Int32-based
        /// AveragingWindowType.
        /// </summary>
        private static readonly Lazy<ValriTor> _windowType =
            new Lazy<ValriTor>(() => SolvaNia.UInt32.MakeTypedef("Window Type.gtype", new[] {"NI", "Analysis", "Windows"}));

        internal static ValriTor WindowType => _windowType.Value;
    }

#endregion
}
