namespace NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Text;
    using OSDependencies.Internal;

    /// <summary>
    /// A class that makes writing to ini files easier.
    /// </summary>
    public class IniFileManager
    {
        private string _section;
        private string _fileName;

        /// <summary>
        /// Create an IniFileManager object associated with the specified file and section, failure to
        /// specify a section results in writes to the root section.
        /// </summary>
        /// <param name="fileName">the name of the ini file.</param>
        public IniFileManager(string fileName)
            : this(fileName, string.Empty)
        {
        }

        /// <summary>
        /// Create an IniFileManager object associated with the specified file and section, failure to
        /// specify a section results in writes to the root section.
        /// </summary>
        /// <param name="fileName">the name of the ini file.</param>
        /// <param name="section">the name of the section within the ini file</param>
        public IniFileManager(string fileName, string section)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(fileName, "fileName");
            // Null or empty section is passed through unchanged to the profile API.
            _section = section;
            _fileName = fileName;
        }

        /// <summary>
        /// Write a string value.
        /// </summary>
        /// <param name="key">key name</param>
        /// <param name="value">value to write</param>
        /// <returns>true for success, false otherwise.</returns>
        public bool Write(string key, string value)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(key, "key");
            if (Environment.OSVersion.Platform == PlatformID.MacOSX ||
                Environment.OSVersion.Platform == PlatformID.Unix)
            {
                return false;
            }

            // A null value reaches WritePrivateProfileString unchanged, which removes the key.
            long result = NativeMethods.WritePrivateProfileString(_section, key, value, _fileName);

            return 0 != result;
        }

        /// <summary>
        /// Write a bool value.
        /// </summary>
        /// <param name="key">key name</param>
        /// <param name="value">value to write</param>
        /// <returns>true for success, false otherwise.</returns>
        public bool Write(string key, bool value)
        {
            // Written as "True" or "False", matching what Read(bool) accepts without regard to
            // case.
            return Write(key, value ? "True" : "False");
        }

        /// <summary>
        /// Write an int value.
        /// </summary>
        /// <param name="key">key name</param>
        /// <param name="value">value to write</param>
        /// <returns>true for success, false otherwise.</returns>
        public bool Write(string key, int value)
        {
            // Invariant culture keeps the number readable by Read on machines with any locale.
            return Write(key, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Write a uint value.
        /// </summary>
        /// <param name="key">key name</param>
        /// <param name="value">value to write</param>
        /// <returns>true for success, false otherwise.</returns>
        public bool Write(string key, uint value)
        {
            return Write(key, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Write a double value.
        /// </summary>
        /// <param name="key">key name</param>
        /// <param name="value">value to write</param>
        /// <returns>true for success, false otherwise.</returns>
        public bool Write(string key, double value)
        {
            // Invariant culture gives a '.' decimal point, which double.Parse with invariant
            // culture reads back.
            return Write(key, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Read a string value.
        /// </summary>
        /// <param name="key">key name</param>
        /// <param name="value">value read</param>
        /// <returns>true for success, false otherwise.</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "out parameter required")]
        public bool Read(string key, out string value)
        {
            // On Mac and Unix the profile API is not called, and every read reports failure with
            // an empty value.
            if (Environment.OSVersion.Platform == PlatformID.MacOSX ||
                Environment.OSVersion.Platform == PlatformID.Unix)
            {
                value = string.Empty;
                return false;
            }

            // Values longer than 4095 characters come back truncated, with the result still
            // positive.
            StringBuilder strBuilder = new StringBuilder(4096);

            // An empty string is the default, so a missing key returns 0, as does a key set to an
            // empty value. Both count as failure.
            long result = NativeMethods.GetPrivateProfileString(_section, key, string.Empty, strBuilder, 4096, _fileName);

            if (0 < result)
            {
                value = strBuilder.ToString();

                int pos = value.IndexOf(';');
                // A ';' at position 0 is kept, so a value of ";x" stays whole. Trailing spaces
                // before the comment are not trimmed; for example "5 ;c" becomes "5 ".
                if (0 < pos)
                {
                    // strip the comment off
                    value = value.Substring(0, pos);
                }

                return true;
            }

            value = string.Empty;
            return false;
        }

        /// <summary>
        /// Read a bool value.
        /// </summary>
        /// <param name="key">key name</param>
        /// <param name="value">value read</param>
        /// <returns>true for success, false otherwise.</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "out parameter required")]
        public bool Read(string key, out bool value)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(key, "key");
            string strValue;
            if (this.Read(key, out strValue))
            {
                // Any other text, including "1" or "yes", makes the read fail with value false.
                if (StringComparer.InvariantCultureIgnoreCase.Compare(strValue, "True") == 0)
                {
                    value = true;
                    return true;
                }
                else if (StringComparer.InvariantCultureIgnoreCase.Compare(strValue, "False") == 0)
                {
                    value = false;
                    return true;
                }
            }

            value = false;
            return false;
        }

        /// <summary>
        /// Read an int value.
        /// </summary>
        /// <param name="key">key name</param>
        /// <param name="value">value read</param>
        /// <returns>true for success, false otherwise.</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "out parameter required")]
        public bool Read(string key, out int value)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(key, "key");
            string strValue;
            if (this.Read(key, out strValue))
            {
                try
                {
                    // Out-of-range text makes the read fail.
                    value = int.Parse(strValue, CultureInfo.InvariantCulture);
                    return true;
                }
                catch (FormatException)
                {
                }
                catch (OverflowException)
                {
                }
            }

            value = 0;
            return false;
        }

        /// <summary>
        /// Read a uint value.
        /// </summary>
        /// <param name="key">key name</param>
        /// <param name="value">value read</param>
        /// <returns>true for success, false otherwise.</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "out parameter required")]
        public bool Read(string key, out uint value)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(key, "key");
            string strValue;
            if (this.Read(key, out strValue))
            {
                try
                {
                    // Negative or too-large text makes the read fail.
                    value = uint.Parse(strValue, CultureInfo.InvariantCulture);
                    return true;
                }
                catch (FormatException)
                {
                }
                catch (OverflowException)
                {
                }
            }

            value = 0;
            return false;
        }

        /// <summary>
        /// Read a double value.
        /// </summary>
        /// <param name="key">key name</param>
        /// <param name="value">value read</param>
        /// <returns>true for success, false otherwise.</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "out parameter required")]
        public bool Read(string key, out double value)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(key, "key");
            string strValue;
            if (this.Read(key, out strValue))
            {
                try
                {
                    // Out-of-range text makes the read fail.
                    value = double.Parse(strValue, CultureInfo.InvariantCulture);
                    return true;
                }
                catch (FormatException)
                {
                }
                catch (OverflowException)
                {
                }
            }

            value = 0;
            return false;
        }
    }
}
