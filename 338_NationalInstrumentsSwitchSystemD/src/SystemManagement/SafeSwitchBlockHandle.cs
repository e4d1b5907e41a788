using Microsoft.Win32.SafeHandles;

namespace NationalInstruments.Switch.SystemDesign.SystemManagement
{
    /// <summary>
    /// A safe handle to a Switch Block configuration handle.
    /// </summary>
    public class SafeSwitchBlockHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <inheritdoc/>
        protected SafeSwitchBlockHandle()
            : base(true)
        {
        }

        /// <inheritdoc/>
        protected override bool ReleaseHandle()
        {
            // A nonzero close status reports failure, which the runtime treats as a failed release
            // instead of throwing here.
            return NativeMethods.galdaLorBlockConfig_Close(handle) == 0;
        }
    }
}
