using System;

namespace NationalInstruments.Core.IO
{
    /// <summary>
    /// Names the I/O review that covers a class which touches files or native dialogs.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = false)]
    public sealed class IODisclaimerAttribute : Attribute
    {
        public IODisclaimerAttribute(string disclaimer)
        {
            Disclaimer = disclaimer;
        }

        public string Disclaimer { get; }
    }
}
