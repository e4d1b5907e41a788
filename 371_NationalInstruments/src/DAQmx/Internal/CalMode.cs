/*
 * Names calibration modes: external and self calibration, voltage, current, rms and resistance
 * ranges, function generator and impedance analyzer settings, estimation modes and IIR entries.
 * Values are explicit and out of declaration order, so Enum.GetValues lists them differently from
 * this file.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum CalMode
    {
        ExternalCalibration = 0x39ee,
        DCCoupledExternalCalibration = 0x39f9,
        /// <summary>
        /// The voltage ranges are not sorted by code: Neg60Vto60V is 0x3985 while Neg10Vto10V is
        /// 0x3984, and Neg20Vto20V jumps to 0x39e1.
        /// </summary>
        Neg60Vto60V = 0x3985,
        Neg10Vto10V = 0x3984,
        Neg20Vto20V = 0x39e1,
        Neg5Vto5V = 0x39e2,
        Neg2500mVto2500mV = 0x3987,
        Neg2Vto2V = 0x39e3,
        Neg1Vto1V = 0x39ae,
        Neg500mVto500mV = 0x39eb,
        Neg200mVto200mV = 0x39e4,
        Neg100mVto100mV = 0x39ad,
        Neg80mVto80mV = 0x3986,
        Neg50mVto50mV = 0x39e5,
        Neg20mVto20mV = 0x39e6,
        Neg20mAto20mA = 0x3988,
        /// <summary>
        /// Names that would begin with a digit carry a CalMode prefix, as in CalMode0mAto20mA,
        /// because C# identifiers cannot start with a digit.
        /// </summary>
        CalMode0mAto20mA = 0x3989,
        ChannelThreeFloating = 0x398a,
        WriteToDAC = 0x398b,
        ActualDACValue = 0x398c,
        SingleMode = 0x398d,
        SelfCal = 0x398e,
        DCEstimation = 0x3998,
        DCGainEstimation = 0x3e51,
        ACSineWaveGainEstimation = 0x3999,
        ACSquareWaveGainEstimation = 0x399a,
        CalReferenceVoltage = 0x399c,
        CalReferenceWaveVoltage = 0x399d,
        VPSVoltage = 0x39ab,
        VPSCurrentLimit = 0x39ac,
        CalMode200mVrms = 0x39b0,
        CalMode2Vrms = 0x39b1,
        CalMode20Vrms = 0x39b2,
        Neg2Ato2A = 0x39b3,
        CalMode0to500mArms = 0x39df,
        CalMode0to5Arms = 0x39b4,
        CalMode2Arms = 0x39b5,
        CalMode100ohm = 0x39b6,
        CalMode1kohm = 0x39b7,
        CalMode10kohm = 0x39b8,
        CalMode100kohm = 0x39b9,
        CalMode1Mohm = 0x39ba,
        CalMode10Mohm = 0x39bb,
        CalMode100Mohm = 0x39bc,
        FuncGenSineOffsetDACNullOffset = 0x39bd,
        FuncGenSineOffsetDACGain = 0x39be,
        FuncGenSineGainDAC = 0x39bf,
        FuncGenSquareOffsetDACNullOffset = 0x39c0,
        FuncGenSquareOffsetDACGain = 0x39c1,
        FuncGenSquareGainDAC = 0x39c2,
        FuncGenSquareDutyCycleDAC = 0x39c3,
        FuncGenFMGain = 0x39c4,
        FuncGenAMGain = 0x39c5,
        ImpedanceAnalyzer64858mohm = 0x39c6,
        ImpedanceAnalyzer9091ohm = 0x39c7,
        ImpedanceAnalyzer100kohm = 0x39c8,
        ImpedanceAnalyzer3Wire = 0x39c9,
        LeakageCorrection = 0x39de,
        /// <summary>
        /// From here on the codes sit above 0x3dff, as DCGainEstimation's 0x3e51 does, apart from
        /// the 0x39xx block that most modes use.
        /// </summary>
        HighSpeed = 0x3dff,
        HighResolution = 0x3e00,
        DevTemp = 0x3e2f,
        ReadAdjustmentPoint = 0x3ea5,
        IIRB0 = 0x3f09,
        IIRB1 = 0x3f0a,
        IIRA0 = 0x3f0b
    }
}
