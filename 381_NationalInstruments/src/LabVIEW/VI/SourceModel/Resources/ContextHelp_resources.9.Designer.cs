namespace NationalInstruments.LabVIEW.VI.SourceModel.Resources {
    internal partial class ContextHelp_resources {
        
        internal static string UnflattenFromJSON_enable_LabVIEW_extensions_Name {
            get {
                return ResourceManager.GetString("UnflattenFromJSON_enable LabVIEW extensions_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJSON_error_in__no_error__Description {
            get {
                return ResourceManager.GetString("UnflattenFromJSON_error in (no error)_Description", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJSON_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("UnflattenFromJSON_error in (no error)_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJSON_error_out_Description {
            get {
                return ResourceManager.GetString("UnflattenFromJSON_error out_Description", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJSON_error_out_Name {
            get {
                return ResourceManager.GetString("UnflattenFromJSON_error out_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJSON_JSON_string_Description {
            get {
                return ResourceManager.GetString("UnflattenFromJSON_JSON string_Description", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJSON_JSON_string_Name {
            get {
                return ResourceManager.GetString("UnflattenFromJSON_JSON string_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJSON_Name {
            get {
                return ResourceManager.GetString("UnflattenFromJSON_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJSON_path_Description {
            get {
                return ResourceManager.GetString("UnflattenFromJSON_path_Description", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJSON_path_Name {
            get {
                return ResourceManager.GetString("UnflattenFromJSON_path_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJSON_strict_validation_Description {
            get {
                return ResourceManager.GetString("UnflattenFromJSON_strict validation_Description", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJSON_strict_validation_Name {
            get {
                return ResourceManager.GetString("UnflattenFromJSON_strict validation_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJSON_type_and_defaults_Description {
            get {
                return ResourceManager.GetString("UnflattenFromJSON_type and defaults_Description", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJSON_type_and_defaults_Name {
            get {
                return ResourceManager.GetString("UnflattenFromJSON_type and defaults_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJSON_value_Description {
            get {
                return ResourceManager.GetString("UnflattenFromJSON_value_Description", resourceCulture);
            }
        }
        
        internal static string UnflattenFromJSON_value_Name {
            get {
                return ResourceManager.GetString("UnflattenFromJSON_value_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromXML_Description {
            get {
                return ResourceManager.GetString("UnflattenFromXML_Description", resourceCulture);
            }
        }
        
        internal static string UnflattenFromXML_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("UnflattenFromXML_error in (no error)_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromXML_error_out_Name {
            get {
                return ResourceManager.GetString("UnflattenFromXML_error out_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromXML_Name {
            get {
                return ResourceManager.GetString("UnflattenFromXML_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromXML_type_Name {
            get {
                return ResourceManager.GetString("UnflattenFromXML_type_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromXML_value_Name {
            get {
                return ResourceManager.GetString("UnflattenFromXML_value_Name", resourceCulture);
            }
        }
        
        internal static string UnflattenFromXML_xml_string_Name {
            get {
                return ResourceManager.GetString("UnflattenFromXML_xml string_Name", resourceCulture);
            }
        }
        
        internal static string UnregisterForEventsNode_error_in_Description {
            get {
                return ResourceManager.GetString("UnregisterForEventsNode_error in_Description", resourceCulture);
            }
        }
        
        internal static string UnregisterForEventsNode_error_in_Name {
            get {
                return ResourceManager.GetString("UnregisterForEventsNode_error in_Name", resourceCulture);
            }
        }
        
        internal static string UnregisterForEventsNode_error_out_Description {
            get {
                return ResourceManager.GetString("UnregisterForEventsNode_error out_Description", resourceCulture);
            }
        }
        
        internal static string UnregisterForEventsNode_error_out_Name {
            get {
                return ResourceManager.GetString("UnregisterForEventsNode_error out_Name", resourceCulture);
            }
        }
        
        internal static string UnregisterForEventsNode_event_registration_refnum_Description {
            get {
                return ResourceManager.GetString("UnregisterForEventsNode_event registration refnum_Description", resourceCulture);
            }
        }
        
        internal static string UnregisterForEventsNode_event_registration_refnum_Name {
            get {
                return ResourceManager.GetString("UnregisterForEventsNode_event registration refnum_Name", resourceCulture);
            }
        }
        
        internal static string UnregisterForEventsNode_Name {
            get {
                return ResourceManager.GetString("UnregisterForEventsNode_Name", resourceCulture);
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
        
        internal static string UTF8ToText_Description {
            get {
                return ResourceManager.GetString("UTF8ToText_Description", resourceCulture);
            }
        }
        
        internal static string UTF8ToText_error_in_Name {
            get {
                return ResourceManager.GetString("UTF8ToText_error in_Name", resourceCulture);
            }
        }
        
        internal static string UTF8ToText_error_out_Name {
            get {
                return ResourceManager.GetString("UTF8ToText_error out_Name", resourceCulture);
            }
        }
        
        internal static string UTF8ToText_Name {
            get {
                return ResourceManager.GetString("UTF8ToText_Name", resourceCulture);
            }
        }
        
        internal static string UTF8ToText_text_Name {
            get {
                return ResourceManager.GetString("UTF8ToText_text_Name", resourceCulture);
            }
        }
        
        internal static string UTF8ToText_utf_8_text_Name {
            get {
                return ResourceManager.GetString("UTF8ToText_utf-8 text_Name", resourceCulture);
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
        
        internal static string VIInterop_Description {
            get {
                return ResourceManager.GetString("VIInterop_Description", resourceCulture);
            }
        }
        
        internal static string VIInterop_Name {
            get {
                return ResourceManager.GetString("VIInterop_Name", resourceCulture);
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
        
        internal static string WaitOnNotificationFromMultipleWithNotifierHistory_error_out_Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultipleWithNotifierHistory_error out_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultipleWithNotifierHistory_ignore_previous_Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultipleWithNotifierHistory_ignore previous_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultipleWithNotifierHistory_ignore_previous_Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultipleWithNotifierHistory_ignore previous_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultipleWithNotifierHistory_Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultipleWithNotifierHistory_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultipleWithNotifierHistory_notifications_Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultipleWithNotifierHistory_notifications_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultipleWithNotifierHistory_notifications_Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultipleWithNotifierHistory_notifications_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultipleWithNotifierHistory_notifiers_Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultipleWithNotifierHistory_notifiers_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultipleWithNotifierHistory_notifiers_Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultipleWithNotifierHistory_notifiers_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultipleWithNotifierHistory_notifiers_out_Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultipleWithNotifierHistory_notifiers out_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultipleWithNotifierHistory_notifiers_out_Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultipleWithNotifierHistory_notifiers out_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultipleWithNotifierHistory_timed_out__Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultipleWithNotifierHistory_timed out?_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultipleWithNotifierHistory_timed_out__Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultipleWithNotifierHistory_timed out?_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultipleWithNotifierHistory_timeout_in_milliseconds_Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultipleWithNotifierHistory_timeout in milliseconds_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationFromMultipleWithNotifierHistory_timeout_in_milliseconds_Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationFromMultipleWithNotifierHistory_timeout in milliseconds_Name", resourceCulture);
            }
        }

        internal static string WaitOnNotificationWithNotifierHistory_error_in__no_error__Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationWithNotifierHistory_error in (no error)_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationWithNotifierHistory_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationWithNotifierHistory_error in (no error)_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationWithNotifierHistory_error_out_Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationWithNotifierHistory_error out_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationWithNotifierHistory_error_out_Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationWithNotifierHistory_error out_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationWithNotifierHistory_ignore_previous_Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationWithNotifierHistory_ignore previous_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationWithNotifierHistory_ignore_previous_Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationWithNotifierHistory_ignore previous_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationWithNotifierHistory_Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationWithNotifierHistory_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationWithNotifierHistory_notification_Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationWithNotifierHistory_notification_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationWithNotifierHistory_notification_Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationWithNotifierHistory_notification_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationWithNotifierHistory_notifier_Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationWithNotifierHistory_notifier_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationWithNotifierHistory_notifier_Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationWithNotifierHistory_notifier_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationWithNotifierHistory_notifier_out_Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationWithNotifierHistory_notifier out_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationWithNotifierHistory_notifier_out_Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationWithNotifierHistory_notifier out_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationWithNotifierHistory_timed_out__Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationWithNotifierHistory_timed out?_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationWithNotifierHistory_timed_out__Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationWithNotifierHistory_timed out?_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationWithNotifierHistory_timeout_in_milliseconds_Description {
            get {
                return ResourceManager.GetString("WaitOnNotificationWithNotifierHistory_timeout in milliseconds_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnNotificationWithNotifierHistory_timeout_in_milliseconds_Name {
            get {
                return ResourceManager.GetString("WaitOnNotificationWithNotifierHistory_timeout in milliseconds_Name", resourceCulture);
            }
        }

        internal static string WaitOnOccurrence_Description {
            get {
                return ResourceManager.GetString("WaitOnOccurrence_Description", resourceCulture);
            }
        }
        
        internal static string WaitOnOccurrence_ignore_previous_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("WaitOnOccurrence_ignore previous_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnOccurrence_ignore_previous_Name {
            get {
                return ResourceManager.GetString("WaitOnOccurrence_ignore previous_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnOccurrence_Name {
            get {
                return ResourceManager.GetString("WaitOnOccurrence_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnOccurrence_occurrence_Name {
            get {
                return ResourceManager.GetString("WaitOnOccurrence_occurrence_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnOccurrence_timed_out_Name {
            get {
                return ResourceManager.GetString("WaitOnOccurrence_timed out_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnOccurrence_timeout_in_milliseconds_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("WaitOnOccurrence_timeout in milliseconds_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string WaitOnOccurrence_timeout_in_milliseconds_Name {
            get {
                return ResourceManager.GetString("WaitOnOccurrence_timeout in milliseconds_Name", resourceCulture);
            }
        }

        internal static string WaitUntilNextMultiple_Microseconds_Description {
            get {
                return ResourceManager.GetString("WaitUntilNextMultiple_Microseconds_Description", resourceCulture);
            }
        }
    }
}
