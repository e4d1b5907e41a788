using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Marks a member that editors should not offer in completion lists.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class NIHideFromIntelliSenseAttribute : Attribute
    {
    }
}
