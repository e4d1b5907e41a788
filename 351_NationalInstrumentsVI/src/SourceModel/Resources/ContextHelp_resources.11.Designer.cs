namespace NationalInstruments.VI.SourceModel.Resources {
    internal partial class ContextHelp_resources {
        
        internal static string ToVariant_anything_Name {
            get {
                return ResourceManager.GetString("ToVariant_anything_Name", resourceCulture);
            }
        }
        
        internal static string ToVariant_Description {
            get {
                return ResourceManager.GetString("ToVariant_Description", resourceCulture);
            }
        }
        
        internal static string ToVariant_Name {
            get {
                return ResourceManager.GetString("ToVariant_Name", resourceCulture);
            }
        }
        
        internal static string ToVariant_variant_Description {
            get {
                return ResourceManager.GetString("ToVariant_variant_Description", resourceCulture);
            }
        }
        
        internal static string ToVariant_variant_Name {
            get {
                return ResourceManager.GetString("ToVariant_variant_Name", resourceCulture);
            }
        }
        
        internal static string Transpose2DArray_2D_array_Name {
            get {
                return ResourceManager.GetString("Transpose2DArray_2D array_Name", resourceCulture);
            }
        }
        
        internal static string Transpose2DArray_Description {
            get {
                return ResourceManager.GetString("Transpose2DArray_Description", resourceCulture);
            }
        }
        
        internal static string Transpose2DArray_Name {
            get {
                return ResourceManager.GetString("Transpose2DArray_Name", resourceCulture);
            }
        }
        
        internal static string Transpose2DArray_transposed_array_Name {
            get {
                return ResourceManager.GetString("Transpose2DArray_transposed array_Name", resourceCulture);
            }
        }
        
        internal static string TransposeMatrix_Description {
            get {
                return ResourceManager.GetString("TransposeMatrix_Description", resourceCulture);
            }
        }
        
        internal static string TransposeMatrix_matrix_Name {
            get {
                return ResourceManager.GetString("TransposeMatrix_matrix_Name", resourceCulture);
            }
        }
        
        internal static string TransposeMatrix_Name {
            get {
                return ResourceManager.GetString("TransposeMatrix_Name", resourceCulture);
            }
        }
        
        internal static string TransposeMatrix_transposed_matrix_Name {
            get {
                return ResourceManager.GetString("TransposeMatrix_transposed matrix_Name", resourceCulture);
            }
        }
        
        internal static string TwoButtonDialog_Description {
            get {
                return ResourceManager.GetString("TwoButtonDialog_Description", resourceCulture);
            }
        }
        
        internal static string TwoButtonDialog_F_button_name___Cancel___Description {
            get {
                return ResourceManager.GetString("TwoButtonDialog_F button name (\"Cancel\")_Description", resourceCulture);
            }
        }
        
        internal static string TwoButtonDialog_F_button_name___Cancel___Name {
            get {
                return ResourceManager.GetString("TwoButtonDialog_F button name (\"Cancel\")_Name", resourceCulture);
            }
        }
        
        internal static string TwoButtonDialog_LabVIEW_Dfir_TwoButtonDialog_OutputTermName_Description {
            get {
                return ResourceManager.GetString("TwoButtonDialog_LabVIEW.Dfir.TwoButtonDialog.OutputTermName_Description", resourceCulture);
            }
        }
        
        internal static string TwoButtonDialog_message_Description {
            get {
                return ResourceManager.GetString("TwoButtonDialog_message_Description", resourceCulture);
            }
        }
        
        internal static string TwoButtonDialog_message_Name {
            get {
                return ResourceManager.GetString("TwoButtonDialog_message_Name", resourceCulture);
            }
        }
        
        internal static string TwoButtonDialog_Name {
            get {
                return ResourceManager.GetString("TwoButtonDialog_Name", resourceCulture);
            }
        }
        
        internal static string TwoButtonDialog_T_Button__Name {
            get {
                return ResourceManager.GetString("TwoButtonDialog_T Button?_Name", resourceCulture);
            }
        }
        
        internal static string TwoButtonDialog_T_button_name___OK___Description {
            get {
                return ResourceManager.GetString("TwoButtonDialog_T button name (\"OK\")_Description", resourceCulture);
            }
        }
        
        internal static string TwoButtonDialog_T_button_name___OK___Name {
            get {
                return ResourceManager.GetString("TwoButtonDialog_T button name (\"OK\")_Name", resourceCulture);
            }
        }
        
        internal static string TypeCast___type_____x_Description {
            get {
                return ResourceManager.GetString("TypeCast_*(type *) &x_Description", resourceCulture);
            }
        }
        
        internal static string TypeCast___type_____x_Name {
            get {
                return ResourceManager.GetString("TypeCast_*(type *) &x_Name", resourceCulture);
            }
        }
        
        internal static string TypeCast_Description {
            get {
                return ResourceManager.GetString("TypeCast_Description", resourceCulture);
            }
        }
        
        internal static string TypeCast_Name {
            get {
                return ResourceManager.GetString("TypeCast_Name", resourceCulture);
            }
        }
        
        internal static string TypeCast_type_Description {
            get {
                return ResourceManager.GetString("TypeCast_type_Description", resourceCulture);
            }
        }
        
        internal static string TypeCast_type_Name {
            get {
                return ResourceManager.GetString("TypeCast_type_Name", resourceCulture);
            }
        }
        
        internal static string TypeCast_x_Description {
            get {
                return ResourceManager.GetString("TypeCast_x_Description", resourceCulture);
            }
        }
        
        internal static string TypeCast_x_Name {
            get {
                return ResourceManager.GetString("TypeCast_x_Name", resourceCulture);
            }
        }
        
        internal static string Unbundle_Description {
            get {
                return ResourceManager.GetString("Unbundle_Description", resourceCulture);
            }
        }
        
        internal static string Unbundle_Name {
            get {
                return ResourceManager.GetString("Unbundle_Name", resourceCulture);
            }
        }
        
        internal static string UnbundleBundleReadPoser_NamedTypeFormat_Name {
            get {
                return ResourceManager.GetString("UnbundleBundleReadPoser_NamedTypeFormat_Name", resourceCulture);
            }
        }
        
        internal static string UnbundleBundleReadPoserOuterTunnel_Name {
            get {
                return ResourceManager.GetString("UnbundleBundleReadPoserOuterTunnel_Name", resourceCulture);
            }
        }
        
        internal static string UnbundleBundleWritePoser_NamedTypeFormat_Name {
            get {
                return ResourceManager.GetString("UnbundleBundleWritePoser_NamedTypeFormat_Name", resourceCulture);
            }
        }
        
        internal static string UnbundleBundleWritePoserOuterTunnel_Name {
            get {
                return ResourceManager.GetString("UnbundleBundleWritePoserOuterTunnel_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromByteArray_byte_order_Name {
            get {
                return ResourceManager.GetString("UnflattenFromByteArray_byte order_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromByteArray_data_bytes_Name {
            get {
                return ResourceManager.GetString("UnflattenFromByteArray_data bytes_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromByteArray_data_includes_array_or_string_size_Name {
            get {
                return ResourceManager.GetString("UnflattenFromByteArray_data includes array or string size_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromByteArray_Description {
            get {
                return ResourceManager.GetString("UnflattenFromByteArray_Description", resourceCulture);
            }
        }
        
        internal static string UnflattenFromByteArray_error_in_Name {
            get {
                return ResourceManager.GetString("UnflattenFromByteArray_error in_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromByteArray_error_out_Name {
            get {
                return ResourceManager.GetString("UnflattenFromByteArray_error out_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromByteArray_Name {
            get {
                return ResourceManager.GetString("UnflattenFromByteArray_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromByteArray_remainder_of_the_data_bytes_Name {
            get {
                return ResourceManager.GetString("UnflattenFromByteArray_remainder of the data bytes_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromByteArray_type_Name {
            get {
                return ResourceManager.GetString("UnflattenFromByteArray_type_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromByteArray_value_Name {
            get {
                return ResourceManager.GetString("UnflattenFromByteArray_value_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJson_default_null_elements_Description {
            get {
                return ResourceManager.GetString("UnflattenFromJson_default null elements_Description", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJson_default_null_elements_Name {
            get {
                return ResourceManager.GetString("UnflattenFromJson_default null elements_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJson_enable_LabVIEW_extensions_Description {
            get {
                return ResourceManager.GetString("UnflattenFromJson_enable LabVIEW extensions_Description", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJson_enable_LabVIEW_extensions_Name {
            get {
                return ResourceManager.GetString("UnflattenFromJson_enable LabVIEW extensions_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJson_error_in__no_error__Description {
            get {
                return ResourceManager.GetString("UnflattenFromJson_error in (no error)_Description", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJson_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("UnflattenFromJson_error in (no error)_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJson_error_out_Description {
            get {
                return ResourceManager.GetString("UnflattenFromJson_error out_Description", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJson_error_out_Name {
            get {
                return ResourceManager.GetString("UnflattenFromJson_error out_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJson_JSON_string_Description {
            get {
                return ResourceManager.GetString("UnflattenFromJson_JSON string_Description", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJson_JSON_string_Name {
            get {
                return ResourceManager.GetString("UnflattenFromJson_JSON string_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJson_Name {
            get {
                return ResourceManager.GetString("UnflattenFromJson_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJson_path_Description {
            get {
                return ResourceManager.GetString("UnflattenFromJson_path_Description", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJson_path_Name {
            get {
                return ResourceManager.GetString("UnflattenFromJson_path_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJson_strict_validation_Description {
            get {
                return ResourceManager.GetString("UnflattenFromJson_strict validation_Description", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJson_strict_validation_Name {
            get {
                return ResourceManager.GetString("UnflattenFromJson_strict validation_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJson_type_and_defaults_Description {
            get {
                return ResourceManager.GetString("UnflattenFromJson_type and defaults_Description", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJson_type_and_defaults_Name {
            get {
                return ResourceManager.GetString("UnflattenFromJson_type and defaults_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJson_value_Description {
            get {
                return ResourceManager.GetString("UnflattenFromJson_value_Description", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJson_value_Name {
            get {
                return ResourceManager.GetString("UnflattenFromJson_value_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromXml_Description {
            get {
                return ResourceManager.GetString("UnflattenFromXml_Description", resourceCulture);
            }
        }
        
        internal static string UnflattenFromXml_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("UnflattenFromXml_error in (no error)_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromXml_error_out_Name {
            get {
                return ResourceManager.GetString("UnflattenFromXml_error out_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromXml_Name {
            get {
                return ResourceManager.GetString("UnflattenFromXml_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromXml_type_Name {
            get {
                return ResourceManager.GetString("UnflattenFromXml_type_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromXml_value_Name {
            get {
                return ResourceManager.GetString("UnflattenFromXml_value_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromXml_xml_string_Name {
            get {
                return ResourceManager.GetString("UnflattenFromXml_xml string_Name", resourceCulture);
            }
        }
        
        internal static string UnregisterForEvents_error_in_Description {
            get {
                return ResourceManager.GetString("UnregisterForEvents_error in_Description", resourceCulture);
            }
        }
        
        internal static string UnregisterForEvents_error_in_Name {
            get {
                return ResourceManager.GetString("UnregisterForEvents_error in_Name", resourceCulture);
            }
        }
        
        internal static string UnregisterForEvents_error_out_Description {
            get {
                return ResourceManager.GetString("UnregisterForEvents_error out_Description", resourceCulture);
            }
        }
        
        internal static string UnregisterForEvents_error_out_Name {
            get {
                return ResourceManager.GetString("UnregisterForEvents_error out_Name", resourceCulture);
            }
        }
        
        internal static string UnregisterForEvents_event_registration_refnum_Description {
            get {
                return ResourceManager.GetString("UnregisterForEvents_event registration refnum_Description", resourceCulture);
            }
        }
        
        internal static string UnregisterForEvents_event_registration_refnum_Name {
            get {
                return ResourceManager.GetString("UnregisterForEvents_event registration refnum_Name", resourceCulture);
            }
        }
        
        internal static string UnregisterForEvents_Name {
            get {
                return ResourceManager.GetString("UnregisterForEvents_Name", resourceCulture);
            }
        }
        
        internal static string UnregisterSession_error_in__no_error__Description {
            get {
                return ResourceManager.GetString("UnregisterSession_error in (no error)_Description", resourceCulture);
            }
        }
        
        internal static string UnregisterSession_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("UnregisterSession_error in (no error)_Name", resourceCulture);
            }
        }
        
        internal static string UnregisterSession_error_out_Description {
            get {
                return ResourceManager.GetString("UnregisterSession_error out_Description", resourceCulture);
            }
        }
        
        internal static string UnregisterSession_error_out_Name {
            get {
                return ResourceManager.GetString("UnregisterSession_error out_Name", resourceCulture);
            }
        }
        
        internal static string UnregisterSession_Name {
            get {
                return ResourceManager.GetString("UnregisterSession_Name", resourceCulture);
            }
        }
        
        internal static string UnregisterSession_refnum_Description {
            get {
                return ResourceManager.GetString("UnregisterSession_refnum_Description", resourceCulture);
            }
        }
        
        internal static string UnregisterSession_refnum_Name {
            get {
                return ResourceManager.GetString("UnregisterSession_refnum_Name", resourceCulture);
            }
        }
        
        internal static string UnsetBusy_Description {
            get {
                return ResourceManager.GetString("UnsetBusy_Description", resourceCulture);
            }
        }
        
        internal static string UnsetBusy_error_in_Description {
            get {
                return ResourceManager.GetString("UnsetBusy_error in_Description", resourceCulture);
            }
        }
        
        internal static string UnsetBusy_error_in_Name {
            get {
                return ResourceManager.GetString("UnsetBusy_error in_Name", resourceCulture);
            }
        }
        
        internal static string UnsetBusy_error_out_Description {
            get {
                return ResourceManager.GetString("UnsetBusy_error out_Description", resourceCulture);
            }
        }
        
        internal static string UnsetBusy_error_out_Name {
            get {
                return ResourceManager.GetString("UnsetBusy_error out_Name", resourceCulture);
            }
        }
        
        internal static string UnsetBusy_Name {
            get {
                return ResourceManager.GetString("UnsetBusy_Name", resourceCulture);
            }
        }
        
        internal static string UnsetBusy_reference_in_Description {
            get {
                return ResourceManager.GetString("UnsetBusy_reference in_Description", resourceCulture);
            }
        }
        
        internal static string UnsetBusy_reference_in_Name {
            get {
                return ResourceManager.GetString("UnsetBusy_reference in_Name", resourceCulture);
            }
        }
        
        internal static string UnsetBusy_reference_out_Description {
            get {
                return ResourceManager.GetString("UnsetBusy_reference out_Description", resourceCulture);
            }
        }
        
        internal static string UnsetBusy_reference_out_Name {
            get {
                return ResourceManager.GetString("UnsetBusy_reference out_Name", resourceCulture);
            }
        }
        
        internal static string VariantToData_data_Name {
            get {
                return ResourceManager.GetString("VariantToData_data_Name", resourceCulture);
            }
        }
        
        internal static string VariantToData_Description {
            get {
                return ResourceManager.GetString("VariantToData_Description", resourceCulture);
            }
        }
        
        internal static string VariantToData_error_in__no_error__Description {
            get {
                return ResourceManager.GetString("VariantToData_error in (no error)_Description", resourceCulture);
            }
        }
        
        internal static string VariantToData_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("VariantToData_error in (no error)_Name", resourceCulture);
            }
        }
        
        internal static string VariantToData_error_out_Description {
            get {
                return ResourceManager.GetString("VariantToData_error out_Description", resourceCulture);
            }
        }
        
        internal static string VariantToData_error_out_Name {
            get {
                return ResourceManager.GetString("VariantToData_error out_Name", resourceCulture);
            }
        }
        
        internal static string VariantToData_Name {
            get {
                return ResourceManager.GetString("VariantToData_Name", resourceCulture);
            }
        }
        
        internal static string VariantToData_type_Description {
            get {
                return ResourceManager.GetString("VariantToData_type_Description", resourceCulture);
            }
        }
        
        internal static string VariantToData_type_Name {
            get {
                return ResourceManager.GetString("VariantToData_type_Name", resourceCulture);
            }
        }
        
        internal static string VariantToData_variant_Description {
            get {
                return ResourceManager.GetString("VariantToData_variant_Description", resourceCulture);
            }
        }
        
        internal static string VariantToData_variant_Name {
            get {
                return ResourceManager.GetString("VariantToData_variant_Name", resourceCulture);
            }
        }
        
        internal static string VariantToFlattenedByteArray_data_string_Name {
            get {
                return ResourceManager.GetString("VariantToFlattenedByteArray_data string_Name", resourceCulture);
            }
        }
        
        internal static string VariantToFlattenedByteArray_Description {
            get {
                return ResourceManager.GetString("VariantToFlattenedByteArray_Description", resourceCulture);
            }
        }
        
        internal static string VariantToFlattenedByteArray_Name {
            get {
                return ResourceManager.GetString("VariantToFlattenedByteArray_Name", resourceCulture);
            }
        }
        
        internal static string VariantToFlattenedByteArray_type_string_Name {
            get {
                return ResourceManager.GetString("VariantToFlattenedByteArray_type string_Name", resourceCulture);
            }
        }
        
        internal static string VariantToFlattenedByteArray_variant_Name {
            get {
                return ResourceManager.GetString("VariantToFlattenedByteArray_variant_Name", resourceCulture);
            }
        }
        
        internal static string VILibrary_Description {
            get {
                return ResourceManager.GetString("VILibrary_Description", resourceCulture);
            }
        }
        
        internal static string VILibrary_Name {
            get {
                return ResourceManager.GetString("VILibrary_Name", resourceCulture);
            }
        }
        
        internal static string VILibrary_path_Description {
            get {
                return ResourceManager.GetString("VILibrary_path_Description", resourceCulture);
            }
        }
        
        internal static string VILibrary_path_Name {
            get {
                return ResourceManager.GetString("VILibrary_path_Name", resourceCulture);
            }
        }
        
        internal static string VIReferenceBehavior_Name {
            get {
                return ResourceManager.GetString("VIReferenceBehavior_Name", resourceCulture);
            }
        }
        
        internal static string VIReferenceLiteral_Generic_Description {
            get {
                return ResourceManager.GetString("VIReferenceLiteral_Generic_Description", resourceCulture);
            }
        }
        
        internal static string VIReferenceLiteral_Generic_Name {
            get {
                return ResourceManager.GetString("VIReferenceLiteral_Generic_Name", resourceCulture);
            }
        }
        
        internal static string VIReferenceLiteral_Name {
            get {
                return ResourceManager.GetString("VIReferenceLiteral_Name", resourceCulture);
            }
        }
        
        internal static string VIReferenceLiteral_StrictlyTyped_Description {
            get {
                return ResourceManager.GetString("VIReferenceLiteral_StrictlyTyped_Description", resourceCulture);
            }
        }
        
        internal static string VIReferenceLiteral_StrictlyTyped_Name {
            get {
                return ResourceManager.GetString("VIReferenceLiteral_StrictlyTyped_Name", resourceCulture);
            }
        }
        
        internal static string VirtualInstrument_Name {
            get {
                return ResourceManager.GetString("VirtualInstrument_Name", resourceCulture);
            }
        }
        
        internal static string Wait_Microseconds_Description {
            get {
                return ResourceManager.GetString("Wait_Microseconds_Description", resourceCulture);
            }
        }
        
        internal static string Wait_Microseconds_Name {
            get {
                return ResourceManager.GetString("Wait_Microseconds_Name", resourceCulture);
            }
        }
        
        internal static string Wait_Microseconds_time_to_wait_Name {
            get {
                return ResourceManager.GetString("Wait_Microseconds_time to wait_Name", resourceCulture);
            }
        }
        
        internal static string Wait_Microseconds_timer_value_Name {
            get {
                return ResourceManager.GetString("Wait_Microseconds_timer value_Name", resourceCulture);
            }
        }
        
        internal static string Wait_Milliseconds_Description {
            get {
                return ResourceManager.GetString("Wait_Milliseconds_Description", resourceCulture);
            }
        }
        
        internal static string Wait_Milliseconds_Name {
            get {
                return ResourceManager.GetString("Wait_Milliseconds_Name", resourceCulture);
            }
        }
        
        internal static string Wait_Milliseconds_time_to_wait_Name {
            get {
                return ResourceManager.GetString("Wait_Milliseconds_time to wait_Name", resourceCulture);
            }
        }
        
        internal static string Wait_Milliseconds_timer_value_Name {
            get {
                return ResourceManager.GetString("Wait_Milliseconds_timer value_Name", resourceCulture);
            }
        }
        
        internal static string Wait_Name {
            get {
                return ResourceManager.GetString("Wait_Name", resourceCulture);
            }
        }
        
        internal static string Wait_Ticks_Description {
            get {
                return ResourceManager.GetString("Wait_Ticks_Description", resourceCulture);
            }
        }
        
        internal static string Wait_Ticks_Name {
            get {
                return ResourceManager.GetString("Wait_Ticks_Name", resourceCulture);
            }
        }
        
        internal static string Wait_Ticks_time_to_wait_Name {
            get {
                return ResourceManager.GetString("Wait_Ticks_time to wait_Name", resourceCulture);
            }
        }
        
        internal static string Wait_Ticks_timer_value_Name {
            get {
                return ResourceManager.GetString("Wait_Ticks_timer value_Name", resourceCulture);
            }
        }
        
        internal static string WaitForActivity_connection_IDs_active_Name {
            get {
                return ResourceManager.GetString("WaitForActivity_connection IDs active_Name", resourceCulture);
            }
        }
        
        internal static string WaitForActivity_connection_IDs_Name {
            get {
                return ResourceManager.GetString("WaitForActivity_connection IDs_Name", resourceCulture);
            }
        }
        
        internal static string WaitForActivity_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("WaitForActivity_error in (no error)_Name", resourceCulture);
            }
        }
        
        internal static string WaitForActivity_error_out_Name {
            get {
                return ResourceManager.GetString("WaitForActivity_error out_Name", resourceCulture);
            }
        }
        
        internal static string WaitForActivity_listener_IDs_active_Name {
            get {
                return ResourceManager.GetString("WaitForActivity_listener IDs active_Name", resourceCulture);
            }
        }
        
        internal static string WaitForActivity_listener_IDs_Name {
            get {
                return ResourceManager.GetString("WaitForActivity_listener IDs_Name", resourceCulture);
            }
        }
        
        internal static string WaitForActivity_Name {
            get {
                return ResourceManager.GetString("WaitForActivity_Name", resourceCulture);
            }
        }
        
        internal static string WaitForActivity_timeout_Name {
            get {
                return ResourceManager.GetString("WaitForActivity_timeout_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotification_error_in__no_error__Description {
            get {
                return ResourceManager.GetString("WaitOnNotification_error in (no error)_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotification_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("WaitOnNotification_error in (no error)_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotification_error_out_Description {
            get {
                return ResourceManager.GetString("WaitOnNotification_error out_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotification_error_out_Name {
            get {
                return ResourceManager.GetString("WaitOnNotification_error out_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotification_ignore_previous_Description {
            get {
                return ResourceManager.GetString("WaitOnNotification_ignore previous_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotification_ignore_previous_Name {
            get {
                return ResourceManager.GetString("WaitOnNotification_ignore previous_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotification_Name {
            get {
                return ResourceManager.GetString("WaitOnNotification_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotification_notification_Description {
            get {
                return ResourceManager.GetString("WaitOnNotification_notification_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotification_notification_Name {
            get {
                return ResourceManager.GetString("WaitOnNotification_notification_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotification_notifier_Description {
            get {
                return ResourceManager.GetString("WaitOnNotification_notifier_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotification_notifier_Name {
            get {
                return ResourceManager.GetString("WaitOnNotification_notifier_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotification_notifier_out_Description {
            get {
                return ResourceManager.GetString("WaitOnNotification_notifier out_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotification_notifier_out_Name {
            get {
                return ResourceManager.GetString("WaitOnNotification_notifier out_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotification_timed_out__Description {
            get {
                return ResourceManager.GetString("WaitOnNotification_timed out?_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotification_timed_out__Name {
            get {
                return ResourceManager.GetString("WaitOnNotification_timed out?_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotification_timeout_in_milliseconds_Description {
            get {
                return ResourceManager.GetString("WaitOnNotification_timeout in milliseconds_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotification_timeout_in_milliseconds_Name {
            get {
                return ResourceManager.GetString("WaitOnNotification_timeout in milliseconds_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultiple_error_in__no_error__Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultiple_error in (no error)_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultiple_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultiple_error in (no error)_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultiple_error_out_Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultiple_error out_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultiple_error_out_Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultiple_error out_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultiple_ignore_previous_Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultiple_ignore previous_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultiple_ignore_previous_Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultiple_ignore previous_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultiple_Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultiple_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultiple_notifications_Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultiple_notifications_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultiple_notifications_Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultiple_notifications_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultiple_notifiers_Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultiple_notifiers_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultiple_notifiers_Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultiple_notifiers_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultiple_notifiers_out_Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultiple_notifiers out_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultiple_notifiers_out_Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultiple_notifiers out_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultiple_timed_out__Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultiple_timed out?_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultiple_timed_out__Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultiple_timed out?_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultiple_timeout_in_milliseconds_Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultiple_timeout in milliseconds_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultiple_timeout_in_milliseconds_Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultiple_timeout in milliseconds_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultipleWithNotifierHistory_error_in__no_error__Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultipleWithNotifierHistory_error in (no error)_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultipleWithNotifierHistory_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultipleWithNotifierHistory_error in (no error)_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultipleWithNotifierHistory_error_out_Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultipleWithNotifierHistory_error out_Description", resourceCulture);
            }
        }
    }
}
