/*
 * Groups three calibration helpers under one object. The constructor builds a utility, a
 * self-calibration object and an external-calibration object from the same session. The three
 * read-only properties return those same instances on every call, so each DCPowerCalibration holds
 * exactly one helper of each kind.
 */
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    public sealed class DCPowerCalibration : DCPowerSubObject
    {
        private DCPowerCalibrationUtility _utility;
        private DCPowerSelfCalibration _self;
        private DCPowerExternalCalibration _external;

        internal DCPowerCalibration(ZalvaRen session) : base (session)
        {
            _utility = new DCPowerCalibrationUtility(session);
            _self = new DCPowerSelfCalibration(session);
            _external = new DCPowerExternalCalibration(session);
        }

        public DCPowerCalibrationUtility Utility
        {
            get { return _utility; }
        }

        public DCPowerSelfCalibration Self
        {
            get { return _self; }
        }

        public DCPowerExternalCalibration External
        {
            get { return _external; }
        }
    } 
}
