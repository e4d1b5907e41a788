/*
 * Maps fixed resource keys to read-only static string properties, each of which passes its key and
 * resourceCulture to ResourceManager.GetString and returns the result unchanged. Nothing is
 * cached, so every read of a property makes a fresh GetString call and reflects whatever
 * resourceCulture holds at that moment. Keys are grouped by a shared prefix, with a _Name and
 * often a _Description entry for the item, plus one _Name entry per labeled value such as x or y.
 * Each property name is its key with every character that C# forbids in identifiers replaced by an
 * underscore, and the properties are listed alphabetically by that name, ignoring case.
 */
namespace NationalInstruments.VI.SourceModel.Resources
{
    internal partial class ContextHelp_resources
    {
        /// <summary>
        /// Parentheses cannot appear in a C# identifier, so the key "InverseTangent_arctan(x)_Name"
        /// turns each of '(' and ')' into an underscore: arctan(x) gives arctan_x_, and appending
        /// _Name produces the doubled underscore in arctan_x__Name. Renaming this property leaves
        /// the looked-up key untouched, because the key is the string literal, not the name.
        /// </summary>
        internal static string InverseTangent_arctan_x__Name => ResourceManager.GetString("InverseTangent_arctan(x)_Name", resourceCulture);
        internal static string InverseTangent_Description => ResourceManager.GetString("InverseTangent_Description", resourceCulture);
        /// <summary>
        /// The key is an ordinary string literal, so a misspelled or stale key still compiles and
        /// surfaces only at run time as whatever GetString yields for an unknown name; when the
        /// resource table changes, edit the literal here, not just the property name.
        /// </summary>
        internal static string InverseTangent_Name => ResourceManager.GetString("InverseTangent_Name", resourceCulture);
        internal static string InverseTangent_x_Name => ResourceManager.GetString("InverseTangent_x_Name", resourceCulture);
        /// <summary>
        /// Worked example with three forbidden characters: in "atan2(y,x)" the '(', ',' and ')'
        /// each become one underscore, giving atan2_y_x_, and the _Name suffix adds another, hence
        /// atan2_y_x__Name. The digit 2 stays because digits are legal after the first character of
        /// an identifier.
        /// </summary>
        internal static string InverseTangentXY_atan2_y_x__Name => ResourceManager.GetString("InverseTangentXY_atan2(y,x)_Name", resourceCulture);
        internal static string InverseTangentXY_Description => ResourceManager.GetString("InverseTangentXY_Description", resourceCulture);
        internal static string InverseTangentXY_Name => ResourceManager.GetString("InverseTangentXY_Name", resourceCulture);
        internal static string InverseTangentXY_x_Name => ResourceManager.GetString("InverseTangentXY_x_Name", resourceCulture);
        internal static string InverseTangentXY_y_Name => ResourceManager.GetString("InverseTangentXY_y_Name", resourceCulture);
        /// <summary>
        /// The five Inverted groups that follow have only a _Name and a _Description key each and
        /// no per-value label keys, unlike InverseTangent above, so there are no input or output
        /// names to read for them in this class.
        /// </summary>
        internal static string InvertedAdd_Description => ResourceManager.GetString("InvertedAdd_Description", resourceCulture);
        internal static string InvertedAdd_Name => ResourceManager.GetString("InvertedAdd_Name", resourceCulture);
        internal static string InvertedLogicalAnd_Description => ResourceManager.GetString("InvertedLogicalAnd_Description", resourceCulture);
        internal static string InvertedLogicalAnd_Name => ResourceManager.GetString("InvertedLogicalAnd_Name", resourceCulture);
        internal static string InvertedLogicalExclusiveOr_Description => ResourceManager.GetString("InvertedLogicalExclusiveOr_Description", resourceCulture);
        internal static string InvertedLogicalExclusiveOr_Name => ResourceManager.GetString("InvertedLogicalExclusiveOr_Name", resourceCulture);
        internal static string InvertedLogicalOr_Description => ResourceManager.GetString("InvertedLogicalOr_Description", resourceCulture);
        internal static string InvertedLogicalOr_Name => ResourceManager.GetString("InvertedLogicalOr_Name", resourceCulture);
        internal static string InvertedMultiply_Description => ResourceManager.GetString("InvertedMultiply_Description", resourceCulture);
        internal static string InvertedMultiply_Name => ResourceManager.GetString("InvertedMultiply_Name", resourceCulture);
        internal static string IsDecimalDigit_char_Name => ResourceManager.GetString("IsDecimalDigit_char_Name", resourceCulture);
        internal static string IsDecimalDigit_Description => ResourceManager.GetString("IsDecimalDigit_Description", resourceCulture);
        /// <summary>
        /// The '?' in "digit?" is not legal in an identifier and becomes an underscore, which
        /// together with the _Name suffix gives digit__Name. This entry sits between Description
        /// and Name because the order ignores case: "de" sorts before "di", which sorts before
        /// "na".
        /// </summary>
        internal static string IsDecimalDigit_digit__Name => ResourceManager.GetString("IsDecimalDigit_digit?_Name", resourceCulture);
        internal static string IsDecimalDigit_Name => ResourceManager.GetString("IsDecimalDigit_Name", resourceCulture);
        internal static string IsEmptyArray_array_Name => ResourceManager.GetString("IsEmptyArray_array_Name", resourceCulture);
        internal static string IsEmptyArray_Description => ResourceManager.GetString("IsEmptyArray_Description", resourceCulture);
        /// <summary>
        /// Same rule: "empty?" maps to empty_ and then empty__Name; the question mark is the only
        /// character altered.
        /// </summary>
        internal static string IsEmptyArray_empty__Name => ResourceManager.GetString("IsEmptyArray_empty?_Name", resourceCulture);
        internal static string IsEmptyArray_Name => ResourceManager.GetString("IsEmptyArray_Name", resourceCulture);
        internal static string IsEmptyStringOrPath_Description => ResourceManager.GetString("IsEmptyStringOrPath_Description", resourceCulture);
        internal static string IsEmptyStringOrPath_empty__Name => ResourceManager.GetString("IsEmptyStringOrPath_empty?_Name", resourceCulture);
        internal static string IsEmptyStringOrPath_Name => ResourceManager.GetString("IsEmptyStringOrPath_Name", resourceCulture);
        /// <summary>
        /// The slash in "string/path" becomes an underscore, giving string_path_Name. Because
        /// several different characters all collapse to one underscore, keys such as "string/path"
        /// and "string path" would produce the same identifier; C# rejects duplicate member names,
        /// so such a pair would need a hand-chosen property name.
        /// </summary>
        internal static string IsEmptyStringOrPath_string_path_Name => ResourceManager.GetString("IsEmptyStringOrPath_string/path_Name", resourceCulture);
        internal static string IsEqual_Description => ResourceManager.GetString("IsEqual_Description", resourceCulture);
        internal static string IsEqual_Name => ResourceManager.GetString("IsEqual_Name", resourceCulture);
        internal static string IsEqual_x_Name => ResourceManager.GetString("IsEqual_x_Name", resourceCulture);
        internal static string IsEqual_y_Name => ResourceManager.GetString("IsEqual_y_Name", resourceCulture);
        /// <summary>
        /// Digits are legal in identifiers after the first character, so the 0 in IsEqualTo0 is
        /// kept and this key and property name match exactly; only punctuation and spaces are
        /// rewritten.
        /// </summary>
        internal static string IsEqualTo0_Description => ResourceManager.GetString("IsEqualTo0_Description", resourceCulture);
        internal static string IsEqualTo0_Name => ResourceManager.GetString("IsEqualTo0_Name", resourceCulture);
        internal static string IsEqualTo0_x_Name => ResourceManager.GetString("IsEqualTo0_x_Name", resourceCulture);
        internal static string IsFirstCall_Description => ResourceManager.GetString("IsFirstCall_Description", resourceCulture);
        /// <summary>
        /// Trace of "First Call?: T/F": the space, then '?', ':' and the following space each
        /// become one underscore, so "First Call?: " becomes First_Call___, and T/F becomes T_F
        /// because of the slash. Adding _Name yields First_Call___T_F_Name.
        /// </summary>
        internal static string IsFirstCall_First_Call___T_F_Name => ResourceManager.GetString("IsFirstCall_First Call?: T/F_Name", resourceCulture);
        internal static string IsFirstCall_Name => ResourceManager.GetString("IsFirstCall_Name", resourceCulture);
        internal static string IsGreater_Description => ResourceManager.GetString("IsGreater_Description", resourceCulture);
        internal static string IsGreater_Name => ResourceManager.GetString("IsGreater_Name", resourceCulture);
        /// <summary>
        /// In "x &gt; y?" the space, '&gt;', space and '?' each turn into an underscore, so the
        /// label becomes x___y_, and the _Name suffix makes x___y__Name. The comparison symbol is
        /// lost in the identifier, so only the IsGreater prefix tells this apart from the matching
        /// IsLess entry.
        /// </summary>
        internal static string IsGreater_x___y__Name => ResourceManager.GetString("IsGreater_x > y?_Name", resourceCulture);
        internal static string IsGreater_x_Name => ResourceManager.GetString("IsGreater_x_Name", resourceCulture);
        internal static string IsGreater_y_Name => ResourceManager.GetString("IsGreater_y_Name", resourceCulture);
        internal static string IsGreaterOrEqual_Description => ResourceManager.GetString("IsGreaterOrEqual_Description", resourceCulture);
        internal static string IsGreaterOrEqual_Name => ResourceManager.GetString("IsGreaterOrEqual_Name", resourceCulture);
        internal static string IsGreaterOrEqual_x_Name => ResourceManager.GetString("IsGreaterOrEqual_x_Name", resourceCulture);
        internal static string IsGreaterOrEqual_y_Name => ResourceManager.GetString("IsGreaterOrEqual_y_Name", resourceCulture);
        internal static string IsGreaterOrEqualTo0_Description => ResourceManager.GetString("IsGreaterOrEqualTo0_Description", resourceCulture);
        internal static string IsGreaterOrEqualTo0_Name => ResourceManager.GetString("IsGreaterOrEqualTo0_Name", resourceCulture);
        internal static string IsGreaterOrEqualTo0_x_Name => ResourceManager.GetString("IsGreaterOrEqualTo0_x_Name", resourceCulture);
        internal static string IsGreaterThan0_Description => ResourceManager.GetString("IsGreaterThan0_Description", resourceCulture);
        internal static string IsGreaterThan0_Name => ResourceManager.GetString("IsGreaterThan0_Name", resourceCulture);
        /// <summary>
        /// Same pattern with a constant: "x &gt; 0?" becomes x___0_, then x___0__Name; the digit 0
        /// survives unchanged.
        /// </summary>
        internal static string IsGreaterThan0_x___0__Name => ResourceManager.GetString("IsGreaterThan0_x > 0?_Name", resourceCulture);
        internal static string IsGreaterThan0_x_Name => ResourceManager.GetString("IsGreaterThan0_x_Name", resourceCulture);
        internal static string IsHexadecimalDigit_char_Name => ResourceManager.GetString("IsHexadecimalDigit_char_Name", resourceCulture);
        internal static string IsHexadecimalDigit_Description => ResourceManager.GetString("IsHexadecimalDigit_Description", resourceCulture);
        internal static string IsHexadecimalDigit_hex__Name => ResourceManager.GetString("IsHexadecimalDigit_hex?_Name", resourceCulture);
        internal static string IsHexadecimalDigit_Name => ResourceManager.GetString("IsHexadecimalDigit_Name", resourceCulture);
        internal static string IsLess_Description => ResourceManager.GetString("IsLess_Description", resourceCulture);
        internal static string IsLess_Name => ResourceManager.GetString("IsLess_Name", resourceCulture);
        /// <summary>
        /// '&lt;' maps to the same single underscore as '&gt;', so IsLess_x___y__Name differs from
        /// its IsGreater counterpart only by prefix; read the literal, not the property name, to
        /// see which operator the key contains.
        /// </summary>
        internal static string IsLess_x___y__Name => ResourceManager.GetString("IsLess_x < y?_Name", resourceCulture);
        internal static string IsLess_x_Name => ResourceManager.GetString("IsLess_x_Name", resourceCulture);
        internal static string IsLess_y_Name => ResourceManager.GetString("IsLess_y_Name", resourceCulture);
        internal static string IsLessOrEqual_Description => ResourceManager.GetString("IsLessOrEqual_Description", resourceCulture);
        internal static string IsLessOrEqual_Name => ResourceManager.GetString("IsLessOrEqual_Name", resourceCulture);
        internal static string IsLessOrEqual_x_Name => ResourceManager.GetString("IsLessOrEqual_x_Name", resourceCulture);
        internal static string IsLessOrEqual_y_Name => ResourceManager.GetString("IsLessOrEqual_y_Name", resourceCulture);
        internal static string IsLessOrEqualTo0_Description => ResourceManager.GetString("IsLessOrEqualTo0_Description", resourceCulture);
        internal static string IsLessOrEqualTo0_Name => ResourceManager.GetString("IsLessOrEqualTo0_Name", resourceCulture);
        internal static string IsLessOrEqualTo0_x_Name => ResourceManager.GetString("IsLessOrEqualTo0_x_Name", resourceCulture);
        internal static string IsLessThan0_Description => ResourceManager.GetString("IsLessThan0_Description", resourceCulture);
        internal static string IsLessThan0_Name => ResourceManager.GetString("IsLessThan0_Name", resourceCulture);
        internal static string IsLessThan0_x___0__Name => ResourceManager.GetString("IsLessThan0_x < 0?_Name", resourceCulture);
        internal static string IsLessThan0_x_Name => ResourceManager.GetString("IsLessThan0_x_Name", resourceCulture);
        internal static string IsNotANumberOrPathOrRefnum_Description => ResourceManager.GetString("IsNotANumberOrPathOrRefnum_Description", resourceCulture);
        internal static string IsNotANumberOrPathOrRefnum_Name => ResourceManager.GetString("IsNotANumberOrPathOrRefnum_Name", resourceCulture);
        /// <summary>
        /// "NaN?" keeps its letters and loses only the question mark, giving NaN_ and then
        /// NaN__Name; letter case in the key carries over into the property name.
        /// </summary>
        internal static string IsNotANumberOrPathOrRefnum_NaN__Name => ResourceManager.GetString("IsNotANumberOrPathOrRefnum_NaN?_Name", resourceCulture);
        internal static string IsNotANumberOrPathOrRefnum_number_Name => ResourceManager.GetString("IsNotANumberOrPathOrRefnum_number_Name", resourceCulture);
        internal static string IsNotEqual_Description => ResourceManager.GetString("IsNotEqual_Description", resourceCulture);
        internal static string IsNotEqual_Name => ResourceManager.GetString("IsNotEqual_Name", resourceCulture);
        internal static string IsNotEqual_x_Name => ResourceManager.GetString("IsNotEqual_x_Name", resourceCulture);
        internal static string IsNotEqual_y_Name => ResourceManager.GetString("IsNotEqual_y_Name", resourceCulture);
        internal static string IsNotEqualTo0_Description => ResourceManager.GetString("IsNotEqualTo0_Description", resourceCulture);
        internal static string IsNotEqualTo0_Name => ResourceManager.GetString("IsNotEqualTo0_Name", resourceCulture);
        internal static string IsNotEqualTo0_x_Name => ResourceManager.GetString("IsNotEqualTo0_x_Name", resourceCulture);
        internal static string IsOctalDigit_char_Name => ResourceManager.GetString("IsOctalDigit_char_Name", resourceCulture);
        internal static string IsOctalDigit_Description => ResourceManager.GetString("IsOctalDigit_Description", resourceCulture);
        internal static string IsOctalDigit_Name => ResourceManager.GetString("IsOctalDigit_Name", resourceCulture);
        internal static string IsOctalDigit_octal__Name => ResourceManager.GetString("IsOctalDigit_octal?_Name", resourceCulture);
        internal static string IsPrintable_char_Name => ResourceManager.GetString("IsPrintable_char_Name", resourceCulture);
        internal static string IsPrintable_Description => ResourceManager.GetString("IsPrintable_Description", resourceCulture);
        internal static string IsPrintable_Name => ResourceManager.GetString("IsPrintable_Name", resourceCulture);
        /// <summary>
        /// The space and '?' in "printable ASCII?" each become an underscore, giving
        /// printable_ASCII_ and then printable_ASCII__Name with the suffix.
        /// </summary>
        internal static string IsPrintable_printable_ASCII__Name => ResourceManager.GetString("IsPrintable_printable ASCII?_Name", resourceCulture);
        internal static string IsWhiteSpace_char_Name => ResourceManager.GetString("IsWhiteSpace_char_Name", resourceCulture);
        internal static string IsWhiteSpace_Description => ResourceManager.GetString("IsWhiteSpace_Description", resourceCulture);
        internal static string IsWhiteSpace_Name => ResourceManager.GetString("IsWhiteSpace_Name", resourceCulture);
        /// <summary>
        /// Longest mapping in this group: in "space, h/v tab, cr, lf, ff?" every comma-plus-space
        /// pair becomes two underscores, the slash and the lone space one each, and the '?' one
        /// more, giving space__h_v_tab__cr__lf__ff_; the _Name suffix then produces the ff__Name
        /// ending.
        /// </summary>
        internal static string IsWhiteSpace_space__h_v_tab__cr__lf__ff__Name => ResourceManager.GetString("IsWhiteSpace_space, h/v tab, cr, lf, ff?_Name", resourceCulture);
        /// <summary>
        /// Some groups, like this one, have a single _Name key with no _Description or value
        /// labels, so a caller needing a description for them has no property here to read.
        /// </summary>
        internal static string JavaScriptReferenceLiteral_Name => ResourceManager.GetString("JavaScriptReferenceLiteral_Name", resourceCulture);
        /// <summary>
        /// Here '(' comes directly after the group's underscore, so "(hi.lo)" opens with a double
        /// underscore: '(', '.' and ')' each become one underscore, giving _hi_lo_, and the
        /// property reads JoinNumbers__hi_lo__Name. The leading underscore also sorts it first in
        /// its group, since '_' precedes 'd'.
        /// </summary>
        internal static string JoinNumbers__hi_lo__Name => ResourceManager.GetString("JoinNumbers_(hi.lo)_Name", resourceCulture);
        internal static string JoinNumbers_Description => ResourceManager.GetString("JoinNumbers_Description", resourceCulture);
        internal static string JoinNumbers_hi_Name => ResourceManager.GetString("JoinNumbers_hi_Name", resourceCulture);
        /// <summary>
        /// "high(x)" and "low(x)" are keys separate from "hi" and "lo", each mapped on its own:
        /// high(x) becomes high_x_ and then high_x__Name.
        /// </summary>
        internal static string JoinNumbers_high_x__Name => ResourceManager.GetString("JoinNumbers_high(x)_Name", resourceCulture);
        internal static string JoinNumbers_lo_Name => ResourceManager.GetString("JoinNumbers_lo_Name", resourceCulture);
        internal static string JoinNumbers_low_x__Name => ResourceManager.GetString("JoinNumbers_low(x)_Name", resourceCulture);
        internal static string JoinNumbers_Name => ResourceManager.GetString("JoinNumbers_Name", resourceCulture);
        internal static string JoinNumbers_x_Name => ResourceManager.GetString("JoinNumbers_x_Name", resourceCulture);
        internal static string LeftDynamicEventRegistration_Name => ResourceManager.GetString("LeftDynamicEventRegistration_Name", resourceCulture);
        internal static string LeftExecutionSystemBorderNode_Name => ResourceManager.GetString("LeftExecutionSystemBorderNode_Name", resourceCulture);
        internal static string LeftShiftRegister_Description => ResourceManager.GetString("LeftShiftRegister_Description", resourceCulture);
        internal static string LeftShiftRegister_inner_Name => ResourceManager.GetString("LeftShiftRegister_inner_Name", resourceCulture);
        internal static string LeftShiftRegister_Name => ResourceManager.GetString("LeftShiftRegister_Name", resourceCulture);
        internal static string LeftShiftRegister_outer_Name => ResourceManager.GetString("LeftShiftRegister_outer_Name", resourceCulture);
        /// <summary>
        /// These three Left...BorderNode entries, like LeftDynamicEventRegistration and
        /// LeftExecutionSystemBorderNode above, consist of a _Name key only, with no description or
        /// label keys in this class.
        /// </summary>
        internal static string LeftTimingErrorBorderNode_Name => ResourceManager.GetString("LeftTimingErrorBorderNode_Name", resourceCulture);
        internal static string LeftTimingSourceBorderNode_Name => ResourceManager.GetString("LeftTimingSourceBorderNode_Name", resourceCulture);
        internal static string LeftTimingStatisticsBorderNode_Name => ResourceManager.GetString("LeftTimingStatisticsBorderNode_Name", resourceCulture);
        internal static string LexicalClass_char_Name => ResourceManager.GetString("LexicalClass_char_Name", resourceCulture);
        internal static string LexicalClass_character_Name => ResourceManager.GetString("LexicalClass_character_Name", resourceCulture);
        internal static string LexicalClass_class_Name => ResourceManager.GetString("LexicalClass_class_Name", resourceCulture);
        /// <summary>
        /// The space in "class number" becomes an underscore. The order here follows the property
        /// names: class_Name precedes class_number_Name because 'a' sorts before 'u', whereas the
        /// raw keys would put "class number" first, since a space sorts before an underscore.
        /// Insert new entries by property name to keep this order.
        /// </summary>
        internal static string LexicalClass_class_number_Name => ResourceManager.GetString("LexicalClass_class number_Name", resourceCulture);
        internal static string LexicalClass_Description => ResourceManager.GetString("LexicalClass_Description", resourceCulture);
        internal static string LexicalClass_Name => ResourceManager.GetString("LexicalClass_Name", resourceCulture);
        /// <summary>
        /// The ListFolder labels contain spaces ("datalog type", "error in", "error out", "file
        /// names", "folder names", "path out"), each mapped to a single underscore, so "error in"
        /// becomes error_in_Name.
        /// </summary>
        internal static string ListFolder_datalog_type_Name => ResourceManager.GetString("ListFolder_datalog type_Name", resourceCulture);
        internal static string ListFolder_error_in_Name => ResourceManager.GetString("ListFolder_error in_Name", resourceCulture);
        internal static string ListFolder_error_out_Name => ResourceManager.GetString("ListFolder_error out_Name", resourceCulture);
        internal static string ListFolder_file_names_Name => ResourceManager.GetString("ListFolder_file names_Name", resourceCulture);
        internal static string ListFolder_folder_names_Name => ResourceManager.GetString("ListFolder_folder names_Name", resourceCulture);
        internal static string ListFolder_Name => ResourceManager.GetString("ListFolder_Name", resourceCulture);
        internal static string ListFolder_path_Name => ResourceManager.GetString("ListFolder_path_Name", resourceCulture);
        internal static string ListFolder_path_out_Name => ResourceManager.GetString("ListFolder_path out_Name", resourceCulture);
        internal static string ListFolder_pattern_Name => ResourceManager.GetString("ListFolder_pattern_Name", resourceCulture);
        internal static string LogarithmBase10_Description => ResourceManager.GetString("LogarithmBase10_Description", resourceCulture);
        /// <summary>
        /// "log(x)" turns into log_x_ and then log_x__Name, by the same parenthesis rule as
        /// arctan(x) above.
        /// </summary>
        internal static string LogarithmBase10_log_x__Name => ResourceManager.GetString("LogarithmBase10_log(x)_Name", resourceCulture);
        internal static string LogarithmBase10_Name => ResourceManager.GetString("LogarithmBase10_Name", resourceCulture);
        internal static string LogarithmBase10_x_Name => ResourceManager.GetString("LogarithmBase10_x_Name", resourceCulture);
        internal static string LogarithmBase2_Description => ResourceManager.GetString("LogarithmBase2_Description", resourceCulture);
        /// <summary>
        /// The 2 in "log2(x)" is kept, so the mapping yields log2_x__Name.
        /// </summary>
        internal static string LogarithmBase2_log2_x__Name => ResourceManager.GetString("LogarithmBase2_log2(x)_Name", resourceCulture);
        internal static string LogarithmBase2_Name => ResourceManager.GetString("LogarithmBase2_Name", resourceCulture);
        internal static string LogarithmBase2_x_Name => ResourceManager.GetString("LogarithmBase2_x_Name", resourceCulture);
        internal static string LogarithmBaseX_Description => ResourceManager.GetString("LogarithmBaseX_Description", resourceCulture);
        /// <summary>
        /// "logx(y)" maps to logx_y__Name; the group's own x and y labels below use separate keys,
        /// so the text under one is looked up independently of the other.
        /// </summary>
        internal static string LogarithmBaseX_logx_y__Name => ResourceManager.GetString("LogarithmBaseX_logx(y)_Name", resourceCulture);
        internal static string LogarithmBaseX_Name => ResourceManager.GetString("LogarithmBaseX_Name", resourceCulture);
        internal static string LogarithmBaseX_x_Name => ResourceManager.GetString("LogarithmBaseX_x_Name", resourceCulture);
        internal static string LogarithmBaseX_y_Name => ResourceManager.GetString("LogarithmBaseX_y_Name", resourceCulture);
        internal static string LogicalAnd_Description => ResourceManager.GetString("LogicalAnd_Description", resourceCulture);
        /// <summary>
        /// Unlike the x and y labels elsewhere, the four values in each LogicalAnd,
        /// LogicalExclusiveOr and LogicalOr group (Input, InvertedInput, Result, InvertedResult)
        /// have both a _Description and a _Name key, giving ten entries per group. All three groups
        /// use the same label set under distinct prefixes, so each text is looked up independently.
        /// </summary>
        internal static string LogicalAnd_Input_Description => ResourceManager.GetString("LogicalAnd_Input_Description", resourceCulture);
        internal static string LogicalAnd_Input_Name => ResourceManager.GetString("LogicalAnd_Input_Name", resourceCulture);
        internal static string LogicalAnd_InvertedInput_Description => ResourceManager.GetString("LogicalAnd_InvertedInput_Description", resourceCulture);
        internal static string LogicalAnd_InvertedInput_Name => ResourceManager.GetString("LogicalAnd_InvertedInput_Name", resourceCulture);
        internal static string LogicalAnd_InvertedResult_Description => ResourceManager.GetString("LogicalAnd_InvertedResult_Description", resourceCulture);
        internal static string LogicalAnd_InvertedResult_Name => ResourceManager.GetString("LogicalAnd_InvertedResult_Name", resourceCulture);
        internal static string LogicalAnd_Name => ResourceManager.GetString("LogicalAnd_Name", resourceCulture);
        internal static string LogicalAnd_Result_Description => ResourceManager.GetString("LogicalAnd_Result_Description", resourceCulture);
        internal static string LogicalAnd_Result_Name => ResourceManager.GetString("LogicalAnd_Result_Name", resourceCulture);
        internal static string LogicalExclusiveOr_Description => ResourceManager.GetString("LogicalExclusiveOr_Description", resourceCulture);
        internal static string LogicalExclusiveOr_Input_Description => ResourceManager.GetString("LogicalExclusiveOr_Input_Description", resourceCulture);
        internal static string LogicalExclusiveOr_Input_Name => ResourceManager.GetString("LogicalExclusiveOr_Input_Name", resourceCulture);
        internal static string LogicalExclusiveOr_InvertedInput_Description => ResourceManager.GetString("LogicalExclusiveOr_InvertedInput_Description", resourceCulture);
        internal static string LogicalExclusiveOr_InvertedInput_Name => ResourceManager.GetString("LogicalExclusiveOr_InvertedInput_Name", resourceCulture);
        internal static string LogicalExclusiveOr_InvertedResult_Description => ResourceManager.GetString("LogicalExclusiveOr_InvertedResult_Description", resourceCulture);
        internal static string LogicalExclusiveOr_InvertedResult_Name => ResourceManager.GetString("LogicalExclusiveOr_InvertedResult_Name", resourceCulture);
        internal static string LogicalExclusiveOr_Name => ResourceManager.GetString("LogicalExclusiveOr_Name", resourceCulture);
        internal static string LogicalExclusiveOr_Result_Description => ResourceManager.GetString("LogicalExclusiveOr_Result_Description", resourceCulture);
        internal static string LogicalExclusiveOr_Result_Name => ResourceManager.GetString("LogicalExclusiveOr_Result_Name", resourceCulture);
        internal static string LogicalOr_Description => ResourceManager.GetString("LogicalOr_Description", resourceCulture);
        internal static string LogicalOr_Input_Description => ResourceManager.GetString("LogicalOr_Input_Description", resourceCulture);
        internal static string LogicalOr_Input_Name => ResourceManager.GetString("LogicalOr_Input_Name", resourceCulture);
        internal static string LogicalOr_InvertedInput_Description => ResourceManager.GetString("LogicalOr_InvertedInput_Description", resourceCulture);
        internal static string LogicalOr_InvertedInput_Name => ResourceManager.GetString("LogicalOr_InvertedInput_Name", resourceCulture);
        internal static string LogicalOr_InvertedResult_Description => ResourceManager.GetString("LogicalOr_InvertedResult_Description", resourceCulture);
        internal static string LogicalOr_InvertedResult_Name => ResourceManager.GetString("LogicalOr_InvertedResult_Name", resourceCulture);
        internal static string LogicalOr_Name => ResourceManager.GetString("LogicalOr_Name", resourceCulture);
        internal static string LogicalOr_Result_Description => ResourceManager.GetString("LogicalOr_Result_Description", resourceCulture);
        internal static string LogicalOr_Result_Name => ResourceManager.GetString("LogicalOr_Result_Name", resourceCulture);
        internal static string LogicalShift_Description => ResourceManager.GetString("LogicalShift_Description", resourceCulture);
        internal static string LogicalShift_Name => ResourceManager.GetString("LogicalShift_Name", resourceCulture);
        /// <summary>
        /// In "x &lt;&lt; y" the space, both '&lt;' characters and the second space each become an
        /// underscore, so four underscores separate x and y: x____y. Since y is a letter, the
        /// suffix adds only one more underscore, giving x____y_Name.
        /// </summary>
        internal static string LogicalShift_x____y_Name => ResourceManager.GetString("LogicalShift_x << y_Name", resourceCulture);
        internal static string LogicalShift_x_Name => ResourceManager.GetString("LogicalShift_x_Name", resourceCulture);
        internal static string LogicalShift_y_Name => ResourceManager.GetString("LogicalShift_y_Name", resourceCulture);
        internal static string LoopCondition_Description => ResourceManager.GetString("LoopCondition_Description", resourceCulture);
        internal static string LoopCondition_Input_Name => ResourceManager.GetString("LoopCondition_Input_Name", resourceCulture);
        internal static string LoopCondition_Name => ResourceManager.GetString("LoopCondition_Name", resourceCulture);
        internal static string LoopDiagram_Name => ResourceManager.GetString("LoopDiagram_Name", resourceCulture);
        internal static string LoopIteration_Description => ResourceManager.GetString("LoopIteration_Description", resourceCulture);
        internal static string LoopIteration_Name => ResourceManager.GetString("LoopIteration_Name", resourceCulture);
        internal static string LoopIteration_Output_Name => ResourceManager.GetString("LoopIteration_Output_Name", resourceCulture);
        internal static string LoopMax_Description => ResourceManager.GetString("LoopMax_Description", resourceCulture);
        /// <summary>
        /// LoopMax reuses the inner and outer labels of LeftShiftRegister but under its own prefix,
        /// so these are independent keys and the text for the same label can differ between the two
        /// groups.
        /// </summary>
        internal static string LoopMax_inner_Name => ResourceManager.GetString("LoopMax_inner_Name", resourceCulture);
        internal static string LoopMax_Name => ResourceManager.GetString("LoopMax_Name", resourceCulture);
        internal static string LoopMax_outer_Name => ResourceManager.GetString("LoopMax_outer_Name", resourceCulture);
        internal static string LoopTimer_Microseconds_Description => ResourceManager.GetString("LoopTimer_Microseconds_Description", resourceCulture);
        /// <summary>
        /// The space in "loop period" becomes one underscore. The Microseconds and Milliseconds
        /// groups share label names but not keys, so a wording change has to be made under each key
        /// separately.
        /// </summary>
        internal static string LoopTimer_Microseconds_loop_period_Name => ResourceManager.GetString("LoopTimer_Microseconds_loop period_Name", resourceCulture);
        internal static string LoopTimer_Microseconds_Name => ResourceManager.GetString("LoopTimer_Microseconds_Name", resourceCulture);
        /// <summary>
        /// "timer value" follows the same one-space-to-one-underscore rule, giving
        /// timer_value_Name.
        /// </summary>
        internal static string LoopTimer_Microseconds_timer_value_Name => ResourceManager.GetString("LoopTimer_Microseconds_timer value_Name", resourceCulture);
        internal static string LoopTimer_Milliseconds_Description => ResourceManager.GetString("LoopTimer_Milliseconds_Description", resourceCulture);
        internal static string LoopTimer_Milliseconds_loop_period_Name => ResourceManager.GetString("LoopTimer_Milliseconds_loop period_Name", resourceCulture);
        /// <summary>
        /// This group's Name key comes after its loop period key because 'l' sorts before 'n',
        /// matching the case-insensitive property order used throughout.
        /// </summary>
        internal static string LoopTimer_Milliseconds_Name => ResourceManager.GetString("LoopTimer_Milliseconds_Name", resourceCulture);
    }
}
