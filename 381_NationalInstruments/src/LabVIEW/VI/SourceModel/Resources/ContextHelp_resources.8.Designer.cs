namespace NationalInstruments.LabVIEW.VI.SourceModel.Resources {
    internal partial class ContextHelp_resources {
        
        internal static string SetFileSize_error_out_Description {
            get {
                return ResourceManager.GetString("SetFileSize_error out_Description", resourceCulture);
            }
        }
        
        internal static string SetFileSize_error_out_Name {
            get {
                return ResourceManager.GetString("SetFileSize_error out_Name", resourceCulture);
            }
        }
        
        internal static string SetFileSize_file_Description {
            get {
                return ResourceManager.GetString("SetFileSize_file_Description", resourceCulture);
            }
        }
        
        internal static string SetFileSize_file_Name {
            get {
                return ResourceManager.GetString("SetFileSize_file_Name", resourceCulture);
            }
        }
        
        internal static string SetFileSize_Name {
            get {
                return ResourceManager.GetString("SetFileSize_Name", resourceCulture);
            }
        }
        
        internal static string SetFileSize_refnum_out_Description {
            get {
                return ResourceManager.GetString("SetFileSize_refnum out_Description", resourceCulture);
            }
        }
        
        internal static string SetFileSize_refnum_out_Name {
            get {
                return ResourceManager.GetString("SetFileSize_refnum out_Name", resourceCulture);
            }
        }
        
        internal static string SetFileSize_size__in_bytes__Description {
            get {
                return ResourceManager.GetString("SetFileSize_size (in bytes)_Description", resourceCulture);
            }
        }
        
        internal static string SetFileSize_size__in_bytes__Name {
            get {
                return ResourceManager.GetString("SetFileSize_size (in bytes)_Name", resourceCulture);
            }
        }
        
        internal static string SetMatrixDiagonal_column_Name {
            get {
                return ResourceManager.GetString("SetMatrixDiagonal_column_Name", resourceCulture);
            }
        }
        
        internal static string SetMatrixDiagonal_Description {
            get {
                return ResourceManager.GetString("SetMatrixDiagonal_Description", resourceCulture);
            }
        }
        
        internal static string SetMatrixDiagonal_matrix_Name {
            get {
                return ResourceManager.GetString("SetMatrixDiagonal_matrix_Name", resourceCulture);
            }
        }
        
        internal static string SetMatrixDiagonal_Name {
            get {
                return ResourceManager.GetString("SetMatrixDiagonal_Name", resourceCulture);
            }
        }
        
        internal static string SetMatrixDiagonal_new_diagonal_Name {
            get {
                return ResourceManager.GetString("SetMatrixDiagonal_new diagonal_Name", resourceCulture);
            }
        }
        
        internal static string SetMatrixDiagonal_output_matrix_Name {
            get {
                return ResourceManager.GetString("SetMatrixDiagonal_output matrix_Name", resourceCulture);
            }
        }
        
        internal static string SetMatrixDiagonal_row_Name {
            get {
                return ResourceManager.GetString("SetMatrixDiagonal_row_Name", resourceCulture);
            }
        }
        
        internal static string SetMatrixElements_column_Name {
            get {
                return ResourceManager.GetString("SetMatrixElements_column_Name", resourceCulture);
            }
        }
        
        internal static string SetMatrixElements_Description {
            get {
                return ResourceManager.GetString("SetMatrixElements_Description", resourceCulture);
            }
        }
        
        internal static string SetMatrixElements_matrix_Name {
            get {
                return ResourceManager.GetString("SetMatrixElements_matrix_Name", resourceCulture);
            }
        }
        
        internal static string SetMatrixElements_Name {
            get {
                return ResourceManager.GetString("SetMatrixElements_Name", resourceCulture);
            }
        }
        
        internal static string SetMatrixElements_new_element_Name {
            get {
                return ResourceManager.GetString("SetMatrixElements_new element_Name", resourceCulture);
            }
        }
        
        internal static string SetMatrixElements_output_matrix_Name {
            get {
                return ResourceManager.GetString("SetMatrixElements_output matrix_Name", resourceCulture);
            }
        }
        
        internal static string SetMatrixElements_row_Name {
            get {
                return ResourceManager.GetString("SetMatrixElements_row_Name", resourceCulture);
            }
        }
        
        internal static string SetMenuItemInfo_checked_Description {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_checked_Description", resourceCulture);
            }
        }
        
        internal static string SetMenuItemInfo_checked_Name {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_checked_Name", resourceCulture);
            }
        }
        
        internal static string SetMenuItemInfo_Description {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_Description", resourceCulture);
            }
        }
        
        internal static string SetMenuItemInfo_enabled_Description {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_enabled_Description", resourceCulture);
            }
        }
        
        internal static string SetMenuItemInfo_enabled_Name {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_enabled_Name", resourceCulture);
            }
        }
        
        internal static string SetMenuItemInfo_error_in_Description {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_error in_Description", resourceCulture);
            }
        }
        
        internal static string SetMenuItemInfo_error_in_Name {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_error in_Name", resourceCulture);
            }
        }
        
        internal static string SetMenuItemInfo_error_out_Description {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_error out_Description", resourceCulture);
            }
        }
        
        internal static string SetMenuItemInfo_error_out_Name {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_error out_Name", resourceCulture);
            }
        }
        
        internal static string SetMenuItemInfo_itemName_Description {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_itemName_Description", resourceCulture);
            }
        }
        
        internal static string SetMenuItemInfo_itemName_Name {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_itemName_Name", resourceCulture);
            }
        }
        
        internal static string SetMenuItemInfo_itemTag_Description {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_itemTag_Description", resourceCulture);
            }
        }
        
        internal static string SetMenuItemInfo_itemTag_Name {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_itemTag_Name", resourceCulture);
            }
        }
        
        internal static string SetMenuItemInfo_Name {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_Name", resourceCulture);
            }
        }
        
        internal static string SetMenuItemInfo_reference_in_Description {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_reference in_Description", resourceCulture);
            }
        }
        
        internal static string SetMenuItemInfo_reference_in_Name {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_reference in_Name", resourceCulture);
            }
        }
        
        internal static string SetMenuItemInfo_reference_out_Description {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_reference out_Description", resourceCulture);
            }
        }
        
        internal static string SetMenuItemInfo_reference_out_Name {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_reference out_Name", resourceCulture);
            }
        }
        
        internal static string SetMenuItemInfo_shortcut_Description {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_shortcut_Description", resourceCulture);
            }
        }
        
        internal static string SetMenuItemInfo_shortcut_Name {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_shortcut_Name", resourceCulture);
            }
        }
        
        internal static string SetOccurrence_Description {
            get {
                return ResourceManager.GetString("SetOccurrence_Description", resourceCulture);
            }
        }
        
        internal static string SetOccurrence_Name {
            get {
                return ResourceManager.GetString("SetOccurrence_Name", resourceCulture);
            }
        }
        
        internal static string SetOccurrence_occurrence_Name {
            get {
                return ResourceManager.GetString("SetOccurrence_occurrence_Name", resourceCulture);
            }
        }
        
        internal static string SetPermissions_error_in_Name {
            get {
                return ResourceManager.GetString("SetPermissions_error in_Name", resourceCulture);
            }
        }
        
        internal static string SetPermissions_error_out_Name {
            get {
                return ResourceManager.GetString("SetPermissions_error out_Name", resourceCulture);
            }
        }
        
        internal static string SetPermissions_Name {
            get {
                return ResourceManager.GetString("SetPermissions_Name", resourceCulture);
            }
        }
        
        internal static string SetPermissions_new_group_Name {
            get {
                return ResourceManager.GetString("SetPermissions_new group_Name", resourceCulture);
            }
        }
        
        internal static string SetPermissions_new_owner_Name {
            get {
                return ResourceManager.GetString("SetPermissions_new owner_Name", resourceCulture);
            }
        }
        
        internal static string SetPermissions_path_Name {
            get {
                return ResourceManager.GetString("SetPermissions_path_Name", resourceCulture);
            }
        }
        
        internal static string SetPermissions_path_out_Name {
            get {
                return ResourceManager.GetString("SetPermissions_path out_Name", resourceCulture);
            }
        }
        
        internal static string SetPermissions_permissions_Name {
            get {
                return ResourceManager.GetString("SetPermissions_permissions_Name", resourceCulture);
            }
        }
        
        internal static string SetSubMatrix_column_1_Name {
            get {
                return ResourceManager.GetString("SetSubMatrix_column 1_Name", resourceCulture);
            }
        }
        
        internal static string SetSubMatrix_column_N_Name {
            get {
                return ResourceManager.GetString("SetSubMatrix_column N_Name", resourceCulture);
            }
        }
        
        internal static string SetSubMatrix_Description {
            get {
                return ResourceManager.GetString("SetSubMatrix_Description", resourceCulture);
            }
        }
        
        internal static string SetSubMatrix_matrix_Name {
            get {
                return ResourceManager.GetString("SetSubMatrix_matrix_Name", resourceCulture);
            }
        }
        
        internal static string SetSubMatrix_Name {
            get {
                return ResourceManager.GetString("SetSubMatrix_Name", resourceCulture);
            }
        }
        
        internal static string SetSubMatrix_new_sub_matrix_Name {
            get {
                return ResourceManager.GetString("SetSubMatrix_new sub matrix_Name", resourceCulture);
            }
        }
        
        internal static string SetSubMatrix_output_matrix_Name {
            get {
                return ResourceManager.GetString("SetSubMatrix_output matrix_Name", resourceCulture);
            }
        }
        
        internal static string SetSubMatrix_row_1_Name {
            get {
                return ResourceManager.GetString("SetSubMatrix_row 1_Name", resourceCulture);
            }
        }
        
        internal static string SetSubMatrix_row_N_Name {
            get {
                return ResourceManager.GetString("SetSubMatrix_row N_Name", resourceCulture);
            }
        }
        
        internal static string SetVariantAttribute_Description {
            get {
                return ResourceManager.GetString("SetVariantAttribute_Description", resourceCulture);
            }
        }
        
        internal static string SetVariantAttribute_error_in_Description {
            get {
                return ResourceManager.GetString("SetVariantAttribute_error in_Description", resourceCulture);
            }
        }
        
        internal static string SetVariantAttribute_error_in_Name {
            get {
                return ResourceManager.GetString("SetVariantAttribute_error in_Name", resourceCulture);
            }
        }
        
        internal static string SetVariantAttribute_error_out_Description {
            get {
                return ResourceManager.GetString("SetVariantAttribute_error out_Description", resourceCulture);
            }
        }
        
        internal static string SetVariantAttribute_error_out_Name {
            get {
                return ResourceManager.GetString("SetVariantAttribute_error out_Name", resourceCulture);
            }
        }
        
        internal static string SetVariantAttribute_Name {
            get {
                return ResourceManager.GetString("SetVariantAttribute_Name", resourceCulture);
            }
        }
        
        internal static string SetVariantAttribute_name_Description {
            get {
                return ResourceManager.GetString("SetVariantAttribute_name_Description", resourceCulture);
            }
        }
        
        internal static string SetVariantAttribute_name_Name {
            get {
                return ResourceManager.GetString("SetVariantAttribute_name_Name", resourceCulture);
            }
        }
        
        internal static string SetVariantAttribute_replaced_Description {
            get {
                return ResourceManager.GetString("SetVariantAttribute_replaced_Description", resourceCulture);
            }
        }
        
        internal static string SetVariantAttribute_replaced_Name {
            get {
                return ResourceManager.GetString("SetVariantAttribute_replaced_Name", resourceCulture);
            }
        }
        
        internal static string SetVariantAttribute_value_Description {
            get {
                return ResourceManager.GetString("SetVariantAttribute_value_Description", resourceCulture);
            }
        }
        
        internal static string SetVariantAttribute_value_Name {
            get {
                return ResourceManager.GetString("SetVariantAttribute_value_Name", resourceCulture);
            }
        }
        
        internal static string SetVariantAttribute_variant_Description {
            get {
                return ResourceManager.GetString("SetVariantAttribute_variant_Description", resourceCulture);
            }
        }
        
        internal static string SetVariantAttribute_variant_Name {
            get {
                return ResourceManager.GetString("SetVariantAttribute_variant_Name", resourceCulture);
            }
        }
        
        internal static string SetVariantAttribute_variant_out_Description {
            get {
                return ResourceManager.GetString("SetVariantAttribute_variant out_Description", resourceCulture);
            }
        }
        
        internal static string SetVariantAttribute_variant_out_Name {
            get {
                return ResourceManager.GetString("SetVariantAttribute_variant out_Name", resourceCulture);
            }
        }
        
        internal static string SetWaveformAttribute_Description {
            get {
                return ResourceManager.GetString("SetWaveformAttribute_Description", resourceCulture);
            }
        }
        
        internal static string SetWaveformAttribute_error_in__no_error__Description {
            get {
                return ResourceManager.GetString("SetWaveformAttribute_error in (no error)_Description", resourceCulture);
            }
        }
        
        internal static string SetWaveformAttribute_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("SetWaveformAttribute_error in (no error)_Name", resourceCulture);
            }
        }
        
        internal static string SetWaveformAttribute_error_out_Description {
            get {
                return ResourceManager.GetString("SetWaveformAttribute_error out_Description", resourceCulture);
            }
        }
        
        internal static string SetWaveformAttribute_error_out_Name {
            get {
                return ResourceManager.GetString("SetWaveformAttribute_error out_Name", resourceCulture);
            }
        }
        
        internal static string SetWaveformAttribute_Name {
            get {
                return ResourceManager.GetString("SetWaveformAttribute_Name", resourceCulture);
            }
        }
        
        internal static string SetWaveformAttribute_name_Description {
            get {
                return ResourceManager.GetString("SetWaveformAttribute_name_Description", resourceCulture);
            }
        }
        
        internal static string SetWaveformAttribute_name_Name {
            get {
                return ResourceManager.GetString("SetWaveformAttribute_name_Name", resourceCulture);
            }
        }
        
        internal static string SetWaveformAttribute_replaced_Description {
            get {
                return ResourceManager.GetString("SetWaveformAttribute_replaced_Description", resourceCulture);
            }
        }
        
        internal static string SetWaveformAttribute_replaced_Name {
            get {
                return ResourceManager.GetString("SetWaveformAttribute_replaced_Name", resourceCulture);
            }
        }
        
        internal static string SetWaveformAttribute_value_Description {
            get {
                return ResourceManager.GetString("SetWaveformAttribute_value_Description", resourceCulture);
            }
        }
        
        internal static string SetWaveformAttribute_value_Name {
            get {
                return ResourceManager.GetString("SetWaveformAttribute_value_Name", resourceCulture);
            }
        }
        
        internal static string SetWaveformAttribute_waveform_Description {
            get {
                return ResourceManager.GetString("SetWaveformAttribute_waveform_Description", resourceCulture);
            }
        }
        
        internal static string SetWaveformAttribute_waveform_Name {
            get {
                return ResourceManager.GetString("SetWaveformAttribute_waveform_Name", resourceCulture);
            }
        }
        
        internal static string SetWaveformAttribute_waveform_out_Description {
            get {
                return ResourceManager.GetString("SetWaveformAttribute_waveform out_Description", resourceCulture);
            }
        }
        
        internal static string SetWaveformAttribute_waveform_out_Name {
            get {
                return ResourceManager.GetString("SetWaveformAttribute_waveform out_Name", resourceCulture);
            }
        }
        
        internal static string Sign__1__0__1_Name {
            get {
                return ResourceManager.GetString("Sign_-1, 0, 1_Name", resourceCulture);
            }
        }
        
        internal static string Sign_Description {
            get {
                return ResourceManager.GetString("Sign_Description", resourceCulture);
            }
        }
        
        internal static string Sign_Name {
            get {
                return ResourceManager.GetString("Sign_Name", resourceCulture);
            }
        }
        
        internal static string Sign_number_Name {
            get {
                return ResourceManager.GetString("Sign_number_Name", resourceCulture);
            }
        }
        
        internal static string Sinc_Description {
            get {
                return ResourceManager.GetString("Sinc_Description", resourceCulture);
            }
        }
        
        internal static string Sinc_Name {
            get {
                return ResourceManager.GetString("Sinc_Name", resourceCulture);
            }
        }
        
        internal static string Sinc_sin_x__x_Name {
            get {
                return ResourceManager.GetString("Sinc_sin(x)/x_Name", resourceCulture);
            }
        }
        
        internal static string Sinc_x_Name {
            get {
                return ResourceManager.GetString("Sinc_x_Name", resourceCulture);
            }
        }
        
        internal static string Sine_Description {
            get {
                return ResourceManager.GetString("Sine_Description", resourceCulture);
            }
        }
        
        internal static string Sine_Name {
            get {
                return ResourceManager.GetString("Sine_Name", resourceCulture);
            }
        }
        
        internal static string Sine_sin_x__Name {
            get {
                return ResourceManager.GetString("Sine_sin(x)_Name", resourceCulture);
            }
        }
        
        internal static string Sine_x_Name {
            get {
                return ResourceManager.GetString("Sine_x_Name", resourceCulture);
            }
        }
        
        internal static string SineAndCosine_cos_x__Name {
            get {
                return ResourceManager.GetString("SineAndCosine_cos(x)_Name", resourceCulture);
            }
        }
        
        internal static string SineAndCosine_Description {
            get {
                return ResourceManager.GetString("SineAndCosine_Description", resourceCulture);
            }
        }
        
        internal static string SineAndCosine_Name {
            get {
                return ResourceManager.GetString("SineAndCosine_Name", resourceCulture);
            }
        }
        
        internal static string SineAndCosine_sin_x__Name {
            get {
                return ResourceManager.GetString("SineAndCosine_sin(x)_Name", resourceCulture);
            }
        }
        
        internal static string SineAndCosine_x_Name {
            get {
                return ResourceManager.GetString("SineAndCosine_x_Name", resourceCulture);
            }
        }
        
        internal static string Sort1DArray_array_Name {
            get {
                return ResourceManager.GetString("Sort1DArray_array_Name", resourceCulture);
            }
        }
        
        internal static string Sort1DArray_Description {
            get {
                return ResourceManager.GetString("Sort1DArray_Description", resourceCulture);
            }
        }
        
        internal static string Sort1DArray_Name {
            get {
                return ResourceManager.GetString("Sort1DArray_Name", resourceCulture);
            }
        }
        
        internal static string Sort1DArray_sorted_array_Name {
            get {
                return ResourceManager.GetString("Sort1DArray_sorted array_Name", resourceCulture);
            }
        }
        
        internal static string SortArrayOfString_array_Name {
            get {
                return ResourceManager.GetString("SortArrayOfString_array_Name", resourceCulture);
            }
        }
        
        internal static string SortArrayOfString_Description {
            get {
                return ResourceManager.GetString("SortArrayOfString_Description", resourceCulture);
            }
        }
        
        internal static string SortArrayOfString_Name {
            get {
                return ResourceManager.GetString("SortArrayOfString_Name", resourceCulture);
            }
        }
        
        internal static string SortArrayOfString_sorted_array_Name {
            get {
                return ResourceManager.GetString("SortArrayOfString_sorted array_Name", resourceCulture);
            }
        }
        
        internal static string Split1DArray_array_Name {
            get {
                return ResourceManager.GetString("Split1DArray_array_Name", resourceCulture);
            }
        }
        
        internal static string Split1DArray_Description {
            get {
                return ResourceManager.GetString("Split1DArray_Description", resourceCulture);
            }
        }
        
        internal static string Split1DArray_first_subarray_Name {
            get {
                return ResourceManager.GetString("Split1DArray_first subarray_Name", resourceCulture);
            }
        }
        
        internal static string Split1DArray_index_Name {
            get {
                return ResourceManager.GetString("Split1DArray_index_Name", resourceCulture);
            }
        }
        
        internal static string Split1DArray_Name {
            get {
                return ResourceManager.GetString("Split1DArray_Name", resourceCulture);
            }
        }
        
        internal static string Split1DArray_second_subarray_Name {
            get {
                return ResourceManager.GetString("Split1DArray_second subarray_Name", resourceCulture);
            }
        }
        
        internal static string SplitNumber_Description {
            get {
                return ResourceManager.GetString("SplitNumber_Description", resourceCulture);
            }
        }
        
        internal static string SplitNumber_hi_x__Name {
            get {
                return ResourceManager.GetString("SplitNumber_hi(x)_Name", resourceCulture);
            }
        }
        
        internal static string SplitNumber_high_x__Name {
            get {
                return ResourceManager.GetString("SplitNumber_high(x)_Name", resourceCulture);
            }
        }
        
        internal static string SplitNumber_lo_x__Name {
            get {
                return ResourceManager.GetString("SplitNumber_lo(x)_Name", resourceCulture);
            }
        }
        
        internal static string SplitNumber_low_x__Name {
            get {
                return ResourceManager.GetString("SplitNumber_low(x)_Name", resourceCulture);
            }
        }
        
        internal static string SplitNumber_Name {
            get {
                return ResourceManager.GetString("SplitNumber_Name", resourceCulture);
            }
        }
        
        internal static string SplitNumber_x_Name {
            get {
                return ResourceManager.GetString("SplitNumber_x_Name", resourceCulture);
            }
        }
        
        internal static string SpreadsheetStringToArray_array_Name {
            get {
                return ResourceManager.GetString("SpreadsheetStringToArray_array_Name", resourceCulture);
            }
        }
        
        internal static string SpreadsheetStringToArray_array_type_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("SpreadsheetStringToArray_array type_DefaultValueText_Name", resourceCulture);
            }
        }
        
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
        
        internal static string SwapVectorElement_Description {
            get {
                return ResourceManager.GetString("SwapVectorElement_Description", resourceCulture);
            }
        }
        
        internal static string SwapVectorElement_element_value_Name {
            get {
                return ResourceManager.GetString("SwapVectorElement_element value_Name", resourceCulture);
            }
        }
    }
}
