using System;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Marks a view model property whose name gives the automation name of the control bound to it (written new: declared
    /// in no part; the breakpoint condition view models mark their editable settings with it).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class UseNameForAutomationPropertiesAttribute : Attribute
    {
    }
}
