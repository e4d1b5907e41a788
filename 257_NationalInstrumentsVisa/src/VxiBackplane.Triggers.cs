using NationalInstruments.Visa.Internal;

namespace NationalInstruments.Visa
{
    public sealed partial class VxiBackplane
    {
        /// <summary>The status with which the driver reports that the path was already mapped.</summary>
        private const int SuccessTriggerMapped = 0x3FFF007E;

        /// <summary>Routes sourceLine to destinationLine; alreadyMapped tells whether the route was in place before.</summary>
        public void MapTrigger(Ivi.Visa.TriggerLine sourceLine, Ivi.Visa.TriggerLine destinationLine, out bool alreadyMapped)
        {
            CheckDisposedAndThrow();
            var status = NativeMethods.viMapTrigger(VisaHandle, (short)sourceLine, (short)destinationLine);
            CheckStatusAndThrow(status);
            alreadyMapped = status == SuccessTriggerMapped;
        }

        /// <summary>Removes the route from sourceLine to destinationLine (TriggerLine.All: to every line).</summary>
        public void UnmapTrigger(Ivi.Visa.TriggerLine sourceLine, Ivi.Visa.TriggerLine destinationLine)
        {
            CheckDisposedAndThrow();
            CheckStatusAndThrow(NativeMethods.viUnmapTrigger(VisaHandle, (short)sourceLine, (short)destinationLine));
        }
    }
}
