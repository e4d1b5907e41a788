using System;
using System.Globalization;

namespace NationalInstruments.UserAccount.ClientAdapter
{
    /// <summary>
    /// Class defining App Credentials
    /// </summary>
    public class AppCredentials : UserCredentials
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AppCredentials()
        {
            // New credentials start neither valid nor validating, until CopyFrom parses a name.
            IsValid = false;
            IsValidating = false;
        }

        /// <summary>
        /// User name
        /// </summary>
        public string UserName { get; internal set; }

        /// <summary>
        /// Indicates if the client use has support
        /// </summary>
        [PersistentCredential]
        public bool HasServiceSupport { get; internal set; }

        /// <summary>
        /// Certification level
        /// </summary>
        [PersistentCredential]
        public string CertificationLevel { get; internal set; }

        /// <summary>
        /// Support main link
        /// </summary>
        [PersistentCredential]
        public string SupportMainLink { get; internal set; }

        /// <summary>
        /// Profile link
        /// </summary>
        [PersistentCredential]
        public string MyNIProfileLink { get; internal set; }

        /// <summary>
        /// If the app cridential is validating
        /// </summary>
        public bool IsValidating { get; internal set; }

        /// <summary>
        /// If app cridential is validated and vaild
        /// </summary>
        public bool IsValid { get; internal set; }

        /// <summary>
        /// Copies the user credential information from the source to the current AppCredentials
        /// Notice: It won't trigger CredentialsChanged event
        /// </summary>
        public override void CopyFrom(UserCredentials credentials)
        {
            base.CopyFrom(credentials);

            string name;
            // IsValid here means only that a user name could be parsed. It is false when both
            // names are empty, whatever tokens exist.
            IsValid = TryParseUserName(credentials, out name);
            UserName = name;
        }

        /// <summary>
        /// Parses user name to first "given_name" then "family_name"
        /// </summary>
        /// <param name="credentials">The user credentials information</param>
        /// <param name="userName">Parsed name from given and family name. Equal to empty string if parse has failed.</param>
        /// <returns>True if parse is successful and False otherwise.</returns>
        public static bool TryParseUserName(UserCredentials credentials, out string userName)
        {
            // When both names are empty, the result is false and the name is empty. When only one
            // name is present, Trim drops the joining space: given "Ann", family "" gives "Ann".
            if (string.IsNullOrEmpty(credentials.FamilyName) && string.IsNullOrEmpty(credentials.GivenName))
            {
                userName = string.Empty;
                return false;
            }
            else
            {
                // A family name starting with a CJK character is placed first; otherwise the given
                // name leads. Example: given "Ann", family "Lee" gives "Ann Lee".
                if (!string.IsNullOrEmpty(credentials.FamilyName) && UnicodeRangeSet.IsFirstCharacterCjk(credentials.FamilyName))
                {
                    userName = (credentials.FamilyName + " " + credentials.GivenName).Trim();
                    return true;
                }
                userName = (credentials.GivenName + " " + credentials.FamilyName).Trim();
                return true;
            }
        }

        /// <summary>
        /// Event for notifying client when the credential is changed
        /// </summary>
        public event EventHandler CredentialsChanged;

        protected virtual void OnCredentialsChanged()
        {
            // Licence-compliance logging runs only when CredentialsChanged has at least one
            // subscriber.
            if (CredentialsChanged != null)
            {
                CredentialsChanged(this, null);
                CredentialLogger.UserAccountChanged(this);
            }
        }

        /// <summary>
        /// Fire credential changed message to notify cridential changed
        /// </summary>
        public void NotifyCredentialsChanged()
        {
            OnCredentialsChanged();
        }

        /// <summary>
        /// Clear the info
        /// </summary>
        public override void Clear()
        {
            // Unlike CopyFrom, Clear raises CredentialsChanged itself after resetting every field.
            base.Clear();

            this.UserName = string.Empty;
            this.HasServiceSupport = false;
            this.CertificationLevel = string.Empty;
            this.SupportMainLink = string.Empty;
            this.MyNIProfileLink = string.Empty;
            this.IsValid = false;
            NotifyCredentialsChanged();
        }

        private static class UnicodeRangeSet
        {
            private static UnicodeRange[] _cjkRanges;

            /// <summary>
            /// Checks if the first unicode character of the specified string is a CJK character. 
            /// </summary>
            public static bool IsFirstCharacterCjk(string value)
            {
                // Precondition: value is non-empty. The string overloads read a surrogate pair at
                // index 0 as one code point, so supplementary-plane ranges such as Extension B can
                // match. Characters outside OtherLetter are rejected even inside a listed range.
                if (char.GetUnicodeCategory(value, 0) != UnicodeCategory.OtherLetter)
                {
                    return false;
                }

                var unicodeCode = char.ConvertToUtf32(value, 0);

                foreach (UnicodeRange cjkRange in CjkRanges)
                {
                    if (cjkRange.Contains(unicodeCode))
                    {
                        return true;
                    }
                }

                return false;
            }

            private static UnicodeRange[] CjkRanges
            {
                get
                {
                    // Built on first use without a lock; concurrent first calls may each build an
                    // identical array.
                    return _cjkRanges ?? (_cjkRanges = new[]
                    {
                        new UnicodeRange(0x4E00, 0x9FFF), // CJK Unified Ideographs
                        new UnicodeRange(0x3400, 0x4DBF), // CJK Unified Ideographs Extension A
                        new UnicodeRange(0x20000, 0x2A6DF), // CJK Unified Ideographs Extension B
                        new UnicodeRange(0x2A700, 0x2B73F), // CJK Unified Ideographs Extension C
                        new UnicodeRange(0x2B740, 0x2B81F), // CJK Unified Ideographs Extension D
                        new UnicodeRange(0x2B820, 0x2CEAF), // CJK Unified Ideographs Extension E
                        new UnicodeRange(0xF900, 0xFAFF), // CJK Compatibility
                        new UnicodeRange(0x2F800, 0x2FA1F), // CJK Compatibility Supplement
                        new UnicodeRange(0x3000, 0x30FF), // CJK Symbols and Punctuation, Hiragana, Katakana
                        new UnicodeRange(0x31F0, 0x31FF), // Katakana Phonetic Extensions
                        new UnicodeRange(0x1B000, 0x1B0FF), // Kana Supplement
                        new UnicodeRange(0xAC00, 0xD7FF), // Korean Hangul Syllables and Jamo Extended-B
                        new UnicodeRange(0x1100, 0x11FF), // Korean Hangul Jamo
                        new UnicodeRange(0xA960, 0xA97F), // Korean Hangul Jamo Extended-A
                        new UnicodeRange(0x3130, 0x318F) // Korean Hangul Compatibility Jamo
                    });
                }
            }

            private sealed class UnicodeRange
            {
                private readonly int _minimum;
                private readonly int _maximum;

                public UnicodeRange(int minimum, int maximum)
                {
                    _minimum = minimum;
                    _maximum = maximum;
                }

                /// <returns> true, if location is contained in this unicode character range; false otherwise. </returns>
                public bool Contains(int code)
                {
                    // Both bounds are inclusive: 0x4E00 and 0x9FFF each match the first range.
                    return _minimum <= code && _maximum >= code;
                }
            }
        }
    }
}
