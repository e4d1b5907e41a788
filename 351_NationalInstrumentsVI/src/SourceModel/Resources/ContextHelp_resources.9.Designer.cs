namespace NationalInstruments.VI.SourceModel.Resources {
    internal partial class ContextHelp_resources {
        
        internal static string SpreadsheetStringToArray_array_type_Name {
            get {
                return ResourceManager.GetString("SpreadsheetStringToArray_array type_Name", resourceCulture);
            }
        }
        
        internal static string SpreadsheetStringToArray_delimiter_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("SpreadsheetStringToArray_delimiter_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string SpreadsheetStringToArray_delimiter_Name {
            get {
                return ResourceManager.GetString("SpreadsheetStringToArray_delimiter_Name", resourceCulture);
            }
        }
        
        internal static string SpreadsheetStringToArray_Description {
            get {
                return ResourceManager.GetString("SpreadsheetStringToArray_Description", resourceCulture);
            }
        }
        
        internal static string SpreadsheetStringToArray_format_string_Name {
            get {
                return ResourceManager.GetString("SpreadsheetStringToArray_format string_Name", resourceCulture);
            }
        }
        
        internal static string SpreadsheetStringToArray_Name {
            get {
                return ResourceManager.GetString("SpreadsheetStringToArray_Name", resourceCulture);
            }
        }
        
        internal static string SpreadsheetStringToArray_spreadsheet_string_Name {
            get {
                return ResourceManager.GetString("SpreadsheetStringToArray_spreadsheet string_Name", resourceCulture);
            }
        }
        
        internal static string Square_Description {
            get {
                return ResourceManager.GetString("Square_Description", resourceCulture);
            }
        }
        
        internal static string Square_Name {
            get {
                return ResourceManager.GetString("Square_Name", resourceCulture);
            }
        }
        
        internal static string Square_x_2_Name {
            get {
                return ResourceManager.GetString("Square_x^2_Name", resourceCulture);
            }
        }
        
        internal static string Square_x_Name {
            get {
                return ResourceManager.GetString("Square_x_Name", resourceCulture);
            }
        }
        
        internal static string SquareRoot_Description {
            get {
                return ResourceManager.GetString("SquareRoot_Description", resourceCulture);
            }
        }
        
        internal static string SquareRoot_Name {
            get {
                return ResourceManager.GetString("SquareRoot_Name", resourceCulture);
            }
        }
        
        internal static string SquareRoot_sqrt_x__Name {
            get {
                return ResourceManager.GetString("SquareRoot_sqrt(x)_Name", resourceCulture);
            }
        }
        
        internal static string SquareRoot_x_Name {
            get {
                return ResourceManager.GetString("SquareRoot_x_Name", resourceCulture);
            }
        }
        
        internal static string StaticControlReference_Description {
            get {
                return ResourceManager.GetString("StaticControlReference_Description", resourceCulture);
            }
        }
        
        internal static string StaticControlReference_Name {
            get {
                return ResourceManager.GetString("StaticControlReference_Name", resourceCulture);
            }
        }
        
        internal static string StaticVIReference_Description {
            get {
                return ResourceManager.GetString("StaticVIReference_Description", resourceCulture);
            }
        }
        
        internal static string StaticVIReference_Name {
            get {
                return ResourceManager.GetString("StaticVIReference_Name", resourceCulture);
            }
        }
        
        internal static string StaticVIReference_VIReference_Description {
            get {
                return ResourceManager.GetString("StaticVIReference_VIReference_Description", resourceCulture);
            }
        }
        
        internal static string StaticVIReference_VIReference_Name {
            get {
                return ResourceManager.GetString("StaticVIReference_VIReference_Name", resourceCulture);
            }
        }
        
        internal static string Stop_Description {
            get {
                return ResourceManager.GetString("Stop_Description", resourceCulture);
            }
        }
        
        internal static string Stop_Name {
            get {
                return ResourceManager.GetString("Stop_Name", resourceCulture);
            }
        }
        
        internal static string Stop_stop___T__Description {
            get {
                return ResourceManager.GetString("Stop_stop? (T)_Description", resourceCulture);
            }
        }
        
        internal static string Stop_stop___T__Name {
            get {
                return ResourceManager.GetString("Stop_stop? (T)_Name", resourceCulture);
            }
        }
        
        internal static string StringLength_Description {
            get {
                return ResourceManager.GetString("StringLength_Description", resourceCulture);
            }
        }
        
        internal static string StringLength_length_Name {
            get {
                return ResourceManager.GetString("StringLength_length_Name", resourceCulture);
            }
        }
        
        internal static string StringLength_Name {
            get {
                return ResourceManager.GetString("StringLength_Name", resourceCulture);
            }
        }
        
        internal static string StringLength_string_Name {
            get {
                return ResourceManager.GetString("StringLength_string_Name", resourceCulture);
            }
        }
        
        internal static string StringSubset_Description {
            get {
                return ResourceManager.GetString("StringSubset_Description", resourceCulture);
            }
        }
        
        internal static string StringSubset_length__rest__DefaultValueText_Name {
            get {
                return ResourceManager.GetString("StringSubset_length (rest)_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string StringSubset_length__rest__Name {
            get {
                return ResourceManager.GetString("StringSubset_length (rest)_Name", resourceCulture);
            }
        }
        
        internal static string StringSubset_Name {
            get {
                return ResourceManager.GetString("StringSubset_Name", resourceCulture);
            }
        }
        
        internal static string StringSubset_offset__0__Name {
            get {
                return ResourceManager.GetString("StringSubset_offset (0)_Name", resourceCulture);
            }
        }
        
        internal static string StringSubset_string_Name {
            get {
                return ResourceManager.GetString("StringSubset_string_Name", resourceCulture);
            }
        }
        
        internal static string StringSubset_substring_Name {
            get {
                return ResourceManager.GetString("StringSubset_substring_Name", resourceCulture);
            }
        }
        
        internal static string StringToByteArray_Description {
            get {
                return ResourceManager.GetString("StringToByteArray_Description", resourceCulture);
            }
        }
        
        internal static string StringToByteArray_encoding_Name {
            get {
                return ResourceManager.GetString("StringToByteArray_encoding_Name", resourceCulture);
            }
        }
        
        internal static string StringToByteArray_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("StringToByteArray_error in (no error)_Name", resourceCulture);
            }
        }
        
        internal static string StringToByteArray_error_out_Name {
            get {
                return ResourceManager.GetString("StringToByteArray_error out_Name", resourceCulture);
            }
        }
        
        internal static string StringToByteArray_Name {
            get {
                return ResourceManager.GetString("StringToByteArray_Name", resourceCulture);
            }
        }
        
        internal static string StringToByteArray_string_Name {
            get {
                return ResourceManager.GetString("StringToByteArray_string_Name", resourceCulture);
            }
        }
        
        internal static string StringToByteArray_unsigned_byte_array_Name {
            get {
                return ResourceManager.GetString("StringToByteArray_unsigned byte array_Name", resourceCulture);
            }
        }
        
        internal static string StringToPath_Description {
            get {
                return ResourceManager.GetString("StringToPath_Description", resourceCulture);
            }
        }
        
        internal static string StringToPath_Name {
            get {
                return ResourceManager.GetString("StringToPath_Name", resourceCulture);
            }
        }
        
        internal static string StringToPath_path_Description {
            get {
                return ResourceManager.GetString("StringToPath_path_Description", resourceCulture);
            }
        }
        
        internal static string StringToPath_path_Name {
            get {
                return ResourceManager.GetString("StringToPath_path_Name", resourceCulture);
            }
        }
        
        internal static string StringToPath_string_Description {
            get {
                return ResourceManager.GetString("StringToPath_string_Description", resourceCulture);
            }
        }
        
        internal static string StringToPath_string_Name {
            get {
                return ResourceManager.GetString("StringToPath_string_Name", resourceCulture);
            }
        }
        
        internal static string StripPath_Description {
            get {
                return ResourceManager.GetString("StripPath_Description", resourceCulture);
            }
        }
        
        internal static string StripPath_Name {
            get {
                return ResourceManager.GetString("StripPath_Name", resourceCulture);
            }
        }
        
        internal static string StripPath_name_Description {
            get {
                return ResourceManager.GetString("StripPath_name_Description", resourceCulture);
            }
        }
        
        internal static string StripPath_name_Name {
            get {
                return ResourceManager.GetString("StripPath_name_Name", resourceCulture);
            }
        }
        
        internal static string StripPath_path_Description {
            get {
                return ResourceManager.GetString("StripPath_path_Description", resourceCulture);
            }
        }
        
        internal static string StripPath_path_Name {
            get {
                return ResourceManager.GetString("StripPath_path_Name", resourceCulture);
            }
        }
        
        internal static string StripPath_stripped_path_Description {
            get {
                return ResourceManager.GetString("StripPath_stripped path_Description", resourceCulture);
            }
        }
        
        internal static string StripPath_stripped_path_Name {
            get {
                return ResourceManager.GetString("StripPath_stripped path_Name", resourceCulture);
            }
        }
        
        internal static string Subtract_Description {
            get {
                return ResourceManager.GetString("Subtract_Description", resourceCulture);
            }
        }
        
        internal static string Subtract_Name {
            get {
                return ResourceManager.GetString("Subtract_Name", resourceCulture);
            }
        }
        
        internal static string Subtract_x_Name {
            get {
                return ResourceManager.GetString("Subtract_x_Name", resourceCulture);
            }
        }
        
        internal static string Subtract_x_y_Name {
            get {
                return ResourceManager.GetString("Subtract_x-y_Name", resourceCulture);
            }
        }
        
        internal static string Subtract_y_Name {
            get {
                return ResourceManager.GetString("Subtract_y_Name", resourceCulture);
            }
        }
        
        internal static string SwapBytes_byte_swapped_Name {
            get {
                return ResourceManager.GetString("SwapBytes_byte swapped_Name", resourceCulture);
            }
        }
        
        internal static string SwapBytes_data_Name {
            get {
                return ResourceManager.GetString("SwapBytes_data_Name", resourceCulture);
            }
        }
        
        internal static string SwapBytes_Description {
            get {
                return ResourceManager.GetString("SwapBytes_Description", resourceCulture);
            }
        }
        
        internal static string SwapBytes_Name {
            get {
                return ResourceManager.GetString("SwapBytes_Name", resourceCulture);
            }
        }
        
        internal static string SwapWords_data_Name {
            get {
                return ResourceManager.GetString("SwapWords_data_Name", resourceCulture);
            }
        }
        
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
        
        internal static string SwapWords_word_swapped_Name {
            get {
                return ResourceManager.GetString("SwapWords_word swapped_Name", resourceCulture);
            }
        }
        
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
                return ResourceManager.GetString("Tangent_tan(x)_Name", resourceCulture);
            }
        }
        
        internal static string Tangent_x_Name {
            get {
                return ResourceManager.GetString("Tangent_x_Name", resourceCulture);
            }
        }
        
        internal static string TdmsClose_error_in_Name {
            get {
                return ResourceManager.GetString("TdmsClose_error in_Name", resourceCulture);
            }
        }
        
        internal static string TdmsClose_error_out_Name {
            get {
                return ResourceManager.GetString("TdmsClose_error out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsClose_file_path_out_Name {
            get {
                return ResourceManager.GetString("TdmsClose_file path out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsClose_Name {
            get {
                return ResourceManager.GetString("TdmsClose_Name", resourceCulture);
            }
        }
        
        internal static string TdmsClose_tdms_file_Name {
            get {
                return ResourceManager.GetString("TdmsClose_tdms file_Name", resourceCulture);
            }
        }
        
        internal static string TdmsDefragment_error_in_Name {
            get {
                return ResourceManager.GetString("TdmsDefragment_error in_Name", resourceCulture);
            }
        }
        
        internal static string TdmsDefragment_error_out_Name {
            get {
                return ResourceManager.GetString("TdmsDefragment_error out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsDefragment_file_path_Name {
            get {
                return ResourceManager.GetString("TdmsDefragment_file path_Name", resourceCulture);
            }
        }
        
        internal static string TdmsDefragment_Name {
            get {
                return ResourceManager.GetString("TdmsDefragment_Name", resourceCulture);
            }
        }
        
        internal static string TdmsFlush_error_in_Name {
            get {
                return ResourceManager.GetString("TdmsFlush_error in_Name", resourceCulture);
            }
        }
        
        internal static string TdmsFlush_error_out_Name {
            get {
                return ResourceManager.GetString("TdmsFlush_error out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsFlush_Name {
            get {
                return ResourceManager.GetString("TdmsFlush_Name", resourceCulture);
            }
        }
        
        internal static string TdmsFlush_tdms_file_Name {
            get {
                return ResourceManager.GetString("TdmsFlush_tdms file_Name", resourceCulture);
            }
        }
        
        internal static string TdmsFlush_tdms_file_out_Name {
            get {
                return ResourceManager.GetString("TdmsFlush_tdms file out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsGetProperties_channel_name_Name {
            get {
                return ResourceManager.GetString("TdmsGetProperties_channel name_Name", resourceCulture);
            }
        }
        
        internal static string TdmsGetProperties_channel_name_out_Name {
            get {
                return ResourceManager.GetString("TdmsGetProperties_channel name out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsGetProperties_data_type_Name {
            get {
                return ResourceManager.GetString("TdmsGetProperties_data type_Name", resourceCulture);
            }
        }
        
        internal static string TdmsGetProperties_error_in_Name {
            get {
                return ResourceManager.GetString("TdmsGetProperties_error in_Name", resourceCulture);
            }
        }
        
        internal static string TdmsGetProperties_error_out_Name {
            get {
                return ResourceManager.GetString("TdmsGetProperties_error out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsGetProperties_found_Name {
            get {
                return ResourceManager.GetString("TdmsGetProperties_found_Name", resourceCulture);
            }
        }
        
        internal static string TdmsGetProperties_group_name_Name {
            get {
                return ResourceManager.GetString("TdmsGetProperties_group name_Name", resourceCulture);
            }
        }
        
        internal static string TdmsGetProperties_group_name_out_Name {
            get {
                return ResourceManager.GetString("TdmsGetProperties_group name out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsGetProperties_Name {
            get {
                return ResourceManager.GetString("TdmsGetProperties_Name", resourceCulture);
            }
        }
        
        internal static string TdmsGetProperties_property_name_Name {
            get {
                return ResourceManager.GetString("TdmsGetProperties_property name_Name", resourceCulture);
            }
        }
        
        internal static string TdmsGetProperties_property_names_Name {
            get {
                return ResourceManager.GetString("TdmsGetProperties_property names_Name", resourceCulture);
            }
        }
        
        internal static string TdmsGetProperties_property_value_Name {
            get {
                return ResourceManager.GetString("TdmsGetProperties_property value_Name", resourceCulture);
            }
        }
        
        internal static string TdmsGetProperties_property_values_Name {
            get {
                return ResourceManager.GetString("TdmsGetProperties_property values_Name", resourceCulture);
            }
        }
        
        internal static string TdmsGetProperties_tdms_file_Name {
            get {
                return ResourceManager.GetString("TdmsGetProperties_tdms file_Name", resourceCulture);
            }
        }
        
        internal static string TdmsGetProperties_tdms_file_out_Name {
            get {
                return ResourceManager.GetString("TdmsGetProperties_tdms file out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsListContents_channel_names_Name {
            get {
                return ResourceManager.GetString("TdmsListContents_channel names_Name", resourceCulture);
            }
        }
        
        internal static string TdmsListContents_error_in_Name {
            get {
                return ResourceManager.GetString("TdmsListContents_error in_Name", resourceCulture);
            }
        }
        
        internal static string TdmsListContents_error_out_Name {
            get {
                return ResourceManager.GetString("TdmsListContents_error out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsListContents_group_channel_names_Name {
            get {
                return ResourceManager.GetString("TdmsListContents_group/channel names_Name", resourceCulture);
            }
        }
        
        internal static string TdmsListContents_group_name_Name {
            get {
                return ResourceManager.GetString("TdmsListContents_group name_Name", resourceCulture);
            }
        }
        
        internal static string TdmsListContents_group_name_out_Name {
            get {
                return ResourceManager.GetString("TdmsListContents_group name out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsListContents_group_names_Name {
            get {
                return ResourceManager.GetString("TdmsListContents_group names_Name", resourceCulture);
            }
        }
        
        internal static string TdmsListContents_Name {
            get {
                return ResourceManager.GetString("TdmsListContents_Name", resourceCulture);
            }
        }
        
        internal static string TdmsListContents_tdms_file_Name {
            get {
                return ResourceManager.GetString("TdmsListContents_tdms file_Name", resourceCulture);
            }
        }
        
        internal static string TdmsListContents_tdms_file_out_Name {
            get {
                return ResourceManager.GetString("TdmsListContents_tdms file out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsOpen_byte_order_Name {
            get {
                return ResourceManager.GetString("TdmsOpen_byte order_Name", resourceCulture);
            }
        }
        
        internal static string TdmsOpen_create_index_file_Name {
            get {
                return ResourceManager.GetString("TdmsOpen_create index file_Name", resourceCulture);
            }
        }
        
        internal static string TdmsOpen_disable_buffering_Name {
            get {
                return ResourceManager.GetString("TdmsOpen_disable buffering_Name", resourceCulture);
            }
        }
        
        internal static string TdmsOpen_error_in_Name {
            get {
                return ResourceManager.GetString("TdmsOpen_error in_Name", resourceCulture);
            }
        }
        
        internal static string TdmsOpen_error_out_Name {
            get {
                return ResourceManager.GetString("TdmsOpen_error out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsOpen_file_format_version_Name {
            get {
                return ResourceManager.GetString("TdmsOpen_file format version_Name", resourceCulture);
            }
        }
        
        internal static string TdmsOpen_file_path_Name {
            get {
                return ResourceManager.GetString("TdmsOpen_file path_Name", resourceCulture);
            }
        }
        
        internal static string TdmsOpen_Name {
            get {
                return ResourceManager.GetString("TdmsOpen_Name", resourceCulture);
            }
        }
        
        internal static string TdmsOpen_operation_Name {
            get {
                return ResourceManager.GetString("TdmsOpen_operation_Name", resourceCulture);
            }
        }
        
        internal static string TdmsOpen_tdms_file_out_Name {
            get {
                return ResourceManager.GetString("TdmsOpen_tdms file out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsRead_channel_name_s__in_Name {
            get {
                return ResourceManager.GetString("TdmsRead_channel name(s) in_Name", resourceCulture);
            }
        }
        
        internal static string TdmsRead_channel_name_s__out_Name {
            get {
                return ResourceManager.GetString("TdmsRead_channel name(s) out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsRead_count_Name {
            get {
                return ResourceManager.GetString("TdmsRead_count_Name", resourceCulture);
            }
        }
        
        internal static string TdmsRead_data_Name {
            get {
                return ResourceManager.GetString("TdmsRead_data_Name", resourceCulture);
            }
        }
        
        internal static string TdmsRead_data_type_Name {
            get {
                return ResourceManager.GetString("TdmsRead_data type_Name", resourceCulture);
            }
        }
        
        internal static string TdmsRead_end_of_file__Name {
            get {
                return ResourceManager.GetString("TdmsRead_end of file?_Name", resourceCulture);
            }
        }
        
        internal static string TdmsRead_error_in_Name {
            get {
                return ResourceManager.GetString("TdmsRead_error in_Name", resourceCulture);
            }
        }
        
        internal static string TdmsRead_error_out_Name {
            get {
                return ResourceManager.GetString("TdmsRead_error out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsRead_group_name_in_Name {
            get {
                return ResourceManager.GetString("TdmsRead_group name in_Name", resourceCulture);
            }
        }
        
        internal static string TdmsRead_group_name_out_Name {
            get {
                return ResourceManager.GetString("TdmsRead_group name out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsRead_Name {
            get {
                return ResourceManager.GetString("TdmsRead_Name", resourceCulture);
            }
        }
        
        internal static string TdmsRead_offset_Name {
            get {
                return ResourceManager.GetString("TdmsRead_offset_Name", resourceCulture);
            }
        }
        
        internal static string TdmsRead_return_channels_in_file_order_Name {
            get {
                return ResourceManager.GetString("TdmsRead_return channels in file order_Name", resourceCulture);
            }
        }
        
        internal static string TdmsRead_tdms_file_Name {
            get {
                return ResourceManager.GetString("TdmsRead_tdms file_Name", resourceCulture);
            }
        }
        
        internal static string TdmsRead_tdms_file_out_Name {
            get {
                return ResourceManager.GetString("TdmsRead_tdms file out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsSetProperties_channel_name_Name {
            get {
                return ResourceManager.GetString("TdmsSetProperties_channel name_Name", resourceCulture);
            }
        }
        
        internal static string TdmsSetProperties_channel_name_out_Name {
            get {
                return ResourceManager.GetString("TdmsSetProperties_channel name out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsSetProperties_error_in_Name {
            get {
                return ResourceManager.GetString("TdmsSetProperties_error in_Name", resourceCulture);
            }
        }
        
        internal static string TdmsSetProperties_error_out_Name {
            get {
                return ResourceManager.GetString("TdmsSetProperties_error out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsSetProperties_group_name_Name {
            get {
                return ResourceManager.GetString("TdmsSetProperties_group name_Name", resourceCulture);
            }
        }
        
        internal static string TdmsSetProperties_group_name_out_Name {
            get {
                return ResourceManager.GetString("TdmsSetProperties_group name out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsSetProperties_Name {
            get {
                return ResourceManager.GetString("TdmsSetProperties_Name", resourceCulture);
            }
        }
        
        internal static string TdmsSetProperties_property_names_Name {
            get {
                return ResourceManager.GetString("TdmsSetProperties_property names_Name", resourceCulture);
            }
        }
        
        internal static string TdmsSetProperties_property_values_Name {
            get {
                return ResourceManager.GetString("TdmsSetProperties_property values_Name", resourceCulture);
            }
        }
        
        internal static string TdmsSetProperties_tdms_file_Name {
            get {
                return ResourceManager.GetString("TdmsSetProperties_tdms file_Name", resourceCulture);
            }
        }
        
        internal static string TdmsSetProperties_tdms_file_out_Name {
            get {
                return ResourceManager.GetString("TdmsSetProperties_tdms file out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsWrite_channel_name_s__in_Name {
            get {
                return ResourceManager.GetString("TdmsWrite_channel name(s) in_Name", resourceCulture);
            }
        }
        
        internal static string TdmsWrite_channel_name_s__out_Name {
            get {
                return ResourceManager.GetString("TdmsWrite_channel name(s) out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsWrite_data_layout_Name {
            get {
                return ResourceManager.GetString("TdmsWrite_data layout_Name", resourceCulture);
            }
        }
        
        internal static string TdmsWrite_data_Name {
            get {
                return ResourceManager.GetString("TdmsWrite_data_Name", resourceCulture);
            }
        }
        
        internal static string TdmsWrite_error_in_Name {
            get {
                return ResourceManager.GetString("TdmsWrite_error in_Name", resourceCulture);
            }
        }
        
        internal static string TdmsWrite_error_out_Name {
            get {
                return ResourceManager.GetString("TdmsWrite_error out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsWrite_group_name_in_Name {
            get {
                return ResourceManager.GetString("TdmsWrite_group name in_Name", resourceCulture);
            }
        }
        
        internal static string TdmsWrite_group_name_out_Name {
            get {
                return ResourceManager.GetString("TdmsWrite_group name out_Name", resourceCulture);
            }
        }
        
        internal static string TdmsWrite_Name {
            get {
                return ResourceManager.GetString("TdmsWrite_Name", resourceCulture);
            }
        }
        
        internal static string TdmsWrite_tdms_file_Name {
            get {
                return ResourceManager.GetString("TdmsWrite_tdms file_Name", resourceCulture);
            }
        }
        
        internal static string TdmsWrite_tdms_file_out_Name {
            get {
                return ResourceManager.GetString("TdmsWrite_tdms file out_Name", resourceCulture);
            }
        }
        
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
        
        internal static string ThisVIReference_Description {
            get {
                return ResourceManager.GetString("ThisVIReference_Description", resourceCulture);
            }
        }
        
        internal static string ThisVIReference_Name {
            get {
                return ResourceManager.GetString("ThisVIReference_Name", resourceCulture);
            }
        }
        
        internal static string ThisVIReference_reference_out_Description {
            get {
                return ResourceManager.GetString("ThisVIReference_reference out_Description", resourceCulture);
            }
        }
        
        internal static string ThisVIReference_reference_out_Name {
            get {
                return ResourceManager.GetString("ThisVIReference_reference out_Name", resourceCulture);
            }
        }
        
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
                return ResourceManager.GetString("ThreeButtonDialog_Center Button Text (\"No\")_Description", resourceCulture);
            }
        }
        
        internal static string ThreeButtonDialog_Center_Button_Text___No___Name {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_Center Button Text (\"No\")_Name", resourceCulture);
            }
        }
        
        internal static string ThreeButtonDialog_Description {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_Description", resourceCulture);
            }
        }
        
        internal static string ThreeButtonDialog_Justify_Message__Left__DefaultValueText_Name {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_Justify Message (Left)_DefaultValueText_Name", resourceCulture);
            }
        }
        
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
        
        internal static string ThreeButtonDialog_Name {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_Name", resourceCulture);
            }
        }
        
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
                return ResourceManager.GetString("ThreeButtonDialog_Window Title (\" \")_Description", resourceCulture);
            }
        }
        
        internal static string ThreeButtonDialog_Window_Title_______Name {
            get {
                return ResourceManager.GetString("ThreeButtonDialog_Window Title (\" \")_Name", resourceCulture);
            }
        }
        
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
    }
}
