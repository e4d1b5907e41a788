namespace NationalInstruments.LabVIEW.VI.SourceModel.Resources {
    internal partial class ContextHelp_resources {
        
        internal static string CancelNotification_error_out_Description {
            get {
                return ResourceManager.GetString("CancelNotification_error out_Description", resourceCulture);
            }
        }
        
        internal static string CancelNotification_error_out_Name {
            get {
                return ResourceManager.GetString("CancelNotification_error out_Name", resourceCulture);
            }
        }
        
        internal static string CancelNotification_Name {
            get {
                return ResourceManager.GetString("CancelNotification_Name", resourceCulture);
            }
        }
        
        internal static string CancelNotification_notifier_Description {
            get {
                return ResourceManager.GetString("CancelNotification_notifier_Description", resourceCulture);
            }
        }
        
        internal static string CancelNotification_notifier_Name {
            get {
                return ResourceManager.GetString("CancelNotification_notifier_Name", resourceCulture);
            }
        }
        
        internal static string CancelNotification_notifier_out_Description {
            get {
                return ResourceManager.GetString("CancelNotification_notifier out_Description", resourceCulture);
            }
        }
        
        internal static string CancelNotification_notifier_out_Name {
            get {
                return ResourceManager.GetString("CancelNotification_notifier out_Name", resourceCulture);
            }
        }
        
        internal static string CaseDiagram_Name {
            get {
                return ResourceManager.GetString("CaseDiagram_Name", resourceCulture);
            }
        }
        
        internal static string CaseSelector_Description {
            get {
                return ResourceManager.GetString("CaseSelector_Description", resourceCulture);
            }
        }
        
        internal static string CaseSelector_inner_Name {
            get {
                return ResourceManager.GetString("CaseSelector_inner_Name", resourceCulture);
            }
        }
        
        internal static string CaseSelector_Name {
            get {
                return ResourceManager.GetString("CaseSelector_Name", resourceCulture);
            }
        }
        
        internal static string CaseSelector_outer_Name {
            get {
                return ResourceManager.GetString("CaseSelector_outer_Name", resourceCulture);
            }
        }
        
        internal static string CaseStructure_Description {
            get {
                return ResourceManager.GetString("CaseStructure_Description", resourceCulture);
            }
        }
        
        internal static string CaseStructure_Name {
            get {
                return ResourceManager.GetString("CaseStructure_Name", resourceCulture);
            }
        }
        
        internal static string CaseTunnel_Description {
            get {
                return ResourceManager.GetString("CaseTunnel_Description", resourceCulture);
            }
        }
        
        internal static string CaseTunnel_inner_Name {
            get {
                return ResourceManager.GetString("CaseTunnel_inner_Name", resourceCulture);
            }
        }
        
        internal static string CaseTunnel_Name {
            get {
                return ResourceManager.GetString("CaseTunnel_Name", resourceCulture);
            }
        }
        
        internal static string CaseTunnel_outer_Name {
            get {
                return ResourceManager.GetString("CaseTunnel_outer_Name", resourceCulture);
            }
        }
        
        internal static string CastUnitBases_Description {
            get {
                return ResourceManager.GetString("CastUnitBases_Description", resourceCulture);
            }
        }
        
        internal static string CastUnitBases_Name {
            get {
                return ResourceManager.GetString("CastUnitBases_Name", resourceCulture);
            }
        }
        
        internal static string CastUnitBases_unit__none__Name {
            get {
                return ResourceManager.GetString("CastUnitBases_unit (none)_Name", resourceCulture);
            }
        }
        
        internal static string CastUnitBases_x_Name {
            get {
                return ResourceManager.GetString("CastUnitBases_x_Name", resourceCulture);
            }
        }
        
        internal static string ClassSpecifier_Name {
            get {
                return ResourceManager.GetString("ClassSpecifier_Name", resourceCulture);
            }
        }
        
        internal static string ClassSpecifierBehavior_Name {
            get {
                return ResourceManager.GetString("ClassSpecifierBehavior_Name", resourceCulture);
            }
        }
        
        internal static string ClearData_Description {
            get {
                return ResourceManager.GetString("ClearData_Description", resourceCulture);
            }
        }
        
        internal static string ClearData_error_in_Description {
            get {
                return ResourceManager.GetString("ClearData_error in_Description", resourceCulture);
            }
        }
        
        internal static string ClearData_error_in_Name {
            get {
                return ResourceManager.GetString("ClearData_error in_Name", resourceCulture);
            }
        }
        
        internal static string ClearData_error_out_Description {
            get {
                return ResourceManager.GetString("ClearData_error out_Description", resourceCulture);
            }
        }
        
        internal static string ClearData_error_out_Name {
            get {
                return ResourceManager.GetString("ClearData_error out_Name", resourceCulture);
            }
        }
        
        internal static string ClearData_Name {
            get {
                return ResourceManager.GetString("ClearData_Name", resourceCulture);
            }
        }
        
        internal static string ClearData_reference_in_Description {
            get {
                return ResourceManager.GetString("ClearData_reference in_Description", resourceCulture);
            }
        }
        
        internal static string ClearData_reference_in_Name {
            get {
                return ResourceManager.GetString("ClearData_reference in_Name", resourceCulture);
            }
        }
        
        internal static string ClearData_reference_out_Description {
            get {
                return ResourceManager.GetString("ClearData_reference out_Description", resourceCulture);
            }
        }
        
        internal static string ClearData_reference_out_Name {
            get {
                return ResourceManager.GetString("ClearData_reference out_Name", resourceCulture);
            }
        }
        
        internal static string CloseFile_Description {
            get {
                return ResourceManager.GetString("CloseFile_Description", resourceCulture);
            }
        }
        
        internal static string CloseFile_error_in_Description {
            get {
                return ResourceManager.GetString("CloseFile_error in_Description", resourceCulture);
            }
        }
        
        internal static string CloseFile_error_in_Name {
            get {
                return ResourceManager.GetString("CloseFile_error in_Name", resourceCulture);
            }
        }
        
        internal static string CloseFile_error_out_Description {
            get {
                return ResourceManager.GetString("CloseFile_error out_Description", resourceCulture);
            }
        }
        
        internal static string CloseFile_error_out_Name {
            get {
                return ResourceManager.GetString("CloseFile_error out_Name", resourceCulture);
            }
        }
        
        internal static string CloseFile_Name {
            get {
                return ResourceManager.GetString("CloseFile_Name", resourceCulture);
            }
        }
        
        internal static string CloseFile_path_Description {
            get {
                return ResourceManager.GetString("CloseFile_path_Description", resourceCulture);
            }
        }
        
        internal static string CloseFile_path_Name {
            get {
                return ResourceManager.GetString("CloseFile_path_Name", resourceCulture);
            }
        }
        
        internal static string CloseFile_refnum_Description {
            get {
                return ResourceManager.GetString("CloseFile_refnum_Description", resourceCulture);
            }
        }
        
        internal static string CloseFile_refnum_Name {
            get {
                return ResourceManager.GetString("CloseFile_refnum_Name", resourceCulture);
            }
        }
        
        internal static string CloseReference_Description {
            get {
                return ResourceManager.GetString("CloseReference_Description", resourceCulture);
            }
        }
        
        internal static string CloseReference_error_in_DefaultValue_Name {
            get {
                return ResourceManager.GetString("CloseReference_error in_DefaultValue_Name", resourceCulture);
            }
        }
        
        internal static string CloseReference_error_in_Description {
            get {
                return ResourceManager.GetString("CloseReference_error in_Description", resourceCulture);
            }
        }
        
        internal static string CloseReference_error_in_Name {
            get {
                return ResourceManager.GetString("CloseReference_error in_Name", resourceCulture);
            }
        }
        
        internal static string CloseReference_error_out_Description {
            get {
                return ResourceManager.GetString("CloseReference_error out_Description", resourceCulture);
            }
        }
        
        internal static string CloseReference_error_out_Name {
            get {
                return ResourceManager.GetString("CloseReference_error out_Name", resourceCulture);
            }
        }
        
        internal static string CloseReference_Name {
            get {
                return ResourceManager.GetString("CloseReference_Name", resourceCulture);
            }
        }
        
        internal static string CloseReference_reference_Description {
            get {
                return ResourceManager.GetString("CloseReference_reference_Description", resourceCulture);
            }
        }
        
        internal static string CloseReference_reference_Name {
            get {
                return ResourceManager.GetString("CloseReference_reference_Name", resourceCulture);
            }
        }
        
        internal static string CloseWindow_Description {
            get {
                return ResourceManager.GetString("CloseWindow_Description", resourceCulture);
            }
        }
        
        internal static string CloseWindow_error_in_Description {
            get {
                return ResourceManager.GetString("CloseWindow_error in_Description", resourceCulture);
            }
        }
        
        internal static string CloseWindow_error_in_Name {
            get {
                return ResourceManager.GetString("CloseWindow_error in_Name", resourceCulture);
            }
        }
        
        internal static string CloseWindow_error_out_Description {
            get {
                return ResourceManager.GetString("CloseWindow_error out_Description", resourceCulture);
            }
        }
        
        internal static string CloseWindow_error_out_Name {
            get {
                return ResourceManager.GetString("CloseWindow_error out_Name", resourceCulture);
            }
        }
        
        internal static string CloseWindow_Name {
            get {
                return ResourceManager.GetString("CloseWindow_Name", resourceCulture);
            }
        }
        
        internal static string CloseWindow_reference_in_Description {
            get {
                return ResourceManager.GetString("CloseWindow_reference in_Description", resourceCulture);
            }
        }
        
        internal static string CloseWindow_reference_in_Name {
            get {
                return ResourceManager.GetString("CloseWindow_reference in_Name", resourceCulture);
            }
        }
        
        internal static string CloseWindow_reference_out_Description {
            get {
                return ResourceManager.GetString("CloseWindow_reference out_Description", resourceCulture);
            }
        }
        
        internal static string CloseWindow_reference_out_Name {
            get {
                return ResourceManager.GetString("CloseWindow_reference out_Name", resourceCulture);
            }
        }
        
        internal static string ClusterModel_Description {
            get {
                return ResourceManager.GetString("ClusterModel_Description", resourceCulture);
            }
        }
        
        internal static string ClusterModel_Name {
            get {
                return ResourceManager.GetString("ClusterModel_Name", resourceCulture);
            }
        }
        
        internal static string ClusterToArray_array_Description {
            get {
                return ResourceManager.GetString("ClusterToArray_array_Description", resourceCulture);
            }
        }
        
        internal static string ClusterToArray_array_Name {
            get {
                return ResourceManager.GetString("ClusterToArray_array_Name", resourceCulture);
            }
        }
        
        internal static string ClusterToArray_cluster_Description {
            get {
                return ResourceManager.GetString("ClusterToArray_cluster_Description", resourceCulture);
            }
        }
        
        internal static string ClusterToArray_cluster_Name {
            get {
                return ResourceManager.GetString("ClusterToArray_cluster_Name", resourceCulture);
            }
        }
        
        internal static string ClusterToArray_Description {
            get {
                return ResourceManager.GetString("ClusterToArray_Description", resourceCulture);
            }
        }
        
        internal static string ClusterToArray_Name {
            get {
                return ResourceManager.GetString("ClusterToArray_Name", resourceCulture);
            }
        }
        
        internal static string CoerceToType_coerced_x_Name {
            get {
                return ResourceManager.GetString("CoerceToType_coerced x_Name", resourceCulture);
            }
        }
        
        internal static string CoerceToType_Description {
            get {
                return ResourceManager.GetString("CoerceToType_Description", resourceCulture);
            }
        }
        
        internal static string CoerceToType_Name {
            get {
                return ResourceManager.GetString("CoerceToType_Name", resourceCulture);
            }
        }
        
        internal static string CoerceToType_type_Name {
            get {
                return ResourceManager.GetString("CoerceToType_type_Name", resourceCulture);
            }
        }
        
        internal static string CoerceToType_x_Name {
            get {
                return ResourceManager.GetString("CoerceToType_x_Name", resourceCulture);
            }
        }
        
        internal static string ComplexConjugate_Description {
            get {
                return ResourceManager.GetString("ComplexConjugate_Description", resourceCulture);
            }
        }
        
        internal static string ComplexConjugate_Name {
            get {
                return ResourceManager.GetString("ComplexConjugate_Name", resourceCulture);
            }
        }
        
        internal static string ComplexToPolar_Description {
            get {
                return ResourceManager.GetString("ComplexToPolar_Description", resourceCulture);
            }
        }
        
        internal static string ComplexToPolar_Name {
            get {
                return ResourceManager.GetString("ComplexToPolar_Name", resourceCulture);
            }
        }
        
        internal static string ComplexToPolar_r___e__i_theta__Name {
            get {
                return ResourceManager.GetString("ComplexToPolar_r * e^(i*theta)_Name", resourceCulture);
            }
        }
        
        internal static string ComplexToPolar_r_Name {
            get {
                return ResourceManager.GetString("ComplexToPolar_r_Name", resourceCulture);
            }
        }
        
        internal static string ComplexToPolar_theta_Name {
            get {
                return ResourceManager.GetString("ComplexToPolar_theta_Name", resourceCulture);
            }
        }
        
        internal static string ComplexToRealImaginary_Description {
            get {
                return ResourceManager.GetString("ComplexToRealImaginary_Description", resourceCulture);
            }
        }
        
        internal static string ComplexToRealImaginary_Name {
            get {
                return ResourceManager.GetString("ComplexToRealImaginary_Name", resourceCulture);
            }
        }
        
        internal static string ComplexToRealImaginary_x___iy_Name {
            get {
                return ResourceManager.GetString("ComplexToRealImaginary_x + iy_Name", resourceCulture);
            }
        }
        
        internal static string ComplexToRealImaginary_x_Name {
            get {
                return ResourceManager.GetString("ComplexToRealImaginary_x_Name", resourceCulture);
            }
        }
        
        internal static string ComplexToRealImaginary_y_Name {
            get {
                return ResourceManager.GetString("ComplexToRealImaginary_y_Name", resourceCulture);
            }
        }
        
        internal static string ConcatenateStrings_concatenated_string_Name {
            get {
                return ResourceManager.GetString("ConcatenateStrings_concatenated string_Name", resourceCulture);
            }
        }
        
        internal static string ConcatenateStrings_Description {
            get {
                return ResourceManager.GetString("ConcatenateStrings_Description", resourceCulture);
            }
        }
        
        internal static string ConcatenateStrings_input_Name {
            get {
                return ResourceManager.GetString("ConcatenateStrings_input_Name", resourceCulture);
            }
        }
        
        internal static string ConcatenateStrings_Name {
            get {
                return ResourceManager.GetString("ConcatenateStrings_Name", resourceCulture);
            }
        }
        
        internal static string ConcatenateStrings_outString_Name {
            get {
                return ResourceManager.GetString("ConcatenateStrings_outString_Name", resourceCulture);
            }
        }
        
        internal static string ConcatenateStrings_string_Name {
            get {
                return ResourceManager.GetString("ConcatenateStrings_string_Name", resourceCulture);
            }
        }
        
        internal static string ConfigurableTerminal_Name {
            get {
                return ResourceManager.GetString("ConfigurableTerminal_Name", resourceCulture);
            }
        }
        
        internal static string ControlReferenceNode_Description {
            get {
                return ResourceManager.GetString("ControlReferenceNode_Description", resourceCulture);
            }
        }
        
        internal static string ControlReferenceNode_Name {
            get {
                return ResourceManager.GetString("ControlReferenceNode_Name", resourceCulture);
            }
        }
        
        internal static string CopyFileOrFolder_cancelled_Name {
            get {
                return ResourceManager.GetString("CopyFileOrFolder_cancelled_Name", resourceCulture);
            }
        }
        
        internal static string CopyFileOrFolder_error_in_Name {
            get {
                return ResourceManager.GetString("CopyFileOrFolder_error in_Name", resourceCulture);
            }
        }
        
        internal static string CopyFileOrFolder_error_out_Name {
            get {
                return ResourceManager.GetString("CopyFileOrFolder_error out_Name", resourceCulture);
            }
        }
        
        internal static string CopyFileOrFolder_Name {
            get {
                return ResourceManager.GetString("CopyFileOrFolder_Name", resourceCulture);
            }
        }
        
        internal static string CopyFileOrFolder_new_path_Name {
            get {
                return ResourceManager.GetString("CopyFileOrFolder_new path_Name", resourceCulture);
            }
        }
        
        internal static string CopyFileOrFolder_overwrite__F__Name {
            get {
                return ResourceManager.GetString("CopyFileOrFolder_overwrite (F)_Name", resourceCulture);
            }
        }
        
        internal static string CopyFileOrFolder_prompt__Choose_or_enter_target_path_for_copy__DefaultValue_Name {
            get {
                return ResourceManager.GetString("CopyFileOrFolder_prompt (Choose or enter target path for copy)_DefaultValue_Name", resourceCulture);
            }
        }
        
        internal static string CopyFileOrFolder_prompt__Choose_or_enter_target_path_for_copy__Name {
            get {
                return ResourceManager.GetString("CopyFileOrFolder_prompt (Choose or enter target path for copy)_Name", resourceCulture);
            }
        }
        
        internal static string CopyFileOrFolder_source_path_Name {
            get {
                return ResourceManager.GetString("CopyFileOrFolder_source path_Name", resourceCulture);
            }
        }
        
        internal static string CopyFileOrFolder_target_path__use_dialog__DefaultValue_Name {
            get {
                return ResourceManager.GetString("CopyFileOrFolder_target path (use dialog)_DefaultValue_Name", resourceCulture);
            }
        }
        
        internal static string CopyFileOrFolder_target_path__use_dialog__Name {
            get {
                return ResourceManager.GetString("CopyFileOrFolder_target path (use dialog)_Name", resourceCulture);
            }
        }
        
        internal static string Cosecant_1_sin_x__Name {
            get {
                return ResourceManager.GetString("Cosecant_1/sin(x)_Name", resourceCulture);
            }
        }
        
        internal static string Cosecant_Description {
            get {
                return ResourceManager.GetString("Cosecant_Description", resourceCulture);
            }
        }
        
        internal static string Cosecant_Name {
            get {
                return ResourceManager.GetString("Cosecant_Name", resourceCulture);
            }
        }
        
        internal static string Cosecant_x_Name {
            get {
                return ResourceManager.GetString("Cosecant_x_Name", resourceCulture);
            }
        }
        
        internal static string Cosine_cos_x__Name {
            get {
                return ResourceManager.GetString("Cosine_cos(x)_Name", resourceCulture);
            }
        }
        
        internal static string Cosine_Description {
            get {
                return ResourceManager.GetString("Cosine_Description", resourceCulture);
            }
        }
        
        internal static string Cosine_Name {
            get {
                return ResourceManager.GetString("Cosine_Name", resourceCulture);
            }
        }
        
        internal static string Cosine_x_Name {
            get {
                return ResourceManager.GetString("Cosine_x_Name", resourceCulture);
            }
        }
        
        internal static string Cotangent_1_tan_x__Name {
            get {
                return ResourceManager.GetString("Cotangent_1/tan(x)_Name", resourceCulture);
            }
        }
        
        internal static string Cotangent_Description {
            get {
                return ResourceManager.GetString("Cotangent_Description", resourceCulture);
            }
        }
        
        internal static string Cotangent_Name {
            get {
                return ResourceManager.GetString("Cotangent_Name", resourceCulture);
            }
        }
        
        internal static string Cotangent_x_Name {
            get {
                return ResourceManager.GetString("Cotangent_x_Name", resourceCulture);
            }
        }
        
        internal static string CreateControlNode_control_reference_Description {
            get {
                return ResourceManager.GetString("CreateControlNode_control reference_Description", resourceCulture);
            }
        }
        
        internal static string CreateControlNode_control_reference_Name {
            get {
                return ResourceManager.GetString("CreateControlNode_control reference_Name", resourceCulture);
            }
        }
        
        internal static string CreateControlNode_Description {
            get {
                return ResourceManager.GetString("CreateControlNode_Description", resourceCulture);
            }
        }
        
        internal static string CreateControlNode_error_in_Description {
            get {
                return ResourceManager.GetString("CreateControlNode_error in_Description", resourceCulture);
            }
        }
        
        internal static string CreateControlNode_error_in_Name {
            get {
                return ResourceManager.GetString("CreateControlNode_error in_Name", resourceCulture);
            }
        }
        
        internal static string CreateControlNode_error_out_Description {
            get {
                return ResourceManager.GetString("CreateControlNode_error out_Description", resourceCulture);
            }
        }
        
        internal static string CreateControlNode_error_out_Name {
            get {
                return ResourceManager.GetString("CreateControlNode_error out_Name", resourceCulture);
            }
        }
        
        internal static string CreateControlNode_Name {
            get {
                return ResourceManager.GetString("CreateControlNode_Name", resourceCulture);
            }
        }
        
        internal static string CreateControlNode_parent_reference_Description {
            get {
                return ResourceManager.GetString("CreateControlNode_parent reference_Description", resourceCulture);
            }
        }
        
        internal static string CreateControlNode_parent_reference_Name {
            get {
                return ResourceManager.GetString("CreateControlNode_parent reference_Name", resourceCulture);
            }
        }
        
        internal static string CreateControlNode_x_position_Description {
            get {
                return ResourceManager.GetString("CreateControlNode_x position_Description", resourceCulture);
            }
        }
        
        internal static string CreateControlNode_x_position_Name {
            get {
                return ResourceManager.GetString("CreateControlNode_x position_Name", resourceCulture);
            }
        }
        
        internal static string CreateControlNode_y_position_Description {
            get {
                return ResourceManager.GetString("CreateControlNode_y position_Description", resourceCulture);
            }
        }
        
        internal static string CreateControlNode_y_position_Name {
            get {
                return ResourceManager.GetString("CreateControlNode_y position_Name", resourceCulture);
            }
        }
        
        internal static string CreateFolder_cancelled_Name {
            get {
                return ResourceManager.GetString("CreateFolder_cancelled_Name", resourceCulture);
            }
        }
        
        internal static string CreateFolder_created_path_Name {
            get {
                return ResourceManager.GetString("CreateFolder_created path_Name", resourceCulture);
            }
        }
        
        internal static string CreateFolder_error_in_Name {
            get {
                return ResourceManager.GetString("CreateFolder_error in_Name", resourceCulture);
            }
        }
        
        internal static string CreateFolder_error_out_Name {
            get {
                return ResourceManager.GetString("CreateFolder_error out_Name", resourceCulture);
            }
        }
        
        internal static string CreateFolder_Name {
            get {
                return ResourceManager.GetString("CreateFolder_Name", resourceCulture);
            }
        }
        
        internal static string CreateFolder_path__use_dialog__DefaultValueText_Name {
            get {
                return ResourceManager.GetString("CreateFolder_path (use dialog)_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string CreateFolder_path__use_dialog__Name {
            get {
                return ResourceManager.GetString("CreateFolder_path (use dialog)_Name", resourceCulture);
            }
        }
        
        internal static string CreateFolder_prompt__Create_Folder__DefaultValueText_Name {
            get {
                return ResourceManager.GetString("CreateFolder_prompt (Create Folder)_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string CreateFolder_prompt__Create_Folder__Name {
            get {
                return ResourceManager.GetString("CreateFolder_prompt (Create Folder)_Name", resourceCulture);
            }
        }
        
        internal static string CreateUserEventNode_error_in_Description {
            get {
                return ResourceManager.GetString("CreateUserEventNode_error in_Description", resourceCulture);
            }
        }
        
        internal static string CreateUserEventNode_error_in_Name {
            get {
                return ResourceManager.GetString("CreateUserEventNode_error in_Name", resourceCulture);
            }
        }
        
        internal static string CreateUserEventNode_error_out_Description {
            get {
                return ResourceManager.GetString("CreateUserEventNode_error out_Description", resourceCulture);
            }
        }
        
        internal static string CreateUserEventNode_error_out_Name {
            get {
                return ResourceManager.GetString("CreateUserEventNode_error out_Name", resourceCulture);
            }
        }
        
        internal static string CreateUserEventNode_Name {
            get {
                return ResourceManager.GetString("CreateUserEventNode_Name", resourceCulture);
            }
        }
        
        internal static string CreateUserEventNode_user_event_data_type_Description {
            get {
                return ResourceManager.GetString("CreateUserEventNode_user event data type_Description", resourceCulture);
            }
        }
        
        internal static string CreateUserEventNode_user_event_data_type_Name {
            get {
                return ResourceManager.GetString("CreateUserEventNode_user event data type_Name", resourceCulture);
            }
        }
        
        internal static string CreateUserEventNode_user_event_out_Description {
            get {
                return ResourceManager.GetString("CreateUserEventNode_user event out_Description", resourceCulture);
            }
        }
        
        internal static string CreateUserEventNode_user_event_out_Name {
            get {
                return ResourceManager.GetString("CreateUserEventNode_user event out_Name", resourceCulture);
            }
        }
        
        internal static string DataAccessor_Description {
            get {
                return ResourceManager.GetString("DataAccessor_Description", resourceCulture);
            }
        }
        
        internal static string DataAccessor_Name {
            get {
                return ResourceManager.GetString("DataAccessor_Name", resourceCulture);
            }
        }
        
        internal static string DataItem_Name {
            get {
                return ResourceManager.GetString("DataItem_Name", resourceCulture);
            }
        }
        
        internal static string DataValueReferenceReadPoser_Description {
            get {
                return ResourceManager.GetString("DataValueReferenceReadPoser_Description", resourceCulture);
            }
        }
        
        internal static string DataValueReferenceReadPoser_Name {
            get {
                return ResourceManager.GetString("DataValueReferenceReadPoser_Name", resourceCulture);
            }
        }
        
        internal static string DataValueReferenceWritePoser_Description {
            get {
                return ResourceManager.GetString("DataValueReferenceWritePoser_Description", resourceCulture);
            }
        }
        
        internal static string DataValueReferenceWritePoser_Name {
            get {
                return ResourceManager.GetString("DataValueReferenceWritePoser_Name", resourceCulture);
            }
        }
        
        internal static string DateTimeToTimestamp_date_time_rec_Name {
            get {
                return ResourceManager.GetString("DateTimeToTimestamp_date time rec_Name", resourceCulture);
            }
        }
        
        internal static string DateTimeToTimestamp_Description {
            get {
                return ResourceManager.GetString("DateTimeToTimestamp_Description", resourceCulture);
            }
        }
        
        internal static string DateTimeToTimestamp_is_UTC__F__Name {
            get {
                return ResourceManager.GetString("DateTimeToTimestamp_is UTC (F)_Name", resourceCulture);
            }
        }
        
        internal static string DateTimeToTimestamp_Name {
            get {
                return ResourceManager.GetString("DateTimeToTimestamp_Name", resourceCulture);
            }
        }
        
        internal static string DateTimeToTimestamp_time_stamp_Name {
            get {
                return ResourceManager.GetString("DateTimeToTimestamp_time stamp_Name", resourceCulture);
            }
        }
        
        internal static string DecimalStringToNumber_default__0_I32__DefaultValueText_Name {
            get {
                return ResourceManager.GetString("DecimalStringToNumber_default (0 I32)_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string DecimalStringToNumber_default__0_I32__Name {
            get {
                return ResourceManager.GetString("DecimalStringToNumber_default (0 I32)_Name", resourceCulture);
            }
        }
        
        internal static string DecimalStringToNumber_Description {
            get {
                return ResourceManager.GetString("DecimalStringToNumber_Description", resourceCulture);
            }
        }
        
        internal static string DecimalStringToNumber_Name {
            get {
                return ResourceManager.GetString("DecimalStringToNumber_Name", resourceCulture);
            }
        }
        
        internal static string DecimalStringToNumber_number_Name {
            get {
                return ResourceManager.GetString("DecimalStringToNumber_number_Name", resourceCulture);
            }
        }
        
        internal static string DecimalStringToNumber_offset_Name {
            get {
                return ResourceManager.GetString("DecimalStringToNumber_offset_Name", resourceCulture);
            }
        }
        
        internal static string DecimalStringToNumber_offset_past_number_Name {
            get {
                return ResourceManager.GetString("DecimalStringToNumber_offset past number_Name", resourceCulture);
            }
        }
        
        internal static string DecimalStringToNumber_string_Name {
            get {
                return ResourceManager.GetString("DecimalStringToNumber_string_Name", resourceCulture);
            }
        }
        
        internal static string DecimateArray_array_Name {
            get {
                return ResourceManager.GetString("DecimateArray_array_Name", resourceCulture);
            }
        }
        
        internal static string DecimateArray_decimated_array_Name {
            get {
                return ResourceManager.GetString("DecimateArray_decimated array_Name", resourceCulture);
            }
        }
        
        internal static string DecimateArray_Description {
            get {
                return ResourceManager.GetString("DecimateArray_Description", resourceCulture);
            }
        }
        
        internal static string DecimateArray_Name {
            get {
                return ResourceManager.GetString("DecimateArray_Name", resourceCulture);
            }
        }
        
        internal static string Decrement_Description {
            get {
                return ResourceManager.GetString("Decrement_Description", resourceCulture);
            }
        }
        
        internal static string Decrement_Name {
            get {
                return ResourceManager.GetString("Decrement_Name", resourceCulture);
            }
        }
        
        internal static string Decrement_x_1_Name {
            get {
                return ResourceManager.GetString("Decrement_x-1_Name", resourceCulture);
            }
        }
        
        internal static string Decrement_x_Name {
            get {
                return ResourceManager.GetString("Decrement_x_Name", resourceCulture);
            }
        }
        
        internal static string DefaultDirectory_Description {
            get {
                return ResourceManager.GetString("DefaultDirectory_Description", resourceCulture);
            }
        }
        
        internal static string DefaultDirectory_Name {
            get {
                return ResourceManager.GetString("DefaultDirectory_Name", resourceCulture);
            }
        }
        
        internal static string DefaultDirectory_path_Description {
            get {
                return ResourceManager.GetString("DefaultDirectory_path_Description", resourceCulture);
            }
        }
        
        internal static string DefaultDirectory_path_Name {
            get {
                return ResourceManager.GetString("DefaultDirectory_path_Name", resourceCulture);
            }
        }
        
        internal static string Delete_Name {
            get {
                return ResourceManager.GetString("Delete_Name", resourceCulture);
            }
        }
        
        internal static string DeleteControlNode_control_reference_Description {
            get {
                return ResourceManager.GetString("DeleteControlNode_control reference_Description", resourceCulture);
            }
        }
        
        internal static string DeleteControlNode_control_reference_Name {
            get {
                return ResourceManager.GetString("DeleteControlNode_control reference_Name", resourceCulture);
            }
        }
        
        internal static string DeleteControlNode_Description {
            get {
                return ResourceManager.GetString("DeleteControlNode_Description", resourceCulture);
            }
        }
        
        internal static string DeleteControlNode_error_in_Description {
            get {
                return ResourceManager.GetString("DeleteControlNode_error in_Description", resourceCulture);
            }
        }
        
        internal static string DeleteControlNode_error_in_Name {
            get {
                return ResourceManager.GetString("DeleteControlNode_error in_Name", resourceCulture);
            }
        }
        
        internal static string DeleteControlNode_error_out_Description {
            get {
                return ResourceManager.GetString("DeleteControlNode_error out_Description", resourceCulture);
            }
        }
        
        internal static string DeleteControlNode_error_out_Name {
            get {
                return ResourceManager.GetString("DeleteControlNode_error out_Name", resourceCulture);
            }
        }
        
        internal static string DeleteControlNode_Name {
            get {
                return ResourceManager.GetString("DeleteControlNode_Name", resourceCulture);
            }
        }
        
        internal static string DeleteDataValueReference_data_value_Description {
            get {
                return ResourceManager.GetString("DeleteDataValueReference_data value_Description", resourceCulture);
            }
        }
        
        internal static string DeleteDataValueReference_data_value_Name {
            get {
                return ResourceManager.GetString("DeleteDataValueReference_data value_Name", resourceCulture);
            }
        }
        
        internal static string DeleteDataValueReference_data_value_reference_Description {
            get {
                return ResourceManager.GetString("DeleteDataValueReference_data value reference_Description", resourceCulture);
            }
        }
        
        internal static string DeleteDataValueReference_data_value_reference_Name {
            get {
                return ResourceManager.GetString("DeleteDataValueReference_data value reference_Name", resourceCulture);
            }
        }
        
        internal static string DeleteDataValueReference_Description {
            get {
                return ResourceManager.GetString("DeleteDataValueReference_Description", resourceCulture);
            }
        }
        
        internal static string DeleteDataValueReference_error_in__no_error__Description {
            get {
                return ResourceManager.GetString("DeleteDataValueReference_error in (no error)_Description", resourceCulture);
            }
        }
    }
}
