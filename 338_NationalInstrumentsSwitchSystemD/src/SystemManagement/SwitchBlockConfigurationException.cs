using System;
using System.Globalization;

namespace NationalInstruments.Switch.SystemDesign.SystemManagement
{
    /// <summary>
    /// Exception thrown when configuring a Switch Block system fails.
    /// </summary>
    [Serializable]
    internal sealed class SwitchBlockConfigurationException : InvalidOperationException
    {
        /// <inheritdoc/>
        public SwitchBlockConfigurationException()
        {
        }

        /// <inheritdoc/>
        public SwitchBlockConfigurationException(string message)
            : base(message)
        {
        }

        /// <inheritdoc/>
        public SwitchBlockConfigurationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Constructs a new exception for the given error code.
        /// </summary>
        /// <param name="code">An Switch Block error code.</param>
        public SwitchBlockConfigurationException(int code)
            : base(string.Format(CultureInfo.CurrentCulture, NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.SwitchBlockConfigurationErrorFormat, code))
        {
            // The native error code is kept in HResult so callers can read it without parsing the
            // message.
            HResult = code;
        }

        /// <summary>
        /// Throws the exception if the code indicates an error.
        /// </summary>
        /// <param name="code">An Switch Block error code.</param>
        public static void ThrowOnError(int code)
        {
            // Only negative codes throw. Zero and positive codes, which may be warnings, pass
            // silently.
            if (code < 0)
            {
                throw new SwitchBlockConfigurationException(code);
            }
        }
    }
}
