/*
 * Supplies one shared set of fourteen default syntax highlighting styles for plain text, each
 * reachable through its own property and all of them together through Styles. Callers get the
 * single provider from Instance, because the constructor is private. Each style property builds
 * its TextHighlightingStyle on first read and caches it in a private field, so later reads,
 * including the array returned by Styles, hand back that same object. Every style is built with
 * the same language identifier and group name. They differ only in key, colors, description and
 * the bold flag.
 */
using System.Collections.Generic;
using System.Threading;
using NationalInstruments.TextCode.Resources;
using static NationalInstruments.Core.LocalizationHelpers;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// This component provides the default syntax styles that are required by the <see cref="TextCodeHighlightingStyler"/> and the text editor
	/// </summary>
	public class DefaultTextStyleProvider : IDefaultTextStyleProvider
    {
        // The file calls NotLocalized(...) in the plain form, which a using static does not reach for an extension method.
        private static string NotLocalized(string literal) => NationalInstruments.Core.LocalizationHelpers.NotLocalized(literal);

        /// <summary>
        /// Every style is created with this language identifier. TextHighlightingStyle joins it to
        /// the style key to name its classification, so the comment style's classification is
        /// "NationalInstruments.PlainText:Comment". Changing this value renames the classification
        /// of every default style at once.
        /// </summary>
        private const string DefaultStyleLanguageId = "NationalInstruments.PlainText";

        /// <summary>
        /// Each field caches one style. It stays null until its property is first read, then keeps
        /// that instance for the life of the provider. Any change a caller makes to a returned
        /// style, such as a new foreground, is therefore seen by every later reader.
        /// </summary>
        private TextHighlightingStyle _defaultTextStyle;
        private TextHighlightingStyle _commentStyle;
        private TextHighlightingStyle _keywordStyle;
        private TextHighlightingStyle _stringStyle;
        private TextHighlightingStyle _characterStyle;
        private TextHighlightingStyle _typeStyle;
        private TextHighlightingStyle _integerStyle;
        private TextHighlightingStyle _realNumberStyle;
        private TextHighlightingStyle _operatorStyle;
        private TextHighlightingStyle _invalidTokenStyle;
        private TextHighlightingStyle _variableStyle;
        private TextHighlightingStyle _terminalVariableStyle;
        private TextHighlightingStyle _functionStyle;
        private TextHighlightingStyle _excludedCodeStyle;
        /// <summary>
        /// Passed as the background of every style except InvalidTokenStyle, which supplies its own
        /// background literal.
        /// </summary>
        private const string TransparentColorString = "#00000000";

        /// <summary>
        /// Backing field for Instance. It stays null until Instance is first read and is declared
        /// as the interface type, so callers only see IDefaultTextStyleProvider.
        /// </summary>
        private static IDefaultTextStyleProvider _styleProvider;

        /// <summary>
        /// The default key for the default language defined highlighting style
        /// </summary>
        public static readonly string DefaultTextStyleKey = NotLocalized("DefaultText");

        /// <summary>
        /// The default name for the invalid language defined highlighting style group
        /// </summary>
        public static readonly string DefaultStyleGroupName = LocalizedStrings.DefaultTextStyleProvider_DefaultStyleGroupName;

        /// <summary>
        /// Private so the only way to obtain a provider is through Instance, which keeps one shared
        /// set of cached styles.
        /// </summary>
        private DefaultTextStyleProvider()
		{
		}

		/// <summary>
		/// Gets the LazyInitialized instance of the <see cref="DefaultTextStyleProvider"/> class.
		/// </summary>
		public static IDefaultTextStyleProvider Instance
        {
            get
            {
                // LazyInitializer.EnsureInitialized stores the factory result only if the field is
                // still null. If two threads race, the factory may run twice, but both callers
                // receive the one instance that was stored.
                return LazyInitializer.EnsureInitialized(ref _styleProvider, () => new DefaultTextStyleProvider());
            }
        }

        /// <summary>
        /// Gets the default text style.
        /// </summary>
        public TextHighlightingStyle DefaultTextStyle
        {
            get
            {
                // On the first read the style is built. On later reads the cached instance is
                // returned unchanged.
                if (_defaultTextStyle == null)
                {
                    var foregroundColor = NotLocalized("#FF1B1E23");
                    // Arguments in order are language id, key, foreground, background, group name,
                    // description, bold and italic. The TextHighlightingStyle constructor copies
                    // each color and flag into both its default and its current value.
                    // DefaultStyleGroupName is a static readonly string, so the group label is
                    // read from LocalizedStrings once, when the type is initialized, and is not
                    // refreshed afterwards.
                    _defaultTextStyle = new TextHighlightingStyle(
                        DefaultStyleLanguageId, 
                        DefaultTextStyleKey, 
                        foregroundColor,
                        TransparentColorString,
                        DefaultStyleGroupName,
                        LocalizedStrings.DefaultTextStyleProvider_DefaultText,
                        false,
                        false);
                }
                // This is applied on every read, not only when the style is created. If a caller
                // sets AllowDisable to true on this object, the next read of DefaultTextStyle
                // resets it to false.
                _defaultTextStyle.AllowDisable = false;
                return _defaultTextStyle;
            }
        }

        /// <summary>
        /// Gets the comment style.
        /// </summary>
        public TextHighlightingStyle CommentStyle
        {
            get
            {
                if (_commentStyle == null)
                {
                    // The key is a NotLocalized literal rather than a resource string, so it stays
                    // the same in every culture. Only the description argument, taken from
                    // LocalizedStrings, changes with language.
                    _commentStyle = new TextHighlightingStyle(
                        DefaultStyleLanguageId,
                        NotLocalized("Comment"), 
                        NotLocalized("#FF439300"),
                        TransparentColorString,
                        DefaultStyleGroupName,
                        LocalizedStrings.DefaultTextStyleProvider_Comment,
                        false,
                        false);
                }
                return _commentStyle;
            }
        }

        /// <summary>
        /// Gets the keywork style.
        /// </summary>
        public TextHighlightingStyle KeywordStyle
        {
            get
            {
                if (_keywordStyle == null)
                {
                    _keywordStyle = new TextHighlightingStyle(
                        DefaultStyleLanguageId, 
                        NotLocalized("Keyword"), 
                        NotLocalized("#FF1A3B9A"),
                        TransparentColorString,
                        DefaultStyleGroupName,
                        LocalizedStrings.DefaultTextStyleProvider_Keyword,
                        false,
                        false);
                }
                return _keywordStyle;
            }
        }

        /// <summary>
        /// Gets the string style.
        /// </summary>
        public TextHighlightingStyle StringStyle
        {
            get
            {
                if (_stringStyle == null)
                {
                    // Same pattern as the other styles, with key "String". Keys must differ
                    // between styles because the classification name is built from language id
                    // plus key.
                    _stringStyle = new TextHighlightingStyle(
                        DefaultStyleLanguageId, 
                        NotLocalized("String"), 
                        NotLocalized("#FF931600"),
                        TransparentColorString,
                        DefaultStyleGroupName,
                        LocalizedStrings.DefaultTextStyleProvider_StringLiteral,
                        false,
                        false);
                }
                return _stringStyle;
            }
        }

        /// <summary>
        /// Gets the character style.
        /// </summary>
        public TextHighlightingStyle CharacterStyle
        {
            get
            {
                if (_characterStyle == null)
                {
                    _characterStyle = new TextHighlightingStyle(
                        DefaultStyleLanguageId,
                        NotLocalized("Character"), 
                        NotLocalized("#FFD22400"),
                        TransparentColorString,
                        DefaultStyleGroupName,
                        LocalizedStrings.DefaultTextStyleProvider_CharLiteral,
                        false,
                        false);
                }
                return _characterStyle;
            }
        }

        /// <summary>
        /// Gets the type style.
        /// </summary>
        public TextHighlightingStyle TypeStyle
        {
            get
            {
                if (_typeStyle == null)
                {
                    _typeStyle = new TextHighlightingStyle(
                        DefaultStyleLanguageId,
                        NotLocalized("Type"), 
                        NotLocalized("#FF2C76C1"),
                        TransparentColorString,
                        DefaultStyleGroupName,
                        LocalizedStrings.DefaultTextStyleProvider_TypeName,
                        false,
                        false);
                }
                return _typeStyle;
            }
        }

        /// <summary>
        /// Gets the integer style.
        /// </summary>
        public TextHighlightingStyle IntegerStyle
        {
            get
            {
                if (_integerStyle == null)
                {
                    // Integer and real-number literals get separate styles with separate keys,
                    // "Integer" and "RealNumber", so each can be recolored on its own.
                    _integerStyle = new TextHighlightingStyle(
                        DefaultStyleLanguageId,
                        NotLocalized("Integer"), 
                        NotLocalized("#FFF26D00"),
                        TransparentColorString,
                        DefaultStyleGroupName,
                        LocalizedStrings.DefaultTextStyleProvider_IntegerLiteral,
                        false,
                        false);
                }
                return _integerStyle;
            }
        }

        /// <summary>
        /// Gets the real number style.
        /// </summary>
        public TextHighlightingStyle RealNumberStyle
        {
            get
            {
                if (_realNumberStyle == null)
                {
                    // The color is held in a local before the call. Apart from how the argument is
                    // written, this builds the style the same way as the inline-literal styles.
                    var foregroundColor = NotLocalized("#FFF79900");
                    _realNumberStyle = new TextHighlightingStyle(
                        DefaultStyleLanguageId, 
                        NotLocalized("RealNumber"), 
                        foregroundColor,
                        TransparentColorString,
                        DefaultStyleGroupName,
                        LocalizedStrings.DefaultTextStyleProvider_FloatingPointLiteral,
                        false,
                        false);
                }
                return _realNumberStyle;
            }
        }

        /// <summary>
        /// Gets the operator style.
        /// </summary>
        public TextHighlightingStyle OperatorStyle
        {
            get
            {
                if (_operatorStyle == null)
                {
                    _operatorStyle = new TextHighlightingStyle(
                        DefaultStyleLanguageId, 
                        NotLocalized("Operator"), 
                        NotLocalized("#FF43474D"),
                        TransparentColorString,
                        DefaultStyleGroupName,
                        LocalizedStrings.DefaultTextStyleProvider_Operator,
                        false,
                        false);
                }
                return _operatorStyle;
            }
        }
        /// <summary>
        /// Gets the invalid token style.
        /// </summary>
        public TextHighlightingStyle InvalidTokenStyle
        {
            get
            {
                if (_invalidTokenStyle == null)
                {
                    // This is the only style whose background argument is its own color literal
                    // instead of TransparentColorString. As a result, invalid tokens are marked by
                    // a background fill as well as a foreground color.
                    _invalidTokenStyle = new TextHighlightingStyle(
                        DefaultStyleLanguageId,
                        NotLocalized("Invalid"), 
                        NotLocalized("#FF000000"),
                        NotLocalized("#FFFF00FF"),
                        DefaultStyleGroupName,
                        LocalizedStrings.DefaultTextStyleProvider_InvalidCode,
                        false,
                        false);
                }
                return _invalidTokenStyle;
            }
        }
        /// <summary>
        /// Gets the variable style.
        /// </summary>
        public TextHighlightingStyle VariableStyle
        {
            get
            {
                if (_variableStyle == null)
                {
                    var foregroundColor = NotLocalized("#FF5F5F65");
                    _variableStyle = new TextHighlightingStyle(
                        DefaultStyleLanguageId, 
                        NotLocalized("Variable"), 
                        foregroundColor,
                        TransparentColorString,
                        DefaultStyleGroupName,
                        LocalizedStrings.DefaultTextStyleProvider_VariableName,
                        false,
                        false);
                }
                return _variableStyle;
            }
        }

        /// <summary>
        /// Gets the Terminal Variable style.
        /// </summary>
        public TextHighlightingStyle TerminalVariableStyle
        {
            get
            {
                if (_terminalVariableStyle == null)
                {
                    var foregroundColor = NotLocalized("#FF959A9E");
                    // This is the only style built with bold set to true; italic is false here as
                    // in all the others. Because the constructor also stores the bold flag as
                    // DefaultBold, resetting the style to its defaults keeps it bold.
                    _terminalVariableStyle = new TextHighlightingStyle(
                        DefaultStyleLanguageId, 
                        NotLocalized("TerminalVariable"), 
                        foregroundColor,
                        TransparentColorString,
                        DefaultStyleGroupName,
                        LocalizedStrings.DefaultTextStyleProvider_TerminalVariable,
                        true,
                        false);
                }
                return _terminalVariableStyle;
            }
        }

        /// <summary>
        /// Gets the function style.
        /// </summary>
        public TextHighlightingStyle FunctionStyle
        {
            get
            {
                if (_functionStyle == null)
                {
                    var foregroundColor = NotLocalized("#FF7E8288");
                    // The key "Function" is paired with the description
                    // DefaultTextStyleProvider_FunctionReference, which is the text shown for this
                    // style.
                    _functionStyle = new TextHighlightingStyle(
                        DefaultStyleLanguageId,
                        NotLocalized("Function"), 
                        foregroundColor,
                        TransparentColorString,
                        DefaultStyleGroupName,
                        LocalizedStrings.DefaultTextStyleProvider_FunctionReference,
                        false,
                        false);
                }
                return _functionStyle;
            }
        }

        /// <summary>
        /// Gets the excluded code style.
        /// </summary>
        public TextHighlightingStyle ExcludedCodeStyle
        {
            get
            {
                if (_excludedCodeStyle == null)
                {
                    var foregroundColor = NotLocalized("#FF86A488");
                    // Excluded code keeps the transparent background like most styles, so it is
                    // set apart only by its foreground color.
                    _excludedCodeStyle = new TextHighlightingStyle(
                        DefaultStyleLanguageId,
                        NotLocalized("Excluded"), 
                        foregroundColor,
                        TransparentColorString,
                        DefaultStyleGroupName,
                        LocalizedStrings.DefaultTextStyleProvider_ExcludedCode,
                        false,
                        false);
                }
                return _excludedCodeStyle;
            }
        }

        /// <summary>
        /// Gets the Syntax Styles defined by the provider.
        /// </summary>
        public IEnumerable<TextHighlightingStyle> Styles
        {
            get
            {
                // A new array is allocated on every read, but its elements are the cached style
                // objects. Reading Styles therefore forces all fourteen styles to be created, and
                // the array can be changed without affecting the provider. The elements follow the
                // order of the properties above, starting with DefaultTextStyle.
                return new TextHighlightingStyle[]
                {
                    DefaultTextStyle,
                    CommentStyle,
                    KeywordStyle,
                    StringStyle,
                    CharacterStyle,
                    TypeStyle,
                    IntegerStyle,
                    RealNumberStyle,
                    OperatorStyle,
                    InvalidTokenStyle,
                    VariableStyle,
                    TerminalVariableStyle,
                    FunctionStyle,
                    ExcludedCodeStyle
                };
            }
        }
    }
}
