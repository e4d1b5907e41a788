namespace NationalInstruments.LabVIEW.VI.SourceModel.Resources {
    internal partial class ContextHelp_resources {
        
        internal static string NumberToHexadecimalString_number_Name {
            get {
                return ResourceManager.GetString("NumberToHexadecimalString_number_Name", resourceCulture);
            }
        }
        
        internal static string NumberToHexadecimalString_width_____DefaultValueText_Name {
            get {
                return ResourceManager.GetString("NumberToHexadecimalString_width (-)_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string NumberToHexadecimalString_width_____Name {
            get {
                return ResourceManager.GetString("NumberToHexadecimalString_width (-)_Name", resourceCulture);
            }
        }
        
        internal static string NumberToOctalString_Description {
            get {
                return ResourceManager.GetString("NumberToOctalString_Description", resourceCulture);
            }
        }
        
        internal static string NumberToOctalString_Name {
            get {
                return ResourceManager.GetString("NumberToOctalString_Name", resourceCulture);
            }
        }
        
        internal static string NumberToOctalString_number_Name {
            get {
                return ResourceManager.GetString("NumberToOctalString_number_Name", resourceCulture);
            }
        }
        
        internal static string NumberToOctalString_octal_integer_string_Name {
            get {
                return ResourceManager.GetString("NumberToOctalString_octal integer string_Name", resourceCulture);
            }
        }
        
        internal static string NumberToOctalString_width_____DefaultValueText_Name {
            get {
                return ResourceManager.GetString("NumberToOctalString_width (-)_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string NumberToOctalString_width_____Name {
            get {
                return ResourceManager.GetString("NumberToOctalString_width (-)_Name", resourceCulture);
            }
        }
        
        internal static string ObtainNotifier_create_if_not_found_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("ObtainNotifier_create if not found_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string ObtainNotifier_create_if_not_found_Description {
            get {
                return ResourceManager.GetString("ObtainNotifier_create if not found_Description", resourceCulture);
            }
        }
        
        internal static string ObtainNotifier_create_if_not_found_Name {
            get {
                return ResourceManager.GetString("ObtainNotifier_create if not found_Name", resourceCulture);
            }
        }
        
        internal static string ObtainNotifier_created_new__Description {
            get {
                return ResourceManager.GetString("ObtainNotifier_created new?_Description", resourceCulture);
            }
        }
        
        internal static string ObtainNotifier_created_new__Name {
            get {
                return ResourceManager.GetString("ObtainNotifier_created new?_Name", resourceCulture);
            }
        }
        
        internal static string ObtainNotifier_element_data_type_Description {
            get {
                return ResourceManager.GetString("ObtainNotifier_element data type_Description", resourceCulture);
            }
        }
        
        internal static string ObtainNotifier_element_data_type_Name {
            get {
                return ResourceManager.GetString("ObtainNotifier_element data type_Name", resourceCulture);
            }
        }
        
        internal static string ObtainNotifier_error_in_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("ObtainNotifier_error in_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string ObtainNotifier_error_in_Description {
            get {
                return ResourceManager.GetString("ObtainNotifier_error in_Description", resourceCulture);
            }
        }
        
        internal static string ObtainNotifier_error_in_Name {
            get {
                return ResourceManager.GetString("ObtainNotifier_error in_Name", resourceCulture);
            }
        }
        
        internal static string ObtainNotifier_error_out_Description {
            get {
                return ResourceManager.GetString("ObtainNotifier_error out_Description", resourceCulture);
            }
        }
        
        internal static string ObtainNotifier_error_out_Name {
            get {
                return ResourceManager.GetString("ObtainNotifier_error out_Name", resourceCulture);
            }
        }
        
        internal static string ObtainNotifier_Name {
            get {
                return ResourceManager.GetString("ObtainNotifier_Name", resourceCulture);
            }
        }
        
        internal static string ObtainNotifier_name_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("ObtainNotifier_name_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string ObtainNotifier_name_Description {
            get {
                return ResourceManager.GetString("ObtainNotifier_name_Description", resourceCulture);
            }
        }
        
        internal static string ObtainNotifier_name_Name {
            get {
                return ResourceManager.GetString("ObtainNotifier_name_Name", resourceCulture);
            }
        }
        
        internal static string ObtainNotifier_notifier_out_Description {
            get {
                return ResourceManager.GetString("ObtainNotifier_notifier out_Description", resourceCulture);
            }
        }
        
        internal static string ObtainNotifier_notifier_out_Name {
            get {
                return ResourceManager.GetString("ObtainNotifier_notifier out_Name", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_create_if_not_found__Description {
            get {
                return ResourceManager.GetString("ObtainQueue_create if not found?_Description", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_create_if_not_found_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("ObtainQueue_create if not found_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_create_if_not_found_Name {
            get {
                return ResourceManager.GetString("ObtainQueue_create if not found_Name", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_created_new__Description {
            get {
                return ResourceManager.GetString("ObtainQueue_created new?_Description", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_created_new__Name {
            get {
                return ResourceManager.GetString("ObtainQueue_created new?_Name", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_Description {
            get {
                return ResourceManager.GetString("ObtainQueue_Description", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_element_data_type_Description {
            get {
                return ResourceManager.GetString("ObtainQueue_element data type_Description", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_element_data_type_Name {
            get {
                return ResourceManager.GetString("ObtainQueue_element data type_Name", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_error_in_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("ObtainQueue_error in_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_error_in_Description {
            get {
                return ResourceManager.GetString("ObtainQueue_error in_Description", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_error_in_Name {
            get {
                return ResourceManager.GetString("ObtainQueue_error in_Name", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_error_out_Description {
            get {
                return ResourceManager.GetString("ObtainQueue_error out_Description", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_error_out_Name {
            get {
                return ResourceManager.GetString("ObtainQueue_error out_Name", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_max_queue_size_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("ObtainQueue_max queue size_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_max_queue_size_Description {
            get {
                return ResourceManager.GetString("ObtainQueue_max queue size_Description", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_max_queue_size_Name {
            get {
                return ResourceManager.GetString("ObtainQueue_max queue size_Name", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_Name {
            get {
                return ResourceManager.GetString("ObtainQueue_Name", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_name_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("ObtainQueue_name_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_name_Description {
            get {
                return ResourceManager.GetString("ObtainQueue_name_Description", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_name_Name {
            get {
                return ResourceManager.GetString("ObtainQueue_name_Name", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_queue_out_Description {
            get {
                return ResourceManager.GetString("ObtainQueue_queue out_Description", resourceCulture);
            }
        }
        
        internal static string ObtainQueue_queue_out_Name {
            get {
                return ResourceManager.GetString("ObtainQueue_queue out_Name", resourceCulture);
            }
        }
        
        internal static string OctalStringToNumber_default__0_U32__DefaultValueText_Name {
            get {
                return ResourceManager.GetString("OctalStringToNumber_default (0 U32)_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string OctalStringToNumber_default__0_U32__Name {
            get {
                return ResourceManager.GetString("OctalStringToNumber_default (0 U32)_Name", resourceCulture);
            }
        }
        
        internal static string OctalStringToNumber_Description {
            get {
                return ResourceManager.GetString("OctalStringToNumber_Description", resourceCulture);
            }
        }
        
        internal static string OctalStringToNumber_Name {
            get {
                return ResourceManager.GetString("OctalStringToNumber_Name", resourceCulture);
            }
        }
        
        internal static string OctalStringToNumber_number_Name {
            get {
                return ResourceManager.GetString("OctalStringToNumber_number_Name", resourceCulture);
            }
        }
        
        internal static string OctalStringToNumber_offset_Name {
            get {
                return ResourceManager.GetString("OctalStringToNumber_offset_Name", resourceCulture);
            }
        }
        
        internal static string OctalStringToNumber_offset_past_number_Name {
            get {
                return ResourceManager.GetString("OctalStringToNumber_offset past number_Name", resourceCulture);
            }
        }
        
        internal static string OctalStringToNumber_string_Name {
            get {
                return ResourceManager.GetString("OctalStringToNumber_string_Name", resourceCulture);
            }
        }
        
        internal static string OneButtonDialog_button_name___OK___Description {
            get {
                return ResourceManager.GetString("OneButtonDialog_button name (\"OK\")_Description", resourceCulture);
            }
        }
        
        internal static string OneButtonDialog_button_name___OK___Name {
            get {
                return ResourceManager.GetString("OneButtonDialog_button name (\"OK\")_Name", resourceCulture);
            }
        }
        
        internal static string OneButtonDialog_Description {
            get {
                return ResourceManager.GetString("OneButtonDialog_Description", resourceCulture);
            }
        }
        
        internal static string OneButtonDialog_message_Description {
            get {
                return ResourceManager.GetString("OneButtonDialog_message_Description", resourceCulture);
            }
        }
        
        internal static string OneButtonDialog_message_Name {
            get {
                return ResourceManager.GetString("OneButtonDialog_message_Name", resourceCulture);
            }
        }
        
        internal static string OneButtonDialog_Name {
            get {
                return ResourceManager.GetString("OneButtonDialog_Name", resourceCulture);
            }
        }
        
        internal static string OneButtonDialog_true_Description {
            get {
                return ResourceManager.GetString("OneButtonDialog_true_Description", resourceCulture);
            }
        }
        
        internal static string OneButtonDialog_true_Name {
            get {
                return ResourceManager.GetString("OneButtonDialog_true_Name", resourceCulture);
            }
        }
        
        internal static string OpenApplicationReference_application_reference_Description {
            get {
                return ResourceManager.GetString("OpenApplicationReference_application reference_Description", resourceCulture);
            }
        }
        
        internal static string OpenApplicationReference_application_reference_Name {
            get {
                return ResourceManager.GetString("OpenApplicationReference_application reference_Name", resourceCulture);
            }
        }
        
        internal static string OpenApplicationReference_Description {
            get {
                return ResourceManager.GetString("OpenApplicationReference_Description", resourceCulture);
            }
        }
        
        internal static string OpenApplicationReference_error_in_DefaultValue_Name {
            get {
                return ResourceManager.GetString("OpenApplicationReference_error in_DefaultValue_Name", resourceCulture);
            }
        }
        
        internal static string OpenApplicationReference_error_in_Description {
            get {
                return ResourceManager.GetString("OpenApplicationReference_error in_Description", resourceCulture);
            }
        }
        
        internal static string OpenApplicationReference_error_in_Name {
            get {
                return ResourceManager.GetString("OpenApplicationReference_error in_Name", resourceCulture);
            }
        }
        
        internal static string OpenApplicationReference_error_out_Description {
            get {
                return ResourceManager.GetString("OpenApplicationReference_error out_Description", resourceCulture);
            }
        }
        
        internal static string OpenApplicationReference_error_out_Name {
            get {
                return ResourceManager.GetString("OpenApplicationReference_error out_Name", resourceCulture);
            }
        }
        
        internal static string OpenApplicationReference_machine_name_DefaultValue_Name {
            get {
                return ResourceManager.GetString("OpenApplicationReference_machine name_DefaultValue_Name", resourceCulture);
            }
        }
        
        internal static string OpenApplicationReference_machine_name_Description {
            get {
                return ResourceManager.GetString("OpenApplicationReference_machine name_Description", resourceCulture);
            }
        }
        
        internal static string OpenApplicationReference_machine_name_Name {
            get {
                return ResourceManager.GetString("OpenApplicationReference_machine name_Name", resourceCulture);
            }
        }
        
        internal static string OpenApplicationReference_Name {
            get {
                return ResourceManager.GetString("OpenApplicationReference_Name", resourceCulture);
            }
        }
        
        internal static string OpenApplicationReference_port_number_or_service_name_DefaultValue_Name {
            get {
                return ResourceManager.GetString("OpenApplicationReference_port number or service name_DefaultValue_Name", resourceCulture);
            }
        }
        
        internal static string OpenApplicationReference_port_number_or_service_name_Description {
            get {
                return ResourceManager.GetString("OpenApplicationReference_port number or service name_Description", resourceCulture);
            }
        }
        
        internal static string OpenApplicationReference_port_number_or_service_name_Name {
            get {
                return ResourceManager.GetString("OpenApplicationReference_port number or service name_Name", resourceCulture);
            }
        }
        
        internal static string OpenApplicationReference_timeout_ms_DefaultValue_Name {
            get {
                return ResourceManager.GetString("OpenApplicationReference_timeout ms_DefaultValue_Name", resourceCulture);
            }
        }
        
        internal static string OpenApplicationReference_timeout_ms_Description {
            get {
                return ResourceManager.GetString("OpenApplicationReference_timeout ms_Description", resourceCulture);
            }
        }
        
        internal static string OpenApplicationReference_timeout_ms_Name {
            get {
                return ResourceManager.GetString("OpenApplicationReference_timeout ms_Name", resourceCulture);
            }
        }
        
        internal static string OpenGllByPath_application_reference_Description {
            get {
                return ResourceManager.GetString("OpenGllByPath_application reference_Description", resourceCulture);
            }
        }
        
        internal static string OpenGllByPath_application_reference_Name {
            get {
                return ResourceManager.GetString("OpenGllByPath_application reference_Name", resourceCulture);
            }
        }
        
        internal static string OpenGllByPath_Description {
            get {
                return ResourceManager.GetString("OpenGllByPath_Description", resourceCulture);
            }
        }
        
        internal static string OpenGllByPath_error_in_DefaultValue_Name {
            get {
                return ResourceManager.GetString("OpenGllByPath_error in_DefaultValue_Name", resourceCulture);
            }
        }
        
        internal static string OpenGllByPath_error_in_Description {
            get {
                return ResourceManager.GetString("OpenGllByPath_error in_Description", resourceCulture);
            }
        }
        
        internal static string OpenGllByPath_error_in_Name {
            get {
                return ResourceManager.GetString("OpenGllByPath_error in_Name", resourceCulture);
            }
        }
        
        internal static string OpenGllByPath_error_out_Description {
            get {
                return ResourceManager.GetString("OpenGllByPath_error out_Description", resourceCulture);
            }
        }
        
        internal static string OpenGllByPath_error_out_Name {
            get {
                return ResourceManager.GetString("OpenGllByPath_error out_Name", resourceCulture);
            }
        }
        
        internal static string OpenGllByPath_GLL_path_Description {
            get {
                return ResourceManager.GetString("OpenGllByPath_GLL path_Description", resourceCulture);
            }
        }
        
        internal static string OpenGllByPath_GLL_path_Name {
            get {
                return ResourceManager.GetString("OpenGllByPath_GLL path_Name", resourceCulture);
            }
        }
        
        internal static string OpenGllByPath_GLL_reference_Description {
            get {
                return ResourceManager.GetString("OpenGllByPath_GLL reference_Description", resourceCulture);
            }
        }
        
        internal static string OpenGllByPath_GLL_reference_Name {
            get {
                return ResourceManager.GetString("OpenGllByPath_GLL reference_Name", resourceCulture);
            }
        }
        
        internal static string OpenGllByPath_Name {
            get {
                return ResourceManager.GetString("OpenGllByPath_Name", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_access__0_read_write__Description {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_access (0:read/write)_Description", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_access__0_read_write__Name {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_access (0:read/write)_Name", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_cancelled_Description {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_cancelled_Description", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_cancelled_Name {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_cancelled_Name", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_Description {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_Description", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_disable_buffering__F__Description {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_disable buffering (F)_Description", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_disable_buffering__F__Name {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_disable buffering (F)_Name", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_error_in_Description {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_error in_Description", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_error_in_Name {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_error in_Name", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_error_out_Description {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_error out_Description", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_error_out_Name {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_error out_Name", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_file_path__use_dialog__DefaultValueText_Name {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_file path (use dialog)_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_file_path__use_dialog__Description {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_file path (use dialog)_Description", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_file_path__use_dialog__Name {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_file path (use dialog)_Name", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_Name {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_Name", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_operation__0_open__Description {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_operation (0:open)_Description", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_operation__0_open__Name {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_operation (0:open)_Name", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_prompt_DefaultValue_Name {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_prompt_DefaultValue_Name", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_prompt_Description {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_prompt_Description", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_prompt_Name {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_prompt_Name", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_refnum_out_Description {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_refnum out_Description", resourceCulture);
            }
        }
        
        internal static string OpenOrCreateOrReplaceFile_refnum_out_Name {
            get {
                return ResourceManager.GetString("OpenOrCreateOrReplaceFile_refnum out_Name", resourceCulture);
            }
        }
        
        internal static string OpenVIReference_component_reference_Name {
            get {
                return ResourceManager.GetString("OpenVIReference_component reference_Name", resourceCulture);
            }
        }
        
        internal static string OpenVIReference_Description {
            get {
                return ResourceManager.GetString("OpenVIReference_Description", resourceCulture);
            }
        }
        
        internal static string OpenVIReference_error_in_DefaultValue_Name {
            get {
                return ResourceManager.GetString("OpenVIReference_error in_DefaultValue_Name", resourceCulture);
            }
        }
        
        internal static string OpenVIReference_error_in_Description {
            get {
                return ResourceManager.GetString("OpenVIReference_error in_Description", resourceCulture);
            }
        }
        
        internal static string OpenVIReference_error_in_Name {
            get {
                return ResourceManager.GetString("OpenVIReference_error in_Name", resourceCulture);
            }
        }
        
        internal static string OpenVIReference_error_out_Description {
            get {
                return ResourceManager.GetString("OpenVIReference_error out_Description", resourceCulture);
            }
        }
        
        internal static string OpenVIReference_error_out_Name {
            get {
                return ResourceManager.GetString("OpenVIReference_error out_Name", resourceCulture);
            }
        }
        
        internal static string OpenVIReference_Name {
            get {
                return ResourceManager.GetString("OpenVIReference_Name", resourceCulture);
            }
        }
        
        internal static string OpenVIReference_options_Description {
            get {
                return ResourceManager.GetString("OpenVIReference_options_Description", resourceCulture);
            }
        }
        
        internal static string OpenVIReference_options_Name {
            get {
                return ResourceManager.GetString("OpenVIReference_options_Name", resourceCulture);
            }
        }
        
        internal static string OpenVIReference_password______DefaultValue_Name {
            get {
                return ResourceManager.GetString("OpenVIReference_password (\"\")_DefaultValue_Name", resourceCulture);
            }
        }
        
        internal static string OpenVIReference_password______Description {
            get {
                return ResourceManager.GetString("OpenVIReference_password (\"\")_Description", resourceCulture);
            }
        }
        
        internal static string OpenVIReference_password______Name {
            get {
                return ResourceManager.GetString("OpenVIReference_password (\"\")_Name", resourceCulture);
            }
        }
        
        internal static string OpenVIReference_type_specifier_VI_reference_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("OpenVIReference_type specifier VI reference_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string OpenVIReference_type_specifier_VI_reference_Description {
            get {
                return ResourceManager.GetString("OpenVIReference_type specifier VI reference_Description", resourceCulture);
            }
        }
        
        internal static string OpenVIReference_type_specifier_VI_reference_Name {
            get {
                return ResourceManager.GetString("OpenVIReference_type specifier VI reference_Name", resourceCulture);
            }
        }
        
        internal static string OpenVIReference_vi_name_Description {
            get {
                return ResourceManager.GetString("OpenVIReference_vi name_Description", resourceCulture);
            }
        }
        
        internal static string OpenVIReference_vi_name_Name {
            get {
                return ResourceManager.GetString("OpenVIReference_vi name_Name", resourceCulture);
            }
        }
        
        internal static string OpenVIReference_vi_reference_Description {
            get {
                return ResourceManager.GetString("OpenVIReference_vi reference_Description", resourceCulture);
            }
        }
        
        internal static string OpenVIReference_vi_reference_Name {
            get {
                return ResourceManager.GetString("OpenVIReference_vi reference_Name", resourceCulture);
            }
        }
        
        internal static string OpenWindow_Description {
            get {
                return ResourceManager.GetString("OpenWindow_Description", resourceCulture);
            }
        }
        
        internal static string OpenWindow_error_in_Description {
            get {
                return ResourceManager.GetString("OpenWindow_error in_Description", resourceCulture);
            }
        }
        
        internal static string OpenWindow_error_in_Name {
            get {
                return ResourceManager.GetString("OpenWindow_error in_Name", resourceCulture);
            }
        }
        
        internal static string OpenWindow_error_out_Description {
            get {
                return ResourceManager.GetString("OpenWindow_error out_Description", resourceCulture);
            }
        }
        
        internal static string OpenWindow_error_out_Name {
            get {
                return ResourceManager.GetString("OpenWindow_error out_Name", resourceCulture);
            }
        }
        
        internal static string OpenWindow_modal_Name {
            get {
                return ResourceManager.GetString("OpenWindow_modal_Name", resourceCulture);
            }
        }
        
        internal static string OpenWindow_Name {
            get {
                return ResourceManager.GetString("OpenWindow_Name", resourceCulture);
            }
        }
        
        internal static string OpenWindow_reference_in_Description {
            get {
                return ResourceManager.GetString("OpenWindow_reference in_Description", resourceCulture);
            }
        }
        
        internal static string OpenWindow_reference_in_Name {
            get {
                return ResourceManager.GetString("OpenWindow_reference in_Name", resourceCulture);
            }
        }
        
        internal static string OpenWindow_reference_out_Description {
            get {
                return ResourceManager.GetString("OpenWindow_reference out_Description", resourceCulture);
            }
        }
        
        internal static string OpenWindow_reference_out_Name {
            get {
                return ResourceManager.GetString("OpenWindow_reference out_Name", resourceCulture);
            }
        }
        
        internal static string OrArrayElements_Boolean_array_Name {
            get {
                return ResourceManager.GetString("OrArrayElements_Boolean array_Name", resourceCulture);
            }
        }
        
        internal static string OrArrayElements_Description {
            get {
                return ResourceManager.GetString("OrArrayElements_Description", resourceCulture);
            }
        }
        
        internal static string OrArrayElements_logical_OR_Name {
            get {
                return ResourceManager.GetString("OrArrayElements_logical OR_Name", resourceCulture);
            }
        }
        
        internal static string OrArrayElements_Name {
            get {
                return ResourceManager.GetString("OrArrayElements_Name", resourceCulture);
            }
        }
        
        internal static string PanelExecutionWindowModel_Name {
            get {
                return ResourceManager.GetString("PanelExecutionWindowModel_Name", resourceCulture);
            }
        }
        
        internal static string PathToArrayOfStrings_array_of_strings_Name {
            get {
                return ResourceManager.GetString("PathToArrayOfStrings_array of strings_Name", resourceCulture);
            }
        }
        
        internal static string PathToArrayOfStrings_Description {
            get {
                return ResourceManager.GetString("PathToArrayOfStrings_Description", resourceCulture);
            }
        }
        
        internal static string PathToArrayOfStrings_Name {
            get {
                return ResourceManager.GetString("PathToArrayOfStrings_Name", resourceCulture);
            }
        }
        
        internal static string PathToArrayOfStrings_path_Name {
            get {
                return ResourceManager.GetString("PathToArrayOfStrings_path_Name", resourceCulture);
            }
        }
        
        internal static string PathToArrayOfStrings_relative_Name {
            get {
                return ResourceManager.GetString("PathToArrayOfStrings_relative_Name", resourceCulture);
            }
        }
        
        internal static string PathToString_Description {
            get {
                return ResourceManager.GetString("PathToString_Description", resourceCulture);
            }
        }
        
        internal static string PathToString_Name {
            get {
                return ResourceManager.GetString("PathToString_Name", resourceCulture);
            }
        }
        
        internal static string PathToString_path_Description {
            get {
                return ResourceManager.GetString("PathToString_path_Description", resourceCulture);
            }
        }
        
        internal static string PathToString_path_Name {
            get {
                return ResourceManager.GetString("PathToString_path_Name", resourceCulture);
            }
        }
        
        internal static string PathToString_string_Description {
            get {
                return ResourceManager.GetString("PathToString_string_Description", resourceCulture);
            }
        }
        
        internal static string PathToString_string_Name {
            get {
                return ResourceManager.GetString("PathToString_string_Name", resourceCulture);
            }
        }
        
        internal static string PathType_Description {
            get {
                return ResourceManager.GetString("PathType_Description", resourceCulture);
            }
        }
        
        internal static string PathType_Name {
            get {
                return ResourceManager.GetString("PathType_Name", resourceCulture);
            }
        }
        
        internal static string PathType_path_Description {
            get {
                return ResourceManager.GetString("PathType_path_Description", resourceCulture);
            }
        }
        
        internal static string PathType_path_Name {
            get {
                return ResourceManager.GetString("PathType_path_Name", resourceCulture);
            }
        }
        
        internal static string PathType_type_Description {
            get {
                return ResourceManager.GetString("PathType_type_Description", resourceCulture);
            }
        }
        
        internal static string PathType_type_Name {
            get {
                return ResourceManager.GetString("PathType_type_Name", resourceCulture);
            }
        }
        
        internal static string PauseVI_Description {
            get {
                return ResourceManager.GetString("PauseVI_Description", resourceCulture);
            }
        }
        
        internal static string PauseVI_error_in_Description {
            get {
                return ResourceManager.GetString("PauseVI_error in_Description", resourceCulture);
            }
        }
        
        internal static string PauseVI_error_in_Name {
            get {
                return ResourceManager.GetString("PauseVI_error in_Name", resourceCulture);
            }
        }
        
        internal static string PauseVI_error_out_Description {
            get {
                return ResourceManager.GetString("PauseVI_error out_Description", resourceCulture);
            }
        }
        
        internal static string PauseVI_error_out_Name {
            get {
                return ResourceManager.GetString("PauseVI_error out_Name", resourceCulture);
            }
        }
        
        internal static string PauseVI_Name {
            get {
                return ResourceManager.GetString("PauseVI_Name", resourceCulture);
            }
        }
        
        internal static string PauseVI_reference_in_Description {
            get {
                return ResourceManager.GetString("PauseVI_reference in_Description", resourceCulture);
            }
        }
        
        internal static string PauseVI_reference_in_Name {
            get {
                return ResourceManager.GetString("PauseVI_reference in_Name", resourceCulture);
            }
        }
        
        internal static string PauseVI_reference_out_Description {
            get {
                return ResourceManager.GetString("PauseVI_reference out_Description", resourceCulture);
            }
        }
        
        internal static string PauseVI_reference_out_Name {
            get {
                return ResourceManager.GetString("PauseVI_reference out_Name", resourceCulture);
            }
        }
        
        internal static string PickLine_Description {
            get {
                return ResourceManager.GetString("PickLine_Description", resourceCulture);
            }
        }
        
        internal static string PickLine_line_index_Description {
            get {
                return ResourceManager.GetString("PickLine_line index_Description", resourceCulture);
            }
        }
        
        internal static string PickLine_line_index_Name {
            get {
                return ResourceManager.GetString("PickLine_line index_Name", resourceCulture);
            }
        }
        
        internal static string PickLine_multi_line_string_Description {
            get {
                return ResourceManager.GetString("PickLine_multi-line string_Description", resourceCulture);
            }
        }
    }
}
