using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Marks a string that is deliberately not localized.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class NotLocalizedAttribute : Attribute
    {
    }
}
