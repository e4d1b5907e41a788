/*
 * Exposes localized text entries as read-only static string properties. Each property looks up one
 * fixed key in the class's ResourceManager with resourceCulture and returns the result, and none
 * of them stores the text, so every read repeats the lookup and follows the culture value at that
 * moment. Keys are an operation name, an optional middle part and a trailing Name or Description.
 * A property name is its key with any character that a C# identifier cannot hold turned into an
 * underscore. The properties are listed in alphabetical order of property name, ignoring case, and
 * a new entry should keep that order.
 */
namespace NationalInstruments.LabVIEW.VI.SourceModel.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class ContextHelp_resources {

        /// <summary>
        /// The lookup matches the key exactly. ResourceManager compares keys with case sensitivity
        /// unless its IgnoreCase flag is set, so the capital S in "TimeStamp" here must match the
        /// resource entry, even though the nearby keys spell it "Timestamp".
        /// </summary>
        internal static string TimeStampAdd_y_Name {
            get {
                // Passing resourceCulture selects the culture to read from. When that field is
                // null, ResourceManager uses the current thread's UI culture. When the chosen
                // culture has no entry for the key, the lookup falls back through the parent
                // cultures to the neutral resources.
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimeStampAdd_y_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString returns null, rather than throwing, when the key is absent from every resource
        /// set it finds. A caller that concatenates or measures the result should therefore expect
        /// null if this key is ever renamed in the resources and not here.
        /// </summary>
        internal static string TimestampDecrement_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimestampDecrement_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is spelled "x-1", but an identifier cannot hold a hyphen, so the property name
        /// uses "x_1". Renaming the resource entry means editing this literal as well, because the
        /// compiler never checks that the literal and the entry still agree.
        /// </summary>
        internal static string TimestampDecrement_x_1_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimestampDecrement_x-1_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key differs from the one above only by the missing "-1". A typo in either literal
        /// would still build and would show up only as a null result at run time.
        /// </summary>
        internal static string TimestampDecrement_x_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimestampDecrement_x_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// TimestampIncrement repeats the Decrement layout: a Name entry plus "x+1" and "x"
        /// entries. Neither group has a Description entry among these properties.
        /// </summary>
        internal static string TimestampIncrement_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimestampIncrement_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Here "x+1" becomes "x_1", the same suffix the Decrement entry derives from "x-1". The
        /// different operation prefixes keep the two property names apart. Two keys that differed
        /// only by "+" versus "-" would map to one identifier and could not both be exposed this
        /// way.
        /// </summary>
        internal static string TimestampIncrement_x_1_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimestampIncrement_x+1_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The plain "x" key needs no replacement, so this key and its property name read the same
        /// after the prefix.
        /// </summary>
        internal static string TimestampIncrement_x_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimestampIncrement_x_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three rounding operations each have a Name entry plus one or two labelled entries.
        /// Their keys use the "Timestamp" spelling, which matches the property names exactly.
        /// </summary>
        internal static string TimestampRoundToNearest_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimestampRoundToNearest_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The spaces in "nearest integer value" become underscores in the identifier. The mapping
        /// loses information, so the key cannot be rebuilt from the property name, and this literal
        /// is the only record of the real key.
        /// </summary>
        internal static string TimestampRoundToNearest_nearest_integer_value_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimestampRoundToNearest_nearest integer value_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "number" is a single word, so its key suffix copies the property name. It sorts after
        /// "nearest" and after "Name" because the list ignores case.
        /// </summary>
        internal static string TimestampRoundToNearest_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimestampRoundToNearest_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The negative-infinity and positive-infinity rounding entries share one layout, a Name
        /// entry and an "x" entry each, for four properties in all.
        /// </summary>
        internal static string TimestampRoundTowardNegativeInfinity_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimestampRoundTowardNegativeInfinity_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// A key differs from its property name only when it holds spaces or punctuation. This one
        /// holds neither, so renaming the property without touching the literal leaves the lookup
        /// working.
        /// </summary>
        internal static string TimestampRoundTowardNegativeInfinity_x_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimestampRoundTowardNegativeInfinity_x_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Positive infinity sorts after negative infinity by the "N" and "P" of the operation
        /// name, so these two entries follow the pair above.
        /// </summary>
        internal static string TimestampRoundTowardPositiveInfinity_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimestampRoundTowardPositiveInfinity_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// As with its negative counterpart, this key reads the same as the property name.
        /// </summary>
        internal static string TimestampRoundTowardPositiveInfinity_x_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimestampRoundTowardPositiveInfinity_x_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Subtract group goes back to the "TimeStamp" spelling with a capital S, like the Add
        /// entry at the top. The Increment, Decrement and Round entries between them use
        /// "Timestamp". Because lookup matches case, each literal has to keep its own spelling.
        /// </summary>
        internal static string TimeStampSubtract_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimeStampSubtract_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The single-letter "x" and "y" entries on each side of "x-y" are separate keys with
        /// separate text.
        /// </summary>
        internal static string TimeStampSubtract_x_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimeStampSubtract_x_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "x-y" in the key becomes "x_y" in the name. If a key with the plain middle part "x_y"
        /// were ever added next to "x-y", both would need this same identifier.
        /// </summary>
        internal static string TimeStampSubtract_x_y_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimeStampSubtract_x-y_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "y" sorts after "x_y" because "x" comes before "y" once the common prefix is passed.
        /// </summary>
        internal static string TimeStampSubtract_y_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimeStampSubtract_y_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key keeps the spaces of "date time rec", and the identifier swaps them for
        /// underscores. Among the Timestamp and TimeStamp conversion keys here, TimestampToDateTime
        /// is the only one with a Description entry.
        /// </summary>
        internal static string TimestampToDateTime_date_time_rec_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimestampToDateTime_date time rec_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This Description entry sits between "date time rec" and Name because the properties are
        /// ordered by name without regard to case. "date" sorts before "Description", which sorts
        /// before "Name".
        /// </summary>
        internal static string TimestampToDateTime_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimestampToDateTime_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Name entry of the operation itself has no middle part, so the key is just the
        /// operation name followed by "_Name".
        /// </summary>
        internal static string TimestampToDateTime_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimestampToDateTime_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The space in "time stamp" becomes an underscore. The operation prefix spells "Timestamp"
        /// as one word, so the key holds both spellings and each must stay exact.
        /// </summary>
        internal static string TimestampToDateTime_time_stamp_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimestampToDateTime_time stamp_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key "to UTC (F)" maps one character at a time. The space becomes "_", "UTC" stays,
        /// the space and "(" become "__", "F" stays and ")" becomes "_". With the "_Name" suffix
        /// this gives "to_UTC__F__Name", and the doubled underscores come from the parentheses.
        /// </summary>
        internal static string TimestampToDateTime_to_UTC__F__Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimestampToDateTime_to UTC (F)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The middle part repeats the operation's own type name, "DoublePrecisionFloat", with no
        /// spaces, so key and identifier are the same. The capital S of "TimeStamp" is again part
        /// of the key.
        /// </summary>
        internal static string TimeStampToDoublePrecisionFloat_DoublePrecisionFloat_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimeStampToDoublePrecisionFloat_DoublePrecisionFloat_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This Name entry sorts after the "DoublePrecisionFloat" middle part because "D" comes
        /// before "N" when case is ignored.
        /// </summary>
        internal static string TimeStampToDoublePrecisionFloat_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimeStampToDoublePrecisionFloat_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// A lookup reads the resource set only for the culture it is given. If the text was added
        /// only under a specific culture, other cultures fall back to the neutral entry and may get
        /// null.
        /// </summary>
        internal static string TimeStampToDoublePrecisionFloat_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimeStampToDoublePrecisionFloat_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The middle part "32bit integer" starts with a digit. That is allowed here only because
        /// the operation prefix comes first, since a C# identifier cannot begin with a digit.
        /// </summary>
        internal static string TimestampToLongInteger_32bit_integer_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimestampToLongInteger_32bit integer_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The 32-bit conversion keys use "TimestampToLongInteger" with a lower-case s, unlike the
        /// TimeStamp conversions on either side.
        /// </summary>
        internal static string TimestampToLongInteger_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimestampToLongInteger_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "number" label repeats across nearly every conversion group, but each copy is its
        /// own key, so the text can differ from one operation to the next.
        /// </summary>
        internal static string TimestampToLongInteger_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimestampToLongInteger_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The 64-bit counterpart spells "TimeStampToQuadInteger" with a capital S, while the
        /// 32-bit entries above use "TimestampToLongInteger". No single casing rule covers both
        /// families when keys are added by hand.
        /// </summary>
        internal static string TimeStampToQuadInteger_64bit_integer_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimeStampToQuadInteger_64bit integer_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each get calls GetString afresh. Repeated reads of this property in a loop redo the
        /// lookup, though ResourceManager keeps its own loaded resource sets between calls.
        /// </summary>
        internal static string TimeStampToQuadInteger_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimeStampToQuadInteger_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key spells "number" in lower case, while "Name" is capitalised. Both suffix styles
        /// occur and each must match its entry exactly.
        /// </summary>
        internal static string TimeStampToQuadInteger_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimeStampToQuadInteger_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Both unsigned Timestamp conversions have Name, number and a type label entry, in that
        /// name-sorted order.
        /// </summary>
        internal static string TimeStampToUnsignedLongInteger_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimeStampToUnsignedLongInteger_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString returns the stored text unchanged, and this property applies no formatting or
        /// trimming of its own.
        /// </summary>
        internal static string TimeStampToUnsignedLongInteger_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimeStampToUnsignedLongInteger_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The two spaces in "unsigned 32bit integer" become underscores. The operation prefix
        /// keeps "TimeStamp" capitalised, as in the matching Name and number entries.
        /// </summary>
        internal static string TimeStampToUnsignedLongInteger_unsigned_32bit_integer_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimeStampToUnsignedLongInteger_unsigned 32bit integer_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The unsigned 64-bit group copies the 32-bit layout entry for entry, with only "Long" and
        /// "32bit" changed to "Quad" and "64bit".
        /// </summary>
        internal static string TimeStampToUnsignedQuadInteger_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimeStampToUnsignedQuadInteger_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This follows the same "number" pattern as the other conversions, with a key identical to
        /// the property name.
        /// </summary>
        internal static string TimeStampToUnsignedQuadInteger_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimeStampToUnsignedQuadInteger_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "unsigned 64bit integer" maps to "unsigned_64bit_integer", which gives the longest
        /// property name in this group.
        /// </summary>
        internal static string TimeStampToUnsignedQuadInteger_unsigned_64bit_integer_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TimeStampToUnsignedQuadInteger_unsigned 64bit integer_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// ToByteInteger starts the plain To conversions, and most of them pair a Description with
        /// Name, number and type label entries. Here the label "8bit integer" sorts first because
        /// digits come before letters.
        /// </summary>
        internal static string ToByteInteger_8bit_integer_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToByteInteger_8bit integer_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// A Description entry is returned as the resource holds it. Any placeholders or line
        /// breaks inside it are left for the caller to handle.
        /// </summary>
        internal static string ToByteInteger_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToByteInteger_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Name entry sorts between Description and number because "Name" comes before "number"
        /// when case is ignored, comparing "a" with "u".
        /// </summary>
        internal static string ToByteInteger_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToByteInteger_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// A key that is missing only for the current culture still resolves through fallback, so a
        /// partly translated resource set returns the neutral text for this entry.
        /// </summary>
        internal static string ToByteInteger_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToByteInteger_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key "complex fixed-point" needs two replacements, a space and a hyphen, giving
        /// "complex_fixed_point". The next key adds " type" and so maps to
        /// "complex_fixed_point_type".
        /// </summary>
        internal static string ToComplexFixedPoint_complex_fixed_point_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToComplexFixedPoint_complex fixed-point_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "type" suffix after "fixed-point" makes this a separate key from the one above. The
        /// two property names differ only by the trailing "_type".
        /// </summary>
        internal static string ToComplexFixedPoint_complex_fixed_point_type_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToComplexFixedPoint_complex fixed-point type_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unlike its nearby To conversions, ToComplexFixedPoint has no Description entry here. Its
        /// entries are the two type labels, Name, number and overflow.
        /// </summary>
        internal static string ToComplexFixedPoint_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToComplexFixedPoint_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The number label works the same as in every other conversion group, with an exact key
        /// that matches the property name.
        /// </summary>
        internal static string ToComplexFixedPoint_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToComplexFixedPoint_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only the two fixed-point conversions, ToComplexFixedPoint and ToFixedPoint, have an
        /// overflow entry.
        /// </summary>
        internal static string ToComplexFixedPoint_overflow_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToComplexFixedPoint_overflow_Name", resourceCulture);
            }
        }
        
