using System;
using System.Text;
using Microsoft.Win32.SafeHandles;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Gpib.SystemManagement.HardwareDiscovery
{
    /// <summary>
    /// Safe handle for a gpibEnetDiscoveryLibrary property bag handle.
    /// </summary>
    internal sealed class SafePropertyBagHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// Kept so ReleaseHandle can hand the handle back to the same library that produced it.
        /// </summary>
        private readonly GpibEnetDiscoveryLibrary _library;

        /// <summary>
        /// Initializes a new instance of the <see cref="SafePropertyBagHandle"/> class.
        /// </summary>
        /// <param name="library">The gpibEnetDiscoveryLibrary associated with this handle.</param>
        /// <param name="handle">Handle returned by functions of gpibEnetDiscoveryLibrary</param>
        private SafePropertyBagHandle(GpibEnetDiscoveryLibrary library, IntPtr handle)
            : base(true)
        {
            _library = library;
            // SetHandle runs inside the constructor so the handle is owned from the start; with
            // ownsHandle true, ReleaseHandle runs once on dispose or finalization.
            SetHandle(handle);
        }

        /// <summary>
        /// Wraps a handle in a SafePropertyBagHandle.
        /// </summary>
        /// <param name="library">The gpibEnetDiscoveryLibrary associated with this handle.</param>
        /// <param name="handle">Valid handle to wrap.</param>
        /// <returns>SafePropertyBagHandle if handle is valid. Null if handle is invalid.</returns>
        public static SafePropertyBagHandle WrapHandle(GpibEnetDiscoveryLibrary library, IntPtr handle)
        {
            // The wrapper is built before the validity check because IsInvalid is an instance
            // property; a zero or -1 handle is wrapped first and then dropped.
            var wrappedHandle = new SafePropertyBagHandle(library, handle);
            // Returns null for an invalid handle, so callers must null-check instead of catching
            // an exception.
            return wrappedHandle.IsInvalid ? null : wrappedHandle;
        }

        /// <summary>
        /// Tries to get a boolean value from the property bag.
        /// </summary>
        /// <param name="tagId">Tag ID for the property.</param>
        /// <param name="value">If returns true, contains the value in the property.</param>
        /// <returns>True if value was found and have been written to value. False otherwise.</returns>
        public bool TryGetValue(AttributeTag tagId, out bool value)
        {
            return _library.TryGetBoolValue(this, tagId, out value);
        }

        /// <summary>
        /// Tries to get an integer value from the property bag.
        /// </summary>
        /// <param name="tagId">Tag ID for the property.</param>
        /// <param name="value">If returns true, contains the value in the property.</param>
        /// <returns>True if value was found and have been written to value. False otherwise.</returns>
        public bool TryGetValue(AttributeTag tagId, out int value)
        {
            return _library.TryGetIntValue(this, tagId, out value);
        }

        /// <summary>
        /// Tries to get a unsigned integer value from the property bag.
        /// </summary>
        /// <param name="tagId">Tag ID for the property.</param>
        /// <param name="value">If returns true, contains the value in the property.</param>
        /// <returns>True if value was found and have been written to value. False otherwise.</returns>
        public bool TryGetValue(AttributeTag tagId, out uint value)
        {
            return _library.TryGetUnsignedIntValue(this, tagId, out value);
        }

        /// <summary>
        /// Tries to get a float value from the property bag.
        /// </summary>
        /// <param name="tagId">Tag ID for the property.</param>
        /// <param name="value">If returns true, contains the value in the property.</param>
        /// <returns>True if value was found and have been written to value. False otherwise.</returns>
        public bool TryGetValue(AttributeTag tagId, out double value)
        {
            return _library.TryGetDoubleValue(this, tagId, out value);
        }

        /// <summary>
        /// Tries to get a string value from the property bag.
        /// </summary>
        /// <param name="tagId">Tag ID for the property.</param>
        /// <param name="value">If returns true, contains the value in the property.</param>
        /// <returns>True if value was found and have been written to value. False otherwise.</returns>
        public bool TryGetValue(AttributeTag tagId, out string value)
        {
            // The buffer holds 256 characters, and the same 256 is passed as the size limit below;
            // change both together.
            var str = new StringBuilder(256);
            var found = _library.TryGetUnicodeStringValue(this, tagId, str, 256u);
            // The string is copied out even when found is false, so on a miss value holds whatever
            // the buffer contains, not null.
            value = str.ToString();
            return found;
        }

        /// <summary>
        /// Runs only for a handle that is valid, and at most once; returning false reports a failed
        /// release to the runtime.
        /// </summary>
        protected override bool ReleaseHandle()
        {
            return _library.ReleasePropertyBagHandle(handle);
        }
    }
}
