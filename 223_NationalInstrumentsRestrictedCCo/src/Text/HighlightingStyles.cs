using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.Restricted.CCode.Text.Lexing;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text
{
    /// <summary>
    /// This is used to get the default highlighting styles for the text editor.
    /// Types that are defined in the CLexerSettings.xml need not be retrived from this class.
    /// Identifiers that are determined semantically (for example user-defined data types)
    /// need to be decorated here.
    /// </summary>
    public class HighlightingStyles
    {
        /// <summary>
        /// Built once by GetInstance. The lexerProvider from the first call fixes the collection,
        /// and later arguments are ignored.
        /// </summary>
        private static HighlightingStyles _instance;
        /// <summary>
        /// In #AARRGGBB form, an alpha of 00 makes the background fully transparent.
        /// </summary>
        private const string TransparentColorString = "#00000000";
        private static TextHighlightingStyle _userDefinedTypeTokenStyle;
        private static TextHighlightingStyle _enumValueTypeTokenStyle;
        private static TextHighlightingStyle _labelTokenStyle;
        private static TextHighlightingStyle _macroTokenStyle;
        
        private readonly Collection<TextHighlightingStyle> _collection =
            new Collection<TextHighlightingStyle>();

        /// <summary>
        /// Collection of styles.
        /// </summary>
        public Collection<TextHighlightingStyle> Collection
        {
            get
            {
                return _collection;
            }
        }

        /// <summary>
        /// Style for user-defined data types.
        /// </summary>
        public static TextHighlightingStyle UserTypeTokenStyle
        {
            get
            {
                // Created on first access and shared by every caller. The first argument is the
                // same language identifier used by TextStyler and TokenIdProvider, and "UserType"
                // names this style within that language.
                return _userDefinedTypeTokenStyle ?? (_userDefinedTypeTokenStyle =
                    new TextHighlightingStyle(
                        "NationalInstruments.C.Implementation",
                        "UserType",
                        "#FF6A99BF",
                        TransparentColorString,
                        CNodeStrings.CSyntaxGroupName,
                        CNodeStrings.SyntaxColor_UserDefinedType,
                        false,
                        false));
            }
        }

        /// <summary>
        /// Style for enum values.
        /// </summary>
        public static TextHighlightingStyle EnumValueTokenStyle
        {
            get
            {
                return _enumValueTypeTokenStyle ?? (_enumValueTypeTokenStyle =
                    new TextHighlightingStyle(
                        "NationalInstruments.C.Implementation",
                        "EnumVal",
                        "#FF001B81",
                        TransparentColorString,
                        CNodeStrings.CSyntaxGroupName,
                        CNodeStrings.SyntaxColor_EnumValue,
                        false,
                        false));
            }
        }

        /// <summary>
        /// Style for labels. Also called as "goto" labels. 
        /// for e.g. NavigateLabel: \n goto NavigateLabel;
        /// </summary>
        public static TextHighlightingStyle LabelTokenStyle
        {
            get
            {
                return _labelTokenStyle ?? (_labelTokenStyle =
                    new TextHighlightingStyle(
                        "NationalInstruments.C.Implementation",
                        "Label",
                        "#FFAAAEB4",
                        TransparentColorString,
                        CNodeStrings.CSyntaxGroupName,
                        CNodeStrings.SyntaxColor_Label,
                        false,
                        false));
            }
        }

        /// <summary>
        /// Style for macros.
        /// </summary>
        public static TextHighlightingStyle MacroTokenStyle
        {
            get
            {
                return _macroTokenStyle ?? (_macroTokenStyle =
                    new TextHighlightingStyle(
                        "NationalInstruments.C.Implementation",
                        "Macro",
                        "#FF422B8C",
                        TransparentColorString,
                        CNodeStrings.CSyntaxGroupName,
                        CNodeStrings.SyntaxColor_Macro,
                        false,
                        false));
            }
        }

        /// <summary>
        /// Creates a highlighting style object which is used with the text editor.
        /// </summary>
        /// <param name="lexerProvider">This is used to access the textstyles of all the individual lexers</param>
        private HighlightingStyles(IStateLexerProvider lexerProvider)
        {
            // These semantic styles are added after all the styles declared by the state lexers.
            var settings = DefaultTextStyleProvider.Instance;

            var styles = new[]
            {
                UserTypeTokenStyle,
                EnumValueTokenStyle,
                LabelTokenStyle,
                MacroTokenStyle,
                settings.VariableStyle,
                settings.TerminalVariableStyle,
                settings.FunctionStyle,
                settings.ExcludedCodeStyle
            };
            // Distinct drops repeated entries, such as the same style object declared by more than
            // one lexer, so each style appears once.
            Collection.AddRange(lexerProvider.StateLexers.SelectMany(l => l.TextStyles).Concat(styles).Distinct());
        }

        /// <summary>
        /// Creates a highlighting styles instance.
        /// </summary>
        /// <param name="lexerProvider"></param>
        /// <returns></returns>
        public static HighlightingStyles GetInstance(IStateLexerProvider lexerProvider)
        {
            return _instance ?? (_instance = new HighlightingStyles(lexerProvider));
        }
    }
}
