using System;

namespace NationalInstruments.Core.IO
{
    /// <summary>
    /// States the kind of native library call a method makes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    public sealed class DefaultLibraryCallDisclaimerAttribute : Attribute
    {
        public DefaultLibraryCallDisclaimerAttribute(LibraryCallType callType)
        {
            CallType = callType;
        }

        public LibraryCallType CallType { get; }
    }
}
