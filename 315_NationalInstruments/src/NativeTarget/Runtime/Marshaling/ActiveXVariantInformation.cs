/*
 * Owns a native variant returned by the interop library and converts it into a managed object on
 * request. The wrapped structure holds the variant kind and a CoTaskMem pointer to the VARIANT.
 * Dispose or the finalizer frees that pointer and zeroes it, so the data must be read before
 * disposal. Date values come back as OLE Automation doubles, the inverse of the writer in
 * ActiveXExternalDataCopiers.
 */
using System;
using System.Runtime.InteropServices;
using NationalInstruments.Core;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    internal sealed class ActiveXVariantInformation : IDisposable
    {
        #region Fields

        private ActiveXVariantInformationStruct _activeXVariantInformationStruct;

        #endregion Fields

        #region Constructors

        internal ActiveXVariantInformation(ActiveXVariantInformationStruct activeXVariantInformationStruct)
        {
            _activeXVariantInformationStruct = activeXVariantInformationStruct;
        }
        #endregion Constructors

        #region Finalizers

        ~ActiveXVariantInformation()
        {
            DisposeActiveXVariantInformationStruct();
        }

        #endregion Finalizers

        #region Properties

        public VarEnum ActiveXVariantType => _activeXVariantInformationStruct.ActiveXVariantType;

        /// <summary>
        /// Converts again on every access, reading from the native pointer each time, so it is
        /// valid only until the object is disposed.
        /// </summary>
        public object VariantData => GetManagedVariantData();
        #endregion Properties

        #region Public Members

        public void Dispose()
        {
            DisposeActiveXVariantInformationStruct();
            GC.SuppressFinalize(this);
        }

        #endregion Public Members
        #region Private Members

        private object GetManagedVariantData()
        {
            object data = null;

            try
            {
                VarEnum variantTypeToBeUsed = ActiveXVariantType;
                // Array and by-reference kinds are decoded by their element kind; VT_ARRAY|VT_DATE
                // takes the VT_DATE case, whose conversion handles both a single DateTime and a
                // DateTime array.
                if (ActiveXVariantHelpers.HasArray(ActiveXVariantType) || ActiveXVariantHelpers.HasReference(ActiveXVariantType))
                {
                    variantTypeToBeUsed = ActiveXVariantHelpers.GetElementType(ActiveXVariantType);
                }

                switch (variantTypeToBeUsed)
                {
                    // COM objects should be marshaled as a native variant obtained from the pointer of the extracted MarshalAsAttribute.
                    // This is only supported for unmanaged activeX types (VT_UNKNOWN and VT_DISPATCH).
                    case VarEnum.VT_UNKNOWN:
                    case VarEnum.VT_DISPATCH:
                        {
                            // This is done this way because the native marshaling fails and some exceptions are swallowed.
                            var nativeStructToBeMarshaled = (NativeVariantStructure)Marshal.PtrToStructure(_activeXVariantInformationStruct.VariantDataPointer, typeof(NativeVariantStructure));
                            data = nativeStructToBeMarshaled.Data1;
                            break;
                        }
                    case VarEnum.VT_DATE:
                        {
                            data = Marshal.GetObjectForNativeVariant(_activeXVariantInformationStruct.VariantDataPointer);
                            if (data is DateTime value)
                            {
                                data = value.ToOADate();
                            }
                            else if (ActiveXArray.IsArrayOfTypeAnyDimensions(typeof(DateTime), data))
                            {
                                // For UDP binding compatibility reasons, We need to distinguish between the ActiveX and TypedAxControl version.
                                data = ((Array)data).TransformToArrayWithSameDimensionsOfType(x => ((DateTime)x).ToOADate());
                            }

                            break;
                        }
                    // Data stays null here, so record variants come back as null without an error.
                    case VarEnum.VT_RECORD:
                        // VariantBase not supported
                        break;
                    default:
                        data = Marshal.GetObjectForNativeVariant(_activeXVariantInformationStruct.VariantDataPointer);
                        break;
                }
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // Only exceptions accepted by ExceptionHelper.ShouldExceptionBeCaught are logged,
                // and they are rethrown unchanged; other exceptions pass through unlogged.
                Log.ReportError(1728563103u, ex, "Error while trying to get managed variant data");
                throw;
            }

            return data;
        }
        private void DisposeActiveXVariantInformationStruct()
        {
            Marshal.FreeCoTaskMem(_activeXVariantInformationStruct.VariantDataPointer);
            // Zeroing the pointer makes any later call harmless, since FreeCoTaskMem ignores
            // IntPtr.Zero; this covers Dispose followed by further calls.
            _activeXVariantInformationStruct.VariantDataPointer = IntPtr.Zero;
        }

        #endregion Private Members
    }
}
