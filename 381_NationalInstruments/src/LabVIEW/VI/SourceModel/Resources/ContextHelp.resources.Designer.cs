namespace NationalInstruments.LabVIEW.VI.SourceModel.Resources {
    internal partial class ContextHelp_resources {

        internal static string FileOrDirectoryInfo_shortcut_Name {
            get {
                return ResourceManager.GetString("FileOrDirectoryInfo_shortcut_Name", resourceCulture);
            }
        }

        internal static string FileOrDirectoryInfo_size_Description {
            get {
                return ResourceManager.GetString("FileOrDirectoryInfo_size_Description", resourceCulture);
            }
        }

        internal static string FileOrDirectoryInfo_size_Name {
            get {
                return ResourceManager.GetString("FileOrDirectoryInfo_size_Name", resourceCulture);
            }
        }

        internal static string FitScaleOnce_Description {
            get {
                return ResourceManager.GetString("FitScaleOnce_Description", resourceCulture);
            }
        }

        internal static string FitScaleOnce_error_in_Description {
            get {
                return ResourceManager.GetString("FitScaleOnce_error in_Description", resourceCulture);
            }
        }

        internal static string FitScaleOnce_error_in_Name {
            get {
                return ResourceManager.GetString("FitScaleOnce_error in_Name", resourceCulture);
            }
        }

        internal static string FitScaleOnce_error_out_Description {
            get {
                return ResourceManager.GetString("FitScaleOnce_error out_Description", resourceCulture);
            }
        }

        internal static string FitScaleOnce_error_out_Name {
            get {
                return ResourceManager.GetString("FitScaleOnce_error out_Name", resourceCulture);
            }
        }

        internal static string FitScaleOnce_fit_option_Description {
            get {
                return ResourceManager.GetString("FitScaleOnce_fit option_Description", resourceCulture);
            }
        }

        internal static string FitScaleOnce_fit_option_Name {
            get {
                return ResourceManager.GetString("FitScaleOnce_fit option_Name", resourceCulture);
            }
        }

        internal static string FitScaleOnce_Name {
            get {
                return ResourceManager.GetString("FitScaleOnce_Name", resourceCulture);
            }
        }

        internal static string FitScaleOnce_reference_in_Description {
            get {
                return ResourceManager.GetString("FitScaleOnce_reference in_Description", resourceCulture);
            }
        }

        internal static string FitScaleOnce_reference_in_Name {
            get {
                return ResourceManager.GetString("FitScaleOnce_reference in_Name", resourceCulture);
            }
        }

        internal static string FitScaleOnce_reference_out_Description {
            get {
                return ResourceManager.GetString("FitScaleOnce_reference out_Description", resourceCulture);
            }
        }

        internal static string FitScaleOnce_reference_out_Name {
            get {
                return ResourceManager.GetString("FitScaleOnce_reference out_Name", resourceCulture);
            }
        }

        internal static string FlatSequence_Description {
            get {
                return ResourceManager.GetString("FlatSequence_Description", resourceCulture);
            }
        }

        internal static string FlatSequence_Name {
            get {
                return ResourceManager.GetString("FlatSequence_Name", resourceCulture);
            }
        }

        internal static string FlatSequenceDiagram_Name {
            get {
                return ResourceManager.GetString("FlatSequenceDiagram_Name", resourceCulture);
            }
        }

        internal static string FlatSequenceTunnel_Description {
            get {
                return ResourceManager.GetString("FlatSequenceTunnel_Description", resourceCulture);
            }
        }

        internal static string FlatSequenceTunnel_inner_Name {
            get {
                return ResourceManager.GetString("FlatSequenceTunnel_inner_Name", resourceCulture);
            }
        }

        internal static string FlatSequenceTunnel_Name {
            get {
                return ResourceManager.GetString("FlatSequenceTunnel_Name", resourceCulture);
            }
        }

        internal static string FlatSequenceTunnel_outer_Name {
            get {
                return ResourceManager.GetString("FlatSequenceTunnel_outer_Name", resourceCulture);
            }
        }

        internal static string Flatten_Description {
            get {
                return ResourceManager.GetString("Flatten_Description", resourceCulture);
            }
        }

        internal static string Flatten_Name {
            get {
                return ResourceManager.GetString("Flatten_Name", resourceCulture);
            }
        }

        internal static string FlattenedByteArrayToVariant_data_string_Name {
            get {
                return ResourceManager.GetString("FlattenedByteArrayToVariant_data string_Name", resourceCulture);
            }
        }

        internal static string FlattenedByteArrayToVariant_Description {
            get {
                return ResourceManager.GetString("FlattenedByteArrayToVariant_Description", resourceCulture);
            }
        }

        internal static string FlattenedByteArrayToVariant_error_in_Name {
            get {
                return ResourceManager.GetString("FlattenedByteArrayToVariant_error in_Name", resourceCulture);
            }
        }

        internal static string FlattenedByteArrayToVariant_error_out_Name {
            get {
                return ResourceManager.GetString("FlattenedByteArrayToVariant_error out_Name", resourceCulture);
            }
        }

        internal static string FlattenedByteArrayToVariant_Name {
            get {
                return ResourceManager.GetString("FlattenedByteArrayToVariant_Name", resourceCulture);
            }
        }

        internal static string FlattenedByteArrayToVariant_type_string_Name {
            get {
                return ResourceManager.GetString("FlattenedByteArrayToVariant_type string_Name", resourceCulture);
            }
        }

        internal static string FlattenedByteArrayToVariant_variant_out_Name {
            get {
                return ResourceManager.GetString("FlattenedByteArrayToVariant_variant out_Name", resourceCulture);
            }
        }

        internal static string FlattenToByteArray_anything_Name {
            get {
                return ResourceManager.GetString("FlattenToByteArray_anything_Name", resourceCulture);
            }
        }

        internal static string FlattenToByteArray_byte_order_Name {
            get {
                return ResourceManager.GetString("FlattenToByteArray_byte order_Name", resourceCulture);
            }
        }

        internal static string FlattenToByteArray_data_bytes_Name {
            get {
                return ResourceManager.GetString("FlattenToByteArray_data bytes_Name", resourceCulture);
            }
        }

        internal static string FlattenToByteArray_Description {
            get {
                return ResourceManager.GetString("FlattenToByteArray_Description", resourceCulture);
            }
        }

        internal static string FlattenToByteArray_error_in_Name {
            get {
                return ResourceManager.GetString("FlattenToByteArray_error in_Name", resourceCulture);
            }
        }

        internal static string FlattenToByteArray_error_out_Name {
            get {
                return ResourceManager.GetString("FlattenToByteArray_error out_Name", resourceCulture);
            }
        }

        internal static string FlattenToByteArray_Name {
            get {
                return ResourceManager.GetString("FlattenToByteArray_Name", resourceCulture);
            }
        }

        internal static string FlattenToByteArray_prepend_array_or_string_size_Name {
            get {
                return ResourceManager.GetString("FlattenToByteArray_prepend array or string size_Name", resourceCulture);
            }
        }

        internal static string FlattenToJSON_anything_Description {
            get {
                return ResourceManager.GetString("FlattenToJSON_anything_Description", resourceCulture);
            }
        }

        internal static string FlattenToJSON_anything_Name {
            get {
                return ResourceManager.GetString("FlattenToJSON_anything_Name", resourceCulture);
            }
        }

        internal static string FlattenToJSON_enable_LabVIEW_extensions_Description {
            get {
                return ResourceManager.GetString("FlattenToJSON_enable LabVIEW extensions_Description", resourceCulture);
            }
        }

        internal static string FlattenToJSON_enable_LabVIEW_extensions_Name {
            get {
                return ResourceManager.GetString("FlattenToJSON_enable LabVIEW extensions_Name", resourceCulture);
            }
        }

        internal static string FlattenToJSON_error_in__no_error__Description {
            get {
                return ResourceManager.GetString("FlattenToJSON_error in (no error)_Description", resourceCulture);
            }
        }

        internal static string FlattenToJSON_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("FlattenToJSON_error in (no error)_Name", resourceCulture);
            }
        }

        internal static string FlattenToJSON_error_out_Description {
            get {
                return ResourceManager.GetString("FlattenToJSON_error out_Description", resourceCulture);
            }
        }

        internal static string FlattenToJSON_error_out_Name {
            get {
                return ResourceManager.GetString("FlattenToJSON_error out_Name", resourceCulture);
            }
        }

        internal static string FlattenToJSON_JSON_string_Description {
            get {
                return ResourceManager.GetString("FlattenToJSON_JSON string_Description", resourceCulture);
            }
        }

        internal static string FlattenToJSON_JSON_string_Name {
            get {
                return ResourceManager.GetString("FlattenToJSON_JSON string_Name", resourceCulture);
            }
        }

        internal static string FlattenToJSON_Name {
            get {
                return ResourceManager.GetString("FlattenToJSON_Name", resourceCulture);
            }
        }

        internal static string FlattenToXML_anything_Name {
            get {
                return ResourceManager.GetString("FlattenToXML_anything_Name", resourceCulture);
            }
        }

        internal static string FlattenToXML_Description {
            get {
                return ResourceManager.GetString("FlattenToXML_Description", resourceCulture);
            }
        }

        internal static string FlattenToXML_Name {
            get {
                return ResourceManager.GetString("FlattenToXML_Name", resourceCulture);
            }
        }

        internal static string FlattenToXML_xml_string_Name {
            get {
                return ResourceManager.GetString("FlattenToXML_xml string_Name", resourceCulture);
            }
        }

        internal static string FloatingPointStringToNumber_default__0_DBL__DefaultValueText_Name {
            get {
                return ResourceManager.GetString("FloatingPointStringToNumber_default (0 DBL)_DefaultValueText_Name", resourceCulture);
            }
        }

        internal static string FloatingPointStringToNumber_default__0_DBL__Name {
            get {
                return ResourceManager.GetString("FloatingPointStringToNumber_default (0 DBL)_Name", resourceCulture);
            }
        }

        internal static string FloatingPointStringToNumber_Description {
            get {
                return ResourceManager.GetString("FloatingPointStringToNumber_Description", resourceCulture);
            }
        }

        internal static string FloatingPointStringToNumber_Name {
            get {
                return ResourceManager.GetString("FloatingPointStringToNumber_Name", resourceCulture);
            }
        }

        internal static string FloatingPointStringToNumber_number_Name {
            get {
                return ResourceManager.GetString("FloatingPointStringToNumber_number_Name", resourceCulture);
            }
        }

        internal static string FloatingPointStringToNumber_offset_Name {
            get {
                return ResourceManager.GetString("FloatingPointStringToNumber_offset_Name", resourceCulture);
            }
        }

        internal static string FloatingPointStringToNumber_offset_past_number_Name {
            get {
                return ResourceManager.GetString("FloatingPointStringToNumber_offset past number_Name", resourceCulture);
            }
        }

        internal static string FloatingPointStringToNumber_string_Name {
            get {
                return ResourceManager.GetString("FloatingPointStringToNumber_string_Name", resourceCulture);
            }
        }

        internal static string FloatingPointStringToNumber_use_system_decimal_point__T__Name {
            get {
                return ResourceManager.GetString("FloatingPointStringToNumber_use system decimal point (T)_Name", resourceCulture);
            }
        }

        internal static string FlushEventQueueNode_error_in_Description {
            get {
                return ResourceManager.GetString("FlushEventQueueNode_error in_Description", resourceCulture);
            }
        }

        internal static string FlushEventQueueNode_error_in_Name {
            get {
                return ResourceManager.GetString("FlushEventQueueNode_error in_Name", resourceCulture);
            }
        }

        internal static string FlushEventQueueNode_error_out_Description {
            get {
                return ResourceManager.GetString("FlushEventQueueNode_error out_Description", resourceCulture);
            }
        }

        internal static string FlushEventQueueNode_error_out_Name {
            get {
                return ResourceManager.GetString("FlushEventQueueNode_error out_Name", resourceCulture);
            }
        }

        internal static string FlushEventQueueNode_event_registration_refnum_Description {
            get {
                return ResourceManager.GetString("FlushEventQueueNode_event registration refnum_Description", resourceCulture);
            }
        }

        internal static string FlushEventQueueNode_event_registration_refnum_Name {
            get {
                return ResourceManager.GetString("FlushEventQueueNode_event registration refnum_Name", resourceCulture);
            }
        }

        internal static string FlushEventQueueNode_event_registration_refnum_out_Description {
            get {
                return ResourceManager.GetString("FlushEventQueueNode_event registration refnum out_Description", resourceCulture);
            }
        }

        internal static string FlushEventQueueNode_event_registration_refnum_out_Name {
            get {
                return ResourceManager.GetString("FlushEventQueueNode_event registration refnum out_Name", resourceCulture);
            }
        }

        internal static string FlushEventQueueNode_event_type_or_object_Description {
            get {
                return ResourceManager.GetString("FlushEventQueueNode_event type or object_Description", resourceCulture);
            }
        }

        internal static string FlushEventQueueNode_event_type_or_object_Name {
            get {
                return ResourceManager.GetString("FlushEventQueueNode_event type or object_Name", resourceCulture);
            }
        }

        internal static string FlushEventQueueNode_include_static_events_Description {
            get {
                return ResourceManager.GetString("FlushEventQueueNode_include static events_Description", resourceCulture);
            }
        }

        internal static string FlushEventQueueNode_include_static_events_Name {
            get {
                return ResourceManager.GetString("FlushEventQueueNode_include static events_Name", resourceCulture);
            }
        }

        internal static string FlushEventQueueNode_keep_most_recent_events_Description {
            get {
                return ResourceManager.GetString("FlushEventQueueNode_keep most recent events_Description", resourceCulture);
            }
        }

        internal static string FlushEventQueueNode_keep_most_recent_events_Name {
            get {
                return ResourceManager.GetString("FlushEventQueueNode_keep most recent events_Name", resourceCulture);
            }
        }

        internal static string FlushEventQueueNode_Name {
            get {
                return ResourceManager.GetString("FlushEventQueueNode_Name", resourceCulture);
            }
        }

        internal static string FlushEventQueueNode_number_of_events_discarded_Description {
            get {
                return ResourceManager.GetString("FlushEventQueueNode_number of events discarded_Description", resourceCulture);
            }
        }

        internal static string FlushEventQueueNode_number_of_events_discarded_Name {
            get {
                return ResourceManager.GetString("FlushEventQueueNode_number of events discarded_Name", resourceCulture);
            }
        }

        internal static string FlushEventQueueNode_oldest_event_time_Description {
            get {
                return ResourceManager.GetString("FlushEventQueueNode_oldest event time_Description", resourceCulture);
            }
        }

        internal static string FlushEventQueueNode_oldest_event_time_Name {
            get {
                return ResourceManager.GetString("FlushEventQueueNode_oldest event time_Name", resourceCulture);
            }
        }

        internal static string FlushQueue_Description {
            get {
                return ResourceManager.GetString("FlushQueue_Description", resourceCulture);
            }
        }

        internal static string FlushQueue_error_in_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("FlushQueue_error in_DefaultValueText_Name", resourceCulture);
            }
        }

        internal static string FlushQueue_error_in_Description {
            get {
                return ResourceManager.GetString("FlushQueue_error in_Description", resourceCulture);
            }
        }

        internal static string FlushQueue_error_in_Name {
            get {
                return ResourceManager.GetString("FlushQueue_error in_Name", resourceCulture);
            }
        }

        internal static string FlushQueue_error_out_Description {
            get {
                return ResourceManager.GetString("FlushQueue_error out_Description", resourceCulture);
            }
        }

        internal static string FlushQueue_error_out_Name {
            get {
                return ResourceManager.GetString("FlushQueue_error out_Name", resourceCulture);
            }
        }

        internal static string FlushQueue_Name {
            get {
                return ResourceManager.GetString("FlushQueue_Name", resourceCulture);
            }
        }

        internal static string FlushQueue_queue_Description {
            get {
                return ResourceManager.GetString("FlushQueue_queue_Description", resourceCulture);
            }
        }

        internal static string FlushQueue_queue_Name {
            get {
                return ResourceManager.GetString("FlushQueue_queue_Name", resourceCulture);
            }
        }

        internal static string FlushQueue_queue_out_Description {
            get {
                return ResourceManager.GetString("FlushQueue_queue out_Description", resourceCulture);
            }
        }

        internal static string FlushQueue_queue_out_Name {
            get {
                return ResourceManager.GetString("FlushQueue_queue out_Name", resourceCulture);
            }
        }

        internal static string FlushQueue_remaining_elements_Description {
            get {
                return ResourceManager.GetString("FlushQueue_remaining elements_Description", resourceCulture);
            }
        }

        internal static string FlushQueue_remaining_elements_Name {
            get {
                return ResourceManager.GetString("FlushQueue_remaining elements_Name", resourceCulture);
            }
        }

        internal static string ForLoop_Description {
            get {
                return ResourceManager.GetString("ForLoop_Description", resourceCulture);
            }
        }

        internal static string ForLoop_Name {
            get {
                return ResourceManager.GetString("ForLoop_Name", resourceCulture);
            }
        }

        internal static string FormatDateTimeString_date_time_string_Name {
            get {
                return ResourceManager.GetString("FormatDateTimeString_date/time string_Name", resourceCulture);
            }
        }

        internal static string FormatDateTimeString_Description {
            get {
                return ResourceManager.GetString("FormatDateTimeString_Description", resourceCulture);
            }
        }

        internal static string FormatDateTimeString_Name {
            get {
                return ResourceManager.GetString("FormatDateTimeString_Name", resourceCulture);
            }
        }

        internal static string FormatDateTimeString_time_format_string___c__Name {
            get {
                return ResourceManager.GetString("FormatDateTimeString_time format string (%c)_Name", resourceCulture);
            }
        }

        internal static string FormatDateTimeString_time_stamp_Name {
            get {
                return ResourceManager.GetString("FormatDateTimeString_time stamp_Name", resourceCulture);
            }
        }

        internal static string FormatDateTimeString_UTC_format_Name {
            get {
                return ResourceManager.GetString("FormatDateTimeString_UTC format_Name", resourceCulture);
            }
        }

        internal static string FormatIntoFile_Description {
            get {
                return ResourceManager.GetString("FormatIntoFile_Description", resourceCulture);
            }
        }

        internal static string FormatIntoFile_error_in_Name {
            get {
                return ResourceManager.GetString("FormatIntoFile_error in_Name", resourceCulture);
            }
        }

        internal static string FormatIntoFile_error_out_Name {
            get {
                return ResourceManager.GetString("FormatIntoFile_error out_Name", resourceCulture);
            }
        }

        internal static string FormatIntoFile_format_string_Name {
            get {
                return ResourceManager.GetString("FormatIntoFile_format string_Name", resourceCulture);
            }
        }

        internal static string FormatIntoFile_input__0__Name {
            get {
                return ResourceManager.GetString("FormatIntoFile_input {0}_Name", resourceCulture);
            }
        }

        internal static string FormatIntoFile_input_file_Name {
            get {
                return ResourceManager.GetString("FormatIntoFile_input file_Name", resourceCulture);
            }
        }

        internal static string FormatIntoFile_Name {
            get {
                return ResourceManager.GetString("FormatIntoFile_Name", resourceCulture);
            }
        }

        internal static string FormatIntoFile_output_file_Name {
            get {
                return ResourceManager.GetString("FormatIntoFile_output file_Name", resourceCulture);
            }
        }

        internal static string FormatIntoString_Description {
            get {
                return ResourceManager.GetString("FormatIntoString_Description", resourceCulture);
            }
        }

        internal static string FormatIntoString_errIn_Name {
            get {
                return ResourceManager.GetString("FormatIntoString_errIn_Name", resourceCulture);
            }
        }

        internal static string FormatIntoString_error_in_Name {
            get {
                return ResourceManager.GetString("FormatIntoString_error in_Name", resourceCulture);
            }
        }

        internal static string FormatIntoString_error_out_Name {
            get {
                return ResourceManager.GetString("FormatIntoString_error out_Name", resourceCulture);
            }
        }

        internal static string FormatIntoString_errOut_Name {
            get {
                return ResourceManager.GetString("FormatIntoString_errOut_Name", resourceCulture);
            }
        }

        internal static string FormatIntoString_format_string_Name {
            get {
                return ResourceManager.GetString("FormatIntoString_format string_Name", resourceCulture);
            }
        }

        internal static string FormatIntoString_formatString_Name {
            get {
                return ResourceManager.GetString("FormatIntoString_formatString_Name", resourceCulture);
            }
        }

        internal static string FormatIntoString_initial_string_Name {
            get {
                return ResourceManager.GetString("FormatIntoString_initial string_Name", resourceCulture);
            }
        }

        internal static string FormatIntoString_initString_Name {
            get {
                return ResourceManager.GetString("FormatIntoString_initString_Name", resourceCulture);
            }
        }

        internal static string FormatIntoString_input__0__Name {
            get {
                return ResourceManager.GetString("FormatIntoString_input {0}_Name", resourceCulture);
            }
        }

        internal static string FormatIntoString_Name {
            get {
                return ResourceManager.GetString("FormatIntoString_Name", resourceCulture);
            }
        }

        internal static string FormatIntoString_outString_Name {
            get {
                return ResourceManager.GetString("FormatIntoString_outString_Name", resourceCulture);
            }
        }

        internal static string FormatIntoString_resulting_string_Name {
            get {
                return ResourceManager.GetString("FormatIntoString_resulting string_Name", resourceCulture);
            }
        }

        internal static string FormatValue_Description {
            get {
                return ResourceManager.GetString("FormatValue_Description", resourceCulture);
            }
        }

        internal static string FormatValue_format_string_Name {
            get {
                return ResourceManager.GetString("FormatValue_format string_Name", resourceCulture);
            }
        }

        internal static string FormatValue_Name {
            get {
                return ResourceManager.GetString("FormatValue_Name", resourceCulture);
            }
        }

        internal static string FormatValue_output_string_Name {
            get {
                return ResourceManager.GetString("FormatValue_output string_Name", resourceCulture);
            }
        }

        internal static string FormatValue_string_Name {
            get {
                return ResourceManager.GetString("FormatValue_string_Name", resourceCulture);
            }
        }

        internal static string FormatValue_value_Name {
            get {
                return ResourceManager.GetString("FormatValue_value_Name", resourceCulture);
            }
        }

        internal static string FrontPanel_Description {
            get {
                return ResourceManager.GetString("FrontPanel_Description", resourceCulture);
            }
        }

        internal static string FrontPanel_Name {
            get {
                return ResourceManager.GetString("FrontPanel_Name", resourceCulture);
            }
        }

        internal static string FrontPanelUnplacedItems_Name {
            get {
                return ResourceManager.GetString("FrontPanelUnplacedItems_Name", resourceCulture);
            }
        }

        internal static string GenerateOccurrence_Description {
            get {
                return ResourceManager.GetString("GenerateOccurrence_Description", resourceCulture);
            }
        }

        internal static string GenerateOccurrence_Name {
            get {
                return ResourceManager.GetString("GenerateOccurrence_Name", resourceCulture);
            }
        }

        internal static string GenerateOccurrence_occurrence_Name {
            get {
                return ResourceManager.GetString("GenerateOccurrence_occurrence_Name", resourceCulture);
            }
        }

        internal static string GenerateUserEventNode_error_in_Description {
            get {
                return ResourceManager.GetString("GenerateUserEventNode_error in_Description", resourceCulture);
            }
        }

        internal static string GenerateUserEventNode_error_in_Name {
            get {
                return ResourceManager.GetString("GenerateUserEventNode_error in_Name", resourceCulture);
            }
        }

        internal static string GenerateUserEventNode_error_out_Description {
            get {
                return ResourceManager.GetString("GenerateUserEventNode_error out_Description", resourceCulture);
            }
        }

        internal static string GenerateUserEventNode_error_out_Name {
            get {
                return ResourceManager.GetString("GenerateUserEventNode_error out_Name", resourceCulture);
            }
        }

        internal static string GenerateUserEventNode_event_data_Description {
            get {
                return ResourceManager.GetString("GenerateUserEventNode_event data_Description", resourceCulture);
            }
        }

        internal static string GenerateUserEventNode_event_data_Name {
            get {
                return ResourceManager.GetString("GenerateUserEventNode_event data_Name", resourceCulture);
            }
        }

        internal static string GenerateUserEventNode_Name {
            get {
                return ResourceManager.GetString("GenerateUserEventNode_Name", resourceCulture);
            }
        }

        internal static string GenerateUserEventNode_priority_Description {
            get {
                return ResourceManager.GetString("GenerateUserEventNode_priority_Description", resourceCulture);
            }
        }

        internal static string GenerateUserEventNode_priority_Name {
            get {
                return ResourceManager.GetString("GenerateUserEventNode_priority_Name", resourceCulture);
            }
        }

        internal static string GenerateUserEventNode_user_event_Description {
            get {
                return ResourceManager.GetString("GenerateUserEventNode_user event_Description", resourceCulture);
            }
        }

        internal static string GenerateUserEventNode_user_event_Name {
            get {
                return ResourceManager.GetString("GenerateUserEventNode_user event_Name", resourceCulture);
            }
        }

        internal static string GenerateUserEventNode_user_event_out_Description {
            get {
                return ResourceManager.GetString("GenerateUserEventNode_user event out_Description", resourceCulture);
            }
        }

        internal static string GenerateUserEventNode_user_event_out_Name {
            get {
                return ResourceManager.GetString("GenerateUserEventNode_user event out_Name", resourceCulture);
            }
        }

        internal static string GetComponentByName_application_reference_Description {
            get {
                return ResourceManager.GetString("GetComponentByName_application reference_Description", resourceCulture);
            }
        }

        internal static string GetComponentByName_application_reference_Name {
            get {
                return ResourceManager.GetString("GetComponentByName_application reference_Name", resourceCulture);
            }
        }

        internal static string GetComponentByName_component_name_Description {
            get {
                return ResourceManager.GetString("GetComponentByName_component name_Description", resourceCulture);
            }
        }

        internal static string GetComponentByName_component_name_Name {
            get {
                return ResourceManager.GetString("GetComponentByName_component name_Name", resourceCulture);
            }
        }

        internal static string GetComponentByName_component_reference_Description {
            get {
                return ResourceManager.GetString("GetComponentByName_component reference_Description", resourceCulture);
            }
        }

        internal static string GetComponentByName_component_reference_Name {
            get {
                return ResourceManager.GetString("GetComponentByName_component reference_Name", resourceCulture);
            }
        }

        internal static string GetComponentByName_Description {
            get {
                return ResourceManager.GetString("GetComponentByName_Description", resourceCulture);
            }
        }

        internal static string GetComponentByName_error_in_DefaultValue_Name {
            get {
                return ResourceManager.GetString("GetComponentByName_error in_DefaultValue_Name", resourceCulture);
            }
        }

        internal static string GetComponentByName_error_in_Description {
            get {
                return ResourceManager.GetString("GetComponentByName_error in_Description", resourceCulture);
            }
        }

        internal static string GetComponentByName_error_in_Name {
            get {
                return ResourceManager.GetString("GetComponentByName_error in_Name", resourceCulture);
            }
        }

        internal static string GetComponentByName_error_out_Description {
            get {
                return ResourceManager.GetString("GetComponentByName_error out_Description", resourceCulture);
            }
        }

        internal static string GetComponentByName_error_out_Name {
            get {
                return ResourceManager.GetString("GetComponentByName_error out_Name", resourceCulture);
            }
        }

        internal static string GetComponentByName_Name {
            get {
                return ResourceManager.GetString("GetComponentByName_Name", resourceCulture);
            }
        }

        internal static string GetComponentDirectory_Description {
            get {
                return ResourceManager.GetString("GetComponentDirectory_Description", resourceCulture);
            }
        }

        internal static string GetComponentDirectory_Name {
            get {
                return ResourceManager.GetString("GetComponentDirectory_Name", resourceCulture);
            }
        }

        internal static string GetComponentDirectory_Path_Description {
            get {
                return ResourceManager.GetString("GetComponentDirectory_Path_Description", resourceCulture);
            }
        }

        internal static string GetComponentDirectory_Path_Name {
            get {
                return ResourceManager.GetString("GetComponentDirectory_Path_Name", resourceCulture);
            }
        }

        internal static string GetControlValue_control_name_Description {
            get {
                return ResourceManager.GetString("GetControlValue_control name_Description", resourceCulture);
            }
        }

        internal static string GetControlValue_control_name_Name {
            get {
                return ResourceManager.GetString("GetControlValue_control name_Name", resourceCulture);
            }
        }

        internal static string GetControlValue_control_value_Description {
            get {
                return ResourceManager.GetString("GetControlValue_control value_Description", resourceCulture);
            }
        }

        internal static string GetControlValue_control_value_Name {
            get {
                return ResourceManager.GetString("GetControlValue_control value_Name", resourceCulture);
            }
        }

        internal static string GetControlValue_Description {
            get {
                return ResourceManager.GetString("GetControlValue_Description", resourceCulture);
            }
        }

        internal static string GetControlValue_error_in_Description {
            get {
                return ResourceManager.GetString("GetControlValue_error in_Description", resourceCulture);
            }
        }

        internal static string GetControlValue_error_in_Name {
            get {
                return ResourceManager.GetString("GetControlValue_error in_Name", resourceCulture);
            }
        }

        internal static string GetControlValue_error_out_Description {
            get {
                return ResourceManager.GetString("GetControlValue_error out_Description", resourceCulture);
            }
        }

        internal static string GetControlValue_error_out_Name {
            get {
                return ResourceManager.GetString("GetControlValue_error out_Name", resourceCulture);
            }
        }

        internal static string GetControlValue_Name {
            get {
                return ResourceManager.GetString("GetControlValue_Name", resourceCulture);
            }
        }

        internal static string GetControlValue_reference_in_Description {
            get {
                return ResourceManager.GetString("GetControlValue_reference in_Description", resourceCulture);
            }
        }

        internal static string GetControlValue_reference_in_Name {
            get {
                return ResourceManager.GetString("GetControlValue_reference in_Name", resourceCulture);
            }
        }

        internal static string GetControlValue_reference_out_Description {
            get {
                return ResourceManager.GetString("GetControlValue_reference out_Description", resourceCulture);
            }
        }

        internal static string GetControlValue_reference_out_Name {
            get {
                return ResourceManager.GetString("GetControlValue_reference out_Name", resourceCulture);
            }
        }

        internal static string GetCurrentTime_current_time_Name {
            get {
                return ResourceManager.GetString("GetCurrentTime_current time_Name", resourceCulture);
            }
        }

        internal static string GetCurrentTime_Description {
            get {
                return ResourceManager.GetString("GetCurrentTime_Description", resourceCulture);
            }
        }

        internal static string GetCurrentTime_Name {
            get {
                return ResourceManager.GetString("GetCurrentTime_Name", resourceCulture);
            }
        }

        internal static string GetDateAndTimeString_date_format__0__Name {
            get {
                return ResourceManager.GetString("GetDateAndTimeString_date format (0)_Name", resourceCulture);
            }
        }

        internal static string GetDateAndTimeString_date_string_Name {
            get {
                return ResourceManager.GetString("GetDateAndTimeString_date string_Name", resourceCulture);
            }
        }

        internal static string GetDateAndTimeString_Description {
            get {
                return ResourceManager.GetString("GetDateAndTimeString_Description", resourceCulture);
            }
        }

        internal static string GetDateAndTimeString_Name {
            get {
                return ResourceManager.GetString("GetDateAndTimeString_Name", resourceCulture);
            }
        }

        internal static string GetDateAndTimeString_time_stamp_Name {
            get {
                return ResourceManager.GetString("GetDateAndTimeString_time stamp_Name", resourceCulture);
            }
        }

        internal static string GetDateAndTimeString_time_string_Name {
            get {
                return ResourceManager.GetString("GetDateAndTimeString_time string_Name", resourceCulture);
            }
        }

        internal static string GetDateAndTimeString_want_seconds___F__Name {
            get {
                return ResourceManager.GetString("GetDateAndTimeString_want seconds? (F)_Name", resourceCulture);
            }
        }
    }
}
