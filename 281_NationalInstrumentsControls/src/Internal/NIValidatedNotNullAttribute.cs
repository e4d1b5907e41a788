using System;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Tells code analysis that the method checks the parameter against null before it uses it (or that the callers do).
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    internal sealed class NIValidatedNotNullAttribute : Attribute
    {
    }
}
