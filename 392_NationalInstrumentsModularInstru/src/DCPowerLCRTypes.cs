using System.Runtime.InteropServices;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// An impedance spot at which load compensation is performed: the frequency and the load's known reference values.
    /// Laid out as the 64-bit driver reads it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DCPowerLCRLoadCompensationSpot
    {
        /// <summary>The frequency, in hertz, of the spot.</summary>
        public double Frequency;

        /// <summary>What ReferenceValueA and ReferenceValueB give.</summary>
        public DCPowerLCRReferenceValueType ReferenceValueType;

        public double ReferenceValueA;

        public double ReferenceValueB;
    }

    /// <summary>
    /// One LCR measurement of a channel, as the driver reports it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NILCRMeasurement
    {
        public double Vdc;
        public double Idc;
        public double stimulusFrequency;
        public ComplexDouble ACVoltage;
        public ComplexDouble ACCurrent;
        public ComplexDouble Z;
        public double ZMagnitude;
        public double ZPhase;
        public ComplexDouble Y;
        public double YMagnitude;
        public double YPhase;
        public double Ls;
        public double Cs;
        public double Rs;
        public double Lp;
        public double Cp;
        public double Rp;
        public double D;
        public double Q;
        public bool dcInCompliance;
        public bool acInCompliance;
    }
}

namespace NationalInstruments.ModularInstruments.ZalvaRen.Internal
{
    /// <summary>
    /// DCPowerLCRLoadCompensationSpot as the 32-bit driver reads it: doubles aligned on 4 bytes, the reference value
    /// type as its integer value.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct DCPowerLCRLoadCompensationSpot32
    {
        internal double Frequency;
        internal int ReferenceValueType;
        internal double ReferenceValueA;
        internal double ReferenceValueB;

        internal DCPowerLCRLoadCompensationSpot32(double frequency, DCPowerLCRReferenceValueType referenceValueType, double referenceValueA, double referenceValueB)
        {
            Frequency = frequency;
            ReferenceValueType = (int)referenceValueType;
            ReferenceValueA = referenceValueA;
            ReferenceValueB = referenceValueB;
        }
    }
}
