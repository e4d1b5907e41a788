using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Support for native dialogs
    /// </summary>
    public static class NativeDialogSupport
    {
        /// <summary>
        /// A single process-wide helper. No lock is used, so it should be set before any native
        /// code asks for it.
        /// </summary>
        private static INativeDialogHelper _nativeDialogHelper;

        /// <summary>
        /// Assign an <see cref="INativeDialogHelper"/>
        /// </summary>
        public static void SetNativeDialogHelper(INativeDialogHelper nativeDialogHelper)
        {
            _nativeDialogHelper = nativeDialogHelper;
        }

        /// <summary>
        /// Returns the global <see cref="INativeDialogHelper"/>
        /// </summary>
        public static INativeDialogHelper GetNativeDialogHelper()
        {
            // Returns null until SetNativeDialogHelper has been called.
            return _nativeDialogHelper;
        }
    }
}
