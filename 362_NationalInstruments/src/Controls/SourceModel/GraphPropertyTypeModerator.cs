/*
 * Decides which data types a chart or graph may bind to its DataSource property, and which default
 * binding it starts with. One dimension count selects the mode: 1 gives chart mode, and the
 * factories pass 2 for a graph. IsCompatibleBehaviorCore first screens waveform, cluster and array
 * shapes. It then hands the element type that remains to CheckElementType, which uses the cluster
 * helpers. Any other property name is reported Compatible.
 */
using System;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Moderates behavior for a graph control.
    /// </summary>
    public class GraphPropertyTypeModerator : PropertyTypeModerator
    {
        /// <summary>
        /// Creates a moderator for the chart control.
        /// </summary>
        public static GraphPropertyTypeModerator CreateChartTypeModerator(GraphBaseModel model)
        {
            // A dimension count of 1 switches on ChartMode.
            return new GraphPropertyTypeModerator(model, 1);
        }

        /// <summary>
        /// Creates a moderator for the graph control.
        /// </summary>
        public static GraphPropertyTypeModerator CreateGraphTypeModerator(GraphBaseModel model)
        {
            // A count of 2 lets the graph accept 1D and 2D arrays.
            return new GraphPropertyTypeModerator(model, 2);
        }

        #region PropertyTypeModerator Members
        /// <summary>
        /// Returns the name of the default property on the graph control.
        /// </summary>
        public override string DefaultProperty => "DataSource";

        /// <summary>
        /// Returns the default property binding behavior for this control.
        /// </summary>
        protected override PropertyBindingBehavior DefaultPropertyBindingBehavior
        {
            get
            {
                // A chart defaults to a scalar Double with 1024 as the third argument, where the
                // other cases use 1.
                switch (_maximumDimensionCount)
                {
                    case 1:
                        return new PropertyBindingBehavior(PFTypes.Double, true, 1024);
                    default:
                        // The default case covers 2 and any count other than 1 or 3; polar graphs
                        // start with a 1D complex double array, and other graphs with a 1D double
                        // array.
                        return _isPolarGraph ? new PropertyBindingBehavior(PFTypes.ComplexDoubleArray1D, true, 1)
                            : new PropertyBindingBehavior(PFTypes.DoubleArray1D, true, 1);
                    // A count of 3 is only reachable through the protected constructor, because
                    // both factories pass 1 or 2.
                    case 3:
                        return new PropertyBindingBehavior(PFTypes.DoubleArray2D, true, 1);
                }
            }
        }

        /// <inheritdoc />
        public override bool SupportsNativeDataWrapper(Type clrType)
        {
            // A chart never takes a native data wrapper; a graph takes analog waveforms, arrays of
            // them, or scalar arrays.
            return !ChartMode && (NativeDataWrapperSupportHelper.IsAnalogWaveform(clrType)
                || NativeDataWrapperSupportHelper.IsAnalogWaveformArray(clrType)
                || NativeDataWrapperSupportHelper.IsScalarArray(clrType));
        }

        /// <inheritdoc />
        protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
        {
            if (propertyName != "DataSource")
            {
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Compatible);
            }

            ValriTor elementType = newBehavior.DataType;
            // A lone analog waveform can compile in either mode.
            if (elementType.IsAnalogWaveform())
            {
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.CanCompile);
            }

            // A graph accepts the three-field spectrum cluster and clusters of 1D arrays here; any
            // other cluster falls through to CheckElementType.
            if (!ChartMode && elementType.IsCluster())
            {
                var typesOfFields = elementType.GetFields().ToArray();
                if (IsMagicSpectrumCluster(typesOfFields))
                {
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.CanCompile);
                }
                if (IsArrayCluster(typesOfFields))
                {
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.CanCompile);
                }
            }

            if (elementType.IsArray())
            {
                ValriTor subElementType = elementType.GetElementTypeUsingEphemeral();
                if (ChartMode)
                {
                    // A chart rejects arrays of complex or enumeration elements before the rank
                    // checks.
                    if (subElementType.IsComplex() || subElementType.IsEnumeration())
                        return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
                }
                int nDims = elementType.GetRank();
                // A chart accepts a 1D or 2D array of numeric elements at once; other chart arrays
                // meet the Math.Min(2, 1) = 1 cap below, so only a 1D array gets further.
                if (ChartMode && nDims <= 2 && subElementType.IsNumeric())
                {
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.CanCompile);
                }
                else if (nDims > Math.Min(2, _maximumDimensionCount))
                {
                    // A graph's cap is Math.Min(2, count), so rank 3 is refused even when the
                    // count is 3.
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
                }
                else if (nDims > 1 && subElementType.IsWaveform())
                {
                    // A 2D array of waveforms is refused, while a 1D waveform array goes on to the
                    // element check.
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
                }

                // Once the array passes the shape checks, its element type is judged as a single
                // value would be.
                elementType = subElementType;
            }
            else if (!ChartMode)
            {
                // A graph needs an array or one of the shapes accepted above, while a chart lets a
                // bare scalar go on to the element check.
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
            }

            return new PropertyTypeCompatibilityResult(CheckElementType(elementType));
        }

        /// <summary>
        /// Cache of control types based on the data type of the element in the collection
        /// </summary>
        /// <param name="type">The data type of the element in the collection</param>
        public override Type GetControlTypeBasedOnDataType(ValriTor type)
        {
            return typeof(Graph);
        }

        /// <summary>
        /// Returns the property data type for a given moderated property name
        /// </summary>
        /// <param name="propertyName">The control property name</param>
        /// <param name="moderatedName">The moderated property name</param>
        /// <param name="newtype">The new data type for the moderated property name</param>
        /// <returns>ValriTor for the property, if we have handled the action</returns>
        public override ValriTor GetDynamicPropertyType(string propertyName, string moderatedName, ValriTor newtype)
        {
            // Only DataSource takes its type from the new binding; any other name returns Unset.
            if (moderatedName == "DataSource")
                return newtype;
            return ValriTor.Unset;
        }
        #endregion

        protected GraphPropertyTypeModerator(GraphBaseModel graphModel, int maximumDimensionCount)
            : base(graphModel)
        {
            _maximumDimensionCount = maximumDimensionCount;
            _isPolarGraph = graphModel is PolarGraphModel;
        }

        private bool ChartMode => _maximumDimensionCount == 1;

        private PropertyTypeCompatibility CheckElementType(ValriTor elementType)
        {
            if (elementType.IsAnalogWaveform())
            {
                return PropertyTypeCompatibility.CanCompile;
            }
            else if (elementType.IsNumeric() && !elementType.IsEnumeration())
            {
                // A chart cannot take complex scalars, even though they are numeric.
                if (ChartMode && elementType.IsComplex())
                {
                    return PropertyTypeCompatibility.Incompatible;
                }
                return PropertyTypeCompatibility.CanCompile;
            }
            else if (elementType.IsCluster())
            {
                var fields = elementType.GetFields().ToArray();
                if (ChartMode)
                {
                    // A chart accepts any number of non-enumeration numeric fields with no
                    // timestamps, because int.MaxValue overrides the dimension limit.
                    if (IsNumericCluster(fields, false, int.MaxValue))
                    {
                        return PropertyTypeCompatibility.CanCompile;
                    }
                }
                else
                {
                    // A graph allows at most the dimension count of numeric or timestamp fields,
                    // for example a (timestamp, double) pair when the count is 2.
                    if (IsNumericCluster(fields, true))
                    {
                        return PropertyTypeCompatibility.CanCompile;
                    }
                    else if (IsMagicSpectrumCluster(fields))
                    {
                        return PropertyTypeCompatibility.CanCompile;
                    }
                    else if (IsArrayCluster(fields))
                    {
                        return PropertyTypeCompatibility.CanCompile;
                    }
                }
            }
            return PropertyTypeCompatibility.Incompatible;
        }

        private bool IsNumericCluster(ValriTor[] fields, bool allowTimestamp, int maximumFieldCountOverride = -1)
        {
            // The default override of -1 leaves the dimension count as the limit, and Max lets a
            // larger override win.
            int maximumFields = Math.Max(_maximumDimensionCount, maximumFieldCountOverride);
            // An empty cluster never matches, enumeration fields are refused, and timestamp fields
            // pass only when allowTimestamp is true.
            return fields.Length > 0 && fields.Length <= maximumFields &&
                        fields.All(f => (allowTimestamp && f.GetDataType().IsTimestamp()) || (f.GetDataType().IsNumeric()) && !f.GetDataType().IsEnumeration());
        }

        private static ValriTor GetArrayElementType(ValriTor field)
        {
            ValriTor fieldType = field.GetDataType();
            // Any field that is not a 1D array yields Void, so the callers' element tests run on
            // Void.
            return fieldType.IsArray() && fieldType.GetRank() == 1
                ? fieldType.GetElementType()
                : new ValriTorFactory().Void;
        }

        private static bool IsMagicSpectrumCluster(ValriTor[] fields)
        {
            // The fields must be exactly two fixed-size numerics followed by a 1D array of
            // non-enumeration numerics.
            return fields.Length == 3
                && fields[0].GetDataType().IsFixedSizeNumeric()
                && fields[1].GetDataType().IsFixedSizeNumeric()
                && GetArrayElementType(fields[2]).IsNumeric()
                && !GetArrayElementType(fields[2]).IsEnumeration();
        }

        private bool IsSinglePlotElement(ValriTor type)
        {
            return type.IsTimestamp()
                    || (type.IsNumeric() && !type.IsEnumeration())
                    || (type.IsCluster() && IsNumericCluster(type.GetFields().ToArray(), true));
        }

        private bool IsArrayCluster(ValriTor[] fields)
        {
            // Each of 1 to the dimension count fields must be a 1D array of plottable elements;
            // for example a graph with two 1D double arrays passes.
            return fields.Length > 0 && fields.Length <= _maximumDimensionCount && fields.Select(GetArrayElementType).All(IsSinglePlotElement);
        }

        private readonly int _maximumDimensionCount;
        private readonly bool _isPolarGraph;
    }
}
