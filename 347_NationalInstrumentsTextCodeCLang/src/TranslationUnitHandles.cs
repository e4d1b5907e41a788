using Microsoft.Win32.SafeHandles;
using NationalInstruments.Core;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// This class is SafeSpace that ensures that our Translation Unit structures
    /// are properly released.
    /// </summary>
    public class TranslationUnitHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// Owns the handle, so the native unit is disposed when this handle is released.
        /// </summary>
        public TranslationUnitHandle()
            : base(true)
        {
        }

        /// <summary>
        /// Lets a subclass wrap a unit handle without owning it.
        /// </summary>
        protected TranslationUnitHandle(bool ownsHandle)
            : base(ownsHandle)
        {
        }

        protected override bool ReleaseHandle()
        {
            // Only reached when the handle is owned; a non-owning reference never disposes the
            // unit.
            NativeMethods.clang_disposeTranslationUnit(handle);
            return true;
        }
    }

    /// <summary>
    /// This class allows us to return a translation unit handle to a client without changing our
    /// ownership of the handle
    /// </summary>
    public sealed class TranslationUnitHandleReference : TranslationUnitHandle
    {
        /// <summary>
        /// Passing false means releasing this reference never disposes the unit that another handle
        /// owns.
        /// </summary>
        public TranslationUnitHandleReference()
            : base(false)
        {
        }
    }
}
