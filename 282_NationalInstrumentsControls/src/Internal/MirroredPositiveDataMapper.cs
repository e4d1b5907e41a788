using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal class MirroredPositiveDataMapper<TData,THelper,TOperations> : IRangeDataMapper<Mirror<TData>>, IProxy<IRangeDataMapper<TData>>
        where TOperations : struct, IDataTypeDescriptor<TData>,
                                    IOpComparison<TData>,
                                    IOpFormat<TData>,
                                    IOpNumeric<TData>,
                                    IOpRatio<THelper>,
                                    IOpDigitPosition<TData>,
                                    IOpDigitPosition<THelper>,
                                    IOpAddition<TData, THelper>,
                                    IOpSubtraction<TData, THelper>,
                                    IOpScalarMultiplication<TData>,
                                    IOpScalarMultiplication<THelper>
    {
        public event EventHandler<DataMapperChangedEventArgs> DataMapperChanged;

        #region Protected methods

        /// <summary>
        /// Raises the IDataMapper.DataMapperChanged event with the provided arguments.
        /// </summary>
        /// <param name="e">DataMapperChangedEventArgs to raise the event with.</param>
        protected virtual void OnDataMapperChanged(DataMapperChangedEventArgs e)
        {
            // A null argument is rejected before any handler runs.
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            // Copy to a temporary variable to be thread-safe.
            EventHandler<DataMapperChangedEventArgs> dataMapperChanged = DataMapperChanged;
            if (dataMapperChanged != null)
            {
                dataMapperChanged(this, e);
            }
        }

        /// <summary>
        /// Calls OnDataMapperChanged with the specified source.
        /// </summary>
        /// <param name="source">The property which resulted in this DataMapperChanged being raised.</param>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification="Supports the DataMapperChanged event.")]
        protected void OnDataMapperChanged(string source)
        {
            DataMapperChangedEventArgs eventArgs = new DataMapperChangedEventArgs(source);
            OnDataMapperChanged(eventArgs);
        }  

        #endregion

        private PositiveDataMapper<TData, THelper, TOperations> _underlyingDataMapper = new PositiveDataMapper<TData, THelper, TOperations>();
        private static readonly TOperations _ops = default(TOperations);

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
        static MirroredPositiveDataMapper()
        {   
             // This static constructor replaces a shared factory on DataTypeDescriptors for every
             // caller, and it runs the first time any closed form of this generic type is used.
             DataTypeDescriptors.InstantiateType = (type) => { 
                                                                return Activator.CreateInstance(type);
                                                             };
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MirroredPositiveDataMapper{TData, THelper, TOperations}"/> class.
        /// </summary>
        public MirroredPositiveDataMapper()
        {
        }

        /// <summary>
        /// Gets the underlying <see cref="PositiveDataMapper{TData}"/> being used by this <see cref="MirroredPositiveDataMapper{TData}"/>.
        /// </summary>
        /// <value>The underlying <see cref="PositiveDataMapper{TData}"/>.</value>
        public IRangeDataMapper<TData> UnderlyingDataMapper
        {
            get
            {
                return _underlyingDataMapper;
            }
        }

        /// <summary>
        /// Gets or sets the Maximum of <see cref="MirroredPositiveDataMapper{TData}"/>.
        /// </summary>
        /// <remarks>
        /// This method is a convenience for setting the Range of the <see cref="MirroredPositiveDataMapper{TData}"/>
        /// </remarks>
        /// <value>The Maximum value that can be relatively mapped.</value>
        public TData Maximum
        {
            get
            {
                return Range.Maximum.Value;
            }
            set
            {
                // The maximum is stored as a symmetric range: -M (mirrored) to +M (unmirrored).
                Range = Controls.Range.Create<Mirror<TData>>(new Mirror<TData>(value, true), new Mirror<TData>(value, false));
            }
        }

        bool IProxy<IRangeDataMapper<TData>>.CanUpdate
        {
            // The proxy reports that it cannot be updated, and Update below throws to match.
            get { return false; }
        }

        IRangeDataMapper<TData> IProxy<IRangeDataMapper<TData>>.Value
        {
            get { return _underlyingDataMapper; }
        }

        void IProxy<IRangeDataMapper<TData>>.Update(IRangeDataMapper<TData> value)
        {
            throw ExceptionBuilder.NotSupported();
        }

              
        /// <summary>
        /// Gets the data type for this <see cref="Mirror{TData}"/> offset data mapper.
        /// </summary>
        /// <returns>
        /// Returns the <see cref="System.Type"/> which this <see cref="Mirror{TData}"/> offset data mapper operates on (the domain type).
        /// </returns>
        public Type DataType
        {
            get { return typeof(Mirror<TData>); }
        }
        
        /// <summary>
        /// Transforms the Range of the <see cref="MirroredPositiveDataMapper{TData}"/> by
        /// a pan factor and a zoom factor.
        /// </summary>
        /// <param name="panFactor">
        /// The transformation factor pertaining to the range traversed by the power translation.
        /// </param>
        /// <param name="zoomFactor">
        /// The transformation factor effecting the range of values displayed.
        /// </param>
        /// <remarks>
        /// A transformation of panFactor = 1 and zoomFactor = 1 is the identity operation.
        /// </remarks>
        public void Transform(double panFactor, double zoomFactor)
        {
            _underlyingDataMapper.Transform(panFactor, zoomFactor);
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the values mapped by this <see cref="MirroredPositiveDataMapper{TData}"/> 
        /// are inverted relative to their natural orientation.
        /// </summary>
        /// <value>
        /// Gets <see langword="true"/> if the data mapper's values are inverted; otherwise, <see langword="false"/>.
        /// </value>
        public bool IsInverted
        {
            get
            {
                return UnderlyingDataMapper.IsInverted;
            }
            set
            {
                // The inversion state is fixed by the underlying mapper and cannot be set through
                // the mirror.
                throw ExceptionBuilder.NotSupported();
            }
        }

        /// <summary>
        /// Gets or sets the current <see cref="RangeAdjuster"/> used by this <see cref="MirroredPositiveDataMapper{TData}"/>.
        /// </summary>
        public RangeAdjuster RangeAdjuster
        {
            get
            {
                return _underlyingDataMapper.RangeAdjuster;
            }
            set
            {
                _underlyingDataMapper.RangeAdjuster = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the current <see cref="Range{TData}"/> used by this <see cref="MirroredPositiveDataMapper{TData}"/>.
        /// </summary>
        public Range<Mirror<TData>> Range
        {
            get
            {
                Range<TData> underlyingRange = UnderlyingDataMapper.Range;
                // The underlying range is 0..M and is shown outward as -M..+M; only the underlying
                // Maximum is used for both ends.
                return CreateMirrorRange(underlyingRange);
            }
            set
            {
                // The setter keeps only one magnitude, so any asymmetry in the incoming range is
                // lost.
                Range<TData> newRange = CreateUnMirroredRange(value);
                UnderlyingDataMapper.Range = newRange;
            }
        }

        /// <summary>
        /// Gets a <see cref="Boolean"/> value indicating if the provided <see cref="Mirror{TData}"/> 
        /// data range can be accepted by the data mapper.
        /// </summary>
        /// <param name="range">The <see cref="Mirror{TData}"/> containing the data range.</param>
        /// <returns>true if the provided data range can be accepted by the data mapper; 
        /// false, otherwise.</returns>
        public bool CanAcceptRange(Range<Mirror<TData>> range)
        {
            // The range must have equal magnitudes at both ends, with only the minimum mirrored
            if (_ops.Compare(range.Maximum.Value, range.Minimum.Value) == 0 && range.Minimum.IsMirrored && !(range.Maximum.IsMirrored))
            {
                // A range is accepted only when it is exactly -M..+M, for example mirrored 5 to
                // unmirrored 5.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets a valid <see cref="Range{TData}"/> cooresponding to the coerced range passed in.
        /// </summary>
        /// <param name="range">The <see cref="Range{TData}"/> to be coerced.</param>
        /// <returns>The range itself if it is within bounds; otherwise, a valid range derived from it.</returns>
        public Range<Mirror<TData>> CoerceRange(Range<Mirror<TData>> range)
        {
            Range<Mirror<TData>> coerceRange = RangeInBounds(range) 
                                            ? range 
                                            : GetValidRange(range);
            return coerceRange;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="TODO")]
        private Range<Mirror<TData>> GetValidRange(Range<Mirror<TData>> range)
        {
            Range<Mirror<TData>> coercedRange;
             if (range.IsInfinite)
            {
                // An infinite range has no usable magnitude, so the default Mirror range is used
                // instead.
                coercedRange = Default<Mirror<TData>>.Range;
            }
            else
            {
                // The larger of the two magnitudes becomes the symmetric bound. For example, ends
                // of 3 and 7 give -7..+7.
                TData absMaxRange = (_ops.Compare(range.Minimum.Value, range.Maximum.Value) > 0)
                                    ? range.Minimum.Value
                                    : range.Maximum.Value;
                coercedRange = new Range<Mirror<TData>>(new Mirror<TData>(absMaxRange, true), new Mirror<TData>(absMaxRange, false));
            }
            return coercedRange; 
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="TODO")]
        private bool RangeInBounds(Range<Mirror<TData>> range)
        {
            // This is stricter than CanAcceptRange, because it also rejects infinite and empty
            // ranges, which then go to GetValidRange.
            if (_ops.Compare(range.Minimum.Value, range.Maximum.Value) == 0 && range.Minimum.IsMirrored && !range.Maximum.IsMirrored && !range.IsInfinite && !range.IsEmpty)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the <see cref="IDataTypeDescriptor{TData}"/> describing <see cref="Mirror{TData}"/>.
        /// </summary>
        IDataTypeDescriptor<Mirror<TData>> IDataMapper<Mirror<TData>>.Descriptor
        {
            get { return default(MirrorDescriptor<TData, TOperations>); }
        }

        /// <summary>
        /// Determines whether the provided Mirror{TData} value is in the bounds of the data mapper.
        /// </summary>
        /// <param name="value">The Mirror{TData} to be checked for bounds.</param>
        /// <returns>True if the value is in bounds, false otherwise.</returns>
        public bool Contains(Mirror<TData> value)
        {
            return _underlyingDataMapper.Contains(value.Value);
        }
                       
        /// <summary>
        /// Adjusts the Axis Range based on the provided data.
        /// </summary>
        /// <param name="data">The data on which to adjust the range.</param>
        public void AdjustRange(BufferCollection<Mirror<TData>> data)
        {
            // Starting from zero means that empty data, or data made only of zero magnitudes,
            // leaves Range unchanged.
            TData absMax = _ops.Zero;
            foreach (var i in data)
            {
                foreach (var j in i)
                {
                    // Only magnitudes are compared, so a mirrored sample counts the same as an
                    // unmirrored one.
                    absMax = (_ops.Compare(j.Value, absMax) > 0) ? j.Value : absMax;
                }
            }

            if (_ops.Compare(absMax,_ops.Zero)>0)
            {
                Range = new Range<Mirror<TData>>(new Mirror<TData>(absMax, true), new Mirror<TData>(absMax, false));
            }
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="values"><inheritdoc/></param>
        /// <returns><inheritdoc/></returns>
        public Buffer<double> Map(Buffer<Mirror<TData>> values)
        {
            double[] result = new double[values.Size];
            int i = 0;
            foreach(Mirror<TData> value in values)
            {
                result[i] = Map(value);
                i++;
            }
            return result.ToBuffer();
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="value"><inheritdoc/></param>
        /// <returns><inheritdoc/></returns>
        public double Map(Mirror<TData> value)
        {            
            // The underlying mapper gives 0..1 for magnitude 0..M, and halving that fits each side
            // into half of the axis.
            double value1 = _underlyingDataMapper.Map(value.Value) / 2.0;
            // Unmirrored values map to 0.5..1 and mirrored values to 0..0.5. For example, an
            // underlying 0.6 gives 0.8 unmirrored or 0.2 mirrored.
            return (!value.IsMirrored) ? 0.5 + value1 : 0.5 - value1;
        } 

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="relativeValues"><inheritdoc/></param>
        /// <param name="unit"><inheritdoc/></param>
        /// <returns><inheritdoc/></returns>
        public Buffer<Mirror<TData>> InverseMap(Buffer<double> relativeValues, Unit unit)
        {
            double[] relativeDoubleValues = new double[relativeValues.Size];
            int i = 0;
            foreach (double relativeValue in relativeValues)
            {
                // This turns an axis position back into a distance from the centre scaled to 0..1.
                // For example, 0.2 and 0.8 both become 0.6.
                double RelativeInput = (relativeValue <= 0.5) ? 0.5 - relativeValue : relativeValue - 0.5;
                RelativeInput *= 2;
                relativeDoubleValues[i] = RelativeInput;
                i++;
            }
            Buffer<TData> data = _underlyingDataMapper.InverseMap(relativeDoubleValues.ToBuffer(), unit);
            Mirror<TData>[] newData = new Mirror<TData>[data.Size];
            i = 0;
            foreach (TData dValue in data)
            {
                // The mirror flag is taken from the original position; exactly 0.5 counts as
                // unmirrored, which agrees with TryInverseMap.
                bool isNegativeMirror = (relativeValues[i] < 0.5);
                newData[i] = new Mirror<TData>(dValue, isNegativeMirror);
                i++;
            }
            return newData.ToBuffer();
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="relativeValue"><inheritdoc/></param>
        /// <param name="value"><inheritdoc/></param>
        /// <returns><inheritdoc/></returns>
        public bool TryInverseMap(double relativeValue, out Mirror<TData> value) 
        {
            double relativeInput;
            TData dataValue;
            bool mirror = false;
            if (relativeValue < 0.5)
            {
                relativeInput = 0.5 - relativeValue;
                mirror = true;
            }
            else
            {
                relativeInput = relativeValue - 0.5;
            }
            relativeInput *= 2;
            
            // The mirror flag is set even when the underlying inverse map fails, and the caller
            // must check the return value.
            bool success = _underlyingDataMapper.TryInverseMap(relativeInput, out dataValue);
            value = new Mirror<TData>(dataValue, mirror);
            return success;
        }     

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="TODO")]
        private Range<Mirror<TData>> CreateMirrorRange(Range<TData> underlyingRange)
        {
            Mirror<TData> maximum = new Mirror<TData>(underlyingRange.Maximum, false);
            Mirror<TData> minimum = new Mirror<TData>(underlyingRange.Maximum, true);
            return new Range<Mirror<TData>>(minimum, maximum);
        }

        private Range<TData> CreateUnMirroredRange(Range<Mirror<TData>> value)
        {
            // Since our range comes from the Mirrors, we want the underlying data mapper to have bounds based
            // on those mirroring points (i.e. make the underlying dataMapper the distance between the mirrors).
            TData min = _ops.Zero;
            // When the incoming minimum equals the current underlying maximum, the incoming
            // maximum becomes the new bound; otherwise the minimum's magnitude is used. The lower
            // bound is always zero.
            TData max = (_ops.Compare(value.Minimum.Value, _underlyingDataMapper.Maximum) == 0) 
                ? value.Maximum.Value 
                : value.Minimum.Value;
            return new Range<TData>(min, max);
        }
    }
}
