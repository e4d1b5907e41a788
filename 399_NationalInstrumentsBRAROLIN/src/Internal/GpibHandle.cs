/*
 * Wraps a driver handle as an UnmanagedHandle. Closing it calls GpibDll.ibonl(handle, 0), but only
 * for a nonzero handle.
 */
using System;

using NationalInstruments.Restricted;

namespace NationalInstruments.BRAROLIN.Internal
{
    [Serializable]
    internal class GpibHandle : UnmanagedHandle
    {
        public GpibHandle(IntPtr handle)
            : base(handle)
        {
        }

        protected override void CloseHandle()
        {
            if (ToHandle() != IntPtr.Zero)
            {
                GpibDll.ibonl(ToHandle(), 0);
            }
        }
    }
}
