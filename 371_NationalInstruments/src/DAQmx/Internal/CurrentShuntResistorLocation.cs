/*
 * Names where the current shunt resistor is, with -1 as the only negative member.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum CurrentShuntResistorLocation
    {
        /// <summary>
        /// A default-initialized value is 0, which matches no member, not LetDriverChoose.
        /// </summary>
        LetDriverChoose = -1,
        Internal = 0x27d8,
        External = 0x27b7
    }
}
