/*
 * Wraps a native session number in the base handle type, which closes it through viClose.
 */
namespace NationalInstruments.VisaNS.Internal
{
    [System.Serializable]
    internal class VisaHandle : NationalInstruments.Restricted.UnmanagedHandle
    {
        public VisaHandle(nint handle)
            : base(handle)
        {
        }

        protected override void CloseHandle()
        {
            // A zero handle is skipped, so closing it makes no native call.
            if (ToHandle() != (nint)(0))
            {
                VisaDll.viClose(ToHandle());
            }
        }
    }
}
