using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Marks code that ahead-of-time compiled builds leave out; other builds ignore it.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class ExcludeFromAOTAttribute : Attribute
    {
    }
}
