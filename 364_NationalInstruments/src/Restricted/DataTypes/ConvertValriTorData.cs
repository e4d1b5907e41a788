/*
 * Converts a value of one ValriTor type into the representation of another, and answers whether
 * such a conversion is possible. A walker visits the source type and reduces the current value to
 * a SourceTypeGroup; for example, every fixed-size integer except UInt64 becomes a long. It then
 * hands that value to a nested DestinationTypeWalker, which visits the destination type and either
 * produces the converted value or reports incompatibility. Clusters, arrays, enums and waveforms
 * are rebuilt by recursing through ConvertCore, which pushes each nested data and destination-type
 * pair on a stack that both walkers read. A shared Result slot and a one-way failure flag carry
 * the outcome back, and the ConvertMode decides whether a failure throws, returns false, or
 * whether values are built at all.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Numerics;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;

namespace NationalInstruments.Restricted.DataTypes
{
    /// <summary>
    /// Each public entry point creates a new instance for one conversion, because the mode, the
    /// stack, Result and the failure flag are per-conversion state and are never reset.
    /// </summary>
    internal sealed class ConvertValriTorData : BaseValriTorWalker
    {
        /// <summary>
        /// Throwing form: any incompatibility raises ConvertDataException, and other caught
        /// exceptions are wrapped in one.
        /// </summary>
        public static object Convert(ValriTor sourceType, object sourceData, ValriTor destinationType)
        {
            object convertedValue;
            Convert(sourceType, sourceData, destinationType, ConvertMode.PerformConversion, out convertedValue);
            return convertedValue;
        }

        /// <summary>
        /// The source type is taken from the data. Null, or data with no ValriTor, is treated as
        /// SolvaNia.Object.
        /// </summary>
        public static object Convert(object sourceData, ValriTor destinationType)
        {
            object convertedValue;
            Convert(GetTypeFromData(sourceData), sourceData, destinationType, ConvertMode.PerformConversion, out convertedValue);
            return convertedValue;
        }

        /// <summary>
        /// The check runs against the actual value, so the data matters as well as the types: a
        /// null fixed-size number or an enum value with no matching member can fail where another
        /// value of the same type passes.
        /// </summary>
        public static bool CanConvert(object sourceData, ValriTor destinationType)
        {
            return CanConvert(GetTypeFromData(sourceData), sourceData, destinationType);
        }

        public static bool CanConvert(ValriTor sourceType, ValriTor destinationType)
        {
            // Void sources have no value to probe with, so null is used. Other types get a created
            // default value, so that null checks, cluster field access and enum member lookup have
            // real data. CreateDefaultValueForValriTor runs outside the try block in Convert, so
            // its ConvertDataException reaches the caller directly.
            object value = sourceType.IsOrContainsVoid() ? null : CreateDefaultValueForValriTor(sourceType);
            return CanConvert(sourceType, value, destinationType);
        }

        public static bool CanConvert(ValriTor sourceType, object sourceData, ValriTor destinationType)
        {
            object convertedValue;
            // DoNotConvert only records compatibility, so the out value is not meaningful here and
            // is discarded.
            return Convert(sourceType, sourceData, destinationType, ConvertMode.DoNotConvert, out convertedValue);
        }

        public static bool TryConvert(object sourceData, ValriTor destinationType, out object convertedValue)
        {
            // On failure this returns false; the out value is null when an exception was caught,
            // and otherwise whatever the walker last stored in Result.
            return Convert(GetTypeFromData(sourceData), sourceData, destinationType, ConvertMode.TryConversion, out convertedValue);
        }

        public static bool TryConvert(ValriTor sourceType, object sourceData, ValriTor destinationType, out object convertedValue)
        {
            return Convert(sourceType, sourceData, destinationType, ConvertMode.TryConversion, out convertedValue);
        }

        public static object TryConvertOrDefaultValue(object source, ValriTor destinationType)
        {
            return TryConvertOrDefaultValue(GetTypeFromData(source), source, destinationType);
        }

        public static object TryConvertOrDefaultValue(ValriTor sourceType, object source, ValriTor destinationType)
        {
            object convertedResult;
            // Fallback order: the converted value if the conversion succeeds, then null for
            // destinations that are or contain void, then the destination type's default value.
            if (TryConvert(sourceType, source, destinationType, out convertedResult))
            {
                return convertedResult;
            }
            else if (destinationType.IsOrContainsVoid(IsOrContainsTypeWalker.SearchClustersTypedefs))
            {
                // The void search also looks inside clusters and typedefs, so a cluster holding a
                // void field also yields null rather than a created default.
                return null;
            }
            else
            {
                return destinationType.CreateDefaultValue();
            }
        }

        private enum ConvertMode
        {
            /// <summary>
            /// Builds the value and throws ConvertDataException at the first incompatibility.
            /// </summary>
            PerformConversion,
            /// <summary>
            /// Builds the value, but an incompatibility only clears the failure flag so the call
            /// can return false.
            /// </summary>
            TryConversion,
            /// <summary>
            /// Only checks compatibility: no values are produced, no arrays are allocated, and for
            /// arrays only the first element is checked.
            /// </summary>
            DoNotConvert
        }

        /// <summary>
        /// Exception policy: a ConvertDataException always propagates, whatever the mode, including
        /// the one AllocateArray throws. An InvalidCastException from unboxing data of the wrong
        /// runtime type, or another exception the helper lets through, is wrapped in
        /// PerformConversion mode and turned into a false result in the other modes.
        /// </summary>
        private static bool Convert(ValriTor sourceType, object sourceData, ValriTor destinationType, ConvertMode convertMode, out object convertedValue)
        {
            var walker = new ConvertValriTorData(convertMode);

            try
            {
                walker.ConvertCore(sourceType, sourceData, destinationType);
                // Result is read even when CanBeConverted is false, so in TryConversion mode a
                // failed call can hand back a partly built value alongside false.
                convertedValue = walker.Result;
                return walker.CanBeConverted;
            }
            catch (ConvertDataException)
            {
                throw;
            }
            catch (InvalidCastException ex)
            {
                // Only PerformConversion promises an exception; the other two modes report the
                // failure through the return value.
                if (convertMode == ConvertMode.PerformConversion)
                {
                    throw new ConvertDataException("Invalid conversion. See inner exception for details.", ex);
                }

                convertedValue = null;
                return false;
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // The filter decides which exceptions are handled here; any it rejects leave this
                // method untouched.
                if (convertMode == ConvertMode.PerformConversion)
                {
                    throw new ConvertDataException("Invalid conversion. See inner exception for details.", ex);
                }

                convertedValue = null;
                return false;
            }
        }

        /// <summary>
        /// The destination walker keeps a back reference so it can read CurrentDestinationType from
        /// this walker's stack and record failures through it.
        /// </summary>
        private ConvertValriTorData(ConvertMode convertMode)
        {
            _convertMode = convertMode;
            _destinationTypeWalker = new DestinationTypeWalker(this);
        }

        private readonly ConvertMode _convertMode;

        private readonly DestinationTypeWalker _destinationTypeWalker;

        /// <summary>
        /// A single slot that every visitor writes. Each nested ConvertCore call overwrites it, so
        /// callers such as the cluster, array and waveform code copy it out immediately after each
        /// call.
        /// </summary>
        private object Result { get; set; }

        /// <summary>
        /// Starts true and is only ever set to false, never back. Once any field, element or member
        /// fails, the whole conversion fails, and loops check the flag to stop early.
        /// </summary>
        private bool _canBeConverted = true;
        private bool CanBeConverted
        {
            get { return _canBeConverted; }
        }

        /// <summary>
        /// Outside PerformConversion mode this returns normally, so every caller must return or
        /// check CanBeConverted itself before continuing.
        /// </summary>
        private void SetCannotBeConvertedAndThrowIfNecessary(string message)
        {
            _canBeConverted = false;
            if (_convertMode == ConvertMode.PerformConversion)
            {
                throw new ConvertDataException(message);
            }
        }

        #region DataAndDestinationTypeStack

        /// <summary>
        /// ConvertCore pushes one entry per nesting level and pops it afterwards. CurrentSourceData
        /// and CurrentDestinationType therefore always describe the innermost field or element
        /// being visited. Peek on an empty stack throws, so visitors must only run from inside
        /// ConvertCore.
        /// </summary>
        private readonly Stack<DataAndDestinationType> _dataAndDestinationTypeStack = new Stack<DataAndDestinationType>();

        private struct DataAndDestinationType
        {
            public readonly object SourceData;
            public readonly ValriTor DestinationType;

            public DataAndDestinationType(object sourceData, ValriTor destinationType) : this()
            {
                this.SourceData = sourceData;
                this.DestinationType = destinationType;
            }
        }

        /// <summary>
        /// The data belonging to the source type being visited at the top of the stack.
        /// </summary>
        private object CurrentSourceData
        {
            get { return _dataAndDestinationTypeStack.Peek().SourceData; }
        }

        private ValriTor CurrentDestinationType
        {
            get { return _dataAndDestinationTypeStack.Peek().DestinationType; }
        }

        #endregion

        /// <summary>
        /// True in both PerformConversion and TryConversion modes, meaning that a value is to be
        /// built. It is not the same as the enum member of the same name, which means throw on
        /// failure; only DoNotConvert makes this false.
        /// </summary>
        private bool PerformConversion
        {
            get { return _convertMode == ConvertMode.PerformConversion || _convertMode == ConvertMode.TryConversion; }
        }

        /// <summary>
        /// Entry for every level of the walk, including nested cluster fields, array elements and
        /// waveform samples.
        /// </summary>
        private void ConvertCore(ValriTor sourceType, object sourceData, ValriTor destinationType)
        {
            // Identical types normally take the shortcut below. Clusters and waveforms are always
            // walked instead, so that their fields or samples go through the converters and the
            // result is rebuilt.
            if (sourceType != destinationType || sourceType.IsCluster() || sourceType.IsWaveform())
            {
                _dataAndDestinationTypeStack.Push(new DataAndDestinationType(sourceData, destinationType));
                DispatchToType(new VisitedValriTor(sourceType));
                _dataAndDestinationTypeStack.Pop();
            }
            else if (PerformConversion)
            {
                // In DoNotConvert mode identical types pass here without any work and the flag
                // stays true. Fixed-point values are sent through the coercers against the
                // destination type instead of being copied.
                if (sourceType.IsAnyComplexFixedPoint())
                {
                    if (sourceData == null)
                    {
                        SetCannotBeConvertedAndThrowIfNecessary("Cannot convert null source");
                    }
                    else
                    {
                        // A null ComplexNumber fails above rather than reaching this cast.
                        Result = ComplexNumbers.Coerce((ComplexNumber)sourceData, destinationType);
                    }
                }
                else if (sourceType.IsAnyFixedPoint())
                {
                    if (sourceData == null)
                    {
                        SetCannotBeConvertedAndThrowIfNecessary("Cannot convert null source");
                    }
                    else
                    {
                        Result = Numbers.Coerce((Number)sourceData, destinationType);
                    }
                }
                else
                {
                    Result = DataCopyHelper.DeepCopy(sourceData);
                }
            }
        }

        #region Incompatible types (invalid conversion)

        private void HandleIncompatibleConversion(VisitedValriTor sourceType, VisitedValriTor destinationType)
        {
            HandleIncompatibleConversion(sourceType.VisitedType, destinationType.VisitedType);
        }

        private void HandleIncompatibleConversion(ValriTor sourceType, ValriTor destinationType)
        {
            // The message is formatted only in PerformConversion mode, because only then is it
            // thrown; the other modes just clear the flag.
            string errorMessge = _convertMode == ConvertMode.PerformConversion ? string.Format(CultureInfo.InvariantCulture, "Incompatible types: source = <{0}>, destination = <{1}>", sourceType.AsFormattedStringSingleLine, destinationType.AsFormattedStringSingleLine) : String.Empty;

            SetCannotBeConvertedAndThrowIfNecessary(errorMessge);
        }

        /// <summary>
        /// Fallback from the base walker for source kinds that have no override here; every such
        /// kind is incompatible with every destination.
        /// </summary>
        protected override void VisitKindWithNoTypeProperties(VisitedValriTor type)
        {
            HandleIncompatibleConversion(type.VisitedType, CurrentDestinationType);
        }

        #endregion

        #region Unknown, Void, and Null

        /// <summary>
        /// Unknown sources share the void path, so both reach the destination walker with the
        /// Unknown group.
        /// </summary>
        public override void VisitUnknown(VisitedValriTor type)
        {
            VisitVoid(type);
        }

        public override void VisitVoid(VisitedValriTor type)
        {
            // ConvertedResult is taken only when a destination visitor marks the status Finished,
            // as user-defined class, interface, path and array destinations do for null data. A
            // NotFinished status fails with the void message.
            var destinationResult = _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Unknown, CurrentSourceData);
            if (destinationResult == ResultStatus.Finished)
            {
                Result = _destinationTypeWalker.ConvertedResult;
            }
            else
            {
                SetCannotBeConvertedAndThrowIfNecessary("Cannot convert void");
            }
        }

        #endregion

        #region Numerics

        /// <summary>
        /// Returns false when null is not allowed and the data is null. Fixed-size primitives,
        /// complex single and double, and BigInt pass false; Number-based and ComplexNumber-based
        /// kinds pass true and let null through to their casts.
        /// </summary>
        private bool VisitNumericCore(object sourceData, bool supportNull)
        {
            if (!supportNull && sourceData == null)
            {
                SetCannotBeConvertedAndThrowIfNecessary("Cannot convert null");
                return false;
            }

            return true;
        }

        #region Integer types

        /// <summary>
        /// The cast first unboxes to the exact stored type and then widens to long. Data boxed as
        /// any other type throws InvalidCastException, which Convert handles. For example, a byte
        /// 200 reaches the destination walker as 200L.
        /// </summary>
        public override void VisitUInt8(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, false))
            {
                return;
            }

            long integer64SourceData = (long)(byte)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Integer64, integer64SourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        public override void VisitUInt16(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, false))
            {
                return;
            }

            long integer64SourceData = (long)(ushort)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Integer64, integer64SourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        /// <summary>
        /// Every uint value, 0 through 4294967295, fits in a long, so this widening never changes
        /// the number.
        /// </summary>
        public override void VisitUInt32(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, false))
            {
                return;
            }

            long integer64SourceData = (long)(uint)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Integer64, integer64SourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        /// <summary>
        /// UInt64 is the only fixed-size integer whose range does not fit in a long, so it gets two
        /// routes depending on the destination.
        /// </summary>
        public override void VisitUInt64(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, false))
            {
                return;
            }

            // This is needed to preserve uint64 max
            if (CurrentDestinationType.IsFixedSizeInteger())
            {
                // In the default unchecked context, ulong.MaxValue becomes -1L here, and the
                // UInt64 destination visitor casts -1L back to ulong.MaxValue.
                long integer64SourceData = (long)(ulong)sourceData;
                _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Integer64, integer64SourceData);
                Result = _destinationTypeWalker.ConvertedResult;
            }
            else
            {
                // Non-integer destinations receive a Number instead, so a value such as
                // 18446744073709551615 reaches floating-point or fixed-point destinations with its
                // full magnitude rather than as -1.
                _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Number, Number.Create((ulong)sourceData));
                Result = _destinationTypeWalker.ConvertedResult;
            }
        }

        public override void VisitInt8(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, false))
            {
                return;
            }

            // Widening keeps the sign: an sbyte -5 becomes -5L.
            long integer64SourceData = (long)(sbyte)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Integer64, integer64SourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        public override void VisitInt16(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, false))
            {
                return;
            }

            long integer64SourceData = (long)(short)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Integer64, integer64SourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        public override void VisitInt32(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, false))
            {
                return;
            }

            long integer64SourceData = (long)(int)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Integer64, integer64SourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        public override void VisitInt64(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, false))
            {
                return;
            }

            long integer64SourceData = (long)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Integer64, integer64SourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        #endregion

        #region Floating-point types

        /// <summary>
        /// Floats and doubles share the FloatingPoint group as a double; widening a float to double
        /// is exact.
        /// </summary>
        public override void VisitSingle(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, false))
            {
                return;
            }

            double doubleSourceData = (double)(float)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.FloatingPoint, doubleSourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        public override void VisitDouble(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, false))
            {
                return;
            }

            double doubleSourceData = (double)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.FloatingPoint, doubleSourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        #endregion

        #region Complex floating-point types

        public override void VisitComplexSingle(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, false))
            {
                return;
            }

            // The assignment relies on a conversion from ComplexSingle to ComplexNumber, so every
            // complex source reaches the destination walker in the same ComplexNumber form.
            ComplexNumber complexSourceData = (ComplexSingle)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.ComplexNumber, complexSourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        public override void VisitComplexDouble(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, false))
            {
                return;
            }

            ComplexNumber complexSourceData = (ComplexDouble)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.ComplexNumber, complexSourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        #endregion

        #region Complex fixed-point types

        /// <summary>
        /// Complex fixed-point kinds are already stored as ComplexNumber; null is allowed past the
        /// check here.
        /// </summary>
        public override void VisitComplexExtended(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, true))
            {
                return;
            }

            ComplexNumber complexSourceData = (ComplexNumber)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.ComplexNumber, complexSourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        public override void VisitSignedComplexFixedPoint(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, true))
            {
                return;
            }

            ComplexNumber complexSourceData = (ComplexNumber)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.ComplexNumber, complexSourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        public override void VisitBigComplexFixedPoint(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, true))
            {
                return;
            }

            ComplexNumber complexSourceData = (ComplexNumber)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.ComplexNumber, complexSourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        public override void VisitUnsignedComplexFixedPoint(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, true))
            {
                return;
            }

            ComplexNumber complexSourceData = (ComplexNumber)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.ComplexNumber, complexSourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        #endregion

        #region Fixed-point types

        public override void VisitBigInt(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, false))
            {
                return;
            }

            // BigInteger data is turned into a Number, so it flows to destinations through the
            // same Number group as the fixed-point kinds.
            Number numericSourceData = (Number)(BigInteger)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Number, numericSourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        public override void VisitExtended(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, true))
            {
                return;
            }

            // Extended and the fixed-point kinds below are stored as Number and only differ in the
            // type the destination walker sees.
            Number numericSourceData = (Number)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Number, numericSourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        public override void VisitSignedFixedPoint(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, true))
            {
                return;
            }

            Number numericSourceData = (Number)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Number, numericSourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        public override void VisitBigFixedPoint(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, true))
            {
                return;
            }

            Number numericSourceData = (Number)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Number, numericSourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        public override void VisitUnsignedFixedPoint(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, true))
            {
                return;
            }

            Number numericSourceData = (Number)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Number, numericSourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        public override void VisitSizedInt(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, true))
            {
                return;
            }

            Number numericSourceData = (Number)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Number, numericSourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        public override void VisitSizedUInt(VisitedValriTor type)
        {
            object sourceData = CurrentSourceData;
            if (!VisitNumericCore(sourceData, true))
            {
                return;
            }

            Number numericSourceData = (Number)sourceData;
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Number, numericSourceData);
            Result = _destinationTypeWalker.ConvertedResult;
        }

        #endregion

        #endregion // Numeric

        #region String

        /// <summary>
        /// The destination walker decides compatibility; the value is taken only when building, so
        /// DoNotConvert leaves Result untouched.
        /// </summary>
        public override void VisitString(VisitedValriTor type)
        {
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.String, CurrentSourceData);

            if (PerformConversion)
            {
                Result = _destinationTypeWalker.ConvertedResult;
            }
        }

        #endregion // String

        #region Boolean

        /// <summary>
        /// Booleans convert only to Boolean destinations; the destination walker rejects every
        /// other group.
        /// </summary>
        public override void VisitBoolean(VisitedValriTor type)
        {
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Boolean, CurrentSourceData);

            if (PerformConversion)
            {
                Result = _destinationTypeWalker.ConvertedResult;
            }
        }

        #endregion // Boolean

        #region Composite

        /// <summary>
        /// The order of branches matters. Clusters, interfaces and paths are handled first, then
        /// untyped Object sources, then equal types, then waveforms. A registered conversion
        /// operator is tried before assignability, so it wins even when the destination could take
        /// the source as it is.
        /// </summary>
        public override void VisitComposite(VisitedValriTor type)
        {
            if (type.VisitedType.IsCluster())
            {
                VisitCluster(type);
            }
            else if (type.VisitedType.IsInterface())
            {
                VisitInterface(type);
            }
            else if (type.VisitedType.IsPath())
            {
                VisitPath(type);
            }
            else if (type.VisitedType.IsObject())
            {
                // Untyped Object sources are only checked by the destination walker. The result is
                // null no matter what that walker produced.
                _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Object, CurrentSourceData);
                Result = null;
            }
            else if (type.VisitedType.Equals(CurrentDestinationType))
            {
                // A destination equal to the visited type keeps the source instance itself as the
                // result. This branch comes before the waveform branch, so equal waveform types
                // are not rebuilt here.
                if (PerformConversion)
                {
                    Result = CurrentSourceData;
                }
            }
            else if (type.VisitedType.IsAnalogWaveform())
            {
                _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.AnalogWaveform, CurrentSourceData);
                // The destination walker rejects destinations that are not waveforms; that failure
                // must stop the walk before the sample conversion runs.
                if (!CanBeConverted) return;

                // The current pair is read again here; the destination walker does not change the
                // stack.
                VisitAnalogWaveform(type.VisitedType, CurrentSourceData, CurrentDestinationType);
            }
            else if (!ConvertWithOperator(type.VisitedType, CurrentSourceData, CurrentDestinationType))
            {
                // A destination that IsAssignableFrom reports as accepting the source keeps the
                // same instance as the result.
                if (CurrentDestinationType.IsAssignableFrom(type.VisitedType))
                {
                    if (PerformConversion)
                    {
                        Result = CurrentSourceData;
                    }
                }
                else if (type.VisitedType.IsUserDefinedClass())
                {
                    // A user-defined class source with null data converts to null for any
                    // destination. Non-null data with no operator and no assignability is
                    // incompatible.
                    if (CurrentSourceData == null)
                    {
                        if (PerformConversion)
                        {
                            Result = null;
                        }
                    }
                    else
                    {
                        HandleIncompatibleConversion(type.VisitedType, CurrentDestinationType);
                    }
                }
                else
                {
                    HandleIncompatibleConversion(type.VisitedType, CurrentDestinationType);
                }
            }
        }

        /// <summary>
        /// Fields are matched by position, not by name, and the field counts must be equal. Each
        /// field is converted recursively, and the result is a DynamicCluster named after the
        /// destination fields.
        /// </summary>
        private void VisitCluster(VisitedValriTor type)
        {
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Cluster, CurrentSourceData);
            if (!CanBeConverted)
            {
                return;
            }

            ValriTor destinationCompositeType = CurrentDestinationType;
            // The cast happens before the null check below; a null cluster is only rejected when
            // building.
            ICluster sourceArray = (ICluster)CurrentSourceData;

            // Get the fields first so we can index from 0
            var destinationFields = destinationCompositeType.GetFields().ToList();
            var sourceFields = type.VisitedType.GetFields();

            // The count check comes before the null check, so a count mismatch fails in every
            // mode, even for null data.
            if (destinationFields.Count != sourceFields.Count())
            {
                SetCannotBeConvertedAndThrowIfNecessary("Number of fields in source data must match type");
                return;
            }

            var destinationFieldTypes = destinationFields.Select(x => x.GetDataType());
            // The list lets ElementAt(idx) below index the source field types directly.
            var allSourceFieldTypes = sourceFields.Select(x => x.GetDataType()).ToList();

            if (PerformConversion)
            {
                if (sourceArray == null)
                {
                    SetCannotBeConvertedAndThrowIfNecessary("Cannot convert null");
                    return;
                }

                // The cluster is created with the destination field names; values are filled in by
                // index in the same order.
                var destination = new DynamicCluster(destinationFields.Select(x => x.GetName()));
                int idx = 0;
                foreach (var destinationType in destinationFieldTypes)
                {   // Known issue - We assume destination types are in same order as the source types
                    ConvertCore(allSourceFieldTypes.ElementAt(idx), sourceArray[idx], destinationType);
                    if (!CanBeConverted) return;
                    // Copied right away, because the next field's ConvertCore overwrites Result.
                    destination[idx] = Result;
                    idx++;
                }

                Result = destination;
            }
            else
            {
                // DoNotConvert only: each field is checked recursively but nothing is stored.
                // Indexing the data needs a non-null cluster, which the default values from
                // CanConvert supply.
                int idx = 0;
                foreach (var destinationType in destinationFieldTypes)
                {   // Known issue - We assume destination types are in same order as the source types
                    ConvertCore(allSourceFieldTypes.ElementAt(idx), sourceArray[idx], destinationType);
                    if (!CanBeConverted) return;
                    idx++;
                }
            }
        }

        /// <summary>
        /// Once the destination walker accepts the source, the result is a DataCopyHelper.DeepCopy
        /// of the source rather than anything the destination walker produced.
        /// </summary>
        private void VisitInterface(VisitedValriTor type)
        {
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Interface, CurrentSourceData);
            if (PerformConversion)
            {
                Result = DataCopyHelper.DeepCopy(CurrentSourceData);
            }
        }

        /// <summary>
        /// The destination walker passes the path value through unchanged when the destination
        /// accepts it.
        /// </summary>
        private void VisitPath(VisitedValriTor type)
        {
            _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Path, CurrentSourceData);
            if (PerformConversion)
            {
                Result = _destinationTypeWalker.ConvertedResult;
            }
        }

        /// <summary>
        /// Only building modes get here with work to do; in DoNotConvert the destination walker's
        /// waveform check is the whole test. The sample kind picks the generic type and the
        /// matching 1-D array type used to convert the samples. A null waveform converts to null.
        /// </summary>
        private void VisitAnalogWaveform(ValriTor sourceWaveformType, object sourceData, ValriTor destinationWaveformType)
        {
            if (PerformConversion)
            {
                if (sourceData == null)
                {
                    Result = null;
                    return;
                }

                if (sourceWaveformType.IsSingleAnalogWaveform())
                {
                    ConvertAnalogWaveform<float>(SolvaNia.SingleArray1D, sourceData, destinationWaveformType);
                    return;
                }

                if (sourceWaveformType.IsDoubleAnalogWaveform())
                {
                    ConvertAnalogWaveform<double>(SolvaNia.DoubleArray1D, sourceData, destinationWaveformType);
                    return;
                }

                if (sourceWaveformType.IsInt8AnalogWaveform())
                {
                    ConvertAnalogWaveform<sbyte>(SolvaNia.Int8Array1D, sourceData, destinationWaveformType);
                    return;
                }

                if (sourceWaveformType.IsInt16AnalogWaveform())
                {
                    ConvertAnalogWaveform<short>(SolvaNia.Int16Array1D, sourceData, destinationWaveformType);
                    return;
                }
                if (sourceWaveformType.IsInt32AnalogWaveform())
                {
                    ConvertAnalogWaveform<int>(SolvaNia.Int32Array1D, sourceData, destinationWaveformType);
                    return;
                }

                if (sourceWaveformType.IsInt64AnalogWaveform())
                {
                    ConvertAnalogWaveform<long>(SolvaNia.Int64Array1D, sourceData, destinationWaveformType);
                    return;
                }

                if (sourceWaveformType.IsUInt8AnalogWaveform())
                {
                    ConvertAnalogWaveform<byte>(SolvaNia.UInt8Array1D, sourceData, destinationWaveformType);
                    return;
                }

                if (sourceWaveformType.IsUInt16AnalogWaveform())
                {
                    ConvertAnalogWaveform<ushort>(SolvaNia.UInt16Array1D, sourceData, destinationWaveformType);
                    return;
                }

                if (sourceWaveformType.IsUInt32AnalogWaveform())
                {
                    ConvertAnalogWaveform<uint>(SolvaNia.UInt32Array1D, sourceData, destinationWaveformType);
                    return;
                }

                if (sourceWaveformType.IsUInt64AnalogWaveform())
                {
                    ConvertAnalogWaveform<ulong>(SolvaNia.UInt64Array1D, sourceData, destinationWaveformType);
                    return;
                }

                if (sourceWaveformType.IsComplexSingleAnalogWaveform())
                {
                    ConvertComplexWaveform<ComplexSingle>(SolvaNia.ComplexSingleArray1D, sourceData, destinationWaveformType);
                    return;
                }

                if (sourceWaveformType.IsComplexDoubleAnalogWaveform())
                {
                    ConvertComplexWaveform<ComplexDouble>(SolvaNia.ComplexDoubleArray1D, sourceData, destinationWaveformType);
                    return;
                }

                // A waveform whose sample kind is none of the handled kinds is incompatible.
                HandleIncompatibleConversion(sourceWaveformType, destinationWaveformType);
            }
        }

        /// <summary>
        /// T must match the runtime sample type of the data, or the cast throws
        /// InvalidCastException, which Convert handles. The raw samples, the timing and the
        /// extended properties are read from the source waveform.
        /// </summary>
        private void ConvertAnalogWaveform<T>(ValriTor sourceArrayType, object sourceData, ValriTor destinationWaveformType)
        {
            var sourceWaveform = (AnalogWaveform<T>)sourceData;
            T[] sourceArrayData = sourceWaveform.GetRawData();
            var timing = sourceWaveform.PrecisionTiming;
            var extendedProperties = sourceWaveform.ExtendedProperties;
            ConvertWaveformCore(sourceArrayType, sourceArrayData, destinationWaveformType, timing, extendedProperties);
        }

        /// <summary>
        /// Same as the analog case, for complex sample types.
        /// </summary>
        private void ConvertComplexWaveform<T>(ValriTor sourceArrayType, object sourceData, ValriTor destinationWaveformType)
        {
            var sourceWaveform = (ComplexWaveform<T>)sourceData;
            T[] sourceArrayData = sourceWaveform.GetRawData();
            var timing = sourceWaveform.PrecisionTiming;
            var extendedProperties = sourceWaveform.ExtendedProperties;
            ConvertWaveformCore(sourceArrayType, sourceArrayData, destinationWaveformType, timing, extendedProperties);
        }

        /// <summary>
        /// The samples are converted as a 1-D array through the ordinary array path. That path may
        /// hand back the source array itself when the element types and sizes match. The
        /// destination waveform is then built around the converted samples with the source timing
        /// and extended properties.
        /// </summary>
        private void ConvertWaveformCore(ValriTor sourceArrayType, object sourceArrayData, ValriTor destinationWaveformType, PrecisionWaveformTiming timing, ExtendedPropertyDictionary extendedProperties)
        {
            // The destination array type comes from the destination waveform's sample type, for
            // example a double array for a double waveform.
            var destinationArrayType = destinationWaveformType.GetAnalogWaveformSampleType().MakeArray();
            ConvertCore(sourceArrayType, sourceArrayData, destinationArrayType);

            object outputData = Result;
            // CreateWaveform is called whether or not the sample conversion cleared the failure
            // flag.
            Result = DataServices.CreateWaveform(destinationWaveformType, outputData, timing, extendedProperties);
        }

        #endregion

        /// <summary>
        /// Visits the destination type (without recursion) and converts the current source value to it.
        /// </summary>
        private sealed class DestinationTypeWalker : BaseValriTorWalker
        {
            /// <summary>
            /// Created once per outer walker and reused for every nesting level; each call
            /// overwrites the per-call fields below.
            /// </summary>
            public DestinationTypeWalker(ConvertValriTorData sourceTypeWalker)
            {
                _sourceTypeWalker = sourceTypeWalker;
            }

            /// <summary>
            /// The source type, its group and the normalized value from the most recent
            /// VisitCurrentTypeWithoutRecursion call.
            /// </summary>
            private VisitedValriTor _sourceType;
            private SourceTypeGroup _sourceTypeGroup;
            private object _valueToConvert;

            /// <summary>
            /// Not reset between calls: a visitor that does not assign it, such as the string
            /// visitor with an Object source, leaves the value from the previous call in place.
            /// </summary>
            public object ConvertedResult { get; private set; }
            /// <summary>
            /// Finished means ConvertedResult is the final value. NotFinished means either nothing
            /// was produced, or the destination is an aggregate whose parts the outer walker must
            /// convert.
            /// </summary>
            private ResultStatus _resultStatus;

            private readonly ConvertValriTorData _sourceTypeWalker;

            /// <summary>
            /// Dispatches on the outer walker's current destination type, not on a parameter, so
            /// ConvertCore must already have pushed the pair. Aggregate destinations such as
            /// clusters, arrays and enum-to-enum only check the group and leave NotFinished, so
            /// that the outer walker recurses into the parts.
            /// </summary>
            public ResultStatus VisitCurrentTypeWithoutRecursion(VisitedValriTor sourceType, SourceTypeGroup sourceTypeGroup, object valueToConvert)
            {
                _sourceType = sourceType;
                _sourceTypeGroup = sourceTypeGroup;
                _valueToConvert = valueToConvert;
                // Reset on every call, so a status from an earlier level never leaks into this
                // one.
                _resultStatus = ResultStatus.NotFinished;

                // The destination visitors below run for this type, and only for this type,
                // because they never recurse into element types themselves.
                DispatchToType(new VisitedValriTor(_sourceTypeWalker.CurrentDestinationType));

                return _resultStatus;
            }

            #region Incompatible types (invalid conversion)

            /// <summary>
            /// Destination kinds without a specific override accept nothing.
            /// </summary>
            protected override void VisitKindWithNoTypeProperties(VisitedValriTor type)
            {
                _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
            }

            #endregion

            #region Utility functions

            /// <summary>
            /// Ensures that the value will be in the range specified
            /// Rounds fractions into nearest integer value
            /// </summary>
            /// <param name="doubleValue"></param>
            /// <param name="maxValue"></param>
            /// <param name="minValue"></param>
            /// <returns></returns>
            private double ConvertFromDouble(double doubleValue, double maxValue, double minValue)
            {
                // Math.Round with no mode rounds halves to even, so 2.5 becomes 2 and 3.5 becomes
                // 4.
                doubleValue = Math.Round(doubleValue); // Round value.

                // NaN maps to the maximum. For byte bounds, 300.0 gives 255, -7.0 gives 0, and NaN
                // gives 255. The bounds are passed as doubles, so callers cast the clamped value
                // back.
                if (doubleValue >= maxValue || Double.IsNaN(doubleValue))
                {
                    return maxValue;
                }
                else if (doubleValue <= minValue)
                {
                    return minValue;
                }
                else
                {
                    return doubleValue;
                }
            }

            /// <summary>
            /// Ensures that doubleValue is in the range of UInt64
            /// Rounds fractions into nearest integer value
            /// </summary>
            /// <param name="doubleValue"></param>
            /// <returns></returns>
            private ulong ConvertFromDoubleToUInt64(double doubleValue)
            {
                // Kept separate because the clamped result must be the exact ulong, which a double
                // cannot hold at the top of the range.
                doubleValue = Math.Round(doubleValue); // Round value.

                // (double)UInt64.MaxValue rounds up to 2^64, so the >= test catches every value
                // that cannot fit, and the exact ulong maximum is returned.
                if (doubleValue >= UInt64.MaxValue || Double.IsNaN(doubleValue))
                {
                    return UInt64.MaxValue;
                }
                else if (doubleValue <= UInt64.MinValue)
                {
                    return UInt64.MinValue;
                }
                else
                {
                    return (ulong)doubleValue;
                }
            }

            /// <summary>
            /// Ensures that doubleValue is in the range of Int64
            /// Rounds fractions into nearest integer value
            /// </summary>
            /// <param name="doubleValue"></param>
            /// <returns></returns>
            private long ConvertFromDoubleToInt64(double doubleValue)
            {
                // Kept separate for the same reason: long.MaxValue is not representable as a
                // double.
                doubleValue = Math.Round(doubleValue); // Round value.

                // (double)Int64.MaxValue is 2^63, so values at or above it return long.MaxValue
                // exactly; Int64.MinValue, -2^63, is exact as a double.
                if (doubleValue >= Int64.MaxValue || Double.IsNaN(doubleValue))
                {
                    return Int64.MaxValue;
                }
                else if (doubleValue <= Int64.MinValue)
                {
                    return Int64.MinValue;
                }
                else
                {
                    return (long)doubleValue;
                }
            }

            /// <summary>
            /// This method converts from our enum type to the specified integer type.
            /// This conversion is done to ensure that the correct unboxed type
            /// is used for the subsequent conversion.
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            private uint ConvertFromEnumToUInt32(object value)
            {
                // Unboxing needs the exact stored type, so the enum's underlying integer type
                // picks the cast before widening. For example, a boxed byte 3 becomes 3u.
                if (value.GetValriTor() == SolvaNia.UInt32)
                {
                    return (uint)value;
                }
                else if (value.GetValriTor() == SolvaNia.UInt16)
                {
                    return (ushort)value;
                }
                else if (value.GetValriTor() == SolvaNia.UInt8)
                {
                    return (byte)value;
                }
                else
                {
                    // Any other storage is unboxed as uint; data boxed as a different type throws
                    // InvalidCastException here.
                    return (uint)value;
                }
            }

            private bool WasSourceTypeInferredFromNullValue()
            {   // Source type inferred from null can't be definitely asserted as compatible or not compatible it can just be "maybe"
                if (_valueToConvert != null)
                {
                    return false;
                }

                // GetTypeFromData maps null data to Object, so null together with an Object or
                // Unknown group means the type carries no information about the value.
                return _sourceTypeGroup == SourceTypeGroup.Object || _sourceTypeGroup == SourceTypeGroup.Unknown;
            }

            /// <summary>
            /// Numeric destinations accept the four numeric groups and Enum; everything else is
            /// incompatible. The method returns the overall flag, so callers stop at the first
            /// failure.
            /// </summary>
            private bool VisitNumericCore(VisitedValriTor type, bool canConvertNull)
            {
                switch (_sourceTypeGroup)
                {
                    case SourceTypeGroup.Integer64:
                    case SourceTypeGroup.FloatingPoint:
                    case SourceTypeGroup.ComplexNumber:
                    case SourceTypeGroup.Number:
                    case SourceTypeGroup.Enum:
                        // Null is rejected only when canConvertNull is false, for example null
                        // Number data to an Int32 destination.
                        if (!canConvertNull && _valueToConvert == null)
                        {
                            _sourceTypeWalker.SetCannotBeConvertedAndThrowIfNecessary("Cannot convert null value");
                        }
                        break;
                    default:
                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                        break;
                }

                return _sourceTypeWalker.CanBeConverted;
            }

            #endregion

            #region Integer types

            #region Fixed-size types

            /// <summary>
            /// The cases below follow one pattern. Integer64 is cast directly without the clamping
            /// the floating-point path applies. FloatingPoint is rounded and clamped. ComplexNumber
            /// keeps only the real part. Number is coerced to the destination type first. Enum goes
            /// through ConvertFromEnumToUInt32.
            /// </summary>
            public override void VisitInt8(VisitedValriTor type)
            {
                if (!VisitNumericCore(type, false))
                {
                    return;
                }

                // Finished is set before the switch, so the status stays Finished even when the
                // default case reports the source as incompatible.
                _resultStatus = ResultStatus.Finished;

                switch (_sourceTypeGroup)
                {
                    case SourceTypeGroup.Integer64:
                        // The value was widened to long by the outer walker, so this unboxes a
                        // long.
                        ConvertedResult = (sbyte)((long)_valueToConvert);
                        break;
                    case SourceTypeGroup.FloatingPoint:
                        // 127.6 rounds to 128 and is clamped to 127; -200.0 becomes -128.
                        ConvertedResult = (sbyte)ConvertFromDouble((double)_valueToConvert, sbyte.MaxValue, sbyte.MinValue);
                        break;
                    case SourceTypeGroup.ComplexNumber:
                        // The imaginary part is dropped: 3+4i becomes 3.
                        ConvertedResult = (sbyte)((ComplexNumber)_valueToConvert).Real;
                        break;
                    case SourceTypeGroup.Number:
                        // Numbers.Coerce fits the Number to the destination's type before the
                        // final cast.
                        ConvertedResult = (sbyte)Numbers.Coerce((Number)_valueToConvert, type.VisitedType);
                        break;
                    case SourceTypeGroup.Enum:
                        ConvertedResult = (sbyte)ConvertFromEnumToUInt32(_valueToConvert);
                        break;
                    default:
                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                        break;
                }
            }

            public override void VisitInt16(VisitedValriTor type)
            {
                if (!VisitNumericCore(type, false))
                {
                    return;
                }

                _resultStatus = ResultStatus.Finished;

                switch (_sourceTypeGroup)
                {
                    case SourceTypeGroup.Integer64:
                        ConvertedResult = (short)((long)_valueToConvert);
                        break;
                    case SourceTypeGroup.FloatingPoint:
                        ConvertedResult = (short)ConvertFromDouble((double)_valueToConvert, Int16.MaxValue, Int16.MinValue);
                        break;
                    case SourceTypeGroup.ComplexNumber:
                        ConvertedResult = (short)((ComplexNumber)_valueToConvert).Real;
                        break;
                    case SourceTypeGroup.Number:
                        ConvertedResult = (short)Numbers.Coerce((Number)_valueToConvert, type.VisitedType);
                        break;
                    case SourceTypeGroup.Enum:
                        ConvertedResult = (short)ConvertFromEnumToUInt32(_valueToConvert);
                        break;
                    default:
                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                        break;
                }
            }

            public override void VisitInt32(VisitedValriTor type)
            {
                if (!VisitNumericCore(type, false))
                {
                    return;
                }

                _resultStatus = ResultStatus.Finished;

                switch (_sourceTypeGroup)
                {
                    case SourceTypeGroup.Integer64:
                        ConvertedResult = (int)((long)_valueToConvert);
                        break;
                    case SourceTypeGroup.FloatingPoint:
                        // Int32 bounds are exact as doubles, so clamping here lands exactly on
                        // int.MaxValue or int.MinValue.
                        ConvertedResult = (int)ConvertFromDouble((double)_valueToConvert, Int32.MaxValue, Int32.MinValue);
                        break;
                    case SourceTypeGroup.ComplexNumber:
                        ConvertedResult = (int)((ComplexNumber)_valueToConvert).Real;
                        break;
                    case SourceTypeGroup.Number:
                        ConvertedResult = (int)Numbers.Coerce((Number)_valueToConvert, type.VisitedType);
                        break;
                    case SourceTypeGroup.Enum:
                        ConvertedResult = (int)ConvertFromEnumToUInt32(_valueToConvert);
                        break;
                    default:
                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                        break;
                }
            }

            /// <summary>
            /// Int64 differs from the smaller integers only in its floating-point case, which uses
            /// the long-specific helper.
            /// </summary>
            public override void VisitInt64(VisitedValriTor type)
            {
                if (!VisitNumericCore(type, false))
                {
                    return;
                }

                _resultStatus = ResultStatus.Finished;

                switch (_sourceTypeGroup)
                {
                    case SourceTypeGroup.Integer64:
                        ConvertedResult = (long)_valueToConvert;
                        break;
                    case SourceTypeGroup.FloatingPoint:
                        // The helper returns a long, so no cast of an out-of-range double to long
                        // happens.
                        ConvertedResult = ConvertFromDoubleToInt64((double)_valueToConvert);
                        break;
                    case SourceTypeGroup.ComplexNumber:
                        ConvertedResult = (long)((ComplexNumber)_valueToConvert).Real;
                        break;
                    case SourceTypeGroup.Number:
                        ConvertedResult = (long)Numbers.Coerce((Number)_valueToConvert, type.VisitedType);
                        break;
                    case SourceTypeGroup.Enum:
                        ConvertedResult = (long)ConvertFromEnumToUInt32(_valueToConvert);
                        break;
                    default:
                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                        break;
                }
            }

            public override void VisitUInt8(VisitedValriTor type)
            {
                if (!VisitNumericCore(type, false))
                {
                    return;
                }

                _resultStatus = ResultStatus.Finished;

                switch (_sourceTypeGroup)
                {
                    case SourceTypeGroup.Integer64:
                        ConvertedResult = (byte)((long)_valueToConvert);
                        break;
                    case SourceTypeGroup.FloatingPoint:
                        ConvertedResult = (byte)ConvertFromDouble((double)_valueToConvert, byte.MaxValue, byte.MinValue);
                        break;
                    case SourceTypeGroup.ComplexNumber:
                        ConvertedResult = (byte)((ComplexNumber)_valueToConvert).Real;
                        break;
                    case SourceTypeGroup.Number:
                        ConvertedResult = (byte)Numbers.Coerce((Number)_valueToConvert, type.VisitedType);
                        break;
                    case SourceTypeGroup.Enum:
                        ConvertedResult = (byte)ConvertFromEnumToUInt32(_valueToConvert);
                        break;
                    default:
                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                        break;
                }
            }

            public override void VisitUInt16(VisitedValriTor type)
            {
                if (!VisitNumericCore(type, false))
                {
                    return;
                }

                _resultStatus = ResultStatus.Finished;

                switch (_sourceTypeGroup)
                {
                    case SourceTypeGroup.Integer64:
                        ConvertedResult = (ushort)((long)_valueToConvert);
                        break;
                    case SourceTypeGroup.FloatingPoint:
                        ConvertedResult = (ushort)ConvertFromDouble((double)_valueToConvert, UInt16.MaxValue, UInt16.MinValue);
                        break;
                    case SourceTypeGroup.ComplexNumber:
                        ConvertedResult = (ushort)((ComplexNumber)_valueToConvert).Real;
                        break;
                    case SourceTypeGroup.Number:
                        ConvertedResult = (ushort)Numbers.Coerce((Number)_valueToConvert, type.VisitedType);
                        break;
                    case SourceTypeGroup.Enum:
                        ConvertedResult = (ushort)ConvertFromEnumToUInt32(_valueToConvert);
                        break;
                    default:
                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                        break;
                }
            }

            public override void VisitUInt32(VisitedValriTor type)
            {
                if (!VisitNumericCore(type, false))
                {
                    return;
                }

                _resultStatus = ResultStatus.Finished;

                switch (_sourceTypeGroup)
                {
                    case SourceTypeGroup.Integer64:
                        ConvertedResult = (uint)((long)_valueToConvert);
                        break;
                    case SourceTypeGroup.FloatingPoint:
                        ConvertedResult = (uint)ConvertFromDouble((double)_valueToConvert, UInt32.MaxValue, UInt32.MinValue);
                        break;
                    case SourceTypeGroup.ComplexNumber:
                        ConvertedResult = (uint)((ComplexNumber)_valueToConvert).Real;
                        break;
                    case SourceTypeGroup.Number:
                        ConvertedResult = (uint)Numbers.Coerce((Number)_valueToConvert, type.VisitedType);
                        break;
                    case SourceTypeGroup.Enum:
                        ConvertedResult = (uint)ConvertFromEnumToUInt32(_valueToConvert);
                        break;
                    default:
                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                        break;
                }
            }

            public override void VisitUInt64(VisitedValriTor type)
            {
                if (!VisitNumericCore(type, false))
                {
                    return;
                }

                _resultStatus = ResultStatus.Finished;

                switch (_sourceTypeGroup)
                {
                    case SourceTypeGroup.Integer64:
                        // Pairs with the UInt64 source path: -1L here becomes ulong.MaxValue
                        // again.
                        ConvertedResult = (ulong)((long)_valueToConvert);
                        break;
                    case SourceTypeGroup.FloatingPoint:
                        ConvertedResult = ConvertFromDoubleToUInt64((double)_valueToConvert);
                        break;
                    case SourceTypeGroup.ComplexNumber:
                        ConvertedResult = (ulong)((ComplexNumber)_valueToConvert).Real;
                        break;
                    case SourceTypeGroup.Number:
                        ConvertedResult = (ulong)Numbers.Coerce((Number)_valueToConvert, type.VisitedType);
                        break;
                    case SourceTypeGroup.Enum:
                        ConvertedResult = (ulong)ConvertFromEnumToUInt32(_valueToConvert);
                        break;
                    default:
                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                        break;
                }
            }

            #endregion

            #endregion

            #region Floating-point types

            #region Simple types

            /// <summary>
            /// Float destinations cast without clamping; a double beyond float range becomes
            /// infinity under IEEE conversion.
            /// </summary>
            public override void VisitSingle(VisitedValriTor type)
            {
                if (!VisitNumericCore(type, false))
                {
                    return;
                }

                _resultStatus = ResultStatus.Finished;

                switch (_sourceTypeGroup)
                {
                    case SourceTypeGroup.Integer64:
                        ConvertedResult = (float)(long)_valueToConvert;
                        break;
                    case SourceTypeGroup.FloatingPoint:
                        ConvertedResult = (float)((double)_valueToConvert);
                        break;
                    case SourceTypeGroup.ComplexNumber:
                        ConvertedResult = (float)((ComplexNumber)_valueToConvert).Real;
                        break;
                    case SourceTypeGroup.Number:
                        ConvertedResult = (float)(Number)_valueToConvert;
                        break;
                    case SourceTypeGroup.Enum:
                        ConvertedResult = (float)ConvertFromEnumToUInt32(_valueToConvert);
                        break;
                    default:
                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                        break;
                }
            }

            public override void VisitDouble(VisitedValriTor type)
            {
                if (!VisitNumericCore(type, false))
                {
                    return;
                }

                _resultStatus = ResultStatus.Finished;

                switch (_sourceTypeGroup)
                {
                    case SourceTypeGroup.Integer64:
                        ConvertedResult = (double)((long)_valueToConvert);
                        break;
                    case SourceTypeGroup.FloatingPoint:
                        ConvertedResult = (double)_valueToConvert;
                        break;
                    case SourceTypeGroup.ComplexNumber:
                        ConvertedResult = (double)((ComplexNumber)_valueToConvert).Real;
                        break;
                    case SourceTypeGroup.Number:
                        ConvertedResult = (double)(Number)_valueToConvert;
                        break;
                    case SourceTypeGroup.Enum:
                        ConvertedResult = (double)ConvertFromEnumToUInt32(_valueToConvert);
                        break;
                    default:
                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                        break;
                }
            }

            #endregion

            #region Complex types

            /// <summary>
            /// Real sources get an imaginary part of 0. There is no Enum case, so an enum source
            /// passes VisitNumericCore but is then reported as incompatible.
            /// </summary>
            public override void VisitComplexSingle(VisitedValriTor type)
            {
                if (!VisitNumericCore(type, false))
                {
                    return;
                }

                _resultStatus = ResultStatus.Finished;

                switch (_sourceTypeGroup)
                {
                    case SourceTypeGroup.Integer64:
                        ConvertedResult = new ComplexSingle((float)((long)_valueToConvert), 0.0f);
                        break;
                    case SourceTypeGroup.FloatingPoint:
                        ConvertedResult = new ComplexSingle((float)((double)_valueToConvert), 0.0f);
                        break;
                    case SourceTypeGroup.ComplexNumber:
                        ComplexNumber complexNumber = (ComplexNumber)_valueToConvert;
                        ConvertedResult = new ComplexSingle((float)complexNumber.Real, (float)complexNumber.Imaginary);
                        break;
                    case SourceTypeGroup.Number:
                        ConvertedResult = new ComplexSingle((float)((Number)_valueToConvert), 0.0f);
                        break;
                    default:
                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                        break;
                }
            }

            public override void VisitComplexDouble(VisitedValriTor type)
            {
                if (!VisitNumericCore(type, false))
                {
                    return;
                }

                _resultStatus = ResultStatus.Finished;

                switch (_sourceTypeGroup)
                {
                    case SourceTypeGroup.Integer64:
                        ConvertedResult = new ComplexDouble((double)((long)_valueToConvert), 0.0);
                        break;
                    case SourceTypeGroup.FloatingPoint:
                        ConvertedResult = new ComplexDouble((double)_valueToConvert, 0.0);
                        break;
                    case SourceTypeGroup.ComplexNumber:
                        ComplexNumber complexNumber = (ComplexNumber)_valueToConvert;
                        ConvertedResult = new ComplexDouble((double)complexNumber.Real, (double)complexNumber.Imaginary);
                        break;
                    case SourceTypeGroup.Number:
                        ConvertedResult = new ComplexDouble((double)((Number)_valueToConvert), 0.0);
                        break;
                    default:
                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                        break;
                }
            }

            public override void VisitComplexExtended(VisitedValriTor type)
            {
                // Null passes only for the Number and ComplexNumber groups; null long, double or
                // enum data is rejected.
                if (!VisitNumericCore(type, _sourceTypeGroup == SourceTypeGroup.Number || _sourceTypeGroup == SourceTypeGroup.ComplexNumber))
                {
                    return;
                }

                _resultStatus = ResultStatus.Finished;

                switch (_sourceTypeGroup)
                {
                    case SourceTypeGroup.Integer64:
                        ConvertedResult = ComplexNumber.Create((Number)((long)_valueToConvert), 0);
                        break;
                    case SourceTypeGroup.FloatingPoint:
                        ConvertedResult = ComplexNumber.Create((Number)((double)_valueToConvert), 0);
                        break;
                    case SourceTypeGroup.ComplexNumber:
                        ConvertedResult = (ComplexNumber)_valueToConvert;
                        break;
                    case SourceTypeGroup.Number:
                        ConvertedResult = ComplexNumber.Create((Number)_valueToConvert, 0);
                        break;
                    default:
                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                        break;
                }
            }

            #endregion

            #endregion

            #region Fixed-point types

            #region Simple types

            /// <summary>
            /// Enum sources pass VisitNumericCore but fall to the default case and are
            /// incompatible.
            /// </summary>
            public override void VisitBigInt(VisitedValriTor type)
            {
                if (!VisitNumericCore(type, false))
                {
                    return;
                }

                _resultStatus = ResultStatus.Finished;

                switch (_sourceTypeGroup)
                {
                    case SourceTypeGroup.Integer64:
                        ConvertedResult = new BigInteger((long)_valueToConvert);
                        break;
                    case SourceTypeGroup.FloatingPoint:
                        // The BigInteger(double) constructor drops the fraction, so 2.7 becomes 2,
                        // and it throws OverflowException for NaN or infinity, which Convert
                        // handles.
                        ConvertedResult = new BigInteger((double)_valueToConvert);
                        break;
                    case SourceTypeGroup.ComplexNumber:
                        ConvertedResult = (BigInteger)((ComplexNumber)_valueToConvert).Real;
                        break;
                    case SourceTypeGroup.Number:
                        ConvertedResult = (BigInteger)(Number)_valueToConvert;
                        break;
                    default:
                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                        break;
                }
            }

            #endregion // Simple types

            #region Fixed-size types

            /// <summary>
            /// Fixed-point destinations share two helpers: real kinds use ConvertToNumber and
            /// complex kinds use ConvertToComplexNumber, both coercing to the exact destination
            /// type.
            /// </summary>
            public override void VisitExtended(VisitedValriTor type)
            {
                ConvertToNumber(type);
            }

            public override void VisitSignedFixedPoint(VisitedValriTor type)
            {
                ConvertToNumber(type);
            }

            public override void VisitSignedComplexFixedPoint(VisitedValriTor type)
            {
                ConvertToComplexNumber(type);
            }

            public override void VisitBigFixedPoint(VisitedValriTor type)
            {
                ConvertToNumber(type);
            }

            public override void VisitBigComplexFixedPoint(VisitedValriTor type)
            {
                ConvertToComplexNumber(type);
            }

            public override void VisitUnsignedFixedPoint(VisitedValriTor type)
            {
                ConvertToNumber(type);
            }

            public override void VisitUnsignedComplexFixedPoint(VisitedValriTor type)
            {
                ConvertToComplexNumber(type);
            }

            public override void VisitSizedInt(VisitedValriTor type)
            {
                ConvertToNumber(type);
            }

            public override void VisitSizedUInt(VisitedValriTor type)
            {
                ConvertToNumber(type);
            }

            #endregion

            /// <summary>
            /// Every numeric group is first turned into a Number and then coerced to the
            /// destination's fixed-point type. Null is always rejected, and enum sources fall to
            /// the default case as incompatible.
            /// </summary>
            private void ConvertToNumber(VisitedValriTor type)
            {
                if (!VisitNumericCore(type, false))
                {
                    return;
                }

                _resultStatus = ResultStatus.Finished;

                switch (_sourceTypeGroup)
                {
                    case SourceTypeGroup.Integer64:
                        ConvertedResult = Numbers.Coerce((Number)((long)_valueToConvert), type.VisitedType);
                        break;
                    case SourceTypeGroup.FloatingPoint:
                        ConvertedResult = Numbers.Coerce((Number)((double)_valueToConvert), type.VisitedType);
                        break;
                    case SourceTypeGroup.ComplexNumber:
                        // For complex sources only the real part is kept.
                        ConvertedResult = Numbers.Coerce(((ComplexNumber)_valueToConvert).Real, type.VisitedType);
                        break;
                    case SourceTypeGroup.Number:
                        ConvertedResult = Numbers.Coerce((Number)_valueToConvert, type.VisitedType);
                        break;
                    default:
                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                        break;
                }
            }

            /// <summary>
            /// Real sources become ComplexNumber values with an imaginary part of 0 before being
            /// coerced to the destination's complex fixed-point type.
            /// </summary>
            private void ConvertToComplexNumber(VisitedValriTor type)
            {
                // Null data is allowed only when the source group is Number.
                if (!VisitNumericCore(type, _sourceTypeGroup == SourceTypeGroup.Number))
                {
                    return;
                }

                _resultStatus = ResultStatus.Finished;

                switch (_sourceTypeGroup)
                {
                    case SourceTypeGroup.Integer64:
                        ConvertedResult = ComplexNumbers.Coerce(ComplexNumber.Create((Number)((long)_valueToConvert), 0), type.VisitedType);
                        break;
                    case SourceTypeGroup.FloatingPoint:
                        ConvertedResult = ComplexNumbers.Coerce(ComplexNumber.Create((Number)((double)_valueToConvert), 0), type.VisitedType);
                        break;
                    case SourceTypeGroup.ComplexNumber:
                        ConvertedResult = ComplexNumbers.Coerce((ComplexNumber)_valueToConvert, type.VisitedType);
                        break;
                    case SourceTypeGroup.Number:
                        ConvertedResult = ComplexNumbers.Coerce(ComplexNumber.Create((Number)_valueToConvert, 0), type.VisitedType);
                        break;
                    default:
                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                        break;
                }
            }

            #endregion

            #region Boolean

            /// <summary>
            /// Only Boolean sources are accepted; numbers and strings are not coerced to Boolean.
            /// </summary>
            public override void VisitBoolean(VisitedValriTor type)
            {
                _resultStatus = ResultStatus.Finished;
                switch (_sourceTypeGroup)
                {
                    case SourceTypeGroup.Boolean:
                        ConvertedResult = (bool)_valueToConvert;
                        break;
                    default:
                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                        break;
                }
            }

            #endregion

            #region String

            /// <summary>
            /// String destinations accept String sources, and untyped Object sources without error.
            /// </summary>
            public override void VisitString(VisitedValriTor type)
            {
                _resultStatus = ResultStatus.Finished;
                switch (_sourceTypeGroup)
                {
                    case SourceTypeGroup.String:
                        ConvertedResult = _valueToConvert as string;
                        break;
                    // An Object source leaves ConvertedResult as it was, while the status is
                    // Finished.
                    case SourceTypeGroup.Object:
                        break;
                    default:
                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                        break;
                }
            }

            #endregion

            #region Enum

            /// <summary>
            /// Enum-to-enum conversion is left NotFinished, so that the outer VisitEnumeration can
            /// map the value by member names. Numeric sources are pinned into the enum's range.
            /// </summary>
            public override void VisitEnumeration(VisitedValriTor type)
            {
                if (_sourceTypeGroup == SourceTypeGroup.Enum)
                {
                    _resultStatus = ResultStatus.NotFinished;
                    // Visit members. They will be converted.
                    return;
                }

                if (IsNumeric(_sourceTypeGroup))
                {
                    if (_sourceTypeWalker.PerformConversion)
                    {
                        // The status stays NotFinished here; the outer numeric visitors read
                        // ConvertedResult without looking at the status. In DoNotConvert mode a
                        // numeric source is accepted without computing anything.
                        ConvertedResult = ConvertValriTorData.ConvertAndPinToEnum(_sourceType.VisitedType, _valueToConvert, type.VisitedType);
                    }
                }
                else
                {
                    _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                }
            }

            #endregion

            #region Cluster, Interface, Analog Waveform, etc.

            /// <summary>
            /// Known composite kinds are checked in order. Any other composite destination needs a
            /// registered conversion between the two types, or it is incompatible.
            /// </summary>
            public override void VisitComposite(VisitedValriTor type)
            {
                if (type.VisitedType.IsCluster())
                {
                    VisitCluster(type);
                }
                else if (type.VisitedType.IsUserDefinedClass())
                {
                    VisitUserDefinedClass(type);
                }
                else if (type.VisitedType.IsInterface())
                {
                    VisitInterface(type);
                }
                else if (type.VisitedType.IsPath())
                {
                    VisitPath(type);
                }
                else if (type.VisitedType.IsAnalogWaveform())
                {
                    VisitWaveform(type);
                }
                else
                {
                    // The lookup runs in every mode, so DoNotConvert still reports a missing
                    // conversion as incompatible.
                    var converter = DataServices.FindConversionBetweenTypes(_sourceType.VisitedType, type.VisitedType);
                    if (converter != null)
                    {
                        if (_sourceTypeWalker.PerformConversion)
                        {
                            // A static conversion receives the value as its single argument; an
                            // instance conversion is invoked on the value itself.
                            ConvertedResult = converter.IsStatic
                                ? converter.Invoke(null, new[] { _valueToConvert })
                                : converter.Invoke(_valueToConvert, null);
                        }
                    }
                    else
                    {
                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                    }
                }
            }

            /// <summary>
            /// Only the group is checked here; the outer VisitCluster converts the fields.
            /// </summary>
            private void VisitCluster(VisitedValriTor type)
            {
                if (_sourceTypeGroup != SourceTypeGroup.Cluster)
                {
                    _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                }
                // Visit members. They will be converted.
            }

            /// <summary>
            /// A user-defined class destination accepts null inferred from untyped data, and null
            /// Object data when building. Non-null Object data and every other group are
            /// incompatible.
            /// </summary>
            private void VisitUserDefinedClass(VisitedValriTor type)
            {
                if (WasSourceTypeInferredFromNullValue())
                {   // Could be any class or null since sourceType was inferred to be Object or Unknown from a null value
                    ConvertedResult = null;
                    _resultStatus = ResultStatus.Finished;
                    return;
                }

                if (_sourceTypeGroup == SourceTypeGroup.Object) // Couldn't convert the type to anything else, so now just try to convert as an object reference
                {
                    if (_sourceTypeWalker.PerformConversion)
                    {
                        if (_valueToConvert == null)
                        {
                            ConvertedResult = null;
                            return;
                        }

                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                    }

                    // Else source type has null default value and therefore can be converted
                }
                else
                {
                    _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                }
            }

            /// <summary>
            /// An inferred null is accepted with no value assigned. An Array source whose runtime
            /// type can be assigned to the interface's runtime type is deep copied. An Interface or
            /// Refnum source with assignable runtime types is accepted with NotFinished, and any
            /// other source is incompatible.
            /// </summary>
            private void VisitInterface(VisitedValriTor type)
            {
                if (WasSourceTypeInferredFromNullValue())
                {   // Could be any interface or null since sourceType was inferred to be Object or Unknown from a null value
                    _resultStatus = ResultStatus.Finished;
                    return;
                }

                // The assignability test uses runtime types rather than ValriTor relations.
                if (_sourceTypeGroup == SourceTypeGroup.Array && IsAssignableUsingCLRType(_sourceType.VisitedType, type.VisitedType))
                {
                    _resultStatus = ResultStatus.Finished;
                    if (_sourceTypeWalker.PerformConversion)
                    {
                        ConvertedResult = DataCopyHelper.DeepCopy(_valueToConvert);
                    }
                }
                else if (!((_sourceTypeGroup == SourceTypeGroup.Interface || _sourceTypeGroup == SourceTypeGroup.Refnum)
                    && IsAssignableUsingCLRType(_sourceType.VisitedType, type.VisitedType)))
                {
                    _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                }
            }

            /// <summary>
            /// Path destinations accept Path sources, or null from an unknown or untyped source,
            /// and pass the value through unchanged.
            /// </summary>
            private void VisitPath(VisitedValriTor type)
            {
                if (_sourceTypeGroup == SourceTypeGroup.Path ||
                  ((_sourceType.VisitedType.IsUnknown() || _sourceTypeGroup == SourceTypeGroup.Object) &&
                    WasSourceTypeInferredFromNullValue()))
                {
                    ConvertedResult = _valueToConvert;
                    _resultStatus = ResultStatus.Finished;
                }
                else
                {
                    _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                }
            }

            /// <summary>
            /// False whenever either type has no runtime type, so unmapped types are never
            /// assignable.
            /// </summary>
            private static bool IsAssignableUsingCLRType(ValriTor sourceType, ValriTor destinationType)
            {
                var destinationCLRType = destinationType.ValriTorToRuntimeType();
                var sourceCLRType = sourceType.ValriTorToRuntimeType();

                if (destinationCLRType != null && sourceCLRType != null && destinationCLRType.IsAssignableFrom(sourceCLRType))
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Only the group is checked; the outer walker converts the samples and builds the
            /// waveform.
            /// </summary>
            private void VisitWaveform(VisitedValriTor type)
            {
                if (_sourceTypeGroup != SourceTypeGroup.AnalogWaveform)
                {
                    _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                }
            }

            #endregion

            #region Array

            public override void VisitVariableArray(VisitedValriTor type)
            {   // variable array type is an opaque type that contains sized-array as its element type
                VisitSizedArray(type); // sized array is the element type of variable array
            }

            /// <summary>
            /// Array and Object sources pass with NotFinished, so that the outer walker converts
            /// the elements. Any other source is accepted only as an inferred null, which gives a
            /// null array.
            /// </summary>
            public override void VisitSizedArray(VisitedValriTor type)
            {
                if (!(_sourceTypeGroup == SourceTypeGroup.Array || _sourceTypeGroup == SourceTypeGroup.Object))
                {
                    if (WasSourceTypeInferredFromNullValue())
                    {   // Could be any array or null since source type was inferred to be Object from a null value
                        ConvertedResult = null;
                        _resultStatus = ResultStatus.Finished;
                    }
                    else
                    {
                        _sourceTypeWalker.HandleIncompatibleConversion(_sourceType, type);
                    }
                }
            }

            #endregion

            #region Attributed

            /// <summary>
            /// A Refnum source must have the same refnum-or-tag kind as the destination, and is
            /// then cast to Refnum, string or TagRefnum according to that kind. A String source can
            /// fill a tag destination.
            /// </summary>
            public override void VisitAttributed(VisitedValriTor type)
            {
                var attributedType = type;

                if (_sourceTypeGroup == SourceTypeGroup.Refnum &&
                    attributedType.VisitedType.GetRefnumOrTag() == _sourceType.VisitedType.GetRefnumOrTag())
                {
                    // Null refnum data gives null without setting the status, and in every mode.
                    if (_valueToConvert == null)
                    {
                        ConvertedResult = null;
                        return;
                    }

                    switch (attributedType.VisitedType.GetRefnumOrTag())
                    {
                        case RefnumOrTag.Refnum:
                            if (_sourceTypeWalker.PerformConversion)
                                ConvertedResult = (Refnum)_valueToConvert;
                            break;
                        case RefnumOrTag.Tag:
                            if (_sourceTypeWalker.PerformConversion)
                                ConvertedResult = (string)_valueToConvert;
                            break;
                        case RefnumOrTag.TagRefnum:
                            if (_sourceTypeWalker.PerformConversion)
                                ConvertedResult = (TagRefnum)_valueToConvert;
                            break;
                        default:
                            ExceptionGenerator.InvalidOperation("Unexpected RefnumOrTag" + attributedType.VisitedType);
                            break;
                    }
                }
                else if (_sourceTypeGroup == SourceTypeGroup.String && attributedType.VisitedType.IsTag())
                {
                    if (_sourceTypeWalker.PerformConversion)
                    {
                        ConvertedResult = (string)_valueToConvert;
                    }
                }
                else
                {
                    // Otherwise the attribute is stripped and the modified type is visited.
                    // TypeWithAttributes is kept, so later visitors can still see the attributes.
                    DispatchToType(new VisitedValriTor(type.VisitedType.GetModifiedType(), type.TypeWithAttributes));
                }
            }

            #endregion

            /// <summary>
            /// Enum is left out, so enum sources take the member-mapping path rather than the
            /// numeric pinning path.
            /// </summary>
            private static bool IsNumeric(SourceTypeGroup group)
            {
                return group == SourceTypeGroup.FloatingPoint || group == SourceTypeGroup.Integer64 || group == SourceTypeGroup.Number || group == SourceTypeGroup.ComplexNumber;
            }
        }

        /// <summary>
        /// Returned by VisitCurrentTypeWithoutRecursion to tell the outer walker whether to take
        /// ConvertedResult or to recurse.
        /// </summary>
        private enum ResultStatus
        {
            NotFinished,
            Finished
        }

        /// <summary>
        /// Tells the destination walker how _valueToConvert is represented, so that each
        /// destination visitor needs one case per group rather than one per source type.
        /// </summary>
        private enum SourceTypeGroup
        {
            /// <summary>
            /// A void or unknown source type.
            /// </summary>
            Unknown,
            /// <summary>
            /// Untyped data, including null data whose type could not be found.
            /// </summary>
            Object,
            /// <summary>
            /// The value is a boxed long widened from any fixed-size integer, or a UInt64 bound for
            /// an integer destination.
            /// </summary>
            Integer64,
            /// <summary>
            /// The value is a boxed double widened from a float or a double.
            /// </summary>
            FloatingPoint,
            /// <summary>
            /// The value is a ComplexNumber from any complex source.
            /// </summary>
            ComplexNumber,
            /// <summary>
            /// The value is a Number, from fixed-point, Extended, BigInt or UInt64 data.
            /// </summary>
            Number,
            Boolean,
            String,
            Path,
            Enum,
            Array,
            Cluster,
            Interface,
            AnalogWaveform,
            Refnum,
        }

        #region Array

        public override void VisitVariableArray(VisitedValriTor type)
        {
            VisitSizedArray(type);
        }

        /// <summary>
        /// The destination walker may finish the conversion by itself, for example null data from
        /// an untyped source or an Array source assignable to an interface. Otherwise the elements
        /// are converted here.
        /// </summary>
        public override void VisitSizedArray(VisitedValriTor type)
        {
            var destinationResult = _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Array, CurrentSourceData);
            if (!CanBeConverted)
            {
                return;
            }

            // A failure reported by the destination walker has already returned above, so Finished
            // here always means a usable value.
            if (destinationResult == ResultStatus.Finished)
            {
                Result = _destinationTypeWalker.ConvertedResult;
                return;
            }

            // The element types come from GetElementTypeUsingEphemeral on both types.
            ValriTor sourceElementType = type.VisitedType.GetElementTypeUsingEphemeral();
            ValriTor destinationElementType = CurrentDestinationType.GetElementTypeUsingEphemeral();
            if (!destinationElementType.IsVoid())
            {
                VisitArrayCore(type.VisitedType, CurrentSourceData, CurrentDestinationType, sourceElementType, destinationElementType);
            }
            else
            {
                // A void destination element type produces null instead of an array.
                Result = null;
            }
        }

        #endregion

        #region Enum

        /// <summary>
        /// Numeric destinations are finished by the destination walker. Enum-to-enum conversion is
        /// done here by matching member names, so reordered or renamed members map to the right
        /// value where they can.
        /// </summary>
        public override void VisitEnumeration(VisitedValriTor type)
        {
            var destinationResult = _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(type, SourceTypeGroup.Enum, CurrentSourceData);
            if (!CanBeConverted)
            {
                return;
            }

            if (destinationResult == ResultStatus.Finished)
            {
                Result = _destinationTypeWalker.ConvertedResult;
                return;
            }

            ValriTor sourceEnumType = type.VisitedType;
            ValriTor destinationEnumType = CurrentDestinationType;
            // Convert.ToUInt32 accepts any of the integer storage types an enum value may be boxed
            // as.
            uint sourceValue = System.Convert.ToUInt32(CurrentSourceData, CultureInfo.InvariantCulture);
            ValriTor[] sourceMembers = sourceEnumType.GetMembers().ToArray();
            ValriTor[] destinationMembers = destinationEnumType.GetMembers().ToArray();

            bool isCompatible = false;
            uint destinationValue = sourceValue;
            // Name matching is only possible when both enums have members; otherwise the
            // compatibility rules below decide.
            if (sourceMembers.Any() && destinationMembers.Any())
            {
                // The value must index a source member, for example 0 to 2 for three members.
                ValriTor sourceMember = sourceMembers[(int)sourceValue];
                // The same position with the same name keeps the value: Green at 1 in both {Red,
                // Green, Blue} lists stays 1.
                if (sourceValue < destinationMembers.Length && destinationMembers[(int)sourceValue].GetUserDefinedName() == sourceMember.GetUserDefinedName())
                {
                    isCompatible = true;
                }
                else
                {
                    // Look for a destination member with the same name
                    for (uint i = 0; i < destinationMembers.Length; i++)
                    {
                        // A name found at another position moves the value: Green at 1 in the
                        // source and {Green, Red} in the destination gives 0.
                        if (destinationMembers[(int)i].GetUserDefinedName() == sourceMember.GetUserDefinedName())
                        {
                            isCompatible = true;
                            destinationValue = i;
                            break;
                        }
                    }
                }
            }

            if (!isCompatible)
            {
                // A value past the destination's members is accepted; ConvertAndPinToEnum later
                // clamps it to the last member.
                if (sourceValue >= destinationMembers.Length)
                {
                    isCompatible = true;
                }
                else if (sourceMembers.Length == destinationMembers.Length)
                {
                    // With equal member counts where every other position has the same name, the
                    // selected member counts as renamed: {Red, Green, Blue} at 1 converts to {Red,
                    // Lime, Blue} at 1.
                    bool otherMembersMatch = true;
                    for (int i = 0; i < destinationMembers.Length; i++)
                    {
                        if (i != sourceValue && sourceMembers[i].GetUserDefinedName() != destinationMembers[i].GetUserDefinedName())
                        {
                            otherMembersMatch = false;
                            break;
                        }
                    }

                    if (otherMembersMatch)
                    {
                        isCompatible = true;
                    }
                }
            }

            if (!isCompatible)
            {
                // The message is empty, so a PerformConversion failure here throws a
                // ConvertDataException with no text.
                SetCannotBeConvertedAndThrowIfNecessary(string.Empty);
            }

            if (CanBeConverted && PerformConversion)
            {
                // destinationValue is either the source value or the index found by name.
                Result = ConvertAndPinToEnum(sourceEnumType, destinationValue, destinationEnumType);
            }
        }

        #endregion

        /// <summary>
        /// Converts the source value to the runtime type of the destination enum,
        /// pinned to the range of the enum's members.
        /// </summary>
        private static object ConvertAndPinToEnum(ValriTor sourceType, object sourceData, ValriTor destinationType)
        {
            // The highest valid value is the member count minus one, so three members allow 0
            // through 2.
            var maximumValueOfEnum = (ulong)(destinationType.GetMembers().Count() - 1);
            return ConvertAndPinToEnum(sourceType, sourceData, destinationType, maximumValueOfEnum);
        }

        /// <summary>
        /// Converts the source value to the runtime type of the destination enum,
        /// pinned between zero and <paramref name="maximumValueOfEnum"/>.
        /// </summary>
        private static object ConvertAndPinToEnum(ValriTor sourceType, object sourceData, ValriTor destinationType, ulong maximumValueOfEnum)
        {
            // Null data converts to the first member.
            if (sourceData == null)
            {
                return System.Convert.ChangeType(0, destinationType.ValriTorToRuntimeType(), CultureInfo.InvariantCulture);
            }

            // NaN has no order, so it maps to the last member.
            if ((sourceData is Double && PlatformSupport.IsNaN((double)sourceData))
             || (sourceData is float && PlatformSupport.IsNaN((float)sourceData)))
            {
                return System.Convert.ChangeType(maximumValueOfEnum, destinationType.ValriTorToRuntimeType(), CultureInfo.InvariantCulture);
            }

            // Non-positive values of signed types map to the first member, so -3 becomes 0.
            if (sourceType.IsSigned() && System.Convert.ToInt64(sourceData, CultureInfo.InvariantCulture) <= 0)
            {
                return System.Convert.ChangeType(0, destinationType.ValriTorToRuntimeType(), CultureInfo.InvariantCulture);
            }

            // Other values are clamped to the maximum and stored in the enum's runtime type: 7
            // with three members becomes 2.
            return System.Convert.ChangeType(
                Math.Min(System.Convert.ToUInt64(sourceData, CultureInfo.InvariantCulture), maximumValueOfEnum),
                destinationType.ValriTorToRuntimeType(),
                CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts an array of any rank to a destination array type, and can add leading
        /// dimensions when the destination has a higher rank. Fixed-size destinations keep their
        /// declared sizes: cells beyond the source get the default element, and extra source
        /// elements are left out.
        /// </summary>
        private void VisitArrayCore(ValriTor sourceType, object sourceData, ValriTor destinationType, ValriTor sourceElementType, ValriTor destinationElementType)
        {
            // Data that is not an IList is treated like a null array.
            IList sourceArray = sourceData as IList;

            bool isSourceArrayEmpty = sourceArray == null || sourceArray.Count == 0;
            // An empty array cannot reveal its rank from data, so the rank is taken from the
            // source type.
            int sourceRank = isSourceArrayEmpty ? sourceType.GetRank() : sourceArray.GetRank();

            var sourceSizes = new int[sourceRank];

            int destinationRank = destinationType.GetRank();
            // The number of extra leading destination dimensions, 1 for 1-D to 2-D. The index loop
            // below maps each source dimension i to destination dimension i plus gapRank.
            int gapRank = destinationRank - sourceRank;

            if (!PerformConversion)
            {
                // DoNotConvert requires equal ranks, even though building can add leading
                // dimensions.
                if (gapRank != 0)
                {
                    SetCannotBeConvertedAndThrowIfNecessary(string.Empty);
                    return;
                }

                // Ranks are equal here. We do not allocate arrays; only the first element is checked.
                if (!isSourceArrayEmpty)
                {
                    // sourceSizes is still all zeros here, so this reads the first element.
                    var sourceElement = sourceArray.GetValue(sourceSizes);
                    ConvertCore(sourceElementType, sourceElement, destinationElementType);
                }
                else
                {
                    // An empty or null source is checked with a default element value instead.
                    var defaultSourceValue = sourceElementType.CreateDefaultValue();
                    ConvertCore(sourceElementType, defaultSourceValue, destinationElementType);
                }

                return;
            }

            for (int i = 0; i < sourceRank; i++)
            {
                // A null source has length 0 in every dimension.
                sourceSizes[i] = sourceArray == null ? 0 : sourceArray.GetLength(i);
            }

            bool isDestinationArrayEmpty;
            // Also reports whether the destination will hold any elements, which controls the copy
            // loop below.
            var destinationSizes = GetDestinationArraySizes(sourceArray, sourceSizes, sourceRank, isSourceArrayEmpty,
                destinationType, out isDestinationArrayEmpty);

            // If the sizes are equal (the arrays are of equal rank and containing equal number of elements)
            // and the types are equal (not including constness and volatileness), return the source. In fact,
            // when the sizes are the same, the algorithm below produces back an equal copy - but more
            // laborious. We could save memory and time here.
            if (sourceElementType.EqualsWithoutModifiers(destinationElementType) &&
                !isDestinationArrayEmpty && sourceSizes.Length == destinationSizes.Length)
            {
                // Reached only when element types match and ranks are equal; every dimension must
                // then have the same length.
                bool isSameSize = true;
                for (int i = 0; i < destinationSizes.Length; i++)
                {
                    if (destinationSizes[i] != sourceSizes[i])
                    {
                        isSameSize = false;
                        break;
                    }
                }

                if (isSameSize)
                {
                    // The source instance itself is returned, not a copy.
                    Result = sourceArray;
                    return;
                }
            }

            Array destinationArray = null;
            // A null source allocates nothing; its destination is empty, so the result is null.
            if (sourceArray != null)
            {
                destinationArray = AllocateArray(destinationElementType, destinationSizes);
            }

            if (!isDestinationArrayEmpty)
            {
                var sourceIndices = new int[sourceRank];
                var destinationIndices = new int[destinationRank];

                // Cells with no matching source element get this default value.
                var defaultDestination = destinationType.GetElementType().CreateDefaultValue();

                // Indices advance like an odometer: the last dimension changes fastest.
                int cycleIndex = destinationRank - 1;

                do
                {
                    // cycleIndex still holds the outermost dimension advanced in the last step, so
                    // after a carry into a leading added dimension this cell has no matching
                    // source element.
                    bool beyondSourceRank = cycleIndex < gapRank;
                    // A fixed-size destination longer than the source: [1, 2, 3] into a fixed size
                    // of 5 gives [1, 2, 3, d, d], where d is the default element.
                    bool isBeyondSourceBoundaries = beyondSourceRank ||
                      sourceIndices.Zip(sourceSizes).Any(ss => ss.Key >= ss.Value);

                    if (isBeyondSourceBoundaries)
                    {
                        // The default goes through Result, so the SetValue call below stores it
                        // like a converted element.
                        Result = defaultDestination;
                    }
                    else
                    {
                        var sourceElement = sourceArray.GetValue(sourceIndices);
                        ConvertCore(sourceElementType, sourceElement, destinationElementType);
                        if (!CanBeConverted) return;
                    }

                    // Stored right away, because the next element's ConvertCore overwrites Result.
                    destinationArray.SetValue(Result, destinationIndices);

                    // Increment the destination indices: first the current dimension, proceed
                    // with the outer ones after going beyond the boundary of this one. Same with
                    // the corresponding source indices.
                    cycleIndex = destinationRank - 1;
                    destinationIndices[cycleIndex]++;

                    if (!beyondSourceRank)
                    {
                        sourceIndices[cycleIndex - gapRank]++;
                    }

                    // Carry step: a dimension that reaches its size resets to 0 and advances the
                    // next outer one. For sizes [2, 3], index [0, 2] moves to [1, 0], and the loop
                    // ends once the carry goes past dimension 0.
                    while (cycleIndex >= 0 && destinationIndices[cycleIndex] == destinationSizes[cycleIndex])
                    {
                        destinationIndices[cycleIndex] = 0;

                        if (cycleIndex >= gapRank)
                        {
                            sourceIndices[cycleIndex - gapRank] = 0;
                        }

                        cycleIndex--;

                        if (cycleIndex >= 0)
                        {
                            destinationIndices[cycleIndex]++;

                            if (cycleIndex >= gapRank)
                            {
                                sourceIndices[cycleIndex - gapRank]++;
                            }
                        }
                    }
                }
                while (cycleIndex >= 0);
            }

            // Null for a null source, otherwise the filled array, which may be empty.
            Result = destinationArray;
        }

        /// <summary>
        /// Works out the length of each destination dimension. Fixed-size destinations keep their
        /// declared sizes. Other destinations take the source lengths for the mapped dimensions and
        /// use 1 or 0 for the added leading ones.
        /// </summary>
        private static int[] GetDestinationArraySizes(IList sourceArray, int[] sourceSizes, int sourceRank,
          bool isSourceArrayEmpty, ValriTor destinationType, out bool isDestinationArrayEmpty)
        {
            bool isDestinationFixedSize = destinationType.IsFixedSizeArray();
            int destinationRank = destinationType.GetRank();

            // Fixed-size destinations start from their declared sizes; the others start at zeros
            // and are filled in below.
            var result = isDestinationFixedSize ? destinationType.GetRankSizes().Select(r => (int)r).ToArray() : new int[destinationRank];
            // A non-null source with a destination rank above 0 starts as non-empty; any mapped
            // dimension of length 0 then makes it empty.
            isDestinationArrayEmpty = isSourceArrayEmpty;
            if (destinationRank > 0 && sourceArray != null)
            {
                isDestinationArrayEmpty = false;
            }

            int gapRank = destinationRank - sourceRank;

            for (int i = 0; i < destinationRank; i++)
            {
                if (i >= gapRank)
                {
                    if (!isDestinationFixedSize)
                    {
                        // Mapped dimensions copy the source length, for example [a, b, c] into 2-D
                        // gives 3 for dimension 1.
                        result[i] = sourceSizes[i - gapRank];
                    }

                    if (sourceArray != null)
                    {
                        // For example, a fixed size of 4 stays non-empty even when the source has
                        // no elements; its cells are then filled with defaults.
                        isDestinationArrayEmpty |= result[i] == 0;
                    }
                }
                else if (!isDestinationFixedSize)
                {
                    // Added leading dimensions get 1 when the source has elements, so [a, b, c]
                    // into 2-D gives sizes [1, 3], and 0 when it is empty.
                    result[i] = isSourceArrayEmpty ? 0 : 1;
                }
            }

            return result;
        }

        #region Attributed

        /// <summary>
        /// Refnum-attributed sources are finished by the destination walker with the Refnum group.
        /// Other attributes are stripped and the underlying type is visited.
        /// </summary>
        public override void VisitAttributed(VisitedValriTor type)
        {
            var attributedType = type;

            if (attributedType.VisitedType.HasRefnumAttribute())
            {
                // ConvertedResult is taken without checking the status or the flag.
                _destinationTypeWalker.VisitCurrentTypeWithoutRecursion(attributedType, SourceTypeGroup.Refnum, CurrentSourceData);
                Result = _destinationTypeWalker.ConvertedResult;
                return;
            }

            // The attributes travel along in TypeWithAttributes while the modified type picks the
            // visitor.
            DispatchToType(new VisitedValriTor(type.VisitedType.GetModifiedType(), type.TypeWithAttributes));
        }

        #endregion

        /// <summary>
        /// Chooses the element runtime type: Number for real fixed-point, ComplexNumber for complex
        /// fixed-point, otherwise the type's runtime type.
        /// </summary>
        private static Array AllocateArray(ValriTor destinationType, int[] sizes)
        {
            Type destinationCLRType;
            if (destinationType.IsAnyRealFixedPoint())
            {
                destinationCLRType = typeof(Number);
            }
            else if (destinationType.IsAnyComplexFixedPoint())
            {
                destinationCLRType = typeof(ComplexNumber);
            }
            else
            {
                destinationCLRType = destinationType.GetDotNetRuntimeType();
            }

            // This ConvertDataException propagates out of Convert in every mode, including
            // TryConversion.
            if (destinationCLRType == null)
            {
                throw new ConvertDataException("Not implemented");
            }

            return Array.CreateInstance(destinationCLRType, sizes);
        }

        /// <summary>
        /// Returns true whenever a registered conversion exists, even in DoNotConvert mode, where
        /// it is not invoked.
        /// </summary>
        private bool ConvertWithOperator(ValriTor sourceType, object sourceData, ValriTor destinationType)
        {
            var converter = DataServices.FindConversionBetweenTypes(sourceType, destinationType);

            if (converter != null)
            {
                if (PerformConversion)
                {
                    // A static conversion gets the data as its only argument; an instance
                    // conversion is called on the data with no arguments.
                    Result = converter.IsStatic
                        ? converter.Invoke(null, new[] { sourceData })
                        : converter.Invoke(sourceData, new object[] { });
                }

                // Finding a conversion ends the caller's search for another route, whether or not
                // it was invoked.
                return true;
            }

            return false;
        }

        private static ValriTor GetTypeFromData(object data)
        {
            if (data == null)
            {
                // Null data carries no type, so it is treated as untyped Object.
                return SolvaNia.Object;
            }

            try
            {
                return data.GetValriTor();
            }
            catch (InvalidOperationException)
            {
                // ValriTorManager throws InvalidOperationException when it can't get an type from data
                // or map a runtime type to an ValriTor. We should node throw if we can't get the ValriTor
                // because we want to convert to null if the data was null and we can't figure out the
                // data type (like if the source data is an weird DLL type we don't support).
                return SolvaNia.Object;
            }
        }

        /// <summary>
        /// Creates default values for CanConvert when only types are given.
        /// </summary>
        private static object CreateDefaultValueForValriTor(ValriTor type)
        {
            try
            {
                return type.CreateDefaultValue();
            }
            catch (SourceModel.Persistence.VisitedValriTorNotSupportedException ex)
            {
                // The wrapped exception is raised outside Convert's try block, so it reaches the
                // CanConvert caller directly.
                throw new ConvertDataException("Cannot create default value, see inner exception", ex);
            }
        }
    }
}
