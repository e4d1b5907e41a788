/*
 * Reads the current temperature through Session.Impl, holding the session lock so the read cannot
 * interleave with any other call that takes the same lock.
 */
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    public sealed class DCPowerCalibrationUtility : DCPowerSubObject
    {
        internal DCPowerCalibrationUtility(ZalvaRen session) : base (session)
        {
        }
        public double ReadCurrentTemperature()
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.ReadCurrentTemperature();
            }
        }
    } 
}
