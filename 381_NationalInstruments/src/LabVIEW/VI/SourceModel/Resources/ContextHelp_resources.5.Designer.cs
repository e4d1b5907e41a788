namespace NationalInstruments.LabVIEW.VI.SourceModel.Resources {
    using System;
    
    
    internal partial class ContextHelp_resources {
        
        internal static string GetWaveformAttribute_error_in__no_error__Description {
            get {
                return ResourceManager.GetString("GetWaveformAttribute_error in (no error)_Description", resourceCulture);
            }
        }
        
        internal static string GetWaveformAttribute_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("GetWaveformAttribute_error in (no error)_Name", resourceCulture);
            }
        }
        
        internal static string GetWaveformAttribute_error_out_Description {
            get {
                return ResourceManager.GetString("GetWaveformAttribute_error out_Description", resourceCulture);
            }
        }
        
        internal static string GetWaveformAttribute_error_out_Name {
            get {
                return ResourceManager.GetString("GetWaveformAttribute_error out_Name", resourceCulture);
            }
        }
        
        internal static string GetWaveformAttribute_found_Description {
            get {
                return ResourceManager.GetString("GetWaveformAttribute_found_Description", resourceCulture);
            }
        }
        
        internal static string GetWaveformAttribute_found_Name {
            get {
                return ResourceManager.GetString("GetWaveformAttribute_found_Name", resourceCulture);
            }
        }
        
        internal static string GetWaveformAttribute_Name {
            get {
                return ResourceManager.GetString("GetWaveformAttribute_Name", resourceCulture);
            }
        }
        
        internal static string GetWaveformAttribute_name_Description {
            get {
                return ResourceManager.GetString("GetWaveformAttribute_name_Description", resourceCulture);
            }
        }
        
        internal static string GetWaveformAttribute_name_Name {
            get {
                return ResourceManager.GetString("GetWaveformAttribute_name_Name", resourceCulture);
            }
        }
        
        internal static string GetWaveformAttribute_names_Description {
            get {
                return ResourceManager.GetString("GetWaveformAttribute_names_Description", resourceCulture);
            }
        }
        
        internal static string GetWaveformAttribute_names_Name {
            get {
                return ResourceManager.GetString("GetWaveformAttribute_names_Name", resourceCulture);
            }
        }
        
        internal static string GetWaveformAttribute_value_Description {
            get {
                return ResourceManager.GetString("GetWaveformAttribute_value_Description", resourceCulture);
            }
        }
        
        internal static string GetWaveformAttribute_value_Name {
            get {
                return ResourceManager.GetString("GetWaveformAttribute_value_Name", resourceCulture);
            }
        }
        
        internal static string GetWaveformAttribute_values_Description {
            get {
                return ResourceManager.GetString("GetWaveformAttribute_values_Description", resourceCulture);
            }
        }
        
        internal static string GetWaveformAttribute_values_Name {
            get {
                return ResourceManager.GetString("GetWaveformAttribute_values_Name", resourceCulture);
            }
        }
        
        internal static string GetWaveformAttribute_waveform_Description {
            get {
                return ResourceManager.GetString("GetWaveformAttribute_waveform_Description", resourceCulture);
            }
        }
        
        internal static string GetWaveformAttribute_waveform_Name {
            get {
                return ResourceManager.GetString("GetWaveformAttribute_waveform_Name", resourceCulture);
            }
        }
        
        internal static string GetWaveformComponentsNode_dt_Name {
            get {
                return ResourceManager.GetString("GetWaveformComponentsNode_dt_Name", resourceCulture);
            }
        }
        
        internal static string GetWaveformComponentsNode_t0_Name {
            get {
                return ResourceManager.GetString("GetWaveformComponentsNode_t0_Name", resourceCulture);
            }
        }
        
        internal static string GetWaveformComponentsNode_waveform_Name {
            get {
                return ResourceManager.GetString("GetWaveformComponentsNode_waveform_Name", resourceCulture);
            }
        }
        
        internal static string GetWaveformComponentsNode_Y_Name {
            get {
                return ResourceManager.GetString("GetWaveformComponentsNode_Y_Name", resourceCulture);
            }
        }
        
        internal static string GetWindowHandle_Description {
            get {
                return ResourceManager.GetString("GetWindowHandle_Description", resourceCulture);
            }
        }
        
        internal static string GetWindowHandle_error_in_Description {
            get {
                return ResourceManager.GetString("GetWindowHandle_error in_Description", resourceCulture);
            }
        }
        
        internal static string GetWindowHandle_error_in_Name {
            get {
                return ResourceManager.GetString("GetWindowHandle_error in_Name", resourceCulture);
            }
        }
        
        internal static string GetWindowHandle_error_out_Description {
            get {
                return ResourceManager.GetString("GetWindowHandle_error out_Description", resourceCulture);
            }
        }
        
        internal static string GetWindowHandle_error_out_Name {
            get {
                return ResourceManager.GetString("GetWindowHandle_error out_Name", resourceCulture);
            }
        }
        
        internal static string GetWindowHandle_handle_Description {
            get {
                return ResourceManager.GetString("GetWindowHandle_handle_Description", resourceCulture);
            }
        }
        
        internal static string GetWindowHandle_handle_Name {
            get {
                return ResourceManager.GetString("GetWindowHandle_handle_Name", resourceCulture);
            }
        }
        
        internal static string GetWindowHandle_Name {
            get {
                return ResourceManager.GetString("GetWindowHandle_Name", resourceCulture);
            }
        }
        
        internal static string GetWindowHandle_reference_in_Description {
            get {
                return ResourceManager.GetString("GetWindowHandle_reference in_Description", resourceCulture);
            }
        }
        
        internal static string GetWindowHandle_reference_in_Name {
            get {
                return ResourceManager.GetString("GetWindowHandle_reference in_Name", resourceCulture);
            }
        }
        
        internal static string GetWindowHandle_reference_out_Description {
            get {
                return ResourceManager.GetString("GetWindowHandle_reference out_Description", resourceCulture);
            }
        }
        
        internal static string GetWindowHandle_reference_out_Name {
            get {
                return ResourceManager.GetString("GetWindowHandle_reference out_Name", resourceCulture);
            }
        }
        
        internal static string GlobalNoError_errorIn_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("GlobalNoError_errorIn_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string HexadecimalStringToNumber_default__0_U32__DefaultValueText_Name {
            get {
                return ResourceManager.GetString("HexadecimalStringToNumber_default (0 U32)_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string HexadecimalStringToNumber_default__0_U32__Name {
            get {
                return ResourceManager.GetString("HexadecimalStringToNumber_default (0 U32)_Name", resourceCulture);
            }
        }
        
        internal static string HexadecimalStringToNumber_Description {
            get {
                return ResourceManager.GetString("HexadecimalStringToNumber_Description", resourceCulture);
            }
        }
        
        internal static string HexadecimalStringToNumber_Name {
            get {
                return ResourceManager.GetString("HexadecimalStringToNumber_Name", resourceCulture);
            }
        }
        
        internal static string HexadecimalStringToNumber_number_Name {
            get {
                return ResourceManager.GetString("HexadecimalStringToNumber_number_Name", resourceCulture);
            }
        }
        
        internal static string HexadecimalStringToNumber_offset_Name {
            get {
                return ResourceManager.GetString("HexadecimalStringToNumber_offset_Name", resourceCulture);
            }
        }
        
        internal static string HexadecimalStringToNumber_offset_past_number_Name {
            get {
                return ResourceManager.GetString("HexadecimalStringToNumber_offset past number_Name", resourceCulture);
            }
        }
        
        internal static string HexadecimalStringToNumber_string_Name {
            get {
                return ResourceManager.GetString("HexadecimalStringToNumber_string_Name", resourceCulture);
            }
        }
        
        internal static string HyperbolicCosecant_csch_x__Name {
            get {
                return ResourceManager.GetString("HyperbolicCosecant_csch(x)_Name", resourceCulture);
            }
        }
        
        internal static string HyperbolicCosecant_Description {
            get {
                return ResourceManager.GetString("HyperbolicCosecant_Description", resourceCulture);
            }
        }
        
        internal static string HyperbolicCosecant_Name {
            get {
                return ResourceManager.GetString("HyperbolicCosecant_Name", resourceCulture);
            }
        }
        
        internal static string HyperbolicCosecant_x_Name {
            get {
                return ResourceManager.GetString("HyperbolicCosecant_x_Name", resourceCulture);
            }
        }
        
        internal static string HyperbolicCosine_cosh_x__Name {
            get {
                return ResourceManager.GetString("HyperbolicCosine_cosh(x)_Name", resourceCulture);
            }
        }
        
        internal static string HyperbolicCosine_Description {
            get {
                return ResourceManager.GetString("HyperbolicCosine_Description", resourceCulture);
            }
        }
        
        internal static string HyperbolicCosine_Name {
            get {
                return ResourceManager.GetString("HyperbolicCosine_Name", resourceCulture);
            }
        }
        
        internal static string HyperbolicCosine_x_Name {
            get {
                return ResourceManager.GetString("HyperbolicCosine_x_Name", resourceCulture);
            }
        }
        
        internal static string HyperbolicCotangent_coth_x__Name {
            get {
                return ResourceManager.GetString("HyperbolicCotangent_coth(x)_Name", resourceCulture);
            }
        }
        
        internal static string HyperbolicCotangent_Description {
            get {
                return ResourceManager.GetString("HyperbolicCotangent_Description", resourceCulture);
            }
        }
        
        internal static string HyperbolicCotangent_Name {
            get {
                return ResourceManager.GetString("HyperbolicCotangent_Name", resourceCulture);
            }
        }
        
        internal static string HyperbolicCotangent_x_Name {
            get {
                return ResourceManager.GetString("HyperbolicCotangent_x_Name", resourceCulture);
            }
        }
        
        internal static string HyperbolicSecant_Description {
            get {
                return ResourceManager.GetString("HyperbolicSecant_Description", resourceCulture);
            }
        }
        
        internal static string HyperbolicSecant_Name {
            get {
                return ResourceManager.GetString("HyperbolicSecant_Name", resourceCulture);
            }
        }
        
        internal static string HyperbolicSecant_sech_x__Name {
            get {
                return ResourceManager.GetString("HyperbolicSecant_sech(x)_Name", resourceCulture);
            }
        }
        
        internal static string HyperbolicSecant_x_Name {
            get {
                return ResourceManager.GetString("HyperbolicSecant_x_Name", resourceCulture);
            }
        }
        
        internal static string HyperbolicSine_Description {
            get {
                return ResourceManager.GetString("HyperbolicSine_Description", resourceCulture);
            }
        }
        
        internal static string HyperbolicSine_Name {
            get {
                return ResourceManager.GetString("HyperbolicSine_Name", resourceCulture);
            }
        }
        
        internal static string HyperbolicSine_sinh_x__Name {
            get {
                return ResourceManager.GetString("HyperbolicSine_sinh(x)_Name", resourceCulture);
            }
        }
        
        internal static string HyperbolicSine_x_Name {
            get {
                return ResourceManager.GetString("HyperbolicSine_x_Name", resourceCulture);
            }
        }
        
        internal static string HyperbolicTangent_Description {
            get {
                return ResourceManager.GetString("HyperbolicTangent_Description", resourceCulture);
            }
        }
        
        internal static string HyperbolicTangent_Name {
            get {
                return ResourceManager.GetString("HyperbolicTangent_Name", resourceCulture);
            }
        }
        
        internal static string HyperbolicTangent_tanh_x__Name {
            get {
                return ResourceManager.GetString("HyperbolicTangent_tanh(x)_Name", resourceCulture);
            }
        }
        
        internal static string HyperbolicTangent_x_Name {
            get {
                return ResourceManager.GetString("HyperbolicTangent_x_Name", resourceCulture);
            }
        }
        
        internal static string IconFacade_Name {
            get {
                return ResourceManager.GetString("IconFacade_Name", resourceCulture);
            }
        }
        
        internal static string IconPanelModel_Name {
            get {
                return ResourceManager.GetString("IconPanelModel_Name", resourceCulture);
            }
        }
        
        internal static string Implies_Description {
            get {
                return ResourceManager.GetString("Implies_Description", resourceCulture);
            }
        }
        
        internal static string Implies_Name {
            get {
                return ResourceManager.GetString("Implies_Name", resourceCulture);
            }
        }
        
        internal static string Implies_x__implies__y__Name {
            get {
                return ResourceManager.GetString("Implies_x .implies. y?_Name", resourceCulture);
            }
        }
        
        internal static string Implies_x_Name {
            get {
                return ResourceManager.GetString("Implies_x_Name", resourceCulture);
            }
        }
        
        internal static string Implies_y_Name {
            get {
                return ResourceManager.GetString("Implies_y_Name", resourceCulture);
            }
        }
        
        internal static string Increment_Description {
            get {
                return ResourceManager.GetString("Increment_Description", resourceCulture);
            }
        }
        
        internal static string Increment_Name {
            get {
                return ResourceManager.GetString("Increment_Name", resourceCulture);
            }
        }
        
        internal static string Increment_x_1_Name {
            get {
                return ResourceManager.GetString("Increment_x+1_Name", resourceCulture);
            }
        }
        
        internal static string Increment_x_Name {
            get {
                return ResourceManager.GetString("Increment_x_Name", resourceCulture);
            }
        }
        
        internal static string InitializeArray_Description {
            get {
                return ResourceManager.GetString("InitializeArray_Description", resourceCulture);
            }
        }
        
        internal static string InitializeArray_dimension_size_Name {
            get {
                return ResourceManager.GetString("InitializeArray_dimension size_Name", resourceCulture);
            }
        }
        
        internal static string InitializeArray_element_Name {
            get {
                return ResourceManager.GetString("InitializeArray_element_Name", resourceCulture);
            }
        }
        
        internal static string InitializeArray_initialized_array_Name {
            get {
                return ResourceManager.GetString("InitializeArray_initialized array_Name", resourceCulture);
            }
        }
        
        internal static string InitializeArray_Name {
            get {
                return ResourceManager.GetString("InitializeArray_Name", resourceCulture);
            }
        }
        
        internal static string InPlaceElementStructure_Description {
            get {
                return ResourceManager.GetString("InPlaceElementStructure_Description", resourceCulture);
            }
        }
        
        internal static string InPlaceElementStructure_Name {
            get {
                return ResourceManager.GetString("InPlaceElementStructure_Name", resourceCulture);
            }
        }
        
        internal static string InPlaceTunnel_Description {
            get {
                return ResourceManager.GetString("InPlaceTunnel_Description", resourceCulture);
            }
        }
        
        internal static string InPlaceTunnel_Name {
            get {
                return ResourceManager.GetString("InPlaceTunnel_Name", resourceCulture);
            }
        }
        
        internal static string InRangeAndCoerce_coerced_x__Name {
            get {
                return ResourceManager.GetString("InRangeAndCoerce_coerced(x)_Name", resourceCulture);
            }
        }
        
        internal static string InRangeAndCoerce_Description {
            get {
                return ResourceManager.GetString("InRangeAndCoerce_Description", resourceCulture);
            }
        }
        
        internal static string InRangeAndCoerce_In_Range__Name {
            get {
                return ResourceManager.GetString("InRangeAndCoerce_In Range?_Name", resourceCulture);
            }
        }
        
        internal static string InRangeAndCoerce_lower_limit_Name {
            get {
                return ResourceManager.GetString("InRangeAndCoerce_lower limit_Name", resourceCulture);
            }
        }
        
        internal static string InRangeAndCoerce_Name {
            get {
                return ResourceManager.GetString("InRangeAndCoerce_Name", resourceCulture);
            }
        }
        
        internal static string InRangeAndCoerce_upper_limit_Name {
            get {
                return ResourceManager.GetString("InRangeAndCoerce_upper limit_Name", resourceCulture);
            }
        }
        
        internal static string InRangeAndCoerce_x_Name {
            get {
                return ResourceManager.GetString("InRangeAndCoerce_x_Name", resourceCulture);
            }
        }
        
        internal static string InsertIntoArray_array_Name {
            get {
                return ResourceManager.GetString("InsertIntoArray_array_Name", resourceCulture);
            }
        }
        
        internal static string InsertIntoArray_Description {
            get {
                return ResourceManager.GetString("InsertIntoArray_Description", resourceCulture);
            }
        }
        
        internal static string InsertIntoArray_element_Name {
            get {
                return ResourceManager.GetString("InsertIntoArray_element_Name", resourceCulture);
            }
        }
        
        internal static string InsertIntoArray_inArray_Name {
            get {
                return ResourceManager.GetString("InsertIntoArray_inArray_Name", resourceCulture);
            }
        }
        
        internal static string InsertIntoArray_index__col__Name {
            get {
                return ResourceManager.GetString("InsertIntoArray_index (col)_Name", resourceCulture);
            }
        }
        
        internal static string InsertIntoArray_index__dim__0___Name {
            get {
                return ResourceManager.GetString("InsertIntoArray_index (dim {0})_Name", resourceCulture);
            }
        }
        
        internal static string InsertIntoArray_index__page__Name {
            get {
                return ResourceManager.GetString("InsertIntoArray_index (page)_Name", resourceCulture);
            }
        }
        
        internal static string InsertIntoArray_index__row__Name {
            get {
                return ResourceManager.GetString("InsertIntoArray_index (row)_Name", resourceCulture);
            }
        }
        
        internal static string InsertIntoArray_index__vol__Name {
            get {
                return ResourceManager.GetString("InsertIntoArray_index (vol)_Name", resourceCulture);
            }
        }
        
        internal static string InsertIntoArray_index_Description {
            get {
                return ResourceManager.GetString("InsertIntoArray_index_Description", resourceCulture);
            }
        }
        
        internal static string InsertIntoArray_index_Name {
            get {
                return ResourceManager.GetString("InsertIntoArray_index_Name", resourceCulture);
            }
        }
        
        internal static string InsertIntoArray_Name {
            get {
                return ResourceManager.GetString("InsertIntoArray_Name", resourceCulture);
            }
        }
        
        internal static string InsertIntoArray_new_element_subarray_Name {
            get {
                return ResourceManager.GetString("InsertIntoArray_new element/subarray_Name", resourceCulture);
            }
        }
        
        internal static string InsertIntoArray_outArray_Name {
            get {
                return ResourceManager.GetString("InsertIntoArray_outArray_Name", resourceCulture);
            }
        }
        
        internal static string InsertIntoArray_output_array_Name {
            get {
                return ResourceManager.GetString("InsertIntoArray_output array_Name", resourceCulture);
            }
        }
        
        internal static string InsertMenuItems_after_item_Description {
            get {
                return ResourceManager.GetString("InsertMenuItems_after item_Description", resourceCulture);
            }
        }
        
        internal static string InsertMenuItems_after_item_Name {
            get {
                return ResourceManager.GetString("InsertMenuItems_after item_Name", resourceCulture);
            }
        }
        
        internal static string InsertMenuItems_error_in_Description {
            get {
                return ResourceManager.GetString("InsertMenuItems_error in_Description", resourceCulture);
            }
        }
        
        internal static string InsertMenuItems_error_in_Name {
            get {
                return ResourceManager.GetString("InsertMenuItems_error in_Name", resourceCulture);
            }
        }
        
        internal static string InsertMenuItems_error_out_Description {
            get {
                return ResourceManager.GetString("InsertMenuItems_error out_Description", resourceCulture);
            }
        }
        
        internal static string InsertMenuItems_error_out_Name {
            get {
                return ResourceManager.GetString("InsertMenuItems_error out_Name", resourceCulture);
            }
        }
        
        internal static string InsertMenuItems_item_names_Description {
            get {
                return ResourceManager.GetString("InsertMenuItems_item names_Description", resourceCulture);
            }
        }
        
        internal static string InsertMenuItems_item_names_Name {
            get {
                return ResourceManager.GetString("InsertMenuItems_item names_Name", resourceCulture);
            }
        }
        
        internal static string InsertMenuItems_item_tags_Description {
            get {
                return ResourceManager.GetString("InsertMenuItems_item tags_Description", resourceCulture);
            }
        }
        
        internal static string InsertMenuItems_item_tags_Name {
            get {
                return ResourceManager.GetString("InsertMenuItems_item tags_Name", resourceCulture);
            }
        }
        
        internal static string InsertMenuItems_item_tags_out_Description {
            get {
                return ResourceManager.GetString("InsertMenuItems_item tags out_Description", resourceCulture);
            }
        }
        
        internal static string InsertMenuItems_item_tags_out_Name {
            get {
                return ResourceManager.GetString("InsertMenuItems_item tags out_Name", resourceCulture);
            }
        }
        
        internal static string InsertMenuItems_menu_tag_Description {
            get {
                return ResourceManager.GetString("InsertMenuItems_menu tag_Description", resourceCulture);
            }
        }
        
        internal static string InsertMenuItems_menu_tag_Name {
            get {
                return ResourceManager.GetString("InsertMenuItems_menu tag_Name", resourceCulture);
            }
        }
        
        internal static string InsertMenuItems_Name {
            get {
                return ResourceManager.GetString("InsertMenuItems_Name", resourceCulture);
            }
        }
        
        internal static string InsertMenuItems_reference_in_Description {
            get {
                return ResourceManager.GetString("InsertMenuItems_reference in_Description", resourceCulture);
            }
        }
        
        internal static string InsertMenuItems_reference_in_Name {
            get {
                return ResourceManager.GetString("InsertMenuItems_reference in_Name", resourceCulture);
            }
        }
        
        internal static string InsertMenuItems_reference_out_Description {
            get {
                return ResourceManager.GetString("InsertMenuItems_reference out_Description", resourceCulture);
            }
        }
        
        internal static string InsertMenuItems_reference_out_Name {
            get {
                return ResourceManager.GetString("InsertMenuItems_reference out_Name", resourceCulture);
            }
        }
        
        internal static string InterleaveArray_array_Name {
            get {
                return ResourceManager.GetString("InterleaveArray_array_Name", resourceCulture);
            }
        }
        
        internal static string InterleaveArray_Description {
            get {
                return ResourceManager.GetString("InterleaveArray_Description", resourceCulture);
            }
        }
        
        internal static string InterleaveArray_interleaved_array_Name {
            get {
                return ResourceManager.GetString("InterleaveArray_interleaved array_Name", resourceCulture);
            }
        }
        
        internal static string InterleaveArray_Name {
            get {
                return ResourceManager.GetString("InterleaveArray_Name", resourceCulture);
            }
        }
        
        internal static string Interpolate1DArray_array_of_numbers_or_points_Name {
            get {
                return ResourceManager.GetString("Interpolate1DArray_array of numbers or points_Name", resourceCulture);
            }
        }
        
        internal static string Interpolate1DArray_Description {
            get {
                return ResourceManager.GetString("Interpolate1DArray_Description", resourceCulture);
            }
        }
        
        internal static string Interpolate1DArray_fractional_index_or_x_Name {
            get {
                return ResourceManager.GetString("Interpolate1DArray_fractional index or x_Name", resourceCulture);
            }
        }
        
        internal static string Interpolate1DArray_Name {
            get {
                return ResourceManager.GetString("Interpolate1DArray_Name", resourceCulture);
            }
        }
        
        internal static string Interpolate1DArray_y_value_Name {
            get {
                return ResourceManager.GetString("Interpolate1DArray_y value_Name", resourceCulture);
            }
        }
        
        internal static string InverseCosecant_arccsc_x__Name {
            get {
                return ResourceManager.GetString("InverseCosecant_arccsc(x)_Name", resourceCulture);
            }
        }
        
        internal static string InverseCosecant_Description {
            get {
                return ResourceManager.GetString("InverseCosecant_Description", resourceCulture);
            }
        }
        
        internal static string InverseCosecant_Name {
            get {
                return ResourceManager.GetString("InverseCosecant_Name", resourceCulture);
            }
        }
        
        internal static string InverseCosecant_x_Name {
            get {
                return ResourceManager.GetString("InverseCosecant_x_Name", resourceCulture);
            }
        }
        
        internal static string InverseCosine_arccos_x__Name {
            get {
                return ResourceManager.GetString("InverseCosine_arccos(x)_Name", resourceCulture);
            }
        }
        
        internal static string InverseCosine_Description {
            get {
                return ResourceManager.GetString("InverseCosine_Description", resourceCulture);
            }
        }
        
        internal static string InverseCosine_Name {
            get {
                return ResourceManager.GetString("InverseCosine_Name", resourceCulture);
            }
        }
        
        internal static string InverseCosine_x_Name {
            get {
                return ResourceManager.GetString("InverseCosine_x_Name", resourceCulture);
            }
        }
        
        internal static string InverseCotangent_arccot_x__Name {
            get {
                return ResourceManager.GetString("InverseCotangent_arccot(x)_Name", resourceCulture);
            }
        }
        
        internal static string InverseCotangent_Description {
            get {
                return ResourceManager.GetString("InverseCotangent_Description", resourceCulture);
            }
        }
        
        internal static string InverseCotangent_Name {
            get {
                return ResourceManager.GetString("InverseCotangent_Name", resourceCulture);
            }
        }
        
        internal static string InverseCotangent_x_Name {
            get {
                return ResourceManager.GetString("InverseCotangent_x_Name", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicCosecant_arccsch_x__Name {
            get {
                return ResourceManager.GetString("InverseHyperbolicCosecant_arccsch(x)_Name", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicCosecant_Description {
            get {
                return ResourceManager.GetString("InverseHyperbolicCosecant_Description", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicCosecant_Name {
            get {
                return ResourceManager.GetString("InverseHyperbolicCosecant_Name", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicCosecant_x_Name {
            get {
                return ResourceManager.GetString("InverseHyperbolicCosecant_x_Name", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicCosine_arccosh_x__Name {
            get {
                return ResourceManager.GetString("InverseHyperbolicCosine_arccosh(x)_Name", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicCosine_Description {
            get {
                return ResourceManager.GetString("InverseHyperbolicCosine_Description", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicCosine_Name {
            get {
                return ResourceManager.GetString("InverseHyperbolicCosine_Name", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicCosine_x_Name {
            get {
                return ResourceManager.GetString("InverseHyperbolicCosine_x_Name", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicCotangent_arccoth_x__Name {
            get {
                return ResourceManager.GetString("InverseHyperbolicCotangent_arccoth(x)_Name", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicCotangent_Description {
            get {
                return ResourceManager.GetString("InverseHyperbolicCotangent_Description", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicCotangent_Name {
            get {
                return ResourceManager.GetString("InverseHyperbolicCotangent_Name", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicCotangent_x_Name {
            get {
                return ResourceManager.GetString("InverseHyperbolicCotangent_x_Name", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicSecant_arcsech_x__Name {
            get {
                return ResourceManager.GetString("InverseHyperbolicSecant_arcsech(x)_Name", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicSecant_Description {
            get {
                return ResourceManager.GetString("InverseHyperbolicSecant_Description", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicSecant_Name {
            get {
                return ResourceManager.GetString("InverseHyperbolicSecant_Name", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicSecant_x_Name {
            get {
                return ResourceManager.GetString("InverseHyperbolicSecant_x_Name", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicSine_arcsinh_x__Name {
            get {
                return ResourceManager.GetString("InverseHyperbolicSine_arcsinh(x)_Name", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicSine_Description {
            get {
                return ResourceManager.GetString("InverseHyperbolicSine_Description", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicSine_Name {
            get {
                return ResourceManager.GetString("InverseHyperbolicSine_Name", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicSine_x_Name {
            get {
                return ResourceManager.GetString("InverseHyperbolicSine_x_Name", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicTangent_arctanh_x__Name {
            get {
                return ResourceManager.GetString("InverseHyperbolicTangent_arctanh(x)_Name", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicTangent_Description {
            get {
                return ResourceManager.GetString("InverseHyperbolicTangent_Description", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicTangent_Name {
            get {
                return ResourceManager.GetString("InverseHyperbolicTangent_Name", resourceCulture);
            }
        }
        
        internal static string InverseHyperbolicTangent_x_Name {
            get {
                return ResourceManager.GetString("InverseHyperbolicTangent_x_Name", resourceCulture);
            }
        }
        
        internal static string InverseSecant_arcsec_x__Name {
            get {
                return ResourceManager.GetString("InverseSecant_arcsec(x)_Name", resourceCulture);
            }
        }
        
        internal static string InverseSecant_Description {
            get {
                return ResourceManager.GetString("InverseSecant_Description", resourceCulture);
            }
        }
        
        internal static string InverseSecant_Name {
            get {
                return ResourceManager.GetString("InverseSecant_Name", resourceCulture);
            }
        }
        
        internal static string InverseSecant_x_Name {
            get {
                return ResourceManager.GetString("InverseSecant_x_Name", resourceCulture);
            }
        }
        
        internal static string InverseSine_arcsin_x__Name {
            get {
                return ResourceManager.GetString("InverseSine_arcsin(x)_Name", resourceCulture);
            }
        }
        
        internal static string InverseSine_Description {
            get {
                return ResourceManager.GetString("InverseSine_Description", resourceCulture);
            }
        }
        
        internal static string InverseSine_Name {
            get {
                return ResourceManager.GetString("InverseSine_Name", resourceCulture);
            }
        }
        
        internal static string InverseSine_x_Name {
            get {
                return ResourceManager.GetString("InverseSine_x_Name", resourceCulture);
            }
        }
        
        internal static string InverseTangent_arctan_x__Name {
            get {
                return ResourceManager.GetString("InverseTangent_arctan(x)_Name", resourceCulture);
            }
        }
        
        internal static string InverseTangent_Description {
            get {
                return ResourceManager.GetString("InverseTangent_Description", resourceCulture);
            }
        }
        
        internal static string InverseTangent_Name {
            get {
                return ResourceManager.GetString("InverseTangent_Name", resourceCulture);
            }
        }
        
        internal static string InverseTangent_x_Name {
            get {
                return ResourceManager.GetString("InverseTangent_x_Name", resourceCulture);
            }
        }
        
        internal static string InverseTangent2_atan2_y_x__Name {
            get {
                return ResourceManager.GetString("InverseTangent2_atan2(y,x)_Name", resourceCulture);
            }
        }
        
        internal static string InverseTangent2_Description {
            get {
                return ResourceManager.GetString("InverseTangent2_Description", resourceCulture);
            }
        }
        
        internal static string InverseTangent2_Name {
            get {
                return ResourceManager.GetString("InverseTangent2_Name", resourceCulture);
            }
        }
        
        internal static string InverseTangent2_x_Name {
            get {
                return ResourceManager.GetString("InverseTangent2_x_Name", resourceCulture);
            }
        }
        
        internal static string InverseTangent2_y_Name {
            get {
                return ResourceManager.GetString("InverseTangent2_y_Name", resourceCulture);
            }
        }
        
        internal static string InvertedAdd_Description {
            get {
                return ResourceManager.GetString("InvertedAdd_Description", resourceCulture);
            }
        }
        
        internal static string InvertedAdd_Name {
            get {
                return ResourceManager.GetString("InvertedAdd_Name", resourceCulture);
            }
        }
        
        internal static string InvertedLogicalAnd_Description {
            get {
                return ResourceManager.GetString("InvertedLogicalAnd_Description", resourceCulture);
            }
        }
        
        internal static string InvertedLogicalAnd_Name {
            get {
                return ResourceManager.GetString("InvertedLogicalAnd_Name", resourceCulture);
            }
        }
    }
}
