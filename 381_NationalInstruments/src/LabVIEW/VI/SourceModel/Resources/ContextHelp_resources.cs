/*
 * Exposes a fixed set of localized strings as static read-only properties, each of which passes
 * one hard-coded key and the class's resourceCulture to ResourceManager.GetString and returns the
 * result unchanged. No state is kept here and nothing is cached, so every property read performs a
 * fresh lookup and the properties can be read in any order. The keys follow a pattern of an
 * element prefix, an optional label segment and a trailing _Name or _Description. Where a key
 * holds characters that C# identifiers cannot contain, the property name swaps each of them for an
 * underscore. The string literal, not the property name, is what links a property to its resource
 * entry.
 */
namespace NationalInstruments.LabVIEW.VI.SourceModel.Resources {
    internal partial class ContextHelp_resources {
        
        /// <summary>
        /// The getter looks up its string again on every read, with resourceCulture as it stands at
        /// that moment. If that culture changes between two reads of this property, the second read
        /// can return a different translation. Callers that need a stable value must keep their own
        /// copy.
        /// </summary>
        internal static string InvertedLogicalExclusiveOr_Description {
            get {
                return ResourceManager.GetString("InvertedLogicalExclusiveOr_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each element here has a _Name key paired with a _Description key. Renaming the C#
        /// property leaves the lookup unchanged, because only the string literal is sent to
        /// GetString. Editing the literal points the property at a different resource entry, and
        /// the resource table has to change with it.
        /// </summary>
        internal static string InvertedLogicalExclusiveOr_Name {
            get {
                return ResourceManager.GetString("InvertedLogicalExclusiveOr_Name", resourceCulture);
            }
        }
        
        internal static string InvertedLogicalOr_Description {
            get {
                return ResourceManager.GetString("InvertedLogicalOr_Description", resourceCulture);
            }
        }
        
        internal static string InvertedLogicalOr_Name {
            get {
                return ResourceManager.GetString("InvertedLogicalOr_Name", resourceCulture);
            }
        }
        
        internal static string InvertedMultiply_Description {
            get {
                return ResourceManager.GetString("InvertedMultiply_Description", resourceCulture);
            }
        }
        
        internal static string InvertedMultiply_Name {
            get {
                return ResourceManager.GetString("InvertedMultiply_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// In keys made only of identifier-safe characters, the property name matches the key
        /// exactly. IsDecimalDigit_char_Name reads the entry "IsDecimalDigit_char_Name" with
        /// nothing renamed.
        /// </summary>
        internal static string IsDecimalDigit_char_Name {
            get {
                return ResourceManager.GetString("IsDecimalDigit_char_Name", resourceCulture);
            }
        }
        
        internal static string IsDecimalDigit_Description {
            get {
                return ResourceManager.GetString("IsDecimalDigit_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key contains '?', which an identifier cannot hold, so the property name uses '_' in
        /// its place. Worked through: "IsDecimalDigit_digit?_Name" becomes digit, then '?' to '_',
        /// then "_Name", which gives IsDecimalDigit_digit__Name. The double underscore therefore
        /// marks a dropped character, not an empty segment.
        /// </summary>
        internal static string IsDecimalDigit_digit__Name {
            get {
                return ResourceManager.GetString("IsDecimalDigit_digit?_Name", resourceCulture);
            }
        }
        
        internal static string IsDecimalDigit_Name {
            get {
                return ResourceManager.GetString("IsDecimalDigit_Name", resourceCulture);
            }
        }
        
        internal static string IsEmptyArray_array_Name {
            get {
                return ResourceManager.GetString("IsEmptyArray_array_Name", resourceCulture);
            }
        }
        
        internal static string IsEmptyArray_Description {
            get {
                return ResourceManager.GetString("IsEmptyArray_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The same '?' to '_' swap happens here: "empty?" becomes "empty_", and the "_Name" suffix
        /// follows it. IsEmptyStringOrPath further down uses the same label and the same mapping,
        /// but it reads a separate key.
        /// </summary>
        internal static string IsEmptyArray_empty__Name {
            get {
                return ResourceManager.GetString("IsEmptyArray_empty?_Name", resourceCulture);
            }
        }
        
        internal static string IsEmptyArray_Name {
            get {
                return ResourceManager.GetString("IsEmptyArray_Name", resourceCulture);
            }
        }
        
        internal static string IsEmptyStringOrPath_Description {
            get {
                return ResourceManager.GetString("IsEmptyStringOrPath_Description", resourceCulture);
            }
        }
        
        internal static string IsEmptyStringOrPath_empty__Name {
            get {
                return ResourceManager.GetString("IsEmptyStringOrPath_empty?_Name", resourceCulture);
            }
        }
        
        internal static string IsEmptyStringOrPath_Name {
            get {
                return ResourceManager.GetString("IsEmptyStringOrPath_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The '/' in "string/path" is swapped for '_', giving string_path. Because the mapping
        /// loses characters, the property name cannot recover the key. The literal is the only
        /// reliable source of the exact text looked up.
        /// </summary>
        internal static string IsEmptyStringOrPath_string_path_Name {
            get {
                return ResourceManager.GetString("IsEmptyStringOrPath_string/path_Name", resourceCulture);
            }
        }
        
        internal static string IsEqual_Description {
            get {
                return ResourceManager.GetString("IsEqual_Description", resourceCulture);
            }
        }
        
        internal static string IsEqual_Name {
            get {
                return ResourceManager.GetString("IsEqual_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// IsEqual_x_Name and IsEqual_y_Name are separate keys from the x and y keys of IsNotEqual,
        /// IsGreater, IsLess and the other comparisons. Each element's labels can therefore be
        /// translated on their own, and changing one element's label text leaves the others alone.
        /// </summary>
        internal static string IsEqual_x_Name {
            get {
                return ResourceManager.GetString("IsEqual_x_Name", resourceCulture);
            }
        }
        
        internal static string IsEqual_y_Name {
            get {
                return ResourceManager.GetString("IsEqual_y_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The element prefix includes the digit 0, as in IsEqualTo0. Digits are allowed inside
        /// identifiers, so they carry over into the property name without any swap.
        /// </summary>
        internal static string IsEqualTo0_Description {
            get {
                return ResourceManager.GetString("IsEqualTo0_Description", resourceCulture);
            }
        }
        
        internal static string IsEqualTo0_Name {
            get {
                return ResourceManager.GetString("IsEqualTo0_Name", resourceCulture);
            }
        }
        
        internal static string IsEqualTo0_x_Name {
            get {
                return ResourceManager.GetString("IsEqualTo0_x_Name", resourceCulture);
            }
        }
        
        internal static string IsFirstCall_Description {
            get {
                return ResourceManager.GetString("IsFirstCall_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Four characters are swapped in this key. Worked through: "First Call?: T/F" maps the
        /// space, '?', ':', space and '/' to underscores in turn, giving First_Call___T_F.
        /// Appending "_Name" produces the property IsFirstCall_First_Call___T_F_Name. The run of
        /// three underscores comes from '?', ':' and the space that follows them.
        /// </summary>
        internal static string IsFirstCall_First_Call___T_F_Name {
            get {
                return ResourceManager.GetString("IsFirstCall_First Call?: T/F_Name", resourceCulture);
            }
        }
        
        internal static string IsFirstCall_Name {
            get {
                return ResourceManager.GetString("IsFirstCall_Name", resourceCulture);
            }
        }
        
        internal static string IsFloatingPointEqual_Description {
            get {
                return ResourceManager.GetString("IsFloatingPointEqual_Description", resourceCulture);
            }
        }
        
        internal static string IsFloatingPointEqual_Name {
            get {
                return ResourceManager.GetString("IsFloatingPointEqual_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The tolerance label key has no special characters, so its property name and key are the
        /// same. IsFloatingPointEqual has three input-like labels (x, y, tolerance) and one
        /// compound label.
        /// </summary>
        internal static string IsFloatingPointEqual_tolerance_Name {
            get {
                return ResourceManager.GetString("IsFloatingPointEqual_tolerance_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked through: "x ~ y?" maps the space, '~', space and '?' to underscores, giving
        /// x___y_. Adding "_Name" gives IsFloatingPointEqual_x___y__Name. The property name does
        /// not show which operator sat between x and y; only the literal does.
        /// </summary>
        internal static string IsFloatingPointEqual_x___y__Name {
            get {
                return ResourceManager.GetString("IsFloatingPointEqual_x ~ y?_Name", resourceCulture);
            }
        }
        
        internal static string IsFloatingPointEqual_x_Name {
            get {
                return ResourceManager.GetString("IsFloatingPointEqual_x_Name", resourceCulture);
            }
        }
        
        internal static string IsFloatingPointEqual_y_Name {
            get {
                return ResourceManager.GetString("IsFloatingPointEqual_y_Name", resourceCulture);
            }
        }
        
        internal static string IsGreater_Description {
            get {
                return ResourceManager.GetString("IsGreater_Description", resourceCulture);
            }
        }
        
        internal static string IsGreater_Name {
            get {
                return ResourceManager.GetString("IsGreater_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal holds "x &gt; y?", but the property name only shows x___y__. IsLess below
        /// reads "x &lt; y?" and its property name has the same suffix. The two properties stay
        /// distinct only because of their element prefixes, so anyone adding keys must check that
        /// two labels differing only in punctuation do not end up with the same identifier under
        /// one prefix.
        /// </summary>
        internal static string IsGreater_x___y__Name {
            get {
                return ResourceManager.GetString("IsGreater_x > y?_Name", resourceCulture);
            }
        }
        
        internal static string IsGreater_x_Name {
            get {
                return ResourceManager.GetString("IsGreater_x_Name", resourceCulture);
            }
        }
        
        internal static string IsGreater_y_Name {
            get {
                return ResourceManager.GetString("IsGreater_y_Name", resourceCulture);
            }
        }
        
        internal static string IsGreaterOrEqual_Description {
            get {
                return ResourceManager.GetString("IsGreaterOrEqual_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// IsGreaterOrEqual has a _Name, a _Description and x and y label keys. Each of these is
        /// looked up on its own, and no property combines them.
        /// </summary>
        internal static string IsGreaterOrEqual_Name {
            get {
                return ResourceManager.GetString("IsGreaterOrEqual_Name", resourceCulture);
            }
        }
        
        internal static string IsGreaterOrEqual_x_Name {
            get {
                return ResourceManager.GetString("IsGreaterOrEqual_x_Name", resourceCulture);
            }
        }
        
        internal static string IsGreaterOrEqual_y_Name {
            get {
                return ResourceManager.GetString("IsGreaterOrEqual_y_Name", resourceCulture);
            }
        }
        
        internal static string IsGreaterOrEqualTo0_Description {
            get {
                return ResourceManager.GetString("IsGreaterOrEqualTo0_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "OrEqualTo0" elements have a single x label key. Their shape matches IsEqualTo0
        /// above and IsLessOrEqualTo0 below.
        /// </summary>
        internal static string IsGreaterOrEqualTo0_Name {
            get {
                return ResourceManager.GetString("IsGreaterOrEqualTo0_Name", resourceCulture);
            }
        }
        
        internal static string IsGreaterOrEqualTo0_x_Name {
            get {
                return ResourceManager.GetString("IsGreaterOrEqualTo0_x_Name", resourceCulture);
            }
        }
        
        internal static string IsGreaterThan0_Description {
            get {
                return ResourceManager.GetString("IsGreaterThan0_Description", resourceCulture);
            }
        }
        
        internal static string IsGreaterThan0_Name {
            get {
                return ResourceManager.GetString("IsGreaterThan0_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked through: "x &gt; 0?" maps the space, '&gt;', space and '?' to underscores, giving
        /// x___0_. With "_Name" added this is IsGreaterThan0_x___0__Name. IsLessThan0 further down
        /// gives an identical suffix from "x &lt; 0?".
        /// </summary>
        internal static string IsGreaterThan0_x___0__Name {
            get {
                return ResourceManager.GetString("IsGreaterThan0_x > 0?_Name", resourceCulture);
            }
        }
        
        internal static string IsGreaterThan0_x_Name {
            get {
                return ResourceManager.GetString("IsGreaterThan0_x_Name", resourceCulture);
            }
        }
        
        internal static string IsHexadecimalDigit_char_Name {
            get {
                return ResourceManager.GetString("IsHexadecimalDigit_char_Name", resourceCulture);
            }
        }
        
        internal static string IsHexadecimalDigit_Description {
            get {
                return ResourceManager.GetString("IsHexadecimalDigit_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// "hex?" becomes hex_ by the same '?' swap. IsOctalDigit ("octal?") and IsDecimalDigit
        /// ("digit?") use the same shape: a char label key plus one '?'-ended label key.
        /// </summary>
        internal static string IsHexadecimalDigit_hex__Name {
            get {
                return ResourceManager.GetString("IsHexadecimalDigit_hex?_Name", resourceCulture);
            }
        }
        
        internal static string IsHexadecimalDigit_Name {
            get {
                return ResourceManager.GetString("IsHexadecimalDigit_Name", resourceCulture);
            }
        }
        
        internal static string IsLess_Description {
            get {
                return ResourceManager.GetString("IsLess_Description", resourceCulture);
            }
        }
        
        internal static string IsLess_Name {
            get {
                return ResourceManager.GetString("IsLess_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This literal holds '&lt;' where IsGreater's holds '&gt;', yet both property names end in
        /// x___y__Name. When searching the resource table for this entry, use the literal and not
        /// the property name.
        /// </summary>
        internal static string IsLess_x___y__Name {
            get {
                return ResourceManager.GetString("IsLess_x < y?_Name", resourceCulture);
            }
        }
        
        internal static string IsLess_x_Name {
            get {
                return ResourceManager.GetString("IsLess_x_Name", resourceCulture);
            }
        }
        
        internal static string IsLess_y_Name {
            get {
                return ResourceManager.GetString("IsLess_y_Name", resourceCulture);
            }
        }
        
        internal static string IsLessOrEqual_Description {
            get {
                return ResourceManager.GetString("IsLessOrEqual_Description", resourceCulture);
            }
        }
        
        internal static string IsLessOrEqual_Name {
            get {
                return ResourceManager.GetString("IsLessOrEqual_Name", resourceCulture);
            }
        }
        
        internal static string IsLessOrEqual_x_Name {
            get {
                return ResourceManager.GetString("IsLessOrEqual_x_Name", resourceCulture);
            }
        }
        
        internal static string IsLessOrEqual_y_Name {
            get {
                return ResourceManager.GetString("IsLessOrEqual_y_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// IsLessOrEqualTo0 has only an x label key, with no '?'-ended label, so all three of its
        /// properties keep their keys unchanged.
        /// </summary>
        internal static string IsLessOrEqualTo0_Description {
            get {
                return ResourceManager.GetString("IsLessOrEqualTo0_Description", resourceCulture);
            }
        }
        
        internal static string IsLessOrEqualTo0_Name {
            get {
                return ResourceManager.GetString("IsLessOrEqualTo0_Name", resourceCulture);
            }
        }
        
        internal static string IsLessOrEqualTo0_x_Name {
            get {
                return ResourceManager.GetString("IsLessOrEqualTo0_x_Name", resourceCulture);
            }
        }
        
        internal static string IsLessThan0_Description {
            get {
                return ResourceManager.GetString("IsLessThan0_Description", resourceCulture);
            }
        }
        
        internal static string IsLessThan0_Name {
            get {
                return ResourceManager.GetString("IsLessThan0_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "x &lt; 0?" key follows the same mapping as "x &gt; 0?" under IsGreaterThan0. The
        /// element prefix is the only thing that tells the two properties apart.
        /// </summary>
        internal static string IsLessThan0_x___0__Name {
            get {
                return ResourceManager.GetString("IsLessThan0_x < 0?_Name", resourceCulture);
            }
        }
        
        internal static string IsLessThan0_x_Name {
            get {
                return ResourceManager.GetString("IsLessThan0_x_Name", resourceCulture);
            }
        }
        
        internal static string IsNotANumberOrPathOrRefnum_Description {
            get {
                return ResourceManager.GetString("IsNotANumberOrPathOrRefnum_Description", resourceCulture);
            }
        }
        
        internal static string IsNotANumberOrPathOrRefnum_Name {
            get {
                return ResourceManager.GetString("IsNotANumberOrPathOrRefnum_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "NaN?" keeps its mixed case in the property name and only its '?' becomes '_'. Letter
        /// case passes through the mapping untouched.
        /// </summary>
        internal static string IsNotANumberOrPathOrRefnum_NaN__Name {
            get {
                return ResourceManager.GetString("IsNotANumberOrPathOrRefnum_NaN?_Name", resourceCulture);
            }
        }
        
        internal static string IsNotANumberOrPathOrRefnum_number_Name {
            get {
                return ResourceManager.GetString("IsNotANumberOrPathOrRefnum_number_Name", resourceCulture);
            }
        }
        
        internal static string IsNotEqual_Description {
            get {
                return ResourceManager.GetString("IsNotEqual_Description", resourceCulture);
            }
        }
        
        internal static string IsNotEqual_Name {
            get {
                return ResourceManager.GetString("IsNotEqual_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// IsNotEqual and IsNotEqualTo0 repeat the shape of IsEqual and IsEqualTo0, with separate
        /// keys throughout. A change to one element's text does not carry over to the other.
        /// </summary>
        internal static string IsNotEqual_x_Name {
            get {
                return ResourceManager.GetString("IsNotEqual_x_Name", resourceCulture);
            }
        }
        
        internal static string IsNotEqual_y_Name {
            get {
                return ResourceManager.GetString("IsNotEqual_y_Name", resourceCulture);
            }
        }
        
        internal static string IsNotEqualTo0_Description {
            get {
                return ResourceManager.GetString("IsNotEqualTo0_Description", resourceCulture);
            }
        }
        
        internal static string IsNotEqualTo0_Name {
            get {
                return ResourceManager.GetString("IsNotEqualTo0_Name", resourceCulture);
            }
        }
        
        internal static string IsNotEqualTo0_x_Name {
            get {
                return ResourceManager.GetString("IsNotEqualTo0_x_Name", resourceCulture);
            }
        }
        
        internal static string IsOctalDigit_char_Name {
            get {
                return ResourceManager.GetString("IsOctalDigit_char_Name", resourceCulture);
            }
        }
        
        internal static string IsOctalDigit_Description {
            get {
                return ResourceManager.GetString("IsOctalDigit_Description", resourceCulture);
            }
        }
        
        internal static string IsOctalDigit_Name {
            get {
                return ResourceManager.GetString("IsOctalDigit_Name", resourceCulture);
            }
        }
        
        internal static string IsOctalDigit_octal__Name {
            get {
                return ResourceManager.GetString("IsOctalDigit_octal?_Name", resourceCulture);
            }
        }
        
        internal static string IsPrintable_char_Name {
            get {
                return ResourceManager.GetString("IsPrintable_char_Name", resourceCulture);
            }
        }
        
        internal static string IsPrintable_Description {
            get {
                return ResourceManager.GetString("IsPrintable_Description", resourceCulture);
            }
        }
        
        internal static string IsPrintable_Name {
            get {
                return ResourceManager.GetString("IsPrintable_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked through: "printable ASCII?" maps the space and the '?' to underscores, giving
        /// printable_ASCII_. With "_Name" appended this is IsPrintable_printable_ASCII__Name.
        /// </summary>
        internal static string IsPrintable_printable_ASCII__Name {
            get {
                return ResourceManager.GetString("IsPrintable_printable ASCII?_Name", resourceCulture);
            }
        }
        
        internal static string IsWhiteSpace_char_Name {
            get {
                return ResourceManager.GetString("IsWhiteSpace_char_Name", resourceCulture);
            }
        }
        
        internal static string IsWhiteSpace_Description {
            get {
                return ResourceManager.GetString("IsWhiteSpace_Description", resourceCulture);
            }
        }
        
        internal static string IsWhiteSpace_Name {
            get {
                return ResourceManager.GetString("IsWhiteSpace_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the longest mapping in the class. Worked through: "space, h/v tab, cr, lf, ff?"
        /// maps each ", " pair to "__", '/' to '_' and the final '?' to '_'. That gives
        /// space__h_v_tab__cr__lf__ff_, and appending "_Name" produces this property's name. Any
        /// change to the punctuation in the literal means the lookup targets a different entry.
        /// </summary>
        internal static string IsWhiteSpace_space__h_v_tab__cr__lf__ff__Name {
            get {
                return ResourceManager.GetString("IsWhiteSpace_space, h/v tab, cr, lf, ff?_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked through: "(hi.lo)" maps '(', '.' and ')' to underscores, giving _hi_lo_. Joined
        /// to the prefix "JoinNumbers_" and the suffix "_Name", this gives
        /// JoinNumbers__hi_lo__Name. The leading double underscore comes from the separator
        /// followed by the swapped '('.
        /// </summary>
        internal static string JoinNumbers__hi_lo__Name {
            get {
                return ResourceManager.GetString("JoinNumbers_(hi.lo)_Name", resourceCulture);
            }
        }
        
        internal static string JoinNumbers_Description {
            get {
                return ResourceManager.GetString("JoinNumbers_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The hi and lo keys are plain, so their properties match their keys. They differ from the
        /// parenthesized "(hi.lo)", "high(x)" and "low(x)" keys of the same element.
        /// </summary>
        internal static string JoinNumbers_hi_Name {
            get {
                return ResourceManager.GetString("JoinNumbers_hi_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "high(x)" maps '(' and ')' to underscores, giving high_x_. The trailing underscore joins
        /// the "_Name" suffix to form high_x__Name.
        /// </summary>
        internal static string JoinNumbers_high_x__Name {
            get {
                return ResourceManager.GetString("JoinNumbers_high(x)_Name", resourceCulture);
            }
        }
        
        internal static string JoinNumbers_lo_Name {
            get {
                return ResourceManager.GetString("JoinNumbers_lo_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "low(x)" uses the same parenthesis mapping as "high(x)", giving JoinNumbers_low_x__Name.
        /// </summary>
        internal static string JoinNumbers_low_x__Name {
            get {
                return ResourceManager.GetString("JoinNumbers_low(x)_Name", resourceCulture);
            }
        }
        
        internal static string JoinNumbers_Name {
            get {
                return ResourceManager.GetString("JoinNumbers_Name", resourceCulture);
            }
        }
        
        internal static string JoinNumbers_x_Name {
            get {
                return ResourceManager.GetString("JoinNumbers_x_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// These node elements are read through a single _Name key each. Their getters behave
        /// exactly like the rest.
        /// </summary>
        internal static string LeftDynamicEventRegistrationNode_Name {
            get {
                return ResourceManager.GetString("LeftDynamicEventRegistrationNode_Name", resourceCulture);
            }
        }
        
        internal static string LeftExecutionSystemBorderNode_Name {
            get {
                return ResourceManager.GetString("LeftExecutionSystemBorderNode_Name", resourceCulture);
            }
        }
        
        internal static string LeftShiftRegister_Description {
            get {
                return ResourceManager.GetString("LeftShiftRegister_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The inner and outer label keys of LeftShiftRegister are separate entries. LoopCount
        /// further down uses the same inner/outer pair under its own prefix, so the two can be
        /// translated independently.
        /// </summary>
        internal static string LeftShiftRegister_inner_Name {
            get {
                return ResourceManager.GetString("LeftShiftRegister_inner_Name", resourceCulture);
            }
        }
        
        internal static string LeftShiftRegister_Name {
            get {
                return ResourceManager.GetString("LeftShiftRegister_Name", resourceCulture);
            }
        }
        
        internal static string LeftShiftRegister_outer_Name {
            get {
                return ResourceManager.GetString("LeftShiftRegister_outer_Name", resourceCulture);
            }
        }
        
        internal static string LeftTimingErrorBorderNode_Name {
            get {
                return ResourceManager.GetString("LeftTimingErrorBorderNode_Name", resourceCulture);
            }
        }
        
        internal static string LeftTimingSourceBorderNode_Name {
            get {
                return ResourceManager.GetString("LeftTimingSourceBorderNode_Name", resourceCulture);
            }
        }
        
        internal static string LeftTimingStatisticsBorderNode_Name {
            get {
                return ResourceManager.GetString("LeftTimingStatisticsBorderNode_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "char" and "character" are different keys of LexicalClass. Each has its own property,
        /// and neither is a prefix match of the other at lookup time, since GetString receives the
        /// full literal.
        /// </summary>
        internal static string LexicalClass_char_Name {
            get {
                return ResourceManager.GetString("LexicalClass_char_Name", resourceCulture);
            }
        }
        
        internal static string LexicalClass_character_Name {
            get {
                return ResourceManager.GetString("LexicalClass_character_Name", resourceCulture);
            }
        }
        
        internal static string LexicalClass_class_Name {
            get {
                return ResourceManager.GetString("LexicalClass_class_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The space in "class number" becomes '_', so the property is
        /// LexicalClass_class_number_Name. It stays distinct from LexicalClass_class_Name because
        /// the literals differ in full.
        /// </summary>
        internal static string LexicalClass_class_number_Name {
            get {
                return ResourceManager.GetString("LexicalClass_class number_Name", resourceCulture);
            }
        }
        
        internal static string LexicalClass_Description {
            get {
                return ResourceManager.GetString("LexicalClass_Description", resourceCulture);
            }
        }
        
        internal static string LexicalClass_Name {
            get {
                return ResourceManager.GetString("LexicalClass_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys with embedded spaces, such as "datalog type", have each space replaced by '_' in
        /// the property name. The literal keeps the space, so the resource entry must contain it
        /// exactly.
        /// </summary>
        internal static string ListFolder_datalog_type_Name {
            get {
                return ResourceManager.GetString("ListFolder_datalog type_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "error in" and "error out" differ only after the space. Their properties,
        /// ListFolder_error_in_Name and ListFolder_error_out_Name, map one-to-one to those
        /// literals.
        /// </summary>
        internal static string ListFolder_error_in_Name {
            get {
                return ResourceManager.GetString("ListFolder_error in_Name", resourceCulture);
            }
        }
        
        internal static string ListFolder_error_out_Name {
            get {
                return ResourceManager.GetString("ListFolder_error out_Name", resourceCulture);
            }
        }
        
        internal static string ListFolder_file_names_Name {
            get {
                return ResourceManager.GetString("ListFolder_file names_Name", resourceCulture);
            }
        }
        
        internal static string ListFolder_folder_names_Name {
            get {
                return ResourceManager.GetString("ListFolder_folder names_Name", resourceCulture);
            }
        }
        
        internal static string ListFolder_Name {
            get {
                return ResourceManager.GetString("ListFolder_Name", resourceCulture);
            }
        }
        
        internal static string ListFolder_path_Name {
            get {
                return ResourceManager.GetString("ListFolder_path_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "path out" and the plain "path" key are two entries. Mixing them up in the literal would
        /// make one label show the other's text.
        /// </summary>
        internal static string ListFolder_path_out_Name {
            get {
                return ResourceManager.GetString("ListFolder_path out_Name", resourceCulture);
            }
        }
        
        internal static string ListFolder_pattern_Name {
            get {
                return ResourceManager.GetString("ListFolder_pattern_Name", resourceCulture);
            }
        }
        
        internal static string LogarithmBase10_Description {
            get {
                return ResourceManager.GetString("LogarithmBase10_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked through: "log(x)" maps '(' and ')' to underscores, giving log_x_. With "_Name"
        /// added this is LogarithmBase10_log_x__Name. The digits in the prefix pass through
        /// unchanged.
        /// </summary>
        internal static string LogarithmBase10_log_x__Name {
            get {
                return ResourceManager.GetString("LogarithmBase10_log(x)_Name", resourceCulture);
            }
        }
        
        internal static string LogarithmBase10_Name {
            get {
                return ResourceManager.GetString("LogarithmBase10_Name", resourceCulture);
            }
        }
        
        internal static string LogarithmBase10_x_Name {
            get {
                return ResourceManager.GetString("LogarithmBase10_x_Name", resourceCulture);
            }
        }
        
        internal static string LogarithmBase2_Description {
            get {
                return ResourceManager.GetString("LogarithmBase2_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// "log2(x)" follows the same parenthesis mapping, giving LogarithmBase2_log2_x__Name.
        /// </summary>
        internal static string LogarithmBase2_log2_x__Name {
            get {
                return ResourceManager.GetString("LogarithmBase2_log2(x)_Name", resourceCulture);
            }
        }
        
        internal static string LogarithmBase2_Name {
            get {
                return ResourceManager.GetString("LogarithmBase2_Name", resourceCulture);
            }
        }
        
        internal static string LogarithmBase2_x_Name {
            get {
                return ResourceManager.GetString("LogarithmBase2_x_Name", resourceCulture);
            }
        }
        
        internal static string LogarithmBaseX_Description {
            get {
                return ResourceManager.GetString("LogarithmBaseX_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// "logx(y)" gives logx_y_ under the same rule. LogarithmBaseX has both x and y label keys
        /// in addition to this compound one.
        /// </summary>
        internal static string LogarithmBaseX_logx_y__Name {
            get {
                return ResourceManager.GetString("LogarithmBaseX_logx(y)_Name", resourceCulture);
            }
        }
        
        internal static string LogarithmBaseX_Name {
            get {
                return ResourceManager.GetString("LogarithmBaseX_Name", resourceCulture);
            }
        }
        
        internal static string LogarithmBaseX_x_Name {
            get {
                return ResourceManager.GetString("LogarithmBaseX_x_Name", resourceCulture);
            }
        }
        
        internal static string LogarithmBaseX_y_Name {
            get {
                return ResourceManager.GetString("LogarithmBaseX_y_Name", resourceCulture);
            }
        }
        
        internal static string LogicalAnd_Description {
            get {
                return ResourceManager.GetString("LogicalAnd_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unlike the comparison elements, the logical operators give each role (Input,
        /// InvertedInput, Result, InvertedResult) both a _Name and a _Description key. Each role
        /// therefore reads two separate entries, and eight role properties sit beside the element's
        /// own _Name and _Description.
        /// </summary>
        internal static string LogicalAnd_Input_Description {
            get {
                return ResourceManager.GetString("LogicalAnd_Input_Description", resourceCulture);
            }
        }
        
        internal static string LogicalAnd_Input_Name {
            get {
                return ResourceManager.GetString("LogicalAnd_Input_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Inverted roles have their own keys and are not derived from the plain Input or
        /// Result strings. Changing the Input text does not change the InvertedInput text.
        /// </summary>
        internal static string LogicalAnd_InvertedInput_Description {
            get {
                return ResourceManager.GetString("LogicalAnd_InvertedInput_Description", resourceCulture);
            }
        }
        
        internal static string LogicalAnd_InvertedInput_Name {
            get {
                return ResourceManager.GetString("LogicalAnd_InvertedInput_Name", resourceCulture);
            }
        }
        
        internal static string LogicalAnd_InvertedResult_Description {
            get {
                return ResourceManager.GetString("LogicalAnd_InvertedResult_Description", resourceCulture);
            }
        }
        
        internal static string LogicalAnd_InvertedResult_Name {
            get {
                return ResourceManager.GetString("LogicalAnd_InvertedResult_Name", resourceCulture);
            }
        }
        
        internal static string LogicalAnd_Name {
            get {
                return ResourceManager.GetString("LogicalAnd_Name", resourceCulture);
            }
        }
        
        internal static string LogicalAnd_Result_Description {
            get {
                return ResourceManager.GetString("LogicalAnd_Result_Description", resourceCulture);
            }
        }
        
        internal static string LogicalAnd_Result_Name {
            get {
                return ResourceManager.GetString("LogicalAnd_Result_Name", resourceCulture);
            }
        }
        
        internal static string LogicalExclusiveOr_Description {
            get {
                return ResourceManager.GetString("LogicalExclusiveOr_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// LogicalExclusiveOr repeats the LogicalAnd layout of role name and description keys, each
        /// under its own prefix.
        /// </summary>
        internal static string LogicalExclusiveOr_Input_Description {
            get {
                return ResourceManager.GetString("LogicalExclusiveOr_Input_Description", resourceCulture);
            }
        }
        
        internal static string LogicalExclusiveOr_Input_Name {
            get {
                return ResourceManager.GetString("LogicalExclusiveOr_Input_Name", resourceCulture);
            }
        }
        
        internal static string LogicalExclusiveOr_InvertedInput_Description {
            get {
                return ResourceManager.GetString("LogicalExclusiveOr_InvertedInput_Description", resourceCulture);
            }
        }
        
        internal static string LogicalExclusiveOr_InvertedInput_Name {
            get {
                return ResourceManager.GetString("LogicalExclusiveOr_InvertedInput_Name", resourceCulture);
            }
        }
        
        internal static string LogicalExclusiveOr_InvertedResult_Description {
            get {
                return ResourceManager.GetString("LogicalExclusiveOr_InvertedResult_Description", resourceCulture);
            }
        }
        
        internal static string LogicalExclusiveOr_InvertedResult_Name {
            get {
                return ResourceManager.GetString("LogicalExclusiveOr_InvertedResult_Name", resourceCulture);
            }
        }
        
        internal static string LogicalExclusiveOr_Name {
            get {
                return ResourceManager.GetString("LogicalExclusiveOr_Name", resourceCulture);
            }
        }
        
        internal static string LogicalExclusiveOr_Result_Description {
            get {
                return ResourceManager.GetString("LogicalExclusiveOr_Result_Description", resourceCulture);
            }
        }
        
        internal static string LogicalExclusiveOr_Result_Name {
            get {
                return ResourceManager.GetString("LogicalExclusiveOr_Result_Name", resourceCulture);
            }
        }
        
        internal static string LogicalOr_Description {
            get {
                return ResourceManager.GetString("LogicalOr_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// LogicalOr has the same eight role keys as LogicalAnd and LogicalExclusiveOr. All of its
        /// keys are plain identifiers, so every property name matches its literal.
        /// </summary>
        internal static string LogicalOr_Input_Description {
            get {
                return ResourceManager.GetString("LogicalOr_Input_Description", resourceCulture);
            }
        }
        
        internal static string LogicalOr_Input_Name {
            get {
                return ResourceManager.GetString("LogicalOr_Input_Name", resourceCulture);
            }
        }
        
        internal static string LogicalOr_InvertedInput_Description {
            get {
                return ResourceManager.GetString("LogicalOr_InvertedInput_Description", resourceCulture);
            }
        }
        
        internal static string LogicalOr_InvertedInput_Name {
            get {
                return ResourceManager.GetString("LogicalOr_InvertedInput_Name", resourceCulture);
            }
        }
        
        internal static string LogicalOr_InvertedResult_Description {
            get {
                return ResourceManager.GetString("LogicalOr_InvertedResult_Description", resourceCulture);
            }
        }
        
        internal static string LogicalOr_InvertedResult_Name {
            get {
                return ResourceManager.GetString("LogicalOr_InvertedResult_Name", resourceCulture);
            }
        }
        
        internal static string LogicalOr_Name {
            get {
                return ResourceManager.GetString("LogicalOr_Name", resourceCulture);
            }
        }
        
        internal static string LogicalOr_Result_Description {
            get {
                return ResourceManager.GetString("LogicalOr_Result_Description", resourceCulture);
            }
        }
        
        internal static string LogicalOr_Result_Name {
            get {
                return ResourceManager.GetString("LogicalOr_Result_Name", resourceCulture);
            }
        }
        
        internal static string LogicalShift_Description {
            get {
                return ResourceManager.GetString("LogicalShift_Description", resourceCulture);
            }
        }
        
        internal static string LogicalShift_Name {
            get {
                return ResourceManager.GetString("LogicalShift_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked through: "x &lt;&lt; y" maps the space, both '&lt;' characters and the second
        /// space to underscores, giving x____y with four underscores. Adding "_Name" produces
        /// LogicalShift_x____y_Name. Only the literal shows that the operator has two characters.
        /// </summary>
        internal static string LogicalShift_x____y_Name {
            get {
                return ResourceManager.GetString("LogicalShift_x << y_Name", resourceCulture);
            }
        }
        
        internal static string LogicalShift_x_Name {
            get {
                return ResourceManager.GetString("LogicalShift_x_Name", resourceCulture);
            }
        }
        
        internal static string LogicalShift_y_Name {
            get {
                return ResourceManager.GetString("LogicalShift_y_Name", resourceCulture);
            }
        }
        
        internal static string LoopCondition_Description {
            get {
                return ResourceManager.GetString("LoopCondition_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// LoopCondition reads a single Input label key. It has no Result or Inverted role keys
        /// like the logical operators.
        /// </summary>
        internal static string LoopCondition_Input_Name {
            get {
                return ResourceManager.GetString("LoopCondition_Input_Name", resourceCulture);
            }
        }
        
        internal static string LoopCondition_Name {
            get {
                return ResourceManager.GetString("LoopCondition_Name", resourceCulture);
            }
        }
        
        internal static string LoopCount_Description {
            get {
                return ResourceManager.GetString("LoopCount_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// LoopCount's inner and outer keys have the same shape as LeftShiftRegister's pair but are
        /// separate entries under the LoopCount prefix.
        /// </summary>
        internal static string LoopCount_inner_Name {
            get {
                return ResourceManager.GetString("LoopCount_inner_Name", resourceCulture);
            }
        }
        
        internal static string LoopCount_Name {
            get {
                return ResourceManager.GetString("LoopCount_Name", resourceCulture);
            }
        }
        
        internal static string LoopCount_outer_Name {
            get {
                return ResourceManager.GetString("LoopCount_outer_Name", resourceCulture);
            }
        }
        
        internal static string LoopDiagram_Name {
            get {
                return ResourceManager.GetString("LoopDiagram_Name", resourceCulture);
            }
        }
        
        internal static string LoopIteration_Description {
            get {
                return ResourceManager.GetString("LoopIteration_Description", resourceCulture);
            }
        }
        
        internal static string LoopIteration_Name {
            get {
                return ResourceManager.GetString("LoopIteration_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// LoopIteration uses an Output label key where other elements use lowercase labels. The
        /// case is kept exactly in both the key and the property name.
        /// </summary>
        internal static string LoopIteration_Output_Name {
            get {
                return ResourceManager.GetString("LoopIteration_Output_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// LoopTimer keys nest a unit segment (Microseconds, Milliseconds or Ticks) between the
        /// element and the label. For example, "LoopTimer_Microseconds_loop period_Name" becomes
        /// LoopTimer_Microseconds_loop_period_Name after the space is swapped.
        /// </summary>
        internal static string LoopTimer_Microseconds_Description {
            get {
                return ResourceManager.GetString("LoopTimer_Microseconds_Description", resourceCulture);
            }
        }
        
        internal static string LoopTimer_Microseconds_loop_period_Name {
            get {
                return ResourceManager.GetString("LoopTimer_Microseconds_loop period_Name", resourceCulture);
            }
        }
        
        internal static string LoopTimer_Microseconds_Name {
            get {
                return ResourceManager.GetString("LoopTimer_Microseconds_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "timer value" follows the space-to-underscore rule. Each unit variant has its own copy
        /// of the loop period and timer value labels, giving six label keys across the three units.
        /// </summary>
        internal static string LoopTimer_Microseconds_timer_value_Name {
            get {
                return ResourceManager.GetString("LoopTimer_Microseconds_timer value_Name", resourceCulture);
            }
        }
        
        internal static string LoopTimer_Milliseconds_Description {
            get {
                return ResourceManager.GetString("LoopTimer_Milliseconds_Description", resourceCulture);
            }
        }
        
        internal static string LoopTimer_Milliseconds_loop_period_Name {
            get {
                return ResourceManager.GetString("LoopTimer_Milliseconds_loop period_Name", resourceCulture);
            }
        }
        
        internal static string LoopTimer_Milliseconds_Name {
            get {
                return ResourceManager.GetString("LoopTimer_Milliseconds_Name", resourceCulture);
            }
        }
        
        internal static string LoopTimer_Milliseconds_timer_value_Name {
            get {
                return ResourceManager.GetString("LoopTimer_Milliseconds_timer value_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// LoopTimer_Name has no unit segment, so it is one entry shared across units, while each
        /// unit variant also has its own _Name key.
        /// </summary>
        internal static string LoopTimer_Name {
            get {
                return ResourceManager.GetString("LoopTimer_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Ticks variant has the same four keys as the Microseconds and Milliseconds variants:
        /// Description, Name, loop period and timer value.
        /// </summary>
        internal static string LoopTimer_Ticks_Description {
            get {
                return ResourceManager.GetString("LoopTimer_Ticks_Description", resourceCulture);
            }
        }
        
        internal static string LoopTimer_Ticks_loop_period_Name {
            get {
                return ResourceManager.GetString("LoopTimer_Ticks_loop period_Name", resourceCulture);
            }
        }
        
        internal static string LoopTimer_Ticks_Name {
            get {
                return ResourceManager.GetString("LoopTimer_Ticks_Name", resourceCulture);
            }
        }
        
        internal static string LoopTimer_Ticks_timer_value_Name {
            get {
                return ResourceManager.GetString("LoopTimer_Ticks_timer value_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter works like every other in the class: one fixed key, the current
        /// resourceCulture and a fresh lookup on each read.
        /// </summary>
        internal static string LoopTunnel_Description {
            get {
                return ResourceManager.GetString("LoopTunnel_Description", resourceCulture);
            }
        }
    }
}
