/*
 * Converts a native runtime data type description into the equivalent ValriTor in the SolvaNia
 * type system. Visit calls the recursive ToValriTor, which builds the core type and then wraps it
 * in a typedef when the native type names one. Numerics, enums, strings, paths, arrays, clusters,
 * fixed-point, variants, measurement data, refnums and ActiveX kinds each go to their own
 * converter. Clusters and arrays call ToValriTor again for their fields and elements. Refnums are
 * resolved by the helpers given to the constructor, and any type code the converters do not
 * recognise throws NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;
using static NationalInstruments.NativeTarget.Runtime.NativeDataLibrary;
using NationalInstruments.Internal;

namespace NationalInstruments.Restricted.NativeTarget
{
    /// <summary>
    /// Helper visitor for <see cref="NationalInstruments.NativeTarget.Runtime.NativeDataType"/> objects to create equivalent types in the
    /// <see cref="NationalInstruments.DataTypes.SolvaNia"/> type system.
    /// </summary>
    /// <param name="refnumHelpersForNativeDataTypeToValriTor">
    /// A collection of helpers used when converting native ref nums to NI types.
    /// Callers should supply this to ensure proper creation of ref nums.
    /// Pass null if the native type is fully known and does not require a helper.
    /// </param>
    public class NativeDataTypeToValriTorVisitor(IEnumerable<NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper>? refnumHelpersForNativeDataTypeToValriTor)
    {
        /// <summary>
        /// The helpers are copied to a list once, so the repeated loops in ToValriTorFromRefnum do
        /// not rerun a deferred query. A null argument stays null, and any refnum conversion then
        /// throws.
        /// </summary>
        IEnumerable<NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper>? _refnumHelpersForNativeDataTypeToValriTor = refnumHelpersForNativeDataTypeToValriTor?.ToList();

        /// <summary>
        /// Gets the <see cref="ValriTor"/> from this visitor.
        /// </summary>
        public ValriTor ValriTor { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeDataTypeToValriTorVisitor"/> class with no helpers.
        /// </summary>
        public NativeDataTypeToValriTorVisitor()
            : this(null)
        {
        }

        /// <summary>
        /// Recursive entry point used by Visit and by the cluster and array converters for each
        /// nested native type, so nested typedef names are kept at every level.
        /// </summary>
        ValriTor ToValriTor(NationalInstruments.NativeTarget.Runtime.NativeDataType nativeDataType)
        {
            // The core result is built first because ShouldCreateTypedef needs to know whether it
            // is already a typedef.
            var valriTor = ToValriTorCore(nativeDataType);

            if (ShouldCreateTypedef(nativeDataType, valriTor))
            {
                valriTor = valriTor.MakeTypedef(nativeDataType.TypedefName);
            }

            return valriTor;
        }

        /// <summary>
        /// A typedef is applied only when the native type has one, and it is not already present
        /// under the same name. For example, with native typedef "A": a core result that is not a
        /// typedef, or is a typedef named "B", gets wrapped as "A"; a core result that is already
        /// typedef "A" is returned unchanged.
        /// </summary>
        bool ShouldCreateTypedef(NationalInstruments.NativeTarget.Runtime.NativeDataType nativeDataType, ValriTor valriTor) => nativeDataType.HasTypedef && (!valriTor.IsTypedef() || nativeDataType.TypedefName != valriTor.GetTypedefName());

        /// <summary>
        /// Chooses a converter from the native type code: two range checks come first, and the
        /// remaining codes go through the switch.
        /// </summary>
        ValriTor ToValriTorCore(NationalInstruments.NativeTarget.Runtime.NativeDataType nativeDataType)
        {
            // A null TDR pointer means there is no type description, so the Unset value is
            // returned instead of reading a type code.
            if (nativeDataType.TdrPointer.IsNull())
            {
                return ValriTor.Unset;
            }

            var typeCode = nativeDataType.NativeTypeCode;

            // Relies on the numeric codes lying in one contiguous span from iB to cX in
            // NativeTypeCode. Every code in that span must be handled by ToValriTorFromNumeric, or
            // it throws.
            if ((NativeTypeCode.iB <= typeCode) && (typeCode <= NativeTypeCode.cX))
            {
                return ToValriTorFromNumeric(typeCode);
            }
            else if ((NativeTypeCode.eB <= typeCode) && (typeCode <= NativeTypeCode.eL))
            {
                return ToValriTorFromEnum(nativeDataType, typeCode);
            }

            // Codes outside both spans are matched one by one. Any code not listed reaches the
            // default case and throws. Inside a cluster or array, that failure stops the whole
            // conversion.
            switch (typeCode)
            {
                case NativeTypeCode.kVoid:
                    return SolvaNia.Void;

                case NativeTypeCode.booleanCode:
                    return SolvaNia.Boolean;

                // Substrings and full strings both map to the plain String type. The same applies
                // to subarrays and arrays below.
                case NativeTypeCode.stringCode:
                case NativeTypeCode.substringCode:
                    return SolvaNia.String;

                case NativeTypeCode.pathCode:
                    return SolvaNia.Path;

                case NativeTypeCode.arrayCode:
                case NativeTypeCode.subArrayCode:
                    return ToValriTorFromArray(nativeDataType);

                case NativeTypeCode.clusterCode:
                    return ToValriTorFromCluster(nativeDataType);

                case NativeTypeCode.FixedPointCode:
                    return ToValriTorFromFixedPoint(nativeDataType);

                case NativeTypeCode.cfpCode:
                    return ToValriTorFromComplexFixedPoint(nativeDataType);

                case NativeTypeCode.lvVariantCode:
                    return ToValriTorFromLvVariant(nativeDataType);

                case NativeTypeCode.measureDataCode:
                    return ToValriTorFromMeasurementData(nativeDataType);
                case NativeTypeCode.refNumCode:
                    return ToValriTorFromRefnum(nativeDataType);
                case NativeTypeCode.extDataCode:
                    return ToValriTorFromExternalDataTypeKind(nativeDataType);
                default:
                    throw new NotImplementedException("Unknown type");
            }
        }

        /// <summary>
        /// Maps each supported measurement flavor to a fixed SolvaNia timestamp, waveform or
        /// digital type. Any other flavor throws NotImplementedException.
        /// </summary>
        private static ValriTor ToValriTorFromMeasurementData(NationalInstruments.NativeTarget.Runtime.NativeDataType nativeDataType)
        {
            return nativeDataType.MeasurementDataFlavor switch
            {
                MeasurementDataFlavor.Timestamp => SolvaNia.Timestamp,
                MeasurementDataFlavor.UniformFloat32Waveform => SolvaNia.SingleAnalogWaveform,
                MeasurementDataFlavor.UniformFloat64Waveform => SolvaNia.DoubleAnalogWaveform,
                MeasurementDataFlavor.UniformInt8Waveform => SolvaNia.Int8AnalogWaveform,
                MeasurementDataFlavor.UniformInt16Waveform => SolvaNia.Int16AnalogWaveform,
                MeasurementDataFlavor.UniformInt32Waveform => SolvaNia.Int32AnalogWaveform,
                MeasurementDataFlavor.UniformInt64Waveform => SolvaNia.Int64AnalogWaveform,
                MeasurementDataFlavor.UniformUInt8Waveform => SolvaNia.UInt8AnalogWaveform,
                MeasurementDataFlavor.UniformUInt16Waveform => SolvaNia.UInt16AnalogWaveform,
                MeasurementDataFlavor.UniformUInt32Waveform => SolvaNia.UInt32AnalogWaveform,
                MeasurementDataFlavor.UniformUInt64Waveform => SolvaNia.UInt64AnalogWaveform,
                MeasurementDataFlavor.UniformComplex64Waveform => SolvaNia.ComplexSingleAnalogWaveform,
                MeasurementDataFlavor.UniformComplex128Waveform => SolvaNia.ComplexDoubleAnalogWaveform,
                MeasurementDataFlavor.DigitalTable => SolvaNia.DigitalTable,
                MeasurementDataFlavor.DigitalWaveform => SolvaNia.DigitalWaveform,
                _ => throw new NotImplementedException("Unsupported type")
            };
        }

        /// <summary>
        /// Tries each helper in list order, and the first result that is not Unset wins. Each
        /// helper also receives the full helper list. If no helper recognises the refnum, including
        /// when the list is empty, the result falls back to GenericRefnum. A null list throws.
        /// </summary>
        private ValriTor ToValriTorFromRefnum(NationalInstruments.NativeTarget.Runtime.NativeDataType nativeDataType)
        {
            if (_refnumHelpersForNativeDataTypeToValriTor == null)
            {
                throw new InvalidOperationException("RefnumHelpersForNativeDataTypeToValriTor is expected for refnums.");
            }

            foreach (var helper in _refnumHelpersForNativeDataTypeToValriTor)
            {
                var valriTor = helper.GetValriTor(nativeDataType, _refnumHelpersForNativeDataTypeToValriTor);
                if (!valriTor.IsUnset())
                {
                    return valriTor;
                }
            }

            return SolvaNia.GenericRefnum;
        }

        /// <summary>
        /// Only the three ActiveX external kinds are supported. Any other kind throws, and the
        /// message includes the native type's name.
        /// </summary>
        private static ValriTor ToValriTorFromExternalDataTypeKind(NationalInstruments.NativeTarget.Runtime.NativeDataType nativeDataType)
        {
            switch (nativeDataType.ExternalDataTypeKind())
            {
                case ExternalDataTypeKind.ActiveXVariant:
                    return NativeTargetTypes.ActiveXVariant;

                case ExternalDataTypeKind.ActiveXIDispatch:
                    return NativeTargetTypes.ActiveXIDispatch;

                case ExternalDataTypeKind.ActiveXIUnknown:
                    return NativeTargetTypes.ActiveXIUnknown;

                default:
                    throw new NotImplementedException("Unexpected external data type " + nativeDataType.Name + ".");
            }
        }

        private static ValriTor ToValriTorFromLvVariant(NationalInstruments.NativeTarget.Runtime.NativeDataType nativeDataType)
        {
            return SolvaNia.Variant;
        }

        /// <summary>
        /// Signedness and the left and right bit counts come from the runtime's fixed-point info
        /// and are cast to short for the factory.
        /// </summary>
        private static ValriTor ToValriTorFromFixedPoint(NationalInstruments.NativeTarget.Runtime.NativeDataType nativeDataType)
        {
            var fixedPointInfo = NativeRuntimeExecutionLibrary.Instance.GetFixedPointInfo(nativeDataType);
            var valriTor = SolvaNia.Factory.MakeFixedPoint(fixedPointInfo.IsSigned, (short)fixedPointInfo.LeftBits, (short)fixedPointInfo.RightBits);
            if (fixedPointInfo.IncludeOverflow)
            {
                // The overflow flag is added only when the native info asks for it. Because the
                // call returns a new value, the result must be reassigned.
                valriTor = valriTor.SetUnsupportedCGOverflow();
            }
            return valriTor;
        }

        private static ValriTor ToValriTorFromComplexFixedPoint(NationalInstruments.NativeTarget.Runtime.NativeDataType nativeDataType)
        {
            var fixedPointInfo = NativeRuntimeExecutionLibrary.Instance.GetFixedPointInfo(nativeDataType);
            // The complex version builds its type from signedness and bit counts only.
            // IncludeOverflow is not read here.
            return SolvaNia.Factory.MakeComplexFixedPoint(fixedPointInfo.IsSigned, (short)fixedPointInfo.LeftBits, (short)fixedPointInfo.RightBits);
        }

        /// <summary>
        /// Fields are defined in the native element order, from index 0 to memberCount minus 1. A
        /// count of zero yields an empty cluster from the builder.
        /// </summary>
        ValriTor ToValriTorFromCluster(NationalInstruments.NativeTarget.Runtime.NativeDataType nativeDataType)
        {
            var builder = SolvaNia.Factory.DefineCluster();

            uint memberCount = NativeRuntimeExecutionLibrary.Instance.GetNativeDataTypeNumberOfElements(nativeDataType);
            for (uint i = 0; i < memberCount; i++)
            {
                // Each field's native type is obtained by index and disposed at the end of the
                // block, after its ValriTor and name have been read.
                using (var fieldNativeDataType = NativeRuntimeExecutionLibrary.Instance.GetNativeDataTypeElementType(nativeDataType, i))
                {
                    var fieldValriTor = ToValriTor(fieldNativeDataType);
                    // The field name is read from the field's own native type, not from the parent
                    // cluster.
                    string fieldName = NativeRuntimeExecutionLibrary.Instance.GetNativeDataTypeName(fieldNativeDataType);
                    builder.DefineField(fieldValriTor, fieldName);
                }
            }

            var type = builder.CreateType();
            // A cluster that matches the error cluster apart from modifiers is replaced with the
            // canonical error type, so callers can compare against SolvaNia.Error directly.
            if (type.EqualsWithoutModifiers(SolvaNia.Error))
            {
                type = SolvaNia.Error;
            }

            return type;
        }

        ValriTor ToValriTorFromArray(NationalInstruments.NativeTarget.Runtime.NativeDataType nativeDataType)
        {
            // The rank is used only for variable-size arrays. Fixed-size arrays take their shape
            // from the per-dimension sizes instead.
            var rank = NativeRuntimeExecutionLibrary.Instance.GetNativeDataTypeArrayRank(nativeDataType);
            NationalInstruments.NativeTarget.Runtime.NativeDataType nativeArrayElement;
            // GetArrayInfo returns one entry per dimension and hands back the element's native
            // type through the out parameter, which this method then owns and disposes.
            var arrayInfo = NativeRuntimeExecutionLibrary.Instance.GetArrayInfo(nativeDataType, out nativeArrayElement);
            ValriTor niArrayElement;
            // The element's native type is disposed right after conversion, because the ValriTor
            // holds its own reference.
            using (nativeArrayElement) // Dispose this once its reference is taken by the new ValriTor
            {
                niArrayElement = ToValriTor(nativeArrayElement);
            }

            // Collects one size per dimension. For example, a fixed 3 by 4 array gives {3, 4} for
            // MakeFixedSizeArray.
            int[] arrayInfoDimSizes = new int[arrayInfo.Length];
            for (int i = 0; i < arrayInfo.Length; i++)
            {
                arrayInfoDimSizes[i] = arrayInfo[i].DimSize;
            }
            // Only the first dimension's ArrayType is checked, so it decides the kind for every
            // dimension. An empty arrayInfo would make this index throw.
            switch (arrayInfo[0].ArrayType)
            {
                case ArrayType.Variable:
                    return niArrayElement.MakeArray(rank);

                case ArrayType.Fixed:
                    return niArrayElement.MakeFixedSizeArray(arrayInfoDimSizes);

                case ArrayType.Bounded:
                    throw new NotImplementedException("We currently do not support bounded arrays.");

                default:
                    throw new InvalidStateException("Array type is somehow not Variable, Fixed, or Bounded.");
            }
        }

        /// <summary>
        /// Maps each numeric code to its SolvaNia scalar. The i codes are signed integers, u codes
        /// unsigned, f codes floating point and c codes complex, in byte, word, long and quad or
        /// single, double and extended sizes.
        /// </summary>
        private static ValriTor ToValriTorFromNumeric(NativeTypeCode typeCode)
        {
            switch (typeCode)
            {
                case NativeTypeCode.iB:
                    return SolvaNia.Int8;

                case NativeTypeCode.iW:
                    return SolvaNia.Int16;

                case NativeTypeCode.iL:
                    return SolvaNia.Int32;

                case NativeTypeCode.iQ:
                    return SolvaNia.Int64;

                case NativeTypeCode.uB:
                // The enum codes share this switch so that ToValriTorFromEnum can get the underlying
                // integer type. For example, eW gives UInt16.
                case NativeTypeCode.eB:
                    return SolvaNia.UInt8;

                case NativeTypeCode.uW:
                case NativeTypeCode.eW:
                    return SolvaNia.UInt16;

                case NativeTypeCode.uL:
                case NativeTypeCode.eL:
                    return SolvaNia.UInt32;

                case NativeTypeCode.uQ:
                    return SolvaNia.UInt64;

                case NativeTypeCode.fS:
                    return SolvaNia.Single;

                case NativeTypeCode.fD:
                    return SolvaNia.Double;

                case NativeTypeCode.fX:
                    return SolvaNia.Extended;

                case NativeTypeCode.cS:
                    return SolvaNia.ComplexSingle;

                case NativeTypeCode.cD:
                    return SolvaNia.ComplexDouble;

                case NativeTypeCode.cX:
                    return SolvaNia.ComplexExtended;

                default:
                    throw new NotImplementedException("Unknown type");
            }
        }

        /// <summary>
        /// Members get values equal to their label index, in the order GetEnumInfo returns them.
        /// For example, labels {"Off", "On"} on an eB code give a UInt8 enum with Off = 0 and On =
        /// 1.
        /// </summary>
        private static ValriTor ToValriTorFromEnum(NationalInstruments.NativeTarget.Runtime.NativeDataType nativeDataType, NativeTypeCode typeCode)
        {
            var labels = NativeRuntimeExecutionLibrary.Instance.GetEnumInfo(nativeDataType);
            // The enum's underlying integer type comes from the numeric switch, where the e codes
            // map to unsigned types.
            var builder = ToValriTorFromNumeric(typeCode).DefineEnumeration();

            for (uint i = 0; i < labels.Length; ++i)
            {
                builder.DefineEnumerationMember(labels[i], i);
            }

            return builder.CreateType();
        }

        /// <summary>
        /// Visits the supplied native data type.
        /// Assigns <see cref="ValriTor"/> as a result of the visit.
        /// </summary>
        /// <param name="nativeDataType"></param>
        public void Visit(NationalInstruments.NativeTarget.Runtime.NativeDataType nativeDataType)
        {
            // Each call overwrites the ValriTor property, so read the result before visiting
            // another type. An exception during conversion leaves the previous value in place.
            ValriTor = ToValriTor(nativeDataType);
        }

        /// <summary>
        ///  Given a refnumFlavor enum value, returns <see cref="RefnumKind"/> type equivalent.
        /// </summary>
        /// <param name="refnumFlavor">Refnum flavor value from unmanaged code.</param>
        /// <returns>The equivalent refnum kind.</returns>
        public static RefnumKind ToRefnumKind(RefnumFlavor refnumFlavor) => refnumFlavor switch
        {
            RefnumFlavor.AutoRefnumKind => RefnumKind.AutoRefnum,
            RefnumFlavor.ByteStreamRefnumKind => RefnumKind.ByteStreamRefnum,
            RefnumFlavor.DaqmxRefnumKind => RefnumKind.DaqMxRefnum,
            RefnumFlavor.DataLogRefnumKind => RefnumKind.DataLogRefnum,
            RefnumFlavor.DataSocketRefnumKind => RefnumKind.DataSocketRefnum,
            RefnumFlavor.DeviceRefnumKind => RefnumKind.DeviceRefnum,
            RefnumFlavor.GenClassRefnumKind => RefnumKind.GenClassRefnum,
            RefnumFlavor.GenClassTagRefnumKind => RefnumKind.GenClassTag,
            RefnumFlavor.GenericRefnumKind => RefnumKind.GenericRefnum,
            RefnumFlavor.GenClassTagFlattenRefnumKind => RefnumKind.GenericRefnum,
            RefnumFlavor.IrdaNetConnRefnumKind => RefnumKind.IrdaNetConnRefnum,
            RefnumFlavor.IviRefnumKind => RefnumKind.IviRefnum,
            RefnumFlavor.LabVIEWObjectRefnumKind => RefnumKind.LVObjRefnum,
            RefnumFlavor.MenuRefnumKind => RefnumKind.MenuRefnum,
            RefnumFlavor.NotifierRefnumKind => RefnumKind.NotifierRefnum,
            RefnumFlavor.OccurRefnumKind => RefnumKind.OccurRefnum,
            RefnumFlavor.OldIviRefnumKind => RefnumKind.OldIviRefnum,
            RefnumFlavor.OldVisaRefnumKind => RefnumKind.OldVisaRefnum,
            RefnumFlavor.QueueRefnumKind => RefnumKind.QueueRefnum,
            RefnumFlavor.TcpNetConnRefnumKind => RefnumKind.TcpNetConnRefnum,
            RefnumFlavor.UdpNetConnRefnumKind => RefnumKind.UdpNetConnRefnum,
            RefnumFlavor.UnusedRefnumKind => RefnumKind.Unused1Refnum,
            RefnumFlavor.VisaRefnumKind => RefnumKind.VisaRefnum,
            _ => RefnumKind.GenericRefnum,
        };
    }
}
