using System;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares them): the attributes of DeviceWithModulesHardwareMatchingCommandDisplayInfoService.Legacy.cs.

    /// <summary>Marks a class as a part of the source model.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class SourceModelPartAttribute : Attribute
    {
    }

    /// <summary>Names the legacy catalog item (its expanded XName) a class stays compatible with.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class LegacyCompatibilityAttribute : Attribute
    {
        public LegacyCompatibilityAttribute(string legacyName)
        {
            LegacyName = legacyName;
        }

        /// <summary>Gets the legacy catalog item's expanded XName.</summary>
        public string LegacyName { get; }
    }
}
