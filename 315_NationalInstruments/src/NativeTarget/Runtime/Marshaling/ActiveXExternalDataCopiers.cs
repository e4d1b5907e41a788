/*
 * Builds the delegates that move ActiveX variant values between native buffers and managed
 * NIActiveXVariant objects, and reports the managed type for that external kind. Readers ask the
 * interop library for the variant's kind and data pointer and wrap them in a disposable
 * ActiveXVariantInformation. Writers build a temporary native VARIANT with
 * Marshal.GetNativeVariantForObject and hand its address to the interop library.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using NationalInstruments.Core;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    internal static class ActiveXExternalDataCopiers
    {
            #region Fields

            /// <summary>
            /// Computed once from the NativeVariantStructure layout; it is the byte count allocated
            /// for each temporary VARIANT, so that structure must be at least as large as a native
            /// VARIANT.
            /// </summary>
            private static readonly int _sizeOfNativeVariant = Marshal.SizeOf(typeof(NativeVariantStructure));

            #endregion Fields

            #region Internal Members

            /// <summary>
            /// Dispatches on the external kind of the native type. Any kind but ActiveXVariant
            /// throws NativeMarshalException naming the kind, and the writer and managed-type
            /// methods below follow the same rule, so all three need a new case together.
            /// </summary>
            internal static BufferToDataCopier CreateReaderForExternalData(NativeMarshal marshaler, NativeDataType nativeType)
            {
                var externalKind = nativeType.ExternalDataTypeKind();
                switch (externalKind)
                {
                    case ExternalDataTypeKind.ActiveXVariant:
                        return CreateActiveXVariantReader(marshaler);
                    default:
                        throw new NativeMarshalException(string.Format(CultureInfo.InvariantCulture, "Cannot marshal-read external type of kind <{0}>.", externalKind));
                }
            }

            internal static DataToBufferCopier CreateWriterForExternalData(NativeMarshal marshaler, NativeDataType nativeType)
            {
                var externalKind = nativeType.ExternalDataTypeKind();
                switch (externalKind)
                {
                    case ExternalDataTypeKind.ActiveXVariant:
                        return CreateActiveXVariantWriter(marshaler);
                    default:
                        throw new NativeMarshalException(string.Format(CultureInfo.InvariantCulture, "Cannot marshal-write external type of kind <{0}>.", externalKind));
                }
            }

            internal static Type GetManagedTypeForExternalData(NativeDataType type)
            {
                var externalKind = type.ExternalDataTypeKind();
                switch (externalKind)
                {
                    case ExternalDataTypeKind.ActiveXVariant:
                        return typeof(NIActiveXVariant);
                    default:
                        throw new NativeMarshalException(string.Format(CultureInfo.InvariantCulture, "Cannot get CLR type for external type of kind <{0}>.", externalKind));
                }
            }

            public static unsafe BufferToDataCopier CreateActiveXVariantReader(NativeMarshal marshaler)
            {
                // The returned reader uses only the buffer pointer and ignores its other two
                // arguments; the pointer is passed to the interop library as the address of the
                // native variant.
                return (nativeVariantPointer, _, __) =>
                {
                    var variantInformation = marshaler.InteropLibrary.GetActiveXVariantInformation((IntPtr)nativeVariantPointer);
                    return CreateNIActiveXVariant(variantInformation);
                };
            }

            public static unsafe DataToBufferCopier CreateActiveXVariantWriter(NativeMarshal marshaler)
            {
                return (nativeVariantPointer, data) =>
                {
                    // A null value is written as the empty variant rather than failing on the
                    // cast.
                    var activeXVariant = (NIActiveXVariant?)data ?? NIActiveXVariant.EmptyNIActiveXVariant;

                    // Scratch block that receives the VARIANT built from the managed value; it is
                    // freed in the finally block once the interop library has been given its
                    // address.
                    var outVariant = Marshal.AllocCoTaskMem(_sizeOfNativeVariant);
                    try
                    {
                        var val = activeXVariant.Data;
                        // Date arrays are held as OLE Automation doubles of any rank. Converting
                        // each element to DateTime (a double[2,3] becomes a DateTime[2,3]) lets
                        // GetNativeVariantForObject produce a date array rather than a double
                        // array. The reverse conversion is in ActiveXVariantInformation.
                        if (activeXVariant.ActiveXVariantType == (VarEnum.VT_ARRAY | VarEnum.VT_DATE) && ActiveXArray.IsArrayOfTypeAnyDimensions(typeof(double), val))
                        {
                            val = ((Array)val).TransformToArrayWithSameDimensionsOfType(x => DateTime.FromOADate((double)x));
                        }

                        Marshal.GetNativeVariantForObject(val, outVariant);

                        var activeXVariantInformation = new ActiveXVariantInformationStruct
                        {
                            ActiveXVariantType = activeXVariant.ActiveXVariantType,
                            VariantDataPointer = outVariant
                        };

                        marshaler.InteropLibrary.SetActiveXVariantInformation((IntPtr)nativeVariantPointer, activeXVariantInformation);
                    }
                    finally
                    {
                        // If SetActiveXVariantInformation or the conversion throws, this block is still
                        // freed.
                        Marshal.FreeCoTaskMem(outVariant);
                    }
                };
            }

            private static NIActiveXVariant CreateNIActiveXVariant(ActiveXVariantInformationStruct activeXVariantInformationStruct)
            {
                // Disposing frees the native variant data, so VariantData must be read inside the
                // using block, as here, before the wrapper is released.
                using (var activeXVariantInformation = new ActiveXVariantInformation(activeXVariantInformationStruct))
                {
                    return new NIActiveXVariant(activeXVariantInformation.VariantData, activeXVariantInformation.ActiveXVariantType);
                }
            }

            #endregion Internal Members
        }
    }
