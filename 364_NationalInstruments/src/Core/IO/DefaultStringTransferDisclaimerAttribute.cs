using System;

namespace NationalInstruments.Core.IO
{
    /// <summary>
    /// States how a method passes strings to native code.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    public sealed class DefaultStringTransferDisclaimerAttribute : Attribute
    {
        public DefaultStringTransferDisclaimerAttribute(StringTransferDisclaimer disclaimer)
        {
            Disclaimer = disclaimer;
        }

        public StringTransferDisclaimer Disclaimer { get; }
    }
}
