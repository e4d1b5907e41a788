using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.LabVIEW.Refnums
{
    /// <summary>
    /// The base of the specific (typed) LabVIEW refnums: one 32-bit cookie, where zero is "not a
    /// refnum". A specific refnum class derives from it, carries a RefnumAttribute and has a
    /// constructor taking the cookie.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class LVBaseRefnum
    {
        public Int32 cookie;

        public LVBaseRefnum()
        {
        }

        public LVBaseRefnum(Int32 cookie)
        {
            this.cookie = cookie;
        }

        public bool IsValidLVRef()
        {
            return cookie != 0;
        }
    }

    /// <summary>
    /// Names the LabVIEW refnum class that a specific refnum class stands for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class RefnumAttribute : Attribute
    {
        public RefnumAttribute(string refnumClassIDStr)
        {
            RefnumClassIDStr = refnumClassIDStr;
        }

        public string RefnumClassIDStr { get; private set; }
    }
}
