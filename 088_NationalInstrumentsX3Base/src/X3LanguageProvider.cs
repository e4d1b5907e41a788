namespace NationalInstruments.X3.Base
{
    using System;
    using System.ComponentModel.Composition;
    using System.Windows;
    using NationalInstruments.X3.Shared;

    /// <summary>
    /// Provides the LanguageProvider for non-MEF,
    /// non-instance-based code.
    /// </summary>
    [Export]
    [PartMetadata("ForRootCatalog", null)]
    public class X3LanguageProvider
    {
        /// <summary>
        /// Gets or sets the language string (eg, "ja").
        /// </summary>
        /// <value>The language string.</value>
        public string LanguageString { get; set; }

        /// <summary>
        /// Gets the flow direction.
        /// </summary>
        /// <value>The flow direction.</value>
        public FlowDirection FlowDirection
        {
            get
            {
                // Only "ar" gives right-to-left; any other value, including null, gives
                // left-to-right.
                return LanguageString == "ar" ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
            }
        }

        /// <summary>
        /// Gets or sets the config tokens.
        /// </summary>
        /// <value>The config tokens.</value>
        [Import]
        public ConfigTokens ConfigTokens { get; set; }

        /// <summary>
        /// Stores the passed value for the localized implicit fallback string.
        /// </summary>
        /// <param name="implicitFallbackString">The implicit fallback string.</param>
        public void Initialize(string implicitFallbackString)
        {
            // Initialize must run exactly once, and FallbackString throws if it is read before
            // then.
            if (_initializeCalled)
            {
                throw new InvalidOperationException("initialize called multiple times");
            }

            _initializeCalled = true;
            _implicitFallbackString = implicitFallbackString;
            X3Log.DebugLog.WriteLine("_implicitFallbackString set to \"" + _implicitFallbackString + "\"");
        }

        #region private implementation

        /// <summary>
        /// Used to track whether Initialize has been called.
        /// </summary>
        private bool _initializeCalled = false;

        /// <summary>
        /// Override of FallbackString used when user or developer explicitly specifies one.
        /// </summary>
        private string _implicitFallbackString = null;

        /// <summary>
        /// The actual fallback font family string.
        /// </summary>
        private string _fallbackString = null;

        /// <summary>
        /// Gets a string meant to be used as the FallbackString.
        /// </summary>
        private string FallbackString
        {
            get
            {
                if (!_initializeCalled)
                {
                    throw new InvalidOperationException("Can't get FallbackString before Initialize");
                }

                // The result is computed on first read and cached, so later changes to
                // LanguageString or the config tokens are not picked up.
                if (_fallbackString == null)
                {
                    // This stays empty when no branch matches, and
                    // GetFontFamilyStringWithFallbacks then returns the primary family unchanged.
                    _fallbackString = string.Empty;

                    // The priority order is: the explicit config override, then the string passed
                    // to Initialize, then the Mac default for "ja" and "zh-Hans".
                    if (ConfigTokens.ExplicitFontFallbackOverride != null)
                    {
                        X3Log.DebugLog.WriteLine("FallbackString determined via ConfigTokens.ExplicitFontFallbackOverride");
                        _fallbackString = ConfigTokens.ExplicitFontFallbackOverride;
                    }
                    else if (_implicitFallbackString != null)
                    {
                        X3Log.DebugLog.WriteLine("FallbackString determined via _implicitFallbackString");
                        _fallbackString = _implicitFallbackString;
                    }
                    else if (Helpers.IsMac && (LanguageString == "ja" || LanguageString == "zh-Hans"))
                    {
                        X3Log.DebugLog.WriteLine("FallbackString defaulting to Arial Unicode MS");
                        _fallbackString = "Arial Unicode MS";
                    }

                    X3Log.DebugLog.WriteLine("FallbackString is \"" + _fallbackString + "\"");
                }

                return _fallbackString;
            }
        }
        #endregion

        /// <summary>
        /// Given a fontFamily string that doesn't include fallback
        /// information (like "Segoe UI"), get one that does (like
        /// "Segoe UI,Titillium Web") appropriate for the current Language.
        /// </summary>
        /// <param name="primaryFontFamilyString">The primary font family string.</param>
        /// <returns>A font family string appropriate for the current Language.</returns>
        public string GetFontFamilyStringWithFallbacks(string primaryFontFamilyString)
        {
            // For example, "Segoe UI" with the fallback "Arial Unicode MS" becomes "Segoe UI,Arial
            // Unicode MS".
            return FallbackString.Length == 0 ? primaryFontFamilyString : primaryFontFamilyString + "," + FallbackString;
        }

        /// <summary>
        /// Given a fontFamily string that includes fallback
        /// information (like "Segoe UI,Titillium Web"), return just the primary
        /// font family string (like "Segoe UI").  Returns null if passed null.
        /// </summary>
        /// <param name="fontFamilyStringWithFallbacks">
        /// The font family string that includes fallback data such as "Segoe UI,ストリウム明朝A,ＳＴＲＩＵＭ明朝Ａ".
        /// </param>
        /// <returns>
        /// The portion of the string before the first comma, so "Segoe UI" for "Segoe UI,ストリウム明朝A,ＳＴＲＩＵＭ明朝Ａ".
        /// </returns>
        public static string GetPrimaryFontFamilyString(string fontFamilyStringWithFallbacks)
        {
            // Split always returns at least one element, so strings[0] exists for any non-null
            // input; "" yields "".
            string[] strings = fontFamilyStringWithFallbacks == null ? null : fontFamilyStringWithFallbacks.Split(new[] { ',' });

            return strings == null ? null : strings[0];
        }
    }
}
