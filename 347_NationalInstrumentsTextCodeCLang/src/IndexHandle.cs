using Microsoft.Win32.SafeHandles;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// This class is a SafeHandle that allows us to keep track of Index handles and release them
    /// correctly from clang.
    /// </summary>
    internal sealed class IndexHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        public IndexHandle()
            : base(true)
        {
        }

        /// <summary>
        /// Runs once, when the handle is released, only for a valid handle owned by this instance.
        /// </summary>
        protected override bool ReleaseHandle()
        {
            NativeMethods.clang_disposeIndex(handle);
            // Returning true reports that the release succeeded.
            return true;
        }
    }
}
