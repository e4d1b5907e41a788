/*
 * Exposes localized context-help text as static read-only string properties, each of which passes
 * one fixed key and the class's shared resourceCulture to ResourceManager.GetString and returns
 * what that lookup gives. None of the properties stores or caches anything, so every read performs
 * a new lookup, and a change to resourceCulture changes the text that all later reads return. Keys
 * are grouped by item, then by terminal or sub-entry, and end in _Name, _Description or
 * _DefaultValueText_Name. Each property identifier is its key with every character that a C#
 * identifier cannot hold turned into an underscore.
 */
namespace NationalInstruments.LabVIEW.VI.SourceModel.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class ContextHelp_resources {
        
        /// <summary>
        /// The key here holds only letters and underscores, so it matches the identifier exactly.
        /// The entries below whose keys contain spaces or punctuation show where the two part ways.
        /// </summary>
        internal static string SwapVectorElement_index_Name {
            get {
                // The getter is static, so ResourceManager and resourceCulture must be static
                // members too. Every property in the class therefore reads through the same lookup
                // object and the same culture value, shared by all callers.
                return ResourceManager.GetString("SwapVectorElement_index_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key has only the item segment and a trailing _Name, which is how an item's own
        /// caption is keyed. Its terminals carry a middle segment instead, as in
        /// SwapVectorElement_index_Name above.
        /// </summary>
        internal static string SwapVectorElement_Name {
            get {
                return ResourceManager.GetString("SwapVectorElement_Name", resourceCulture);
            }
        }
        
        internal static string SwapVectorElement_returned_index_Name {
            get {
                // The key keeps the space in "returned index", while the identifier replaces it
                // with an underscore. The string literal alone decides which entry is fetched:
                // renaming the property leaves the lookup unchanged, but editing the literal
                // requests a different entry.
                return ResourceManager.GetString("SwapVectorElement_returned index_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "returned vector" becomes returned_vector by the same rule. The identifier is derived
        /// from the key; the key is never derived from the identifier.
        /// </summary>
        internal static string SwapVectorElement_returned_vector_Name {
            get {
                return ResourceManager.GetString("SwapVectorElement_returned vector_Name", resourceCulture);
            }
        }
        
        internal static string SwapVectorElement_swapped_element_value_Name {
            get {
                // Each of the two spaces in "swapped element value" becomes one underscore, giving
                // swapped_element_value. The key passed at runtime still contains the two spaces.
                return ResourceManager.GetString("SwapVectorElement_swapped element value_Name", resourceCulture);
            }
        }
        
        internal static string SwapVectorElement_vector_Name {
            get {
                return ResourceManager.GetString("SwapVectorElement_vector_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// SwapWords uses the same item_terminal_Name scheme, with "data" as the terminal segment.
        /// </summary>
        internal static string SwapWords_data_Name {
            get {
                return ResourceManager.GetString("SwapWords_data_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unlike the _Name entries, this key ends in _Description, so it fetches the item's
        /// descriptive text rather than its caption.
        /// </summary>
        internal static string SwapWords_Description {
            get {
                return ResourceManager.GetString("SwapWords_Description", resourceCulture);
            }
        }
        
        internal static string SwapWords_Name {
            get {
                return ResourceManager.GetString("SwapWords_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "word swapped" holds one space, which becomes one underscore in the identifier.
        /// </summary>
        internal static string SwapWords_word_swapped_Name {
            get {
                return ResourceManager.GetString("SwapWords_word swapped_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Tangent has both an item-level description and an item-level name, plus one _Name entry
        /// for each terminal.
        /// </summary>
        internal static string Tangent_Description {
            get {
                return ResourceManager.GetString("Tangent_Description", resourceCulture);
            }
        }
        
        internal static string Tangent_Name {
            get {
                return ResourceManager.GetString("Tangent_Name", resourceCulture);
            }
        }
        
        internal static string Tangent_tan_x__Name {
            get {
                // Worked example of the identifier rule: in "Tangent_tan(x)_Name", "(" becomes "_"
                // and ")" becomes "_". The ")" is followed by the literal "_Name", so the
                // identifier ends in x__Name, with two underscores.
                return ResourceManager.GetString("Tangent_tan(x)_Name", resourceCulture);
            }
        }
        
        internal static string Tangent_x_Name {
            get {
                return ResourceManager.GetString("Tangent_x_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "error in" and "error out" are separate keys, so every item that shows both terminals
        /// needs two entries. This pattern repeats for each TDMS item below.
        /// </summary>
        internal static string TDMSClose_error_in_Name {
            get {
                return ResourceManager.GetString("TDMSClose_error in_Name", resourceCulture);
            }
        }
        
        internal static string TDMSClose_error_out_Name {
            get {
                return ResourceManager.GetString("TDMSClose_error out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "file path out" has two spaces, giving file_path_out. It is a separate key from any
        /// "file path" entry, such as TDMSDefragment_file_path_Name further down.
        /// </summary>
        internal static string TDMSClose_file_path_out_Name {
            get {
                return ResourceManager.GetString("TDMSClose_file path out_Name", resourceCulture);
            }
        }
        
        internal static string TDMSClose_Name {
            get {
                return ResourceManager.GetString("TDMSClose_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The terminal segment "tdms file" holds a lowercase word and a space. Case is kept as
        /// written in both key and identifier, and the key must be passed with that exact casing.
        /// </summary>
        internal static string TDMSClose_tdms_file_Name {
            get {
                return ResourceManager.GetString("TDMSClose_tdms file_Name", resourceCulture);
            }
        }
        
        internal static string TDMSDefragment_error_in_Name {
            get {
                return ResourceManager.GetString("TDMSDefragment_error in_Name", resourceCulture);
            }
        }
        
        internal static string TDMSDefragment_error_out_Name {
            get {
                return ResourceManager.GetString("TDMSDefragment_error out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// TDMSDefragment takes a file path where the other TDMS items take a tdms file. This is a
        /// different key, so it cannot be swapped with TDMSOpen_file_path_Name even though the
        /// visible words match.
        /// </summary>
        internal static string TDMSDefragment_file_path_Name {
            get {
                return ResourceManager.GetString("TDMSDefragment_file path_Name", resourceCulture);
            }
        }
        
        internal static string TDMSDefragment_Name {
            get {
                return ResourceManager.GetString("TDMSDefragment_Name", resourceCulture);
            }
        }
        
        internal static string TDMSFlush_error_in_Name {
            get {
                return ResourceManager.GetString("TDMSFlush_error in_Name", resourceCulture);
            }
        }
        
        internal static string TDMSFlush_error_out_Name {
            get {
                return ResourceManager.GetString("TDMSFlush_error out_Name", resourceCulture);
            }
        }
        
        internal static string TDMSFlush_Name {
            get {
                return ResourceManager.GetString("TDMSFlush_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// TDMSFlush has both "tdms file" and "tdms file out" keys. Each getter fetches only its
        /// own entry, so the input and output captions can differ by culture.
        /// </summary>
        internal static string TDMSFlush_tdms_file_Name {
            get {
                return ResourceManager.GetString("TDMSFlush_tdms file_Name", resourceCulture);
            }
        }
        
        internal static string TDMSFlush_tdms_file_out_Name {
            get {
                return ResourceManager.GetString("TDMSFlush_tdms file out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// TDMSGetProperties pairs each name input with an "out" twin: "channel name" and "channel
        /// name out", "group name" and "group name out".
        /// </summary>
        internal static string TDMSGetProperties_channel_name_Name {
            get {
                return ResourceManager.GetString("TDMSGetProperties_channel name_Name", resourceCulture);
            }
        }
        
        internal static string TDMSGetProperties_channel_name_out_Name {
            get {
                return ResourceManager.GetString("TDMSGetProperties_channel name out_Name", resourceCulture);
            }
        }
        
        internal static string TDMSGetProperties_data_type_Name {
            get {
                return ResourceManager.GetString("TDMSGetProperties_data type_Name", resourceCulture);
            }
        }
        
        internal static string TDMSGetProperties_error_in_Name {
            get {
                return ResourceManager.GetString("TDMSGetProperties_error in_Name", resourceCulture);
            }
        }
        
        internal static string TDMSGetProperties_error_out_Name {
            get {
                return ResourceManager.GetString("TDMSGetProperties_error out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "found" has no spaces, so this identifier equals its key.
        /// </summary>
        internal static string TDMSGetProperties_found_Name {
            get {
                return ResourceManager.GetString("TDMSGetProperties_found_Name", resourceCulture);
            }
        }
        
        internal static string TDMSGetProperties_group_name_Name {
            get {
                return ResourceManager.GetString("TDMSGetProperties_group name_Name", resourceCulture);
            }
        }
        
        internal static string TDMSGetProperties_group_name_out_Name {
            get {
                return ResourceManager.GetString("TDMSGetProperties_group name out_Name", resourceCulture);
            }
        }
        
        internal static string TDMSGetProperties_Name {
            get {
                return ResourceManager.GetString("TDMSGetProperties_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "property name" and "property names" differ only by a final "s", and so do their
        /// identifiers. Reading the wrong one of the pair fetches the other entry without any
        /// error.
        /// </summary>
        internal static string TDMSGetProperties_property_name_Name {
            get {
                return ResourceManager.GetString("TDMSGetProperties_property name_Name", resourceCulture);
            }
        }
        
        internal static string TDMSGetProperties_property_names_Name {
            get {
                return ResourceManager.GetString("TDMSGetProperties_property names_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The singular/plural rule also applies to "property value" versus "property values". Both
        /// stay distinct through the identifier rule because the "s" is kept.
        /// </summary>
        internal static string TDMSGetProperties_property_value_Name {
            get {
                return ResourceManager.GetString("TDMSGetProperties_property value_Name", resourceCulture);
            }
        }
        
        internal static string TDMSGetProperties_property_values_Name {
            get {
                return ResourceManager.GetString("TDMSGetProperties_property values_Name", resourceCulture);
            }
        }
        
        internal static string TDMSGetProperties_tdms_file_Name {
            get {
                return ResourceManager.GetString("TDMSGetProperties_tdms file_Name", resourceCulture);
            }
        }
        
        internal static string TDMSGetProperties_tdms_file_out_Name {
            get {
                return ResourceManager.GetString("TDMSGetProperties_tdms file out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// TDMSListContents has both "channel names" and "group/channel names" entries. They stay
        /// distinct keys even though their words overlap.
        /// </summary>
        internal static string TDMSListContents_channel_names_Name {
            get {
                return ResourceManager.GetString("TDMSListContents_channel names_Name", resourceCulture);
            }
        }
        
        internal static string TDMSListContents_error_in_Name {
            get {
                return ResourceManager.GetString("TDMSListContents_error in_Name", resourceCulture);
            }
        }
        
        internal static string TDMSListContents_error_out_Name {
            get {
                return ResourceManager.GetString("TDMSListContents_error out_Name", resourceCulture);
            }
        }
        
        internal static string TDMSListContents_group_channel_names_Name {
            get {
                // The "/" in "group/channel names" is not allowed in an identifier and becomes
                // "_", giving group_channel_names. A key such as "group channel names" would give
                // the same identifier, and C# does not allow two members with one name in a class,
                // so such a pair could not both be added this way.
                return ResourceManager.GetString("TDMSListContents_group/channel names_Name", resourceCulture);
            }
        }
        
        internal static string TDMSListContents_group_name_Name {
            get {
                return ResourceManager.GetString("TDMSListContents_group name_Name", resourceCulture);
            }
        }
        
        internal static string TDMSListContents_group_name_out_Name {
            get {
                return ResourceManager.GetString("TDMSListContents_group name out_Name", resourceCulture);
            }
        }
        
        internal static string TDMSListContents_group_names_Name {
            get {
                return ResourceManager.GetString("TDMSListContents_group names_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This item-level name key has no terminal segment, unlike the eight TDMSListContents
        /// terminal keys around it.
        /// </summary>
        internal static string TDMSListContents_Name {
            get {
                return ResourceManager.GetString("TDMSListContents_Name", resourceCulture);
            }
        }
        
        internal static string TDMSListContents_tdms_file_Name {
            get {
                return ResourceManager.GetString("TDMSListContents_tdms file_Name", resourceCulture);
            }
        }
        
        internal static string TDMSListContents_tdms_file_out_Name {
            get {
                return ResourceManager.GetString("TDMSListContents_tdms file out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// TDMSOpen has the most terminals among the TDMS items here: byte order, create index
        /// file, disable buffering, error in/out, file format version, file path, operation and
        /// tdms file out. Each one is a _Name key of its own.
        /// </summary>
        internal static string TDMSOpen_byte_order_Name {
            get {
                return ResourceManager.GetString("TDMSOpen_byte order_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "create index file" has two spaces, which become two underscores.
        /// </summary>
        internal static string TDMSOpen_create_index_file_Name {
            get {
                return ResourceManager.GetString("TDMSOpen_create index file_Name", resourceCulture);
            }
        }
        
        internal static string TDMSOpen_disable_buffering_Name {
            get {
                return ResourceManager.GetString("TDMSOpen_disable buffering_Name", resourceCulture);
            }
        }
        
        internal static string TDMSOpen_error_in_Name {
            get {
                return ResourceManager.GetString("TDMSOpen_error in_Name", resourceCulture);
            }
        }
        
        internal static string TDMSOpen_error_out_Name {
            get {
                return ResourceManager.GetString("TDMSOpen_error out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "file format version" becomes file_format_version. Only the key literal below is used at
        /// runtime.
        /// </summary>
        internal static string TDMSOpen_file_format_version_Name {
            get {
                return ResourceManager.GetString("TDMSOpen_file format version_Name", resourceCulture);
            }
        }
        
        internal static string TDMSOpen_file_path_Name {
            get {
                return ResourceManager.GetString("TDMSOpen_file path_Name", resourceCulture);
            }
        }
        
        internal static string TDMSOpen_Name {
            get {
                return ResourceManager.GetString("TDMSOpen_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "operation" needs no replacement, so key and identifier agree here.
        /// </summary>
        internal static string TDMSOpen_operation_Name {
            get {
                return ResourceManager.GetString("TDMSOpen_operation_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// TDMSOpen has "tdms file out" but, among these entries, no plain "tdms file" input key,
        /// unlike the other TDMS items.
        /// </summary>
        internal static string TDMSOpen_tdms_file_out_Name {
            get {
                return ResourceManager.GetString("TDMSOpen_tdms file out_Name", resourceCulture);
            }
        }
        
        internal static string TDMSRead_channel_name_s__in_Name {
            get {
                // Worked example: "channel name(s) in" becomes channel_name_s__in. The "(" and ")"
                // each become "_", and the ")" is followed by a space that also becomes "_", so
                // two underscores stand between "s" and "in".
                return ResourceManager.GetString("TDMSRead_channel name(s) in_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the same derivation as the "in" entry above, giving channel_name_s__out.
        /// </summary>
        internal static string TDMSRead_channel_name_s__out_Name {
            get {
                return ResourceManager.GetString("TDMSRead_channel name(s) out_Name", resourceCulture);
            }
        }
        
        internal static string TDMSRead_count_Name {
            get {
                return ResourceManager.GetString("TDMSRead_count_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "data" and "data type" are separate TDMSRead keys. Properties are listed in
        /// case-insensitive alphabetical order, so data_Name comes before data_type_Name; the order
        /// has no effect on lookup.
        /// </summary>
        internal static string TDMSRead_data_Name {
            get {
                return ResourceManager.GetString("TDMSRead_data_Name", resourceCulture);
            }
        }
        
        internal static string TDMSRead_data_type_Name {
            get {
                return ResourceManager.GetString("TDMSRead_data type_Name", resourceCulture);
            }
        }
        
        internal static string TDMSRead_end_of_file__Name {
            get {
                // "end of file?" keeps its question mark in the key. In the identifier, the "?"
                // becomes "_" and is followed by the literal "_Name", giving end_of_file__Name.
                return ResourceManager.GetString("TDMSRead_end of file?_Name", resourceCulture);
            }
        }
        
        internal static string TDMSRead_error_in_Name {
            get {
                return ResourceManager.GetString("TDMSRead_error in_Name", resourceCulture);
            }
        }
        
        internal static string TDMSRead_error_out_Name {
            get {
                return ResourceManager.GetString("TDMSRead_error out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// TDMSRead, like TDMSWrite, uses "group name in" and "group name out", while
        /// TDMSGetProperties uses "group name" and "group name out". The keys must be spelled per
        /// item.
        /// </summary>
        internal static string TDMSRead_group_name_in_Name {
            get {
                return ResourceManager.GetString("TDMSRead_group name in_Name", resourceCulture);
            }
        }
        
        internal static string TDMSRead_group_name_out_Name {
            get {
                return ResourceManager.GetString("TDMSRead_group name out_Name", resourceCulture);
            }
        }
        
        internal static string TDMSRead_Name {
            get {
                return ResourceManager.GetString("TDMSRead_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "offset" and "count" are single words, so each identifier equals its key.
        /// </summary>
        internal static string TDMSRead_offset_Name {
            get {
                return ResourceManager.GetString("TDMSRead_offset_Name", resourceCulture);
            }
        }
        
        internal static string TDMSRead_return_channels_in_file_order_Name {
            get {
                // Four spaces in "return channels in file order" become four underscores. The key
                // is long but follows the same item_terminal_Name shape.
                return ResourceManager.GetString("TDMSRead_return channels in file order_Name", resourceCulture);
            }
        }
        
        internal static string TDMSRead_tdms_file_Name {
            get {
                return ResourceManager.GetString("TDMSRead_tdms file_Name", resourceCulture);
            }
        }
        
        internal static string TDMSRead_tdms_file_out_Name {
            get {
                return ResourceManager.GetString("TDMSRead_tdms file out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// TDMSSetProperties mirrors the TDMSGetProperties name keys, but has only the plural
        /// "property names" and "property values" terminals.
        /// </summary>
        internal static string TDMSSetProperties_channel_name_Name {
            get {
                return ResourceManager.GetString("TDMSSetProperties_channel name_Name", resourceCulture);
            }
        }
        
        internal static string TDMSSetProperties_channel_name_out_Name {
            get {
                return ResourceManager.GetString("TDMSSetProperties_channel name out_Name", resourceCulture);
            }
        }
        
        internal static string TDMSSetProperties_error_in_Name {
            get {
                return ResourceManager.GetString("TDMSSetProperties_error in_Name", resourceCulture);
            }
        }
        
        internal static string TDMSSetProperties_error_out_Name {
            get {
                return ResourceManager.GetString("TDMSSetProperties_error out_Name", resourceCulture);
            }
        }
        
        internal static string TDMSSetProperties_group_name_Name {
            get {
                return ResourceManager.GetString("TDMSSetProperties_group name_Name", resourceCulture);
            }
        }
        
        internal static string TDMSSetProperties_group_name_out_Name {
            get {
                return ResourceManager.GetString("TDMSSetProperties_group name out_Name", resourceCulture);
            }
        }
        
        internal static string TDMSSetProperties_Name {
            get {
                return ResourceManager.GetString("TDMSSetProperties_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The plural is part of the key. A lookup with "property name" would ask for a different
        /// entry.
        /// </summary>
        internal static string TDMSSetProperties_property_names_Name {
            get {
                return ResourceManager.GetString("TDMSSetProperties_property names_Name", resourceCulture);
            }
        }
        
        internal static string TDMSSetProperties_property_values_Name {
            get {
                return ResourceManager.GetString("TDMSSetProperties_property values_Name", resourceCulture);
            }
        }
        
        internal static string TDMSSetProperties_tdms_file_Name {
            get {
                return ResourceManager.GetString("TDMSSetProperties_tdms file_Name", resourceCulture);
            }
        }
        
        internal static string TDMSSetProperties_tdms_file_out_Name {
            get {
                return ResourceManager.GetString("TDMSSetProperties_tdms file out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the same "(s)" derivation as TDMSRead, giving channel_name_s__in. The keys stay
        /// distinct because the item segment differs.
        /// </summary>
        internal static string TDMSWrite_channel_name_s__in_Name {
            get {
                return ResourceManager.GetString("TDMSWrite_channel name(s) in_Name", resourceCulture);
            }
        }
        
        internal static string TDMSWrite_channel_name_s__out_Name {
            get {
                return ResourceManager.GetString("TDMSWrite_channel name(s) out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "data layout" sorts before "data" here because the comparison reaches "l" versus "N"
        /// ignoring case. The listing order is only alphabetical and plays no part in the lookup.
        /// </summary>
        internal static string TDMSWrite_data_layout_Name {
            get {
                return ResourceManager.GetString("TDMSWrite_data layout_Name", resourceCulture);
            }
        }
        
        internal static string TDMSWrite_data_Name {
            get {
                return ResourceManager.GetString("TDMSWrite_data_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Error terminals for TDMSWrite follow the same separate in/out key pattern as every other
        /// TDMS item in this class.
        /// </summary>
        internal static string TDMSWrite_error_in_Name {
            get {
                return ResourceManager.GetString("TDMSWrite_error in_Name", resourceCulture);
            }
        }
        
        internal static string TDMSWrite_error_out_Name {
            get {
                return ResourceManager.GetString("TDMSWrite_error out_Name", resourceCulture);
            }
        }
        
        internal static string TDMSWrite_group_name_in_Name {
            get {
                return ResourceManager.GetString("TDMSWrite_group name in_Name", resourceCulture);
            }
        }
        
        internal static string TDMSWrite_group_name_out_Name {
            get {
                return ResourceManager.GetString("TDMSWrite_group name out_Name", resourceCulture);
            }
        }
        
        internal static string TDMSWrite_Name {
            get {
                return ResourceManager.GetString("TDMSWrite_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "tdms file" and "tdms file out" complete the input/output pair for TDMSWrite.
        /// </summary>
        internal static string TDMSWrite_tdms_file_Name {
            get {
                return ResourceManager.GetString("TDMSWrite_tdms file_Name", resourceCulture);
            }
        }
        
        internal static string TDMSWrite_tdms_file_out_Name {
            get {
                return ResourceManager.GetString("TDMSWrite_tdms file out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// TemporaryDirectory carries both _Description and _Name at item level.
        /// </summary>
        internal static string TemporaryDirectory_Description {
            get {
                return ResourceManager.GetString("TemporaryDirectory_Description", resourceCulture);
            }
        }
        
        internal static string TemporaryDirectory_Name {
            get {
                return ResourceManager.GetString("TemporaryDirectory_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "path" terminal also has both a _Description and a _Name key. This lets a terminal
        /// carry help text as well as a caption, which most terminals in this class do not have.
        /// </summary>
        internal static string TemporaryDirectory_path_Description {
            get {
                return ResourceManager.GetString("TemporaryDirectory_path_Description", resourceCulture);
            }
        }
        
        internal static string TemporaryDirectory_path_Name {
            get {
                return ResourceManager.GetString("TemporaryDirectory_path_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// TextToUTF8 has an item description plus _Name keys for its terminals. The digit in
        /// "UTF8" is allowed in an identifier because it is not the first character.
        /// </summary>
        internal static string TextToUTF8_Description {
            get {
                return ResourceManager.GetString("TextToUTF8_Description", resourceCulture);
            }
        }
        
        internal static string TextToUTF8_error_in_Name {
            get {
                return ResourceManager.GetString("TextToUTF8_error in_Name", resourceCulture);
            }
        }
        
        internal static string TextToUTF8_error_out_Name {
            get {
                return ResourceManager.GetString("TextToUTF8_error out_Name", resourceCulture);
            }
        }
        
        internal static string TextToUTF8_Name {
            get {
                return ResourceManager.GetString("TextToUTF8_Name", resourceCulture);
            }
        }
        
        internal static string TextToUTF8_text_Name {
            get {
                return ResourceManager.GetString("TextToUTF8_text_Name", resourceCulture);
            }
        }
        
        internal static string TextToUTF8_utf_8_text_Name {
            get {
                // Worked example: in "utf-8 text", the "-" and the space each become "_", giving
                // utf_8_text_Name.
                return ResourceManager.GetString("TextToUTF8_utf-8 text_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked example: "window? (TRUE)_" turns "?", " " and "(" into three underscores before
        /// TRUE. Then ")" plus the literal "_" give two underscores, so the result is
        /// window___TRUE__Description.
        /// </summary>
        internal static string ThreeButtonDialog_Allow_user_to_close_window___TRUE__Description {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_Allow user to close window? (TRUE)_Description", resourceCulture);
            }
        }
        
        internal static string ThreeButtonDialog_Allow_user_to_close_window___TRUE__Name {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_Allow user to close window? (TRUE)_Name", resourceCulture);
            }
        }
        
        internal static string ThreeButtonDialog_Center_Button_Text___No___Description {
            get {
                // The key literal escapes the quotes, so the stored key contains real quote
                // characters around No. In the identifier, the space, "(" and opening quote give
                // three underscores, and the closing quote, ")" and "_" give three more:
                // Text___No___Description.
                return ResourceManager.GetString("ThreeButtonDialog_Center Button Text (\"No\")_Description", resourceCulture);
            }
        }
        
        internal static string ThreeButtonDialog_Center_Button_Text___No___Name {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_Center Button Text (\"No\")_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the item-level description for ThreeButtonDialog. Each of its terminals below
        /// has its own _Description and _Name pair.
        /// </summary>
        internal static string ThreeButtonDialog_Description {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_Description", resourceCulture);
            }
        }
        
        internal static string ThreeButtonDialog_Justify_Message__Left__DefaultValueText_Name {
            get {
                // _DefaultValueText_Name is a third suffix kind, next to _Name and _Description.
                // In the identifier, " (" becomes two underscores and ")_" becomes two, giving
                // Justify_Message__Left__DefaultValueText_Name.
                return ResourceManager.GetString("ThreeButtonDialog_Justify Message (Left)_DefaultValueText_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key has the same terminal segment as the default-value entry above, so the three
        /// Justify Message keys differ only in their suffix.
        /// </summary>
        internal static string ThreeButtonDialog_Justify_Message__Left__Description {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_Justify Message (Left)_Description", resourceCulture);
            }
        }
        
        internal static string ThreeButtonDialog_Justify_Message__Left__Name {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_Justify Message (Left)_Name", resourceCulture);
            }
        }
        
        internal static string ThreeButtonDialog_Keyboard_Shortcuts__Left_is__Enter___DefaultValueText_Name {
            get {
                // Worked example: "Shortcuts (Left is <Enter>)_" gives
                // Shortcuts__Left_is__Enter___ because " (" becomes two underscores, " " becomes
                // one, " <" becomes two, and ">)_" becomes three.
                return ResourceManager.GetString("ThreeButtonDialog_Keyboard Shortcuts (Left is <Enter>)_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string ThreeButtonDialog_Keyboard_Shortcuts__Left_is__Enter___Description {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_Keyboard Shortcuts (Left is <Enter>)_Description", resourceCulture);
            }
        }
        
        internal static string ThreeButtonDialog_Keyboard_Shortcuts__Left_is__Enter___Name {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_Keyboard Shortcuts (Left is <Enter>)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same quote-and-parenthesis rule as the Center Button entries, giving
        /// Text___Yes___Description. The key contains the quotes around Yes.
        /// </summary>
        internal static string ThreeButtonDialog_Left_Button_Text___Yes___Description {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_Left Button Text (\"Yes\")_Description", resourceCulture);
            }
        }
        
        internal static string ThreeButtonDialog_Left_Button_Text___Yes___Name {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_Left Button Text (\"Yes\")_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "message" has no punctuation, so its _Description and _Name identifiers match their
        /// keys.
        /// </summary>
        internal static string ThreeButtonDialog_message_Description {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_message_Description", resourceCulture);
            }
        }
        
        internal static string ThreeButtonDialog_message_Name {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_message_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the item-level caption for ThreeButtonDialog, separate from the item-level
        /// description key above.
        /// </summary>
        internal static string ThreeButtonDialog_Name {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same derivation with Cancel: the key keeps the escaped quotes, and the identifier has
        /// three underscores on each side of Cancel.
        /// </summary>
        internal static string ThreeButtonDialog_Right_Button_Text___Cancel___Description {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_Right Button Text (\"Cancel\")_Description", resourceCulture);
            }
        }
        
        internal static string ThreeButtonDialog_Right_Button_Text___Cancel___Name {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_Right Button Text (\"Cancel\")_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "Which Button?" becomes Which_Button__Description, where the "?" and the following "_"
        /// give two underscores.
        /// </summary>
        internal static string ThreeButtonDialog_Which_Button__Description {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_Which Button?_Description", resourceCulture);
            }
        }
        
        internal static string ThreeButtonDialog_Which_Button__Name {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_Which Button?_Name", resourceCulture);
            }
        }
        
        internal static string ThreeButtonDialog_Window_Title_______Description {
            get {
                // Worked example: "Title (\" \")_" holds a space, "(", a quote, a space, a quote
                // and ")", which are six replaced characters. With the literal "_" that follows,
                // they make the seven underscores in Window_Title_______Name. The key itself
                // contains a quoted single space.
                return ResourceManager.GetString("ThreeButtonDialog_Window Title (\" \")_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the same seven-underscore derivation as the description entry above, ending in
        /// _Name.
        /// </summary>
        internal static string ThreeButtonDialog_Window_Title_______Name {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_Window Title (\" \")_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "1D" keeps its digit because the identifier starts with a letter. "array of numbers or
        /// points" has four spaces, giving four underscores.
        /// </summary>
        internal static string Threshold1DArray_array_of_numbers_or_points_Name {
            get {
                return ResourceManager.GetString("Threshold1DArray_array of numbers or points_Name", resourceCulture);
            }
        }
        
        internal static string Threshold1DArray_Description {
            get {
                return ResourceManager.GetString("Threshold1DArray_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// "fractional index or x" becomes fractional_index_or_x, one underscore per space.
        /// </summary>
        internal static string Threshold1DArray_fractional_index_or_x_Name {
            get {
                return ResourceManager.GetString("Threshold1DArray_fractional index or x_Name", resourceCulture);
            }
        }
        
        internal static string Threshold1DArray_Name {
            get {
                return ResourceManager.GetString("Threshold1DArray_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked example: "start index (0)_Name" gives start_index__0__Name, where " (" becomes
        /// two underscores and ")" plus "_" become two more.
        /// </summary>
        internal static string Threshold1DArray_start_index__0__Name {
            get {
                return ResourceManager.GetString("Threshold1DArray_start index (0)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "threshold y" has one space, so the identifier has one underscore there.
        /// </summary>
        internal static string Threshold1DArray_threshold_y_Name {
            get {
                return ResourceManager.GetString("Threshold1DArray_threshold y_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// TickCount keys go one level deeper: the sub-entries Microseconds, Milliseconds and Ticks
        /// each have a _Description, a _Name and a "timer value" _Name, alongside the item-level
        /// TickCount_Name.
        /// </summary>
        internal static string TickCount_Microseconds_Description {
            get {
                return ResourceManager.GetString("TickCount_Microseconds_Description", resourceCulture);
            }
        }
        
        internal static string TickCount_Microseconds_Name {
            get {
                return ResourceManager.GetString("TickCount_Microseconds_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "timer value" becomes timer_value. The same terminal text appears under each TickCount
        /// sub-entry, but the full keys differ by their middle segment.
        /// </summary>
        internal static string TickCount_Microseconds_timer_value_Name {
            get {
                return ResourceManager.GetString("TickCount_Microseconds_timer value_Name", resourceCulture);
            }
        }
        
        internal static string TickCount_Milliseconds_Description {
            get {
                return ResourceManager.GetString("TickCount_Milliseconds_Description", resourceCulture);
            }
        }
        
        internal static string TickCount_Milliseconds_Name {
            get {
                return ResourceManager.GetString("TickCount_Milliseconds_Name", resourceCulture);
            }
        }
        
        internal static string TickCount_Milliseconds_timer_value_Name {
            get {
                return ResourceManager.GetString("TickCount_Milliseconds_timer value_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This item-level caption has no sub-entry segment, unlike the nine TickCount keys around
        /// it.
        /// </summary>
        internal static string TickCount_Name {
            get {
                return ResourceManager.GetString("TickCount_Name", resourceCulture);
            }
        }
        
        internal static string TickCount_Ticks_Description {
            get {
                return ResourceManager.GetString("TickCount_Ticks_Description", resourceCulture);
            }
        }
        
        internal static string TickCount_Ticks_Name {
            get {
                return ResourceManager.GetString("TickCount_Ticks_Name", resourceCulture);
            }
        }
        
        internal static string TickCount_Ticks_timer_value_Name {
            get {
                return ResourceManager.GetString("TickCount_Ticks_timer value_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// TimedLoop_BuiltIn keys already use underscores where other keys use spaces, so each
        /// identifier equals its key. If either one is edited, only the literal affects which entry
        /// is fetched.
        /// </summary>
        internal static string TimedLoop_BuiltIn_actualend_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_actualend_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_actualstart_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_actualstart_out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The BuiltIn entries come in _in and _out pairs, such as deadline, mode, offset, period,
        /// priority, processor, source, structure and timeout, each pair being two separate keys.
        /// </summary>
        internal static string TimedLoop_BuiltIn_deadline_in_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_deadline_in_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_deadline_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_deadline_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_error_in_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_error_in_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_error_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_error_out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "expectedend" and "expectedstart" are output-only here, with no matching _in keys, as
        /// are actualend, actualstart, finishedlate, the global times, iterationduration and
        /// wakeupreason.
        /// </summary>
        internal static string TimedLoop_BuiltIn_expectedend_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_expectedend_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_expectedstart_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_expectedstart_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_finishedlate_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_finishedlate_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_globalendtime_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_globalendtime_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_globalstarttime_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_globalstarttime_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_iterationduration_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_iterationduration_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_mode_in_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_mode_in_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_mode_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_mode_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_offset_in_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_offset_in_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_offset_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_offset_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_period_in_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_period_in_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_period_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_period_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_priority_in_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_priority_in_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_priority_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_priority_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_processor_in_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_processor_in_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_processor_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_processor_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_source_in_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_source_in_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_source_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_source_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_structure_in_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_structure_in_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_structure_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_structure_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_timeout_in_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_timeout_in_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_timeout_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_timeout_out_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoop_BuiltIn_wakeupreason_out_Name {
            get {
                return ResourceManager.GetString("TimedLoop_BuiltIn_wakeupreason_out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// TimedLoop_Name and TimedLoopDiagram_Name are distinct item-level keys. The only
        /// difference is the extra "Diagram" in the item segment.
        /// </summary>
        internal static string TimedLoop_Name {
            get {
                return ResourceManager.GetString("TimedLoop_Name", resourceCulture);
            }
        }
        
        internal static string TimedLoopDiagram_Name {
            get {
                return ResourceManager.GetString("TimedLoopDiagram_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// TimeStampAdd has an item-level caption and _Name keys for its terminals.
        /// </summary>
        internal static string TimeStampAdd_Name {
            get {
                return ResourceManager.GetString("TimeStampAdd_Name", resourceCulture);
            }
        }
        
        internal static string TimeStampAdd_x_Name {
            get {
                return ResourceManager.GetString("TimeStampAdd_x_Name", resourceCulture);
            }
        }
        
        internal static string TimeStampAdd_x_y_Name {
            get {
                // Worked example: the "+" in "x+y" is not allowed in an identifier and becomes
                // "_", giving TimeStampAdd_x_y_Name. A key "TimeStampAdd_x y_Name" would map to
                // the same identifier, so two such keys could not both become properties by this
                // rule.
                return ResourceManager.GetString("TimeStampAdd_x+y_Name", resourceCulture);
            }
        }
    }
}
