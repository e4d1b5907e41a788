using System;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// The restriction levels a class marked with <see cref="Conversion.Classic.ConversionWizard.AllowSharp"/> is allowed to run under.
    /// </summary>
    public enum RestrictionLevels
    {
        Sharp11,
        WPFInitialized
    }
}

namespace NationalInstruments.Restricted.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// Marks a class of the conversion tool as allowed under the given restriction level (a class may carry several).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class AllowSharp : Attribute
    {
        public AllowSharp(RestrictionLevels level)
        {
            Level = level;
        }

        public RestrictionLevels Level { get; }
    }
}