        internal static string ToDoublePrecisionComplex_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToDoublePrecisionComplex_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key spells "double precision complex" as three words with spaces where the
        /// identifier has underscores. The resource entry must be named with those spaces, not in a
        /// camel-cased form.
        /// </summary>
        internal static string ToDoublePrecisionComplex_double_precision_complex_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToDoublePrecisionComplex_double precision complex_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key matches the property name exactly, so a rename on either side must be copied to
        /// the other.
        /// </summary>
        internal static string ToDoublePrecisionComplex_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToDoublePrecisionComplex_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// As elsewhere, a missing entry gives null, not an empty string.
        /// </summary>
        internal static string ToDoublePrecisionComplex_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToDoublePrecisionComplex_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The float conversion keeps the layout of the complex one above. Only "Complex" changes
        /// to "Float" in each key.
        /// </summary>
        internal static string ToDoublePrecisionFloat_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToDoublePrecisionFloat_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The spaces in "double precision float" become underscores in the identifier and stay in
        /// the lookup literal.
        /// </summary>
        internal static string ToDoublePrecisionFloat_double_precision_float_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToDoublePrecisionFloat_double precision float_Name", resourceCulture);
            }
        }
        
        internal static string ToDoublePrecisionFloat_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToDoublePrecisionFloat_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The number label is its own key per operation, so this text is independent of the
        /// complex conversion's number entry.
        /// </summary>
        internal static string ToDoublePrecisionFloat_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToDoublePrecisionFloat_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The extended-precision conversions repeat the double-precision layout with "Extended" in
        /// place of "Double".
        /// </summary>
        internal static string ToExtendedPrecisionComplex_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToExtendedPrecisionComplex_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The spaces in "extended precision complex" are kept in the key and turned into
        /// underscores in the name.
        /// </summary>
        internal static string ToExtendedPrecisionComplex_extended_precision_complex_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToExtendedPrecisionComplex_extended precision complex_Name", resourceCulture);
            }
        }
        
        internal static string ToExtendedPrecisionComplex_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToExtendedPrecisionComplex_Name", resourceCulture);
            }
        }
        
        internal static string ToExtendedPrecisionComplex_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToExtendedPrecisionComplex_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The float entries follow the complex ones, because "Complex" sorts before "Float".
        /// </summary>
        internal static string ToExtendedPrecisionFloat_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToExtendedPrecisionFloat_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// "extended precision float" maps space for underscore, like the other spelled-out type
        /// labels.
        /// </summary>
        internal static string ToExtendedPrecisionFloat_extended_precision_float_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToExtendedPrecisionFloat_extended precision float_Name", resourceCulture);
            }
        }
        
        internal static string ToExtendedPrecisionFloat_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToExtendedPrecisionFloat_Name", resourceCulture);
            }
        }
        
        internal static string ToExtendedPrecisionFloat_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToExtendedPrecisionFloat_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// ToFixedPoint has the same labels as ToComplexFixedPoint plus a Description entry, giving
        /// six properties: Description, two type labels, Name, number and overflow.
        /// </summary>
        internal static string ToFixedPoint_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToFixedPoint_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// "fixed-point" maps to "fixed_point" because the hyphen cannot stay in an identifier. A
        /// literal with an underscore in place of the hyphen would be a different key and would not
        /// match.
        /// </summary>
        internal static string ToFixedPoint_fixed_point_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToFixedPoint_fixed-point_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The added " type" turns into "_type", which keeps this identifier apart from the one
        /// above.
        /// </summary>
        internal static string ToFixedPoint_fixed_point_type_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToFixedPoint_fixed-point type_Name", resourceCulture);
            }
        }
        
        internal static string ToFixedPoint_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToFixedPoint_Name", resourceCulture);
            }
        }
        
        internal static string ToFixedPoint_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToFixedPoint_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The overflow key matches its property name, and the operation prefix separates it from
        /// the complex fixed-point overflow entry.
        /// </summary>
        internal static string ToFixedPoint_overflow_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToFixedPoint_overflow_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "32bit integer" label comes before Description, because "3" sorts ahead of any
        /// letter.
        /// </summary>
        internal static string ToLongInteger_32bit_integer_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToLongInteger_32bit integer_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ToLongInteger keys use the same "32bit integer" label as the TimestampToLongInteger
        /// keys. They are still separate entries, because the prefix is part of each key.
        /// </summary>
        internal static string ToLongInteger_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToLongInteger_Description", resourceCulture);
            }
        }
        
        internal static string ToLongInteger_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToLongInteger_Name", resourceCulture);
            }
        }
        
        internal static string ToLongInteger_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToLongInteger_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three spaces in "all lower case string" become underscores. The resource entry
        /// itself keeps the spaces.
        /// </summary>
        internal static string ToLowerCase_all_lower_case_string_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToLowerCase_all lower case string_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// ToLowerCase sorts after ToLongInteger, because "Low" follows "Lon".
        /// </summary>
        internal static string ToLowerCase_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToLowerCase_Description", resourceCulture);
            }
        }
        
        internal static string ToLowerCase_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToLowerCase_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "string" is a single word, so key and name agree after the prefix.
        /// </summary>
        internal static string ToLowerCase_string_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToLowerCase_string_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The class-reference conversions come in two groups. ToMoreGenericClass has five entries,
        /// and ToMoreSpecificClass has seven, adding "error in" and "error out" labels.
        /// </summary>
        internal static string ToMoreGenericClass_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToMoreGenericClass_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The two spaces in "generic class reference" become underscores in the identifier.
        /// </summary>
        internal static string ToMoreGenericClass_generic_class_reference_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToMoreGenericClass_generic class reference_Name", resourceCulture);
            }
        }
        
        internal static string ToMoreGenericClass_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToMoreGenericClass_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The one-word "reference" label sorts after Name and before "target class".
        /// </summary>
        internal static string ToMoreGenericClass_reference_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToMoreGenericClass_reference_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "target class" has one space, so the name becomes "target_class". The same label appears
        /// for ToMoreSpecificClass under its own key.
        /// </summary>
        internal static string ToMoreGenericClass_target_class_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToMoreGenericClass_target class_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// ToMoreSpecificClass has the same Description, Name, reference and target class entries
        /// as the generic group, plus the two error labels and its own specific-class label.
        /// </summary>
        internal static string ToMoreSpecificClass_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToMoreSpecificClass_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// "error in" and "error out" each hold a space that becomes an underscore in the
        /// identifier. The same two labels appear again for UnflattenFromByteArray under separate
        /// keys, so each operation's text can differ.
        /// </summary>
        internal static string ToMoreSpecificClass_error_in_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToMoreSpecificClass_error in_Name", resourceCulture);
            }
        }
        
        internal static string ToMoreSpecificClass_error_out_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToMoreSpecificClass_error out_Name", resourceCulture);
            }
        }
        
        internal static string ToMoreSpecificClass_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToMoreSpecificClass_Name", resourceCulture);
            }
        }
        
        internal static string ToMoreSpecificClass_reference_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToMoreSpecificClass_reference_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "specific class reference" mirrors the generic group's three-word label. It sorts after
        /// "reference" because a longer name follows its shared stem.
        /// </summary>
        internal static string ToMoreSpecificClass_specific_class_reference_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToMoreSpecificClass_specific class reference_Name", resourceCulture);
            }
        }
        
        internal static string ToMoreSpecificClass_target_class_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToMoreSpecificClass_target class_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The 64-bit label sorts first in this group, as the digit-led labels do in the other
        /// integer conversions.
        /// </summary>
        internal static string ToQuadInteger_64bit_integer_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToQuadInteger_64bit integer_Name", resourceCulture);
            }
        }
        
        internal static string ToQuadInteger_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToQuadInteger_Description", resourceCulture);
            }
        }
        
        internal static string ToQuadInteger_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToQuadInteger_Name", resourceCulture);
            }
        }
        
        internal static string ToQuadInteger_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToQuadInteger_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// In this group the type label sorts last, because "single" follows "Name" and "number".
        /// The integer groups are the other way round: their 8bit, 16bit, 32bit and 64bit labels
        /// sort first.
        /// </summary>
        internal static string ToSinglePrecisionComplex_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToSinglePrecisionComplex_Description", resourceCulture);
            }
        }
        
        internal static string ToSinglePrecisionComplex_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToSinglePrecisionComplex_Name", resourceCulture);
            }
        }
        
        internal static string ToSinglePrecisionComplex_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToSinglePrecisionComplex_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "single precision complex" holds two spaces, which become underscores in the name.
        /// </summary>
        internal static string ToSinglePrecisionComplex_single_precision_complex_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToSinglePrecisionComplex_single precision complex_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The single-precision float group copies the complex layout, with "Float" in place of
        /// "Complex" in each key.
        /// </summary>
        internal static string ToSinglePrecisionFloat_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToSinglePrecisionFloat_Description", resourceCulture);
            }
        }
        
        internal static string ToSinglePrecisionFloat_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToSinglePrecisionFloat_Name", resourceCulture);
            }
        }
        
        internal static string ToSinglePrecisionFloat_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToSinglePrecisionFloat_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The label spells out "single precision float", which maps to underscores like the other
        /// spelled-out type names.
        /// </summary>
        internal static string ToSinglePrecisionFloat_single_precision_float_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToSinglePrecisionFloat_single precision float_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// ToTimeStamp spells the operation prefix with a capital S. Its "time stamp" label spells
        /// the same words apart and in lower case.
        /// </summary>
        internal static string ToTimeStamp_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToTimeStamp_Description", resourceCulture);
            }
        }
        
        internal static string ToTimeStamp_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToTimeStamp_Name", resourceCulture);
            }
        }
        
        internal static string ToTimeStamp_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToTimeStamp_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The space in "time stamp" becomes an underscore. The key holds both the joined and the
        /// split spelling, and each must stay exact for the lookup to match.
        /// </summary>
        internal static string ToTimeStamp_time_stamp_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToTimeStamp_time stamp_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four unsigned integer conversions share one layout: Description, Name, number and an
        /// "unsigned Nbit integer" label that sorts last.
        /// </summary>
        internal static string ToUnsignedByteInteger_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToUnsignedByteInteger_Description", resourceCulture);
            }
        }
        
        internal static string ToUnsignedByteInteger_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToUnsignedByteInteger_Name", resourceCulture);
            }
        }
        
        internal static string ToUnsignedByteInteger_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToUnsignedByteInteger_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "unsigned 8bit integer" label keeps its two spaces in the key.
        /// </summary>
        internal static string ToUnsignedByteInteger_unsigned_8bit_integer_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToUnsignedByteInteger_unsigned 8bit integer_Name", resourceCulture);
            }
        }
        
        internal static string ToUnsignedLongInteger_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToUnsignedLongInteger_Description", resourceCulture);
            }
        }
        
        internal static string ToUnsignedLongInteger_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToUnsignedLongInteger_Name", resourceCulture);
            }
        }
        
        internal static string ToUnsignedLongInteger_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToUnsignedLongInteger_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// As in the 8-bit label, the two spaces become underscores. The 32-bit text here is a
        /// separate key from the TimeStampToUnsignedLongInteger label with the same wording.
        /// </summary>
        internal static string ToUnsignedLongInteger_unsigned_32bit_integer_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToUnsignedLongInteger_unsigned 32bit integer_Name", resourceCulture);
            }
        }
        
        internal static string ToUnsignedQuadInteger_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToUnsignedQuadInteger_Description", resourceCulture);
            }
        }
        
        internal static string ToUnsignedQuadInteger_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToUnsignedQuadInteger_Name", resourceCulture);
            }
        }
        
        internal static string ToUnsignedQuadInteger_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToUnsignedQuadInteger_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The 64-bit label follows the same mapping. Its wording matches the
        /// TimeStampToUnsignedQuadInteger label, but it sits under a different prefix.
        /// </summary>
        internal static string ToUnsignedQuadInteger_unsigned_64bit_integer_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToUnsignedQuadInteger_unsigned 64bit integer_Name", resourceCulture);
            }
        }
        
        internal static string ToUnsignedWordInteger_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToUnsignedWordInteger_Description", resourceCulture);
            }
        }
        
        internal static string ToUnsignedWordInteger_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToUnsignedWordInteger_Name", resourceCulture);
            }
        }
        
        internal static string ToUnsignedWordInteger_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToUnsignedWordInteger_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The 16-bit label ends the unsigned groups. "Word" sorts after "Quad", so this group
        /// comes last of the four.
        /// </summary>
        internal static string ToUnsignedWordInteger_unsigned_16bit_integer_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToUnsignedWordInteger_unsigned 16bit integer_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// ToUpperCase comes right after the unsigned groups, because "Up" sorts after "Un". The
        /// "all upper case string" label keeps three spaces in its key.
        /// </summary>
        internal static string ToUpperCase_all_upper_case_string_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToUpperCase_all upper case string_Name", resourceCulture);
            }
        }
        
        internal static string ToUpperCase_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToUpperCase_Description", resourceCulture);
            }
        }
        
        internal static string ToUpperCase_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToUpperCase_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "string" needs no mapping, and its key differs from the ToLowerCase string key only by
        /// the operation prefix.
        /// </summary>
        internal static string ToUpperCase_string_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToUpperCase_string_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// ToVariant gives both of its labelled parts, "anything" and "variant", a Description as
        /// well as a Name, so the group has six properties.
        /// </summary>
        internal static string ToVariant_anything_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToVariant_anything_Description", resourceCulture);
            }
        }
        
        internal static string ToVariant_anything_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToVariant_anything_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The group's own Description sorts between the "anything" and "variant" entries, because
        /// "anything" comes before "Description" and "variant" after it.
        /// </summary>
        internal static string ToVariant_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToVariant_Description", resourceCulture);
            }
        }
        
        internal static string ToVariant_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToVariant_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "variant" has both a Description and a Name. The two keys differ only in the final
        /// suffix, so mixing them up would still build and return the wrong text.
        /// </summary>
        internal static string ToVariant_variant_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToVariant_variant_Description", resourceCulture);
            }
        }
        
        internal static string ToVariant_variant_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToVariant_variant_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "16bit integer" label begins with a digit and so sorts ahead of Description, as in
        /// the other signed integer groups.
        /// </summary>
        internal static string ToWordInteger_16bit_integer_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToWordInteger_16bit integer_Name", resourceCulture);
            }
        }
        
        internal static string ToWordInteger_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToWordInteger_Description", resourceCulture);
            }
        }
        
        internal static string ToWordInteger_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToWordInteger_Name", resourceCulture);
            }
        }
        
        internal static string ToWordInteger_number_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("ToWordInteger_number_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key "2D array" holds a space. The digit-led "2D" is allowed in the identifier
        /// because it follows the operation prefix, and the operation name "Transpose2DArray" needs
        /// no replacement.
        /// </summary>
        internal static string Transpose2DArray_2D_array_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("Transpose2DArray_2D array_Name", resourceCulture);
            }
        }
        
        internal static string Transpose2DArray_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("Transpose2DArray_Description", resourceCulture);
            }
        }
        
        internal static string Transpose2DArray_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("Transpose2DArray_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The space in "transposed array" becomes an underscore. TransposeMatrix uses a parallel
        /// "transposed matrix" key of its own.
        /// </summary>
        internal static string Transpose2DArray_transposed_array_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("Transpose2DArray_transposed array_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// TransposeMatrix follows Transpose2DArray, because "2" sorts ahead of "M".
        /// </summary>
        internal static string TransposeMatrix_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TransposeMatrix_Description", resourceCulture);
            }
        }
        
        internal static string TransposeMatrix_matrix_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TransposeMatrix_matrix_Name", resourceCulture);
            }
        }
        
        internal static string TransposeMatrix_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TransposeMatrix_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "transposed matrix" maps like its array counterpart, with a single space becoming an
        /// underscore.
        /// </summary>
        internal static string TransposeMatrix_transposed_matrix_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TransposeMatrix_transposed matrix_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// TwoButtonDialog has ten entries, mixing Name and Description variants across its
        /// labelled parts.
        /// </summary>
        internal static string TwoButtonDialog_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TwoButtonDialog_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// In C# source the literal escapes its inner double quotes, so the actual key contains
        /// quotation marks around Cancel. The space, "(" and the opening quote become "___", Cancel
        /// stays, and the closing quote and ")" become "__". Adding "_Description" gives
        /// "F_button_name___Cancel___Description".
        /// </summary>
        internal static string TwoButtonDialog_F_button_name___Cancel___Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TwoButtonDialog_F button name (\"Cancel\")_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the Name entry for the same quoted label. The escaped quotes must appear in this
        /// literal too, or the lookup will miss the entry.
        /// </summary>
        internal static string TwoButtonDialog_F_button_name___Cancel___Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TwoButtonDialog_F button name (\"Cancel\")_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The middle part here is a dotted name, and each "." becomes "_" in the property name.
        /// Among these properties, this label has a Description entry but no Name entry.
        /// </summary>
        internal static string TwoButtonDialog_LabVIEW_Dfir_TwoButtonDialog_OutputTermName_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TwoButtonDialog_LabVIEW.Dfir.TwoButtonDialog.OutputTermName_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// "message" has both a Description and a Name. It sorts before the dialog's own Name,
        /// because "me" comes before "na".
        /// </summary>
        internal static string TwoButtonDialog_message_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TwoButtonDialog_message_Description", resourceCulture);
            }
        }
        
        internal static string TwoButtonDialog_message_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TwoButtonDialog_message_Name", resourceCulture);
            }
        }
        
        internal static string TwoButtonDialog_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TwoButtonDialog_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// In "T Button?" the space becomes "_" and the "?" becomes "_", so with the "_Name" suffix
        /// the identifier ends in "T_Button__Name". The capital B differs from the lower-case
        /// "button" in the "T button name" keys, so these are separate entries.
        /// </summary>
        internal static string TwoButtonDialog_T_Button__Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TwoButtonDialog_T Button?_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The quoted "OK" maps the same way as "Cancel": the space, "(" and the opening quote give
        /// "___", and the closing quote and ")" give "__".
        /// </summary>
        internal static string TwoButtonDialog_T_button_name___OK___Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TwoButtonDialog_T button name (\"OK\")_Description", resourceCulture);
            }
        }
        
        internal static string TwoButtonDialog_T_button_name___OK___Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TwoButtonDialog_T button name (\"OK\")_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key "*(type *) &amp;x" has no letters for "*", "(", ")" or "&amp;". After the
        /// prefix, "*(" becomes "__", "type" stays, " *) &amp;" becomes "_____" and "x" stays. This
        /// gives "TypeCast___type_____x" before the suffix.
        /// </summary>
        internal static string TypeCast___type_____x_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TypeCast_*(type *) &x_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This Name entry shares the punctuated middle part above, so its literal must reproduce
        /// every symbol and space in exactly that order.
        /// </summary>
        internal static string TypeCast___type_____x_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TypeCast_*(type *) &x_Name", resourceCulture);
            }
        }
        
        internal static string TypeCast_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TypeCast_Description", resourceCulture);
            }
        }
        
        internal static string TypeCast_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TypeCast_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The plain "type" label is a separate key from the punctuated one. Both map to
        /// identifiers that contain "type", but they return different entries.
        /// </summary>
        internal static string TypeCast_type_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TypeCast_type_Description", resourceCulture);
            }
        }
        
        internal static string TypeCast_type_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TypeCast_type_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "x" label is stored apart from "*(type *) &amp;x" even though the punctuated key
        /// ends in "x".
        /// </summary>
        internal static string TypeCast_x_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TypeCast_x_Description", resourceCulture);
            }
        }
        
        internal static string TypeCast_x_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("TypeCast_x_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unbundle_Description and Unbundle_Name sort ahead of the UnbundleBundle entries, because
        /// in this list "_" orders before letters once case is ignored.
        /// </summary>
        internal static string Unbundle_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("Unbundle_Description", resourceCulture);
            }
        }
        
        internal static string Unbundle_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("Unbundle_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// None of these four entries has a Description. Two end in "NamedTypeFormat_Name" after an
        /// underscore. The other two append "OuterTunnel" straight to the operation name, so their
        /// keys have no separate middle part.
        /// </summary>
        internal static string UnbundleBundleReadPoser_NamedTypeFormat_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("UnbundleBundleReadPoser_NamedTypeFormat_Name", resourceCulture);
            }
        }
        
        internal static string UnbundleBundleReadPoserOuterTunnel_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("UnbundleBundleReadPoserOuterTunnel_Name", resourceCulture);
            }
        }
        
        internal static string UnbundleBundleWritePoser_NamedTypeFormat_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("UnbundleBundleWritePoser_NamedTypeFormat_Name", resourceCulture);
            }
        }
        
        internal static string UnbundleBundleWritePoserOuterTunnel_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("UnbundleBundleWritePoserOuterTunnel_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unflatten has only a Description and a Name. Its labelled entries are under the longer
        /// UnflattenFromByteArray prefix.
        /// </summary>
        internal static string Unflatten_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("Unflatten_Description", resourceCulture);
            }
        }
        
        internal static string Unflatten_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("Unflatten_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// UnflattenFromByteArray has ten entries, mostly labelled Name entries plus one
        /// Description for the operation. The space in "byte order" becomes an underscore.
        /// </summary>
        internal static string UnflattenFromByteArray_byte_order_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("UnflattenFromByteArray_byte order_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromByteArray_data_bytes_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("UnflattenFromByteArray_data bytes_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "data includes array or string size" holds five spaces, and each one becomes an
        /// underscore. Getting any one of them wrong in the literal breaks the lookup silently.
        /// </summary>
        internal static string UnflattenFromByteArray_data_includes_array_or_string_size_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("UnflattenFromByteArray_data includes array or string size_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromByteArray_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("UnflattenFromByteArray_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// These "error in" and "error out" keys carry the UnflattenFromByteArray prefix, so their
        /// text is looked up apart from the ToMoreSpecificClass error labels.
        /// </summary>
        internal static string UnflattenFromByteArray_error_in_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("UnflattenFromByteArray_error in_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromByteArray_error_out_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("UnflattenFromByteArray_error out_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromByteArray_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("UnflattenFromByteArray_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four spaces in "remainder of the data bytes" become underscores in the identifier.
        /// </summary>
        internal static string UnflattenFromByteArray_remainder_of_the_data_bytes_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("UnflattenFromByteArray_remainder of the data bytes_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromByteArray_type_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("UnflattenFromByteArray_type_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "value" sorts last in this group, after "type", so the group ends here before the JSON
        /// entries.
        /// </summary>
        internal static string UnflattenFromByteArray_value_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("UnflattenFromByteArray_value_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key "default null elements" has two spaces. It backs this Description and the Name
        /// property after it, which differ only in the suffix.
        /// </summary>
        internal static string UnflattenFromJSON_default_null_elements_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("UnflattenFromJSON_default null elements_Description", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJSON_default_null_elements_Name {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("UnflattenFromJSON_default null elements_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// In "enable LabVIEW extensions" the capitalised product word is part of the key, and the
        /// lookup matches its case exactly.
        /// </summary>
        internal static string UnflattenFromJSON_enable_LabVIEW_extensions_Description {
            get {
                return global::NationalInstruments.LabVIEW.VI.SourceModel.Resources.ContextHelp_resources.ResourceManager.GetString("UnflattenFromJSON_enable LabVIEW extensions_Description", resourceCulture);
            }
        }
    }
}
