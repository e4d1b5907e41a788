// Stand-in for the data-logging program's core: the attributes the providers put on their enums. An enum value's
// visual name is looked up in the core's string table by the key its VisualNameKey gives; ExcludeFromSodFile marks a
// value the core leaves out of the files it writes. Only the keys 371 names; the core's string table is absent,
// so each key is its own name.
namespace NationalInstruments.Lumberjack
{
    using System;

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class VisualNameKeyAttribute : Attribute
    {
        public VisualNameKeyAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ExcludeFromSodFileAttribute : Attribute
    {
        public ExcludeFromSodFileAttribute(string reason)
        {
            Reason = reason;
        }

        public string Reason { get; }
    }

    public static class VisualNameResources
    {
        public const string DAQmxHardwareModuleVoltageThreshold = nameof(DAQmxHardwareModuleVoltageThreshold);
        public const string FastestBackwardLinking = nameof(FastestBackwardLinking);
        public const string SecondFastestBackwardLinking = nameof(SecondFastestBackwardLinking);
        public const string ThirdFastestBackwardLinking = nameof(ThirdFastestBackwardLinking);
        public const string FourthFastestBackwardLinking = nameof(FourthFastestBackwardLinking);
        public const string FifthFastestBackwardLinking = nameof(FifthFastestBackwardLinking);
        public const string SixthFastestBackwardLinking = nameof(SixthFastestBackwardLinking);
        public const string OnDemandBackwardLinking = nameof(OnDemandBackwardLinking);
    }
}
