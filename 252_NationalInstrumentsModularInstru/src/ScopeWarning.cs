using System;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// A warning the driver returned. The driver's own warning number is part of <see cref="Text"/>; this driver
    /// knows no warning by number, so every warning has the code <see cref="UnexpectedDriverWarningCode"/>.
    /// </summary>
    public sealed class ScopeWarning
    {
        private ScopeWarning(Guid code, string text)
        {
            Code = code;
            Text = text;
        }

        /// <summary>Gets the code that identifies the warning.</summary>
        public Guid Code { get; private set; }

        /// <summary>Gets the description of the warning.</summary>
        public string Text { get; private set; }

        /// <summary>The instrument returned a warning that this version of the driver does not recognize.</summary>
        public static Guid UnexpectedDriverWarningCode
        {
            get { return new Guid("5f1d3c0e-8a47-4b1e-9c2d-6b0e7a4f2c91"); }
        }

        internal static ScopeWarning CreateWarning(int warningCode, string warningMessage)
        {
            return new ScopeWarning(UnexpectedDriverWarningCode, warningMessage);
        }
    }

    /// <summary>Provides data for the Warning event.</summary>
    public sealed class ScopeWarningEventArgs : EventArgs
    {
        internal ScopeWarningEventArgs(ScopeWarning warning)
        {
            Warning = warning;
        }

        public ScopeWarning Warning { get; private set; }

        public Guid Code
        {
            get { return Warning.Code; }
        }

        public string Text
        {
            get { return Warning.Text; }
        }
    }
}
