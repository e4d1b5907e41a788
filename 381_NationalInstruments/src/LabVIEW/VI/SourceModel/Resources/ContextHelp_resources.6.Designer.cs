namespace NationalInstruments.LabVIEW.VI.SourceModel.Resources {
    internal partial class ContextHelp_resources {
        
        internal static string LoopTunnel_inner_Name {
            get {
                return ResourceManager.GetString("LoopTunnel_inner_Name", resourceCulture);
            }
        }
        
        internal static string LoopTunnel_Name {
            get {
                return ResourceManager.GetString("LoopTunnel_Name", resourceCulture);
            }
        }
        
        internal static string LoopTunnel_outer_Name {
            get {
                return ResourceManager.GetString("LoopTunnel_outer_Name", resourceCulture);
            }
        }
        
        internal static string LossyEnqueueElement_Description {
            get {
                return ResourceManager.GetString("LossyEnqueueElement_Description", resourceCulture);
            }
        }
        
        internal static string LossyEnqueueElement_element_Description {
            get {
                return ResourceManager.GetString("LossyEnqueueElement_element_Description", resourceCulture);
            }
        }
        
        internal static string LossyEnqueueElement_element_Name {
            get {
                return ResourceManager.GetString("LossyEnqueueElement_element_Name", resourceCulture);
            }
        }
        
        internal static string LossyEnqueueElement_error_in_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("LossyEnqueueElement_error in_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string LossyEnqueueElement_error_in_Description {
            get {
                return ResourceManager.GetString("LossyEnqueueElement_error in_Description", resourceCulture);
            }
        }
        
        internal static string LossyEnqueueElement_error_in_Name {
            get {
                return ResourceManager.GetString("LossyEnqueueElement_error in_Name", resourceCulture);
            }
        }
        
        internal static string LossyEnqueueElement_error_out_Description {
            get {
                return ResourceManager.GetString("LossyEnqueueElement_error out_Description", resourceCulture);
            }
        }
        
        internal static string LossyEnqueueElement_error_out_Name {
            get {
                return ResourceManager.GetString("LossyEnqueueElement_error out_Name", resourceCulture);
            }
        }
        
        internal static string LossyEnqueueElement_Name {
            get {
                return ResourceManager.GetString("LossyEnqueueElement_Name", resourceCulture);
            }
        }
        
        internal static string LossyEnqueueElement_overflow__Description {
            get {
                return ResourceManager.GetString("LossyEnqueueElement_overflow?_Description", resourceCulture);
            }
        }
        
        internal static string LossyEnqueueElement_overflow__Name {
            get {
                return ResourceManager.GetString("LossyEnqueueElement_overflow?_Name", resourceCulture);
            }
        }
        
        internal static string LossyEnqueueElement_overflow_element_Description {
            get {
                return ResourceManager.GetString("LossyEnqueueElement_overflow element_Description", resourceCulture);
            }
        }
        
        internal static string LossyEnqueueElement_overflow_element_Name {
            get {
                return ResourceManager.GetString("LossyEnqueueElement_overflow element_Name", resourceCulture);
            }
        }
        
        internal static string LossyEnqueueElement_queue_Description {
            get {
                return ResourceManager.GetString("LossyEnqueueElement_queue_Description", resourceCulture);
            }
        }
        
        internal static string LossyEnqueueElement_queue_Name {
            get {
                return ResourceManager.GetString("LossyEnqueueElement_queue_Name", resourceCulture);
            }
        }
        
        internal static string LossyEnqueueElement_queue_out_Description {
            get {
                return ResourceManager.GetString("LossyEnqueueElement_queue out_Description", resourceCulture);
            }
        }
        
        internal static string LossyEnqueueElement_queue_out_Name {
            get {
                return ResourceManager.GetString("LossyEnqueueElement_queue out_Name", resourceCulture);
            }
        }
        
        internal static string MantissaAndExponent_Description {
            get {
                return ResourceManager.GetString("MantissaAndExponent_Description", resourceCulture);
            }
        }
        
        internal static string MantissaAndExponent_exponent_Name {
            get {
                return ResourceManager.GetString("MantissaAndExponent_exponent_Name", resourceCulture);
            }
        }
        
        internal static string MantissaAndExponent_mantissa_Name {
            get {
                return ResourceManager.GetString("MantissaAndExponent_mantissa_Name", resourceCulture);
            }
        }
        
        internal static string MantissaAndExponent_Name {
            get {
                return ResourceManager.GetString("MantissaAndExponent_Name", resourceCulture);
            }
        }
        
        internal static string MantissaAndExponent_number_Name {
            get {
                return ResourceManager.GetString("MantissaAndExponent_number_Name", resourceCulture);
            }
        }
        
        internal static string MatchBooleanString_Description {
            get {
                return ResourceManager.GetString("MatchBooleanString_Description", resourceCulture);
            }
        }
        
        internal static string MatchBooleanString_false_string_Name {
            get {
                return ResourceManager.GetString("MatchBooleanString_false string_Name", resourceCulture);
            }
        }
        
        internal static string MatchBooleanString_Name {
            get {
                return ResourceManager.GetString("MatchBooleanString_Name", resourceCulture);
            }
        }
        
        internal static string MatchBooleanString_output_string_Name {
            get {
                return ResourceManager.GetString("MatchBooleanString_output string_Name", resourceCulture);
            }
        }
        
        internal static string MatchBooleanString_selection_Name {
            get {
                return ResourceManager.GetString("MatchBooleanString_selection_Name", resourceCulture);
            }
        }
        
        internal static string MatchBooleanString_string_Name {
            get {
                return ResourceManager.GetString("MatchBooleanString_string_Name", resourceCulture);
            }
        }
        
        internal static string MatchBooleanString_true_string_Name {
            get {
                return ResourceManager.GetString("MatchBooleanString_true string_Name", resourceCulture);
            }
        }
        
        internal static string MatchFirstString_Description {
            get {
                return ResourceManager.GetString("MatchFirstString_Description", resourceCulture);
            }
        }
        
        internal static string MatchFirstString_index_Description {
            get {
                return ResourceManager.GetString("MatchFirstString_index_Description", resourceCulture);
            }
        }
        
        internal static string MatchFirstString_index_Name {
            get {
                return ResourceManager.GetString("MatchFirstString_index_Name", resourceCulture);
            }
        }
        
        internal static string MatchFirstString_Name {
            get {
                return ResourceManager.GetString("MatchFirstString_Name", resourceCulture);
            }
        }
        
        internal static string MatchFirstString_output_string_Description {
            get {
                return ResourceManager.GetString("MatchFirstString_output string_Description", resourceCulture);
            }
        }
        
        internal static string MatchFirstString_output_string_Name {
            get {
                return ResourceManager.GetString("MatchFirstString_output string_Name", resourceCulture);
            }
        }
        
        internal static string MatchFirstString_string_array_Description {
            get {
                return ResourceManager.GetString("MatchFirstString_string array_Description", resourceCulture);
            }
        }
        
        internal static string MatchFirstString_string_array_Name {
            get {
                return ResourceManager.GetString("MatchFirstString_string array_Name", resourceCulture);
            }
        }
        
        internal static string MatchFirstString_string_Description {
            get {
                return ResourceManager.GetString("MatchFirstString_string_Description", resourceCulture);
            }
        }
        
        internal static string MatchFirstString_string_Name {
            get {
                return ResourceManager.GetString("MatchFirstString_string_Name", resourceCulture);
            }
        }
        
        internal static string MatchPattern_after_substring_Name {
            get {
                return ResourceManager.GetString("MatchPattern_after substring_Name", resourceCulture);
            }
        }
        
        internal static string MatchPattern_before_substring_Name {
            get {
                return ResourceManager.GetString("MatchPattern_before substring_Name", resourceCulture);
            }
        }
        
        internal static string MatchPattern_Description {
            get {
                return ResourceManager.GetString("MatchPattern_Description", resourceCulture);
            }
        }
        
        internal static string MatchPattern_match_substring_Name {
            get {
                return ResourceManager.GetString("MatchPattern_match substring_Name", resourceCulture);
            }
        }
        
        internal static string MatchPattern_Name {
            get {
                return ResourceManager.GetString("MatchPattern_Name", resourceCulture);
            }
        }
        
        internal static string MatchPattern_offset__0__Name {
            get {
                return ResourceManager.GetString("MatchPattern_offset (0)_Name", resourceCulture);
            }
        }
        
        internal static string MatchPattern_offset_past_match_Name {
            get {
                return ResourceManager.GetString("MatchPattern_offset past match_Name", resourceCulture);
            }
        }
        
        internal static string MatchPattern_regular_expression_Name {
            get {
                return ResourceManager.GetString("MatchPattern_regular expression_Name", resourceCulture);
            }
        }
        
        internal static string MatchPattern_string_Name {
            get {
                return ResourceManager.GetString("MatchPattern_string_Name", resourceCulture);
            }
        }
        
        internal static string MatchRegularExpression_after_match_Name {
            get {
                return ResourceManager.GetString("MatchRegularExpression_after match_Name", resourceCulture);
            }
        }
        
        internal static string MatchRegularExpression_before_match_Name {
            get {
                return ResourceManager.GetString("MatchRegularExpression_before match_Name", resourceCulture);
            }
        }
        
        internal static string MatchRegularExpression_Description {
            get {
                return ResourceManager.GetString("MatchRegularExpression_Description", resourceCulture);
            }
        }
        
        internal static string MatchRegularExpression_error_in_Name {
            get {
                return ResourceManager.GetString("MatchRegularExpression_error in_Name", resourceCulture);
            }
        }
        
        internal static string MatchRegularExpression_error_out_Name {
            get {
                return ResourceManager.GetString("MatchRegularExpression_error out_Name", resourceCulture);
            }
        }
        
        internal static string MatchRegularExpression_ignore_case_Name {
            get {
                return ResourceManager.GetString("MatchRegularExpression_ignore case_Name", resourceCulture);
            }
        }
        
        internal static string MatchRegularExpression_input_string_Name {
            get {
                return ResourceManager.GetString("MatchRegularExpression_input string_Name", resourceCulture);
            }
        }
        
        internal static string MatchRegularExpression_multiline_Name {
            get {
                return ResourceManager.GetString("MatchRegularExpression_multiline_Name", resourceCulture);
            }
        }
        
        internal static string MatchRegularExpression_Name {
            get {
                return ResourceManager.GetString("MatchRegularExpression_Name", resourceCulture);
            }
        }
        
        internal static string MatchRegularExpression_offset_Name {
            get {
                return ResourceManager.GetString("MatchRegularExpression_offset_Name", resourceCulture);
            }
        }
        
        internal static string MatchRegularExpression_offset_past_match_Name {
            get {
                return ResourceManager.GetString("MatchRegularExpression_offset past match_Name", resourceCulture);
            }
        }
        
        internal static string MatchRegularExpression_regular_expression_Name {
            get {
                return ResourceManager.GetString("MatchRegularExpression_regular expression_Name", resourceCulture);
            }
        }
        
        internal static string MatchRegularExpression_submatch__0__Name {
            get {
                return ResourceManager.GetString("MatchRegularExpression_submatch {0}_Name", resourceCulture);
            }
        }
        
        internal static string MatchRegularExpression_whole_match_Name {
            get {
                return ResourceManager.GetString("MatchRegularExpression_whole match_Name", resourceCulture);
            }
        }
        
        internal static string MatrixSize_Descriptipn {
            get {
                return ResourceManager.GetString("MatrixSize_Descriptipn", resourceCulture);
            }
        }
        
        internal static string MatrixSize_matrix_Name {
            get {
                return ResourceManager.GetString("MatrixSize_matrix_Name", resourceCulture);
            }
        }
        
        internal static string MatrixSize_Name {
            get {
                return ResourceManager.GetString("MatrixSize_Name", resourceCulture);
            }
        }
        
        internal static string MatrixSize_number_of_columns_Name {
            get {
                return ResourceManager.GetString("MatrixSize_number of columns_Name", resourceCulture);
            }
        }
        
        internal static string MatrixSize_number_of_rows_Name {
            get {
                return ResourceManager.GetString("MatrixSize_number of rows_Name", resourceCulture);
            }
        }
        
        internal static string MaxAndMin_Description {
            get {
                return ResourceManager.GetString("MaxAndMin_Description", resourceCulture);
            }
        }
        
        internal static string MaxAndMin_max_x_y__Name {
            get {
                return ResourceManager.GetString("MaxAndMin_max(x,y)_Name", resourceCulture);
            }
        }
        
        internal static string MaxAndMin_min_x_y__Name {
            get {
                return ResourceManager.GetString("MaxAndMin_min(x,y)_Name", resourceCulture);
            }
        }
        
        internal static string MaxAndMin_Name {
            get {
                return ResourceManager.GetString("MaxAndMin_Name", resourceCulture);
            }
        }
        
        internal static string MaxAndMin_x_Name {
            get {
                return ResourceManager.GetString("MaxAndMin_x_Name", resourceCulture);
            }
        }
        
        internal static string MaxAndMin_y_Name {
            get {
                return ResourceManager.GetString("MaxAndMin_y_Name", resourceCulture);
            }
        }
        
        internal static string MergeErrors_Description {
            get {
                return ResourceManager.GetString("MergeErrors_Description", resourceCulture);
            }
        }
        
        internal static string MergeErrors_error_in_Name {
            get {
                return ResourceManager.GetString("MergeErrors_error in_Name", resourceCulture);
            }
        }
        
        internal static string MergeErrors_error_out_Name {
            get {
                return ResourceManager.GetString("MergeErrors_error out_Name", resourceCulture);
            }
        }
        
        internal static string MergeErrors_Name {
            get {
                return ResourceManager.GetString("MergeErrors_Name", resourceCulture);
            }
        }
        
        internal static string Message_LabVIEWRules_0 {
            get {
                return ResourceManager.GetString("Message_LabVIEWRules_0", resourceCulture);
            }
        }
        
        internal static string MocCommonMethodCall_Name {
            get {
                return ResourceManager.GetString("MocCommonMethodCall_Name", resourceCulture);
            }
        }
        
        internal static string Move_Name {
            get {
                return ResourceManager.GetString("Move_Name", resourceCulture);
            }
        }
        
        internal static string MoveFileOrFolder_cancelled_Name {
            get {
                return ResourceManager.GetString("MoveFileOrFolder_cancelled_Name", resourceCulture);
            }
        }
        
        internal static string MoveFileOrFolder_Description {
            get {
                return ResourceManager.GetString("MoveFileOrFolder_Description", resourceCulture);
            }
        }
        
        internal static string MoveFileOrFolder_error_in_Name {
            get {
                return ResourceManager.GetString("MoveFileOrFolder_error in_Name", resourceCulture);
            }
        }
        
        internal static string MoveFileOrFolder_error_out_Name {
            get {
                return ResourceManager.GetString("MoveFileOrFolder_error out_Name", resourceCulture);
            }
        }
        
        internal static string MoveFileOrFolder_Name {
            get {
                return ResourceManager.GetString("MoveFileOrFolder_Name", resourceCulture);
            }
        }
        
        internal static string MoveFileOrFolder_new_path_Name {
            get {
                return ResourceManager.GetString("MoveFileOrFolder_new path_Name", resourceCulture);
            }
        }
        
        internal static string MoveFileOrFolder_overwrite__F__Name {
            get {
                return ResourceManager.GetString("MoveFileOrFolder_overwrite (F)_Name", resourceCulture);
            }
        }
        
        internal static string MoveFileOrFolder_prompt__Choose_or_enter_target_path_for_move__DefaultValue_Name {
            get {
                return ResourceManager.GetString("MoveFileOrFolder_prompt (Choose or enter target path for move)_DefaultValue_Name", resourceCulture);
            }
        }
        
        internal static string MoveFileOrFolder_prompt__Choose_or_enter_target_path_for_move__Name {
            get {
                return ResourceManager.GetString("MoveFileOrFolder_prompt (Choose or enter target path for move)_Name", resourceCulture);
            }
        }
        
        internal static string MoveFileOrFolder_source_path_Name {
            get {
                return ResourceManager.GetString("MoveFileOrFolder_source path_Name", resourceCulture);
            }
        }
        
        internal static string MoveFileOrFolder_target_path__use_dialog__DefaultValue_Name {
            get {
                return ResourceManager.GetString("MoveFileOrFolder_target path (use dialog)_DefaultValue_Name", resourceCulture);
            }
        }
        
        internal static string MoveFileOrFolder_target_path__use_dialog__Name {
            get {
                return ResourceManager.GetString("MoveFileOrFolder_target path (use dialog)_Name", resourceCulture);
            }
        }
        
        internal static string Multiply_Description {
            get {
                return ResourceManager.GetString("Multiply_Description", resourceCulture);
            }
        }
        
        internal static string Multiply_Input_Description {
            get {
                return ResourceManager.GetString("Multiply_Input_Description", resourceCulture);
            }
        }
        
        internal static string Multiply_Input_Name {
            get {
                return ResourceManager.GetString("Multiply_Input_Name", resourceCulture);
            }
        }
        
        internal static string Multiply_InvertedInput_Description {
            get {
                return ResourceManager.GetString("Multiply_InvertedInput_Description", resourceCulture);
            }
        }
        
        internal static string Multiply_InvertedInput_Name {
            get {
                return ResourceManager.GetString("Multiply_InvertedInput_Name", resourceCulture);
            }
        }
        
        internal static string Multiply_InvertedResult_Description {
            get {
                return ResourceManager.GetString("Multiply_InvertedResult_Description", resourceCulture);
            }
        }
        
        internal static string Multiply_InvertedResult_Name {
            get {
                return ResourceManager.GetString("Multiply_InvertedResult_Name", resourceCulture);
            }
        }
        
        internal static string Multiply_Name {
            get {
                return ResourceManager.GetString("Multiply_Name", resourceCulture);
            }
        }
        
        internal static string Multiply_Result_Description {
            get {
                return ResourceManager.GetString("Multiply_Result_Description", resourceCulture);
            }
        }
        
        internal static string Multiply_Result_Name {
            get {
                return ResourceManager.GetString("Multiply_Result_Name", resourceCulture);
            }
        }
        
        internal static string MultiplyAccumulate_Description {
            get {
                return ResourceManager.GetString("MultiplyAccumulate_Description", resourceCulture);
            }
        }
        
        internal static string MultiplyAccumulate_initial_value_Name {
            get {
                return ResourceManager.GetString("MultiplyAccumulate_initial value_Name", resourceCulture);
            }
        }
        
        internal static string MultiplyAccumulate_initialize__Name {
            get {
                return ResourceManager.GetString("MultiplyAccumulate_initialize?_Name", resourceCulture);
            }
        }
        
        internal static string MultiplyAccumulate_Name {
            get {
                return ResourceManager.GetString("MultiplyAccumulate_Name", resourceCulture);
            }
        }
        
        internal static string MultiplyAccumulate_result_Name {
            get {
                return ResourceManager.GetString("MultiplyAccumulate_result_Name", resourceCulture);
            }
        }
        
        internal static string MultiplyAccumulate_x_Name {
            get {
                return ResourceManager.GetString("MultiplyAccumulate_x_Name", resourceCulture);
            }
        }
        
        internal static string MultiplyAccumulate_y_Name {
            get {
                return ResourceManager.GetString("MultiplyAccumulate_y_Name", resourceCulture);
            }
        }
        
        internal static string MultiplyArrayElements_Description {
            get {
                return ResourceManager.GetString("MultiplyArrayElements_Description", resourceCulture);
            }
        }
        
        internal static string MultiplyArrayElements_Name {
            get {
                return ResourceManager.GetString("MultiplyArrayElements_Name", resourceCulture);
            }
        }
        
        internal static string MultiplyArrayElements_numeric_array_Name {
            get {
                return ResourceManager.GetString("MultiplyArrayElements_numeric array_Name", resourceCulture);
            }
        }
        
        internal static string MultiplyArrayElements_product_Name {
            get {
                return ResourceManager.GetString("MultiplyArrayElements_product_Name", resourceCulture);
            }
        }
        
        internal static string NativeFrontPanel_Name {
            get {
                return ResourceManager.GetString("NativeFrontPanel_Name", resourceCulture);
            }
        }
        
        internal static string NativeMethodCall__ei_Description {
            get {
                return ResourceManager.GetString("NativeMethodCall_#ei_Description", resourceCulture);
            }
        }
        
        internal static string NativeMethodCall__ei_Name {
            get {
                return ResourceManager.GetString("NativeMethodCall_#ei_Name", resourceCulture);
            }
        }
        
        internal static string NativeMethodCall__eo_Description {
            get {
                return ResourceManager.GetString("NativeMethodCall_#eo_Description", resourceCulture);
            }
        }
        
        internal static string NativeMethodCall__eo_Name {
            get {
                return ResourceManager.GetString("NativeMethodCall_#eo_Name", resourceCulture);
            }
        }
        
        internal static string NativeMethodCall__lpi_Description {
            get {
                return ResourceManager.GetString("NativeMethodCall_#lpi_Description", resourceCulture);
            }
        }
        
        internal static string NativeMethodCall__lpi_Name {
            get {
                return ResourceManager.GetString("NativeMethodCall_#lpi_Name", resourceCulture);
            }
        }
        
        internal static string NativeMethodCall__lpo_Description {
            get {
                return ResourceManager.GetString("NativeMethodCall_#lpo_Description", resourceCulture);
            }
        }
        
        internal static string NativeMethodCall__lpo_Name {
            get {
                return ResourceManager.GetString("NativeMethodCall_#lpo_Name", resourceCulture);
            }
        }
        
        internal static string NaturalLogarithm_Description {
            get {
                return ResourceManager.GetString("NaturalLogarithm_Description", resourceCulture);
            }
        }
        
        internal static string NaturalLogarithm_ln_x__Name {
            get {
                return ResourceManager.GetString("NaturalLogarithm_ln(x)_Name", resourceCulture);
            }
        }
        
        internal static string NaturalLogarithm_Name {
            get {
                return ResourceManager.GetString("NaturalLogarithm_Name", resourceCulture);
            }
        }
        
        internal static string NaturalLogarithm_x_Name {
            get {
                return ResourceManager.GetString("NaturalLogarithm_x_Name", resourceCulture);
            }
        }
        
        internal static string NaturalLogarithm2_Description {
            get {
                return ResourceManager.GetString("NaturalLogarithm2_Description", resourceCulture);
            }
        }
        
        internal static string NaturalLogarithm2_ln_x_1__Name {
            get {
                return ResourceManager.GetString("NaturalLogarithm2_ln(x+1)_Name", resourceCulture);
            }
        }
        
        internal static string NaturalLogarithm2_Name {
            get {
                return ResourceManager.GetString("NaturalLogarithm2_Name", resourceCulture);
            }
        }
        
        internal static string NaturalLogarithm2_x_Name {
            get {
                return ResourceManager.GetString("NaturalLogarithm2_x_Name", resourceCulture);
            }
        }
        
        internal static string Negate__x_Name {
            get {
                return ResourceManager.GetString("Negate_-x_Name", resourceCulture);
            }
        }
        
        internal static string Negate_Description {
            get {
                return ResourceManager.GetString("Negate_Description", resourceCulture);
            }
        }
        
        internal static string Negate_Name {
            get {
                return ResourceManager.GetString("Negate_Name", resourceCulture);
            }
        }
        
        internal static string Negate_x_Name {
            get {
                return ResourceManager.GetString("Negate_x_Name", resourceCulture);
            }
        }
        
        internal static string NestedDiagram_Name {
            get {
                return ResourceManager.GetString("NestedDiagram_Name", resourceCulture);
            }
        }
        
        internal static string NewDataValueReference_data_value_Description {
            get {
                return ResourceManager.GetString("NewDataValueReference_data value_Description", resourceCulture);
            }
        }
        
        internal static string NewDataValueReference_data_value_Name {
            get {
                return ResourceManager.GetString("NewDataValueReference_data value_Name", resourceCulture);
            }
        }
        
        internal static string NewDataValueReference_data_value_reference_Description {
            get {
                return ResourceManager.GetString("NewDataValueReference_data value reference_Description", resourceCulture);
            }
        }
        
        internal static string NewDataValueReference_data_value_reference_Name {
            get {
                return ResourceManager.GetString("NewDataValueReference_data value reference_Name", resourceCulture);
            }
        }
        
        internal static string NewDataValueReference_Description {
            get {
                return ResourceManager.GetString("NewDataValueReference_Description", resourceCulture);
            }
        }
        
        internal static string NewDataValueReference_error_in__no_error__Description {
            get {
                return ResourceManager.GetString("NewDataValueReference_error in (no error)_Description", resourceCulture);
            }
        }
        
        internal static string NewDataValueReference_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("NewDataValueReference_error in (no error)_Name", resourceCulture);
            }
        }
        
        internal static string NewDataValueReference_error_out_Description {
            get {
                return ResourceManager.GetString("NewDataValueReference_error out_Description", resourceCulture);
            }
        }
        
        internal static string NewDataValueReference_error_out_Name {
            get {
                return ResourceManager.GetString("NewDataValueReference_error out_Name", resourceCulture);
            }
        }
        
        internal static string NewDataValueReference_Name {
            get {
                return ResourceManager.GetString("NewDataValueReference_Name", resourceCulture);
            }
        }
        
        internal static string None_Description {
            get {
                return ResourceManager.GetString("None_Description", resourceCulture);
            }
        }
        
        internal static string None_Name {
            get {
                return ResourceManager.GetString("None_Name", resourceCulture);
            }
        }
        
        internal static string Not__not__x__Name {
            get {
                return ResourceManager.GetString("Not_.not. x?_Name", resourceCulture);
            }
        }
        
        internal static string Not_Description {
            get {
                return ResourceManager.GetString("Not_Description", resourceCulture);
            }
        }
        
        internal static string Not_Name {
            get {
                return ResourceManager.GetString("Not_Name", resourceCulture);
            }
        }
        
        internal static string Not_x_Name {
            get {
                return ResourceManager.GetString("Not_x_Name", resourceCulture);
            }
        }
        
        internal static string NumberToBooleanArray_Boolean_array_Name {
            get {
                return ResourceManager.GetString("NumberToBooleanArray_Boolean array_Name", resourceCulture);
            }
        }
        
        internal static string NumberToBooleanArray_Description {
            get {
                return ResourceManager.GetString("NumberToBooleanArray_Description", resourceCulture);
            }
        }
        
        internal static string NumberToBooleanArray_Name {
            get {
                return ResourceManager.GetString("NumberToBooleanArray_Name", resourceCulture);
            }
        }
        
        internal static string NumberToBooleanArray_number_Name {
            get {
                return ResourceManager.GetString("NumberToBooleanArray_number_Name", resourceCulture);
            }
        }
        
        internal static string NumberToDecimalString_decimal_integer_string_Name {
            get {
                return ResourceManager.GetString("NumberToDecimalString_decimal integer string_Name", resourceCulture);
            }
        }
        
        internal static string NumberToDecimalString_Description {
            get {
                return ResourceManager.GetString("NumberToDecimalString_Description", resourceCulture);
            }
        }
        
        internal static string NumberToDecimalString_Name {
            get {
                return ResourceManager.GetString("NumberToDecimalString_Name", resourceCulture);
            }
        }
        
        internal static string NumberToDecimalString_number_Name {
            get {
                return ResourceManager.GetString("NumberToDecimalString_number_Name", resourceCulture);
            }
        }
        
        internal static string NumberToDecimalString_width_____DefaultValueText_Name {
            get {
                return ResourceManager.GetString("NumberToDecimalString_width (-)_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string NumberToDecimalString_width_____Name {
            get {
                return ResourceManager.GetString("NumberToDecimalString_width (-)_Name", resourceCulture);
            }
        }
        
        internal static string NumberToEngineeringString_Description {
            get {
                return ResourceManager.GetString("NumberToEngineeringString_Description", resourceCulture);
            }
        }
        
        internal static string NumberToEngineeringString_Eng_format_string_Name {
            get {
                return ResourceManager.GetString("NumberToEngineeringString_Eng-format string_Name", resourceCulture);
            }
        }
        
        internal static string NumberToEngineeringString_Engineering_string_Name {
            get {
                return ResourceManager.GetString("NumberToEngineeringString_Engineering string_Name", resourceCulture);
            }
        }
        
        internal static string NumberToEngineeringString_Name {
            get {
                return ResourceManager.GetString("NumberToEngineeringString_Name", resourceCulture);
            }
        }
        
        internal static string NumberToEngineeringString_number_Name {
            get {
                return ResourceManager.GetString("NumberToEngineeringString_number_Name", resourceCulture);
            }
        }
        
        internal static string NumberToEngineeringString_precision__6__Name {
            get {
                return ResourceManager.GetString("NumberToEngineeringString_precision (6)_Name", resourceCulture);
            }
        }
        
        internal static string NumberToEngineeringString_use_system_decimal_point__T__Name {
            get {
                return ResourceManager.GetString("NumberToEngineeringString_use system decimal point (T)_Name", resourceCulture);
            }
        }
        
        internal static string NumberToEngineeringString_width_____DefaultValueText_Name {
            get {
                return ResourceManager.GetString("NumberToEngineeringString_width (-)_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string NumberToEngineeringString_width_____Name {
            get {
                return ResourceManager.GetString("NumberToEngineeringString_width (-)_Name", resourceCulture);
            }
        }
        
        internal static string NumberToExponentialString_Description {
            get {
                return ResourceManager.GetString("NumberToExponentialString_Description", resourceCulture);
            }
        }
        
        internal static string NumberToExponentialString_E_format_string_Name {
            get {
                return ResourceManager.GetString("NumberToExponentialString_E-format string_Name", resourceCulture);
            }
        }
        
        internal static string NumberToExponentialString_Name {
            get {
                return ResourceManager.GetString("NumberToExponentialString_Name", resourceCulture);
            }
        }
        
        internal static string NumberToExponentialString_number_Name {
            get {
                return ResourceManager.GetString("NumberToExponentialString_number_Name", resourceCulture);
            }
        }
        
        internal static string NumberToExponentialString_precision__6__Name {
            get {
                return ResourceManager.GetString("NumberToExponentialString_precision (6)_Name", resourceCulture);
            }
        }
        
        internal static string NumberToExponentialString_use_system_decimal_point__T__Name {
            get {
                return ResourceManager.GetString("NumberToExponentialString_use system decimal point (T)_Name", resourceCulture);
            }
        }
        
        internal static string NumberToExponentialString_width_____DefaultValueText_Name {
            get {
                return ResourceManager.GetString("NumberToExponentialString_width (-)_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string NumberToExponentialString_width_____Name {
            get {
                return ResourceManager.GetString("NumberToExponentialString_width (-)_Name", resourceCulture);
            }
        }
        
        internal static string NumberToFractionalString_Description {
            get {
                return ResourceManager.GetString("NumberToFractionalString_Description", resourceCulture);
            }
        }
        
        internal static string NumberToFractionalString_F_format_string_Name {
            get {
                return ResourceManager.GetString("NumberToFractionalString_F-format string_Name", resourceCulture);
            }
        }
        
        internal static string NumberToFractionalString_Name {
            get {
                return ResourceManager.GetString("NumberToFractionalString_Name", resourceCulture);
            }
        }
        
        internal static string NumberToFractionalString_number_Name {
            get {
                return ResourceManager.GetString("NumberToFractionalString_number_Name", resourceCulture);
            }
        }
        
        internal static string NumberToFractionalString_precision__6__Name {
            get {
                return ResourceManager.GetString("NumberToFractionalString_precision (6)_Name", resourceCulture);
            }
        }
        
        internal static string NumberToFractionalString_use_system_decimal_point__T__Name {
            get {
                return ResourceManager.GetString("NumberToFractionalString_use system decimal point (T)_Name", resourceCulture);
            }
        }
        
        internal static string NumberToFractionalString_width_____DefaultValueText_Name {
            get {
                return ResourceManager.GetString("NumberToFractionalString_width (-)_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string NumberToFractionalString_width_____Name {
            get {
                return ResourceManager.GetString("NumberToFractionalString_width (-)_Name", resourceCulture);
            }
        }
        
        internal static string NumberToHexadecimalString_Description {
            get {
                return ResourceManager.GetString("NumberToHexadecimalString_Description", resourceCulture);
            }
        }
        
        internal static string NumberToHexadecimalString_hex_integer_string_Name {
            get {
                return ResourceManager.GetString("NumberToHexadecimalString_hex integer string_Name", resourceCulture);
            }
        }
        
        internal static string NumberToHexadecimalString_Name {
            get {
                return ResourceManager.GetString("NumberToHexadecimalString_Name", resourceCulture);
            }
        }
    }
}
