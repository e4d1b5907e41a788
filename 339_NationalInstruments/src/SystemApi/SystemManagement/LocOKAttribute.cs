using System;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Marks a member whose strings need no localization, with the reason (written new: a code-analysis marker
    /// the hardware managers' constructors carry; it changes nothing at run time).
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    internal sealed class LocOKAttribute : Attribute
    {
        public LocOKAttribute(string reason)
        {
        }
    }
}
