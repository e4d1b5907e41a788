/*
 * Holds the numeric values that stand for each setting choice, grouped by setting with a blank
 * line between groups. A few groups use small codes counted from 0, while most draw from one
 * shared run starting at 1001. Because of that, a value is unique only within its group, not
 * across the whole class.
 */
namespace NationalInstruments.ModularInstruments.ZalvaRen.Internal
{
    // This class is the implementation detail because clients aren't supposed to access these constants directly,
    // but the generated driver constants class needs to use them.
    internal static class DCPowerValueConstants
    {
        /// <summary>
        /// Codes 0 and 1 recur in several groups below (range, measure, on/off, symmetry,
        /// privilege), so a raw value checked against a constant from the wrong group can match by
        /// accident.
        /// </summary>
        internal const int CurrentRegulate = 0;
        internal const int CurrentTrip = 1;

        internal const int RangeCurrent = 0;
        internal const int RangeVoltage = 1;

        /// <summary>
        /// The five output states take 0 to 4 in order.
        /// </summary>
        internal const int OutputConstantVoltage = 0;
        internal const int OutputConstantCurrent = 1;
        internal const int OutputOverVoltage = 2;
        internal const int OutputOverCurrent = 3;
        internal const int OutputUnregulated = 4;

        internal const int MeasureCurrent = 0;
        internal const int MeasureVoltage = 1;

        /// <summary>
        /// From here most groups take consecutive codes from 1001 upward, and the pulse values 1049
        /// to 1053 sit beside their related groups rather than in numeric order.
        /// </summary>
        internal const int Cancel = 1001;
        internal const int Commit = 1002;

        internal const int Internal = 1003;
        internal const int Auxiliary = 1004;
        internal const int Automatic = 1005;

        internal const int DcVoltage = 1006;
        internal const int DcCurrent = 1007;

        internal const int PulseVoltage = 1049;
        internal const int PulseCurrent = 1050;

        internal const int Local = 1008;
        internal const int Remote = 1009;

        internal const int Low = 1010;
        internal const int High = 1011;
        internal const int None = 1012;

        internal const int DigitalEdge = 1014;
        internal const int SoftwareEdge = 1015;

        internal const int Rising = 1016;
        internal const int Falling = 1017;

        internal const int ActiveHigh = 1018;
        internal const int ActiveLow = 1019;

        internal const int SinglePoint = 1020;
        internal const int Sequence = 1021;

        /// <summary>
        /// Off and On reuse 0 and 1, while Once takes 1024 from the shared run, so this group mixes
        /// both numbering schemes.
        /// </summary>
        internal const int Off = 0;
        internal const int Once = 1024;
        internal const int On = 1;

        internal const int AutomaticallyAfterSourceComplete = 1025;
        internal const int OnDemand = 1026;
        internal const int OnMeasureTrigger = 1027;

        /// <summary>
        /// These are doubles holding the frequency itself, 50.0 and 60.0, not codes. The leading
        /// underscore is needed because a C# identifier cannot start with a digit.
        /// </summary>
        internal const double _50Hertz = 50.0;
        internal const double _60Hertz = 60.0;

        internal const int Seconds = 1028;
        internal const int PowerLineCycles = 1029;

        internal const int SourceCompleteEvent = 1030;
        internal const int MeasureCompleteEvent = 1031;
        internal const int SequenceIterationCompleteEvent = 1032;
        internal const int SequenceEngineDoneEvent = 1033;
        internal const int PulseCompleteEvent = 1051;
        internal const int ReadyForPulseTriggerEvent = 1052;

        internal const int StartTrigger = 1034;
        internal const int SourceTrigger = 1035;
        internal const int MeasureTrigger = 1036;
        internal const int SequenceAdvanceTrigger = 1037;
        internal const int PulseTrigger = 1053;

        /// <summary>
        /// Code 1040 falls between Fast and Slow but is defined as Fastest at the end of the class.
        /// </summary>
        internal const int Normal = 1038;
        internal const int Fast = 1039;
        internal const int Slow = 1041;
        internal const int Custom = 1042;

        /// <summary>
        /// Second order takes 1043, below normal's 1044, and high order, 1047, is defined at the
        /// end of the class.
        /// </summary>
        internal const int DcNoiseRejectionNormal = 1044;
        internal const int DcNoiseRejectionSecondOrder = 1043;

        internal const int KeepInMemory = 1045;
        internal const int WriteToEeprom = 1046;

        internal const int InternalReference5V = 1054;
        internal const int InternalReference100Kohm = 1055;
        internal const int InternalReferenceGround = 1056;
        internal const int InternalReferenceNone = 1057;

        internal const int ComplianceLimitSymmetrySymmetric = 0;
        internal const int ComplianceLimitSymmetryAsymmetric = 1;

        /// <summary>
        /// These carry the same numbers as the PrivilegeLevel enum members: None 0, Monitor 1,
        /// RevocableControl 2, NonRevocableControl 3.
        /// </summary>
        internal const int NoPrivilege = 0;
        internal const int MonitorPrivilege = 1;
        internal const int RevokableControlPrivilege = 2;
        internal const int NonRevokableControlPrivilege = 3;

        internal const int Fastest = 1040;
        internal const int DcNoiseRejectionHighOrder = 1047;
        internal const int LudicrousSpeed = 1048;
    }
}
