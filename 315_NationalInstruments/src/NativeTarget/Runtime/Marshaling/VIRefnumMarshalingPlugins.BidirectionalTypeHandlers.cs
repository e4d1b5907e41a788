using System;
using System.Globalization;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    /// <summary>
    /// These classes are attached to a LabVIEW data copier to read and write class data buffers.
    /// To do so, we need to hold on to a temporary magic cookie.
    /// We do so by using a specialized class instead of a generic FixedBufferMarshalCookieHolder
    /// so we can use GetDisplayString to return a more rich error message
    /// by calling into the C helper to get more info.
    /// </summary>
    internal class ClassDataCopyCookieHolder : IDataValueDisplayProvider
    {
        private readonly NativeDataLibrary _interopHelper;
        private readonly ClassDataMagicCookie _cookie;

        /// <summary>
        /// The holder owns the cookie from here on and releases it in the finalizer, so an invalid
        /// cookie is rejected before it can be stored.
        /// </summary>
        private ClassDataCopyCookieHolder(ClassDataMagicCookie cookie, NativeDataLibrary interopHelper)
        {
            if (!cookie.IsValidCookie)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Invalid cookie value for {0}.", nameof(cookie)));
            }

            Verifier.VerifyArgumentIsNotNull(interopHelper, nameof(interopHelper));

            _cookie = cookie;
            _interopHelper = interopHelper;
        }

        public static unsafe BufferToDataCopier CreateReader(NativeDataLibrary interopHelper)
        {
            // Each read allocates a new cookie for the class data item at the given buffer address
            // and wraps it in a holder.
            return new BufferToDataCopier((void* buffer, object? data) =>
            {
                return new ClassDataCopyCookieHolder(interopHelper.AllocateCookieForClassDataItem(new IntPtr(buffer)), interopHelper);
            });
        }

        public static unsafe DataToBufferCopier CreateWriter(NativeDataLibrary interopHelper, TdrPointer tdr)
        {
            // The type descriptor is checked once, up front, because every write the copier
            // performs passes it to the native allocation.
            if (tdr.IsNull())
            {
                throw new ArgumentException("Cannot marshal class data with null tdr.");
            }

            return new DataToBufferCopier((void* buffer, object? data) =>
            {
                return new ClassDataCopyCookieHolder(interopHelper.AllocateCookieForClassData(new IntPtr(buffer), tdr), interopHelper);
            });
        }

        /// <summary>
        /// Gets a display string to show in inline display.
        /// </summary>
        public string GetDisplayString(ValriTor valriTor, int maxLength, out bool condensed)
        {
            string className = null;
            // Once the native library is disposed, the cookie can no longer be queried, and the
            // localized error text is shown instead.
            if (!_interopHelper.IsDisposed)
            {
                className = _interopHelper.GetClassNameFromCookie(_cookie);
            }
            if (string.IsNullOrEmpty(className))
            {
                className = NationalInstruments.NativeTarget.Runtime.Resources.LocalizedStrings.ErrorGettingClassName;
            }

            return DataDisplayHelper.CondenseStringIfNeededTrimFromBeginning(className, maxLength, out condensed);
        }

        /// <summary>
        /// Finalizer.
        /// </summary>
        ~ClassDataCopyCookieHolder()
        {
            if (_interopHelper != null && !_interopHelper.IsDisposed)
            {
                _interopHelper.ReleaseClassDataCookie(_cookie);
            }
        }
    }
}
