/*
 * Decides which data types a graph or chart DataSource may bind to, and supplies the default
 * binding and the control type. The dimension count passed by the factories is the shared state: 1
 * puts the moderator in chart mode and 2 in graph mode, and it also caps array rank and cluster
 * field counts. IsCompatibleBehaviorCore accepts analog waveforms and, outside chart mode, certain
 * bare clusters directly. Otherwise it strips one array level, applies rank and chart rules, and
 * hands the element to CheckElementType, which inspects cluster fields through IsNumericCluster,
 * IsMagicSpectrumCluster and IsArrayCluster. The polar-graph flag affects only the default
 * binding.
 */
using System;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    /// <summary>
    /// Property type moderator for the NationalInstruments.Controls.Graph, NationalInstruments.Controls.Chart.
    /// </summary>
    public class GraphPropertyTypeModerator : PropertyTypeModerator
    {
        /// <summary>
        /// A value of 1 means chart mode. The value also limits array rank (never above 2) and the
        /// field count of numeric and array clusters.
        /// </summary>
        private readonly int _maximumDimensionCount;
        /// <summary>
        /// Computed once from the model type, and read only when choosing the complex 1D default
        /// binding.
        /// </summary>
        private readonly bool _isPolarGraph;

        /// <overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="GraphPropertyTypeModerator"/> class.
        /// </summary>
        /// </overloads>
        /// <summary>
        /// Creates a property type moderator for <see cref="NationalInstruments.Controls.Chart"/>.
        /// </summary>
        /// <param name="model">The graph model being moderated.</param>
        /// <returns>New <see cref="GraphPropertyTypeModerator"/>.</returns>
        public static GraphPropertyTypeModerator CreateChartTypeModerator(NationalInstruments.Controls.SourceModel.GraphBaseModel model)
        {
            // Passing 1 turns on ChartMode.
            return new GraphPropertyTypeModerator(model, 1);
        }

        /// <summary>
        /// Creates a property type moderator for <see cref="NationalInstruments.Controls.Graph"/>.
        /// </summary>
        /// <param name="model">The graph model being moderated.</param>
        /// <returns>New <see cref="GraphPropertyTypeModerator"/>.</returns>
        public static GraphPropertyTypeModerator CreateGraphTypeModerator(NationalInstruments.Controls.SourceModel.GraphBaseModel model)
        {
            // Passing 2 allows 1D and 2D arrays and clusters of up to two fields.
            return new GraphPropertyTypeModerator(model, 2);
        }

        /// <inheritdoc />
        public override string DefaultProperty => "DataSource";

        /// <inheritdoc />
        protected override PropertyBindingBehavior DefaultPropertyBindingBehavior => _maximumDimensionCount switch
        {
            1 => new PropertyBindingBehavior(PFTypes.Double, hidden: true, bufferSize: 1024),
            3 => new PropertyBindingBehavior(PFTypes.DoubleArray2D, hidden: true),
            _ => _isPolarGraph
            ? new PropertyBindingBehavior(PFTypes.ComplexDoubleArray1D, hidden: true)
            : new PropertyBindingBehavior(PFTypes.DoubleArray1D, hidden: true),
        };

        /// <inheritdoc/>
        public override bool SupportsNativeDataWrapper(Type clrType)
        {
            // In chart mode the native data wrapper is never used, whatever the CLR type.
            if (ChartMode)
            {
                return false;
            }

            // In graph mode, analog waveforms, arrays of them and numeric scalar arrays qualify,
            // each still gated by the helper's feature toggles.
            return NativeDataWrapperSupportHelper.IsAnalogWaveform(clrType) ||
                   NativeDataWrapperSupportHelper.IsAnalogWaveformArray(clrType) ||
                   NativeDataWrapperSupportHelper.IsScalarArray(clrType);
        }

        /// <inheritdoc/>
        protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
        {
            // Properties other than DataSource get Unknown.
            if (propertyName != "DataSource")
            {
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Unknown);
            }

            var newDataType = newBehavior.DataType;
            // An analog waveform is accepted in both modes before any cluster or array test.
            if (newDataType.IsAnalogWaveform())
            {
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Yes);
            }

            // Chart mode skips these bare-cluster forms. A cluster there reaches CheckElementType
            // as a non-array and is judged by its numeric fields.
            if (!ChartMode && newDataType.IsCluster())
            {
                var fields = newDataType.GetFields().ToArray();
                // Example: a cluster of two fixed-size numerics followed by a 1D numeric array.
                if (IsMagicSpectrumCluster(fields))
                {
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Yes);
                }

                // Example: a cluster of two 1D double arrays has 2 fields, which is within the
                // graph limit, and both elements are single plot elements, so it is accepted.
                if (IsArrayCluster(fields))
                {
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Yes);
                }
            }

            if (newDataType.IsArray())
            {
                var elementType = newDataType.GetElementTypeUsingEphemeral();

                if (ChartMode)
                {
                    // This runs before the rank test, so even a 1D complex or enum array is
                    // refused for a chart.
                    if (elementType.IsComplex() || elementType.IsEnumeration())
                    {
                        // Charts don't support complex or enums
                        return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.No);
                    }
                }

                var rank = newDataType.GetRank();
                // In a chart, numeric arrays up to 2D are accepted here, ahead of the cap below,
                // which for charts is min(2, 1) = 1.
                if (ChartMode && rank <= 2 && elementType.IsNumeric())
                {
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Yes);
                }

                // Graph: min(2, 2) = 2, so a 3D array is rejected. Chart: the limit is 1, so a 2D
                // array of clusters, for example, fails here.
                if (rank > Math.Min(2, _maximumDimensionCount))
                {
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.No);
                }
                else if (rank > 1 && elementType.IsWaveform())
                {
                    // Multi-dimensional arrays of waveforms are refused, while 1D waveform arrays
                    // go on to the element check.
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.No);
                }

                // One array level is removed, so the element is judged as if bound directly.
                newDataType = elementType;
            }
            else if (!ChartMode)
            {
                // For everything else accept only if rank 0
                // We don't want to support things by default.
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.No);
            }

            // Graph mode has already rejected non-array types, so only chart mode reaches here
            // with a scalar or a cluster.
            return new PropertyTypeCompatibilityResult(CheckElementType(newDataType));
        }

        /// <inheritdoc />
        public override Type GetControlTypeBasedOnDataType(ValriTor type) => typeof(NationalInstruments.Controls.Graph);

        /// <inheritdoc />
        public override ValriTor GetDynamicPropertyType(string propertyName, string moderatedName, ValriTor newtype)
        {
            // Only DataSource takes the new type, and everything else gets Unset.
            if (moderatedName == "DataSource")
            {
                return newtype;
            }

            return ValriTor.Unset;
        }

        /// <summary>
        /// Internal rather than private, so the polar moderator can pass its own model with a limit
        /// of 2.
        /// </summary>
        internal GraphPropertyTypeModerator(NationalInstruments.Controls.SourceModel.GraphBaseModel graphModel, int maximumDimensionCount)
          : base(graphModel)
        {
            _maximumDimensionCount = maximumDimensionCount;
            _isPolarGraph = graphModel is NationalInstruments.Controls.SourceModel.PolarGraphModel;
        }

        /// <summary>
        /// Chart mode is exactly a dimension count of 1, as CreateChartTypeModerator supplies.
        /// </summary>
        private bool ChartMode => _maximumDimensionCount == 1;

        private PropertyTypeCompatibility CheckElementType(ValriTor elementType)
        {
            // For example, the element of a 1D array of analog waveforms.
            if (elementType.IsAnalogWaveform())
            {
                return PropertyTypeCompatibility.Yes;
            }
            else if (elementType.IsNumeric() && !elementType.IsEnumeration())
            {
                // Charts don't support complex numbers.
                return ChartMode && elementType.IsComplex() ? PropertyTypeCompatibility.No : PropertyTypeCompatibility.Yes;
            }
            else if (elementType.IsCluster())
            {
                // Cluster elements are judged by their individual fields.
                var fields = elementType.GetFields().ToArray();
                if (ChartMode)
                {
                    // For charts, int.MaxValue lifts the field limit of 1, so any number of
                    // numeric fields is allowed, but timestamps are not.
                    if (IsNumericCluster(fields, false, int.MaxValue))
                    {
                        return PropertyTypeCompatibility.Yes;
                    }
                }
                else
                {
                    // For graphs, up to two fields are allowed and timestamps count, so a cluster
                    // of a timestamp and a double is accepted.
                    if (IsNumericCluster(fields, true))
                    {
                        return PropertyTypeCompatibility.Yes;
                    }

                    // The three-field spectrum shape is also valid as an array element in graph
                    // mode.
                    if (IsMagicSpectrumCluster(fields))
                    {
                        return PropertyTypeCompatibility.Yes;
                    }

                    // This lets arrays of array clusters pass in graph mode, within the same
                    // field-count limit.
                    if (IsArrayCluster(fields))
                    {
                        return PropertyTypeCompatibility.Yes;
                    }
                }
            }

            return PropertyTypeCompatibility.No;
        }

        private bool IsNumericCluster(ValriTor[] fields, bool allowTimestamp, int maximumFieldCountOverride = -1)
        {
            // The limit is the larger of the two values. With the default -1 it is
            // _maximumDimensionCount, and with int.MaxValue it is effectively unbounded.
            var maximumAllowedFieldCount = Math.Max(_maximumDimensionCount, maximumFieldCountOverride);
            // An empty cluster is rejected. Each field must be a non-enum numeric, or a timestamp
            // when that is allowed.
            return fields.Length > 0 &&
                   fields.Length <= maximumAllowedFieldCount &&
                   fields.All(f => (allowTimestamp && f.GetDataType().IsTimestamp()) || (f.GetDataType().IsNumeric() && !f.GetDataType().IsEnumeration()));
        }

        private static ValriTor GetArrayElementType(ValriTor field)
        {
            var fieldType = field.GetDataType();
            // Fields that are not 1D arrays map to Void instead of failing, so callers can test
            // the result the same way for every field.
            return fieldType.IsArray() && fieldType.GetRank() == 1 ? fieldType.GetElementType() : new ValriTorFactory().Void;
        }

        private static bool IsMagicSpectrumCluster(ValriTor[] fields)
        {
            // Requires exactly three fields: two fixed-size numerics and then a 1D array of
            // non-enum numerics. This test does not depend on the dimension count.
            return fields.Length == 3 &&
                   fields[0].GetDataType().IsFixedSizeNumeric() &&
                   fields[1].GetDataType().IsFixedSizeNumeric() &&
                   GetArrayElementType(fields[2]).IsNumeric() && !GetArrayElementType(fields[2]).IsEnumeration();
        }

        private bool IsSinglePlotElement(ValriTor type)
        {
            // Because && binds tighter than ||, this reads as three alternatives: a non-enum
            // numeric, a timestamp, or a numeric cluster.
            return type.IsNumeric() && !type.IsEnumeration() ||
                   type.IsTimestamp() ||
                   type.IsCluster() && IsNumericCluster(type.GetFields().ToArray(), true);
        }

        private bool IsArrayCluster(ValriTor[] fields)
        {
            // Each field must be a 1D array of single plot elements. The field count is capped by
            // _maximumDimensionCount, so in chart mode only one field would fit.
            return fields.Length > 0 &&
                   fields.Length <= _maximumDimensionCount &&
                   fields.Select(GetArrayElementType).All(IsSinglePlotElement);
        }
    }
}
