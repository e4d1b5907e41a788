namespace NationalInstruments.VI.SourceModel.Resources {
    internal partial class ContextHelp_resources {
        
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
        
        internal static string GetDigitalWaveformAttribute_Description {
            get {
                return ResourceManager.GetString("GetDigitalWaveformAttribute_Description", resourceCulture);
            }
        }
        
        internal static string GetDigitalWaveformAttribute_Name {
            get {
                return ResourceManager.GetString("GetDigitalWaveformAttribute_Name", resourceCulture);
            }
        }
        
        internal static string GetFilePosition_Description {
            get {
                return ResourceManager.GetString("GetFilePosition_Description", resourceCulture);
            }
        }
        
        internal static string GetFilePosition_error_in_Description {
            get {
                return ResourceManager.GetString("GetFilePosition_error in_Description", resourceCulture);
            }
        }
        
        internal static string GetFilePosition_error_in_Name {
            get {
                return ResourceManager.GetString("GetFilePosition_error in_Name", resourceCulture);
            }
        }
        
        internal static string GetFilePosition_error_out_Description {
            get {
                return ResourceManager.GetString("GetFilePosition_error out_Description", resourceCulture);
            }
        }
        
        internal static string GetFilePosition_error_out_Name {
            get {
                return ResourceManager.GetString("GetFilePosition_error out_Name", resourceCulture);
            }
        }
        
        internal static string GetFilePosition_Name {
            get {
                return ResourceManager.GetString("GetFilePosition_Name", resourceCulture);
            }
        }
        
        internal static string GetFilePosition_offset__in_bytes___0__Description {
            get {
                return ResourceManager.GetString("GetFilePosition_offset (in bytes) (0)_Description", resourceCulture);
            }
        }
        
        internal static string GetFilePosition_offset__in_bytes___0__Name {
            get {
                return ResourceManager.GetString("GetFilePosition_offset (in bytes) (0)_Name", resourceCulture);
            }
        }
        
        internal static string GetFilePosition_refnum_Description {
            get {
                return ResourceManager.GetString("GetFilePosition_refnum_Description", resourceCulture);
            }
        }
        
        internal static string GetFilePosition_refnum_Name {
            get {
                return ResourceManager.GetString("GetFilePosition_refnum_Name", resourceCulture);
            }
        }
        
        internal static string GetFilePosition_refnum_out_Description {
            get {
                return ResourceManager.GetString("GetFilePosition_refnum out_Description", resourceCulture);
            }
        }
        
        internal static string GetFilePosition_refnum_out_Name {
            get {
                return ResourceManager.GetString("GetFilePosition_refnum out_Name", resourceCulture);
            }
        }
        
        internal static string GetFileSize_Description {
            get {
                return ResourceManager.GetString("GetFileSize_Description", resourceCulture);
            }
        }
        
        internal static string GetFileSize_error_in_Description {
            get {
                return ResourceManager.GetString("GetFileSize_error in_Description", resourceCulture);
            }
        }
        
        internal static string GetFileSize_error_in_Name {
            get {
                return ResourceManager.GetString("GetFileSize_error in_Name", resourceCulture);
            }
        }
        
        internal static string GetFileSize_error_out_Description {
            get {
                return ResourceManager.GetString("GetFileSize_error out_Description", resourceCulture);
            }
        }
        
        internal static string GetFileSize_error_out_Name {
            get {
                return ResourceManager.GetString("GetFileSize_error out_Name", resourceCulture);
            }
        }
        
        internal static string GetFileSize_file_Description {
            get {
                return ResourceManager.GetString("GetFileSize_file_Description", resourceCulture);
            }
        }
        
        internal static string GetFileSize_file_Name {
            get {
                return ResourceManager.GetString("GetFileSize_file_Name", resourceCulture);
            }
        }
        
        internal static string GetFileSize_Name {
            get {
                return ResourceManager.GetString("GetFileSize_Name", resourceCulture);
            }
        }
        
        internal static string GetFileSize_refnum_out_Description {
            get {
                return ResourceManager.GetString("GetFileSize_refnum out_Description", resourceCulture);
            }
        }
        
        internal static string GetFileSize_refnum_out_Name {
            get {
                return ResourceManager.GetString("GetFileSize_refnum out_Name", resourceCulture);
            }
        }
        
        internal static string GetFileSize_size__in_bytes__Description {
            get {
                return ResourceManager.GetString("GetFileSize_size (in bytes)_Description", resourceCulture);
            }
        }
        
        internal static string GetFileSize_size__in_bytes__Name {
            get {
                return ResourceManager.GetString("GetFileSize_size (in bytes)_Name", resourceCulture);
            }
        }
        
        internal static string GetMatrixDiagonal_column_Name {
            get {
                return ResourceManager.GetString("GetMatrixDiagonal_column_Name", resourceCulture);
            }
        }
        
        internal static string GetMatrixDiagonal_Description {
            get {
                return ResourceManager.GetString("GetMatrixDiagonal_Description", resourceCulture);
            }
        }
        
        internal static string GetMatrixDiagonal_matrix_diagonal_Name {
            get {
                return ResourceManager.GetString("GetMatrixDiagonal_matrix diagonal_Name", resourceCulture);
            }
        }
        
        internal static string GetMatrixDiagonal_matrix_Name {
            get {
                return ResourceManager.GetString("GetMatrixDiagonal_matrix_Name", resourceCulture);
            }
        }
        
        internal static string GetMatrixDiagonal_Name {
            get {
                return ResourceManager.GetString("GetMatrixDiagonal_Name", resourceCulture);
            }
        }
        
        internal static string GetMatrixDiagonal_row_Name {
            get {
                return ResourceManager.GetString("GetMatrixDiagonal_row_Name", resourceCulture);
            }
        }
        
        internal static string GetMatrixElements_column_Name {
            get {
                return ResourceManager.GetString("GetMatrixElements_column_Name", resourceCulture);
            }
        }
        
        internal static string GetMatrixElements_Description {
            get {
                return ResourceManager.GetString("GetMatrixElements_Description", resourceCulture);
            }
        }
        
        internal static string GetMatrixElements_element_Name {
            get {
                return ResourceManager.GetString("GetMatrixElements_element_Name", resourceCulture);
            }
        }
        
        internal static string GetMatrixElements_matrix_Name {
            get {
                return ResourceManager.GetString("GetMatrixElements_matrix_Name", resourceCulture);
            }
        }
        
        internal static string GetMatrixElements_Name {
            get {
                return ResourceManager.GetString("GetMatrixElements_Name", resourceCulture);
            }
        }
        
        internal static string GetMatrixElements_row_Name {
            get {
                return ResourceManager.GetString("GetMatrixElements_row_Name", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_checked_Description {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_checked_Description", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_checked_Name {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_checked_Name", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_Description {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_Description", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_enabled_Description {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_enabled_Description", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_enabled_Name {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_enabled_Name", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_error_in_Description {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_error in_Description", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_error_in_Name {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_error in_Name", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_error_out_Description {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_error out_Description", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_error_out_Name {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_error out_Name", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_itemName_Description {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_itemName_Description", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_itemName_Name {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_itemName_Name", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_itemTag_Description {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_itemTag_Description", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_itemTag_Name {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_itemTag_Name", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_Name {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_Name", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_reference_in_Description {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_reference in_Description", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_reference_in_Name {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_reference in_Name", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_reference_out_Description {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_reference out_Description", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_reference_out_Name {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_reference out_Name", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_shortcut_Description {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_shortcut_Description", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_shortcut_Name {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_shortcut_Name", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_subMenuTags_Description {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_subMenuTags_Description", resourceCulture);
            }
        }
        
        internal static string GetMenuItemInfo_subMenuTags_Name {
            get {
                return ResourceManager.GetString("GetMenuItemInfo_subMenuTags_Name", resourceCulture);
            }
        }
        
        internal static string GetNotifierStatus_error_in__no_error__Description {
            get {
                return ResourceManager.GetString("GetNotifierStatus_error in (no error)_Description", resourceCulture);
            }
        }
        
        internal static string GetNotifierStatus_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("GetNotifierStatus_error in (no error)_Name", resourceCulture);
            }
        }
        
        internal static string GetNotifierStatus_error_out_Description {
            get {
                return ResourceManager.GetString("GetNotifierStatus_error out_Description", resourceCulture);
            }
        }
        
        internal static string GetNotifierStatus_error_out_Name {
            get {
                return ResourceManager.GetString("GetNotifierStatus_error out_Name", resourceCulture);
            }
        }
        
        internal static string GetNotifierStatus_latest_notification_Description {
            get {
                return ResourceManager.GetString("GetNotifierStatus_latest notification_Description", resourceCulture);
            }
        }
        
        internal static string GetNotifierStatus_latest_notification_Name {
            get {
                return ResourceManager.GetString("GetNotifierStatus_latest notification_Name", resourceCulture);
            }
        }
        
        internal static string GetNotifierStatus_Name {
            get {
                return ResourceManager.GetString("GetNotifierStatus_Name", resourceCulture);
            }
        }
        
        internal static string GetNotifierStatus_notifier_Description {
            get {
                return ResourceManager.GetString("GetNotifierStatus_notifier_Description", resourceCulture);
            }
        }
        
        internal static string GetNotifierStatus_notifier_Name {
            get {
                return ResourceManager.GetString("GetNotifierStatus_notifier_Name", resourceCulture);
            }
        }
        
        internal static string GetNotifierStatus_notifier_name_Description {
            get {
                return ResourceManager.GetString("GetNotifierStatus_notifier name_Description", resourceCulture);
            }
        }
        
        internal static string GetNotifierStatus_notifier_name_Name {
            get {
                return ResourceManager.GetString("GetNotifierStatus_notifier name_Name", resourceCulture);
            }
        }
        
        internal static string GetNotifierStatus_notifier_out_Description {
            get {
                return ResourceManager.GetString("GetNotifierStatus_notifier out_Description", resourceCulture);
            }
        }
        
        internal static string GetNotifierStatus_notifier_out_Name {
            get {
                return ResourceManager.GetString("GetNotifierStatus_notifier out_Name", resourceCulture);
            }
        }
        
        internal static string GetNotifierStatus_number_waiting_Description {
            get {
                return ResourceManager.GetString("GetNotifierStatus_number waiting_Description", resourceCulture);
            }
        }
        
        internal static string GetNotifierStatus_number_waiting_Name {
            get {
                return ResourceManager.GetString("GetNotifierStatus_number waiting_Name", resourceCulture);
            }
        }
        
        internal static string GetNotiiferStatus_error_out_Name {
            get {
                return ResourceManager.GetString("GetNotiiferStatus_error out_Name", resourceCulture);
            }
        }
        
        internal static string GetNotiiferStatus_notifier_name_Name {
            get {
                return ResourceManager.GetString("GetNotiiferStatus_notifier name_Name", resourceCulture);
            }
        }
        
        internal static string GetPanelImage_Description {
            get {
                return ResourceManager.GetString("GetPanelImage_Description", resourceCulture);
            }
        }
        
        internal static string GetPanelImage_ErrorIn_Description {
            get {
                return ResourceManager.GetString("GetPanelImage_ErrorIn_Description", resourceCulture);
            }
        }
        
        internal static string GetPanelImage_ErrorIn_Name {
            get {
                return ResourceManager.GetString("GetPanelImage_ErrorIn_Name", resourceCulture);
            }
        }
        
        internal static string GetPanelImage_ErrorOut_Description {
            get {
                return ResourceManager.GetString("GetPanelImage_ErrorOut_Description", resourceCulture);
            }
        }
        
        internal static string GetPanelImage_ErrorOut_Name {
            get {
                return ResourceManager.GetString("GetPanelImage_ErrorOut_Name", resourceCulture);
            }
        }
        
        internal static string GetPanelImage_ImageData_Description {
            get {
                return ResourceManager.GetString("GetPanelImage_ImageData_Description", resourceCulture);
            }
        }
        
        internal static string GetPanelImage_ImageData_Name {
            get {
                return ResourceManager.GetString("GetPanelImage_ImageData_Name", resourceCulture);
            }
        }
        
        internal static string GetPanelImage_Name {
            get {
                return ResourceManager.GetString("GetPanelImage_Name", resourceCulture);
            }
        }
        
        internal static string GetPanelImage_ReferenceIn_Description {
            get {
                return ResourceManager.GetString("GetPanelImage_ReferenceIn_Description", resourceCulture);
            }
        }
        
        internal static string GetPanelImage_ReferenceIn_Name {
            get {
                return ResourceManager.GetString("GetPanelImage_ReferenceIn_Name", resourceCulture);
            }
        }
        
        internal static string GetPanelImage_ReferenceOut_Description {
            get {
                return ResourceManager.GetString("GetPanelImage_ReferenceOut_Description", resourceCulture);
            }
        }
        
        internal static string GetPanelImage_ReferenceOut_Name {
            get {
                return ResourceManager.GetString("GetPanelImage_ReferenceOut_Name", resourceCulture);
            }
        }
        
        internal static string GetPermissions_error_in_Name {
            get {
                return ResourceManager.GetString("GetPermissions_error in_Name", resourceCulture);
            }
        }
        
        internal static string GetPermissions_error_out_Name {
            get {
                return ResourceManager.GetString("GetPermissions_error out_Name", resourceCulture);
            }
        }
        
        internal static string GetPermissions_group_Name {
            get {
                return ResourceManager.GetString("GetPermissions_group_Name", resourceCulture);
            }
        }
        
        internal static string GetPermissions_Name {
            get {
                return ResourceManager.GetString("GetPermissions_Name", resourceCulture);
            }
        }
        
        internal static string GetPermissions_owner_Name {
            get {
                return ResourceManager.GetString("GetPermissions_owner_Name", resourceCulture);
            }
        }
        
        internal static string GetPermissions_path_Name {
            get {
                return ResourceManager.GetString("GetPermissions_path_Name", resourceCulture);
            }
        }
        
        internal static string GetPermissions_path_out_Name {
            get {
                return ResourceManager.GetString("GetPermissions_path out_Name", resourceCulture);
            }
        }
        
        internal static string GetPermissions_permissions_Name {
            get {
                return ResourceManager.GetString("GetPermissions_permissions_Name", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus___elements_in_queue_Description {
            get {
                return ResourceManager.GetString("GetQueueStatus_# elements in queue_Description", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus___elements_in_queue_Name {
            get {
                return ResourceManager.GetString("GetQueueStatus_# elements in queue_Name", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus___pending_insert_Description {
            get {
                return ResourceManager.GetString("GetQueueStatus_# pending insert_Description", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus___pending_insert_Name {
            get {
                return ResourceManager.GetString("GetQueueStatus_# pending insert_Name", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus___pending_remove_Description {
            get {
                return ResourceManager.GetString("GetQueueStatus_# pending remove_Description", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus___pending_remove_Name {
            get {
                return ResourceManager.GetString("GetQueueStatus_# pending remove_Name", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus_Description {
            get {
                return ResourceManager.GetString("GetQueueStatus_Description", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus_elements_Description {
            get {
                return ResourceManager.GetString("GetQueueStatus_elements_Description", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus_elements_Name {
            get {
                return ResourceManager.GetString("GetQueueStatus_elements_Name", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus_error_in_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("GetQueueStatus_error in_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus_error_in_Description {
            get {
                return ResourceManager.GetString("GetQueueStatus_error in_Description", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus_error_in_Name {
            get {
                return ResourceManager.GetString("GetQueueStatus_error in_Name", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus_error_out_Description {
            get {
                return ResourceManager.GetString("GetQueueStatus_error out_Description", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus_error_out_Name {
            get {
                return ResourceManager.GetString("GetQueueStatus_error out_Name", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus_max_queue_size_Description {
            get {
                return ResourceManager.GetString("GetQueueStatus_max queue size_Description", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus_max_queue_size_Name {
            get {
                return ResourceManager.GetString("GetQueueStatus_max queue size_Name", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus_Name {
            get {
                return ResourceManager.GetString("GetQueueStatus_Name", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus_queue_Description {
            get {
                return ResourceManager.GetString("GetQueueStatus_queue_Description", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus_queue_Name {
            get {
                return ResourceManager.GetString("GetQueueStatus_queue_Name", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus_queue_name_Description {
            get {
                return ResourceManager.GetString("GetQueueStatus_queue name_Description", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus_queue_name_Name {
            get {
                return ResourceManager.GetString("GetQueueStatus_queue name_Name", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus_queue_out_Description {
            get {
                return ResourceManager.GetString("GetQueueStatus_queue out_Description", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus_queue_out_Name {
            get {
                return ResourceManager.GetString("GetQueueStatus_queue out_Name", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus_return_elements__DefaultValueText_Name {
            get {
                return ResourceManager.GetString("GetQueueStatus_return elements?_DefaultValueText_Name", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus_return_elements__Description {
            get {
                return ResourceManager.GetString("GetQueueStatus_return elements?_Description", resourceCulture);
            }
        }
        
        internal static string GetQueueStatus_return_elements_Name {
            get {
                return ResourceManager.GetString("GetQueueStatus_return elements_Name", resourceCulture);
            }
        }
        
        internal static string GetSubMatrix_column_1_Name {
            get {
                return ResourceManager.GetString("GetSubMatrix_column 1_Name", resourceCulture);
            }
        }
        
        internal static string GetSubMatrix_column_N_Name {
            get {
                return ResourceManager.GetString("GetSubMatrix_column N_Name", resourceCulture);
            }
        }
        
        internal static string GetSubMatrix_Description {
            get {
                return ResourceManager.GetString("GetSubMatrix_Description", resourceCulture);
            }
        }
        
        internal static string GetSubMatrix_matrix_Name {
            get {
                return ResourceManager.GetString("GetSubMatrix_matrix_Name", resourceCulture);
            }
        }
        
        internal static string GetSubMatrix_Name {
            get {
                return ResourceManager.GetString("GetSubMatrix_Name", resourceCulture);
            }
        }
        
        internal static string GetSubMatrix_row_1_Name {
            get {
                return ResourceManager.GetString("GetSubMatrix_row 1_Name", resourceCulture);
            }
        }
        
        internal static string GetSubMatrix_row_N_Name {
            get {
                return ResourceManager.GetString("GetSubMatrix_row N_Name", resourceCulture);
            }
        }
        
        internal static string GetSubMatrix_submatrix_Name {
            get {
                return ResourceManager.GetString("GetSubMatrix_submatrix_Name", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_default_value_Description {
            get {
                return ResourceManager.GetString("GetVariantAttribute_default value_Description", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_default_value_Name {
            get {
                return ResourceManager.GetString("GetVariantAttribute_default value_Name", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_Description {
            get {
                return ResourceManager.GetString("GetVariantAttribute_Description", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_error_in_Description {
            get {
                return ResourceManager.GetString("GetVariantAttribute_error in_Description", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_error_in_Name {
            get {
                return ResourceManager.GetString("GetVariantAttribute_error in_Name", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_error_out_Description {
            get {
                return ResourceManager.GetString("GetVariantAttribute_error out_Description", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_error_out_Name {
            get {
                return ResourceManager.GetString("GetVariantAttribute_error out_Name", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_found__Description {
            get {
                return ResourceManager.GetString("GetVariantAttribute_found?_Description", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_found__Name {
            get {
                return ResourceManager.GetString("GetVariantAttribute_found?_Name", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_Name {
            get {
                return ResourceManager.GetString("GetVariantAttribute_Name", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_name_Description {
            get {
                return ResourceManager.GetString("GetVariantAttribute_name_Description", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_name_Name {
            get {
                return ResourceManager.GetString("GetVariantAttribute_name_Name", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_names_Description {
            get {
                return ResourceManager.GetString("GetVariantAttribute_names_Description", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_names_Name {
            get {
                return ResourceManager.GetString("GetVariantAttribute_names_Name", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_value_Description {
            get {
                return ResourceManager.GetString("GetVariantAttribute_value_Description", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_value_Name {
            get {
                return ResourceManager.GetString("GetVariantAttribute_value_Name", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_values_Description {
            get {
                return ResourceManager.GetString("GetVariantAttribute_values_Description", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_values_Name {
            get {
                return ResourceManager.GetString("GetVariantAttribute_values_Name", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_variant_Description {
            get {
                return ResourceManager.GetString("GetVariantAttribute_variant_Description", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_variant_Name {
            get {
                return ResourceManager.GetString("GetVariantAttribute_variant_Name", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_variant_out_Description {
            get {
                return ResourceManager.GetString("GetVariantAttribute_variant out_Description", resourceCulture);
            }
        }
        
        internal static string GetVariantAttribute_variant_out_Name {
            get {
                return ResourceManager.GetString("GetVariantAttribute_variant out_Name", resourceCulture);
            }
        }
        
        internal static string GetVolumeInfo_Description {
            get {
                return ResourceManager.GetString("GetVolumeInfo_Description", resourceCulture);
            }
        }
        
        internal static string GetVolumeInfo_error_in_Description {
            get {
                return ResourceManager.GetString("GetVolumeInfo_error in_Description", resourceCulture);
            }
        }
        
        internal static string GetVolumeInfo_error_in_Name {
            get {
                return ResourceManager.GetString("GetVolumeInfo_error in_Name", resourceCulture);
            }
        }
        
        internal static string GetVolumeInfo_error_out_Description {
            get {
                return ResourceManager.GetString("GetVolumeInfo_error out_Description", resourceCulture);
            }
        }
        
        internal static string GetVolumeInfo_error_out_Name {
            get {
                return ResourceManager.GetString("GetVolumeInfo_error out_Name", resourceCulture);
            }
        }
        
        internal static string GetVolumeInfo_free_Description {
            get {
                return ResourceManager.GetString("GetVolumeInfo_free_Description", resourceCulture);
            }
        }
        
        internal static string GetVolumeInfo_free_Name {
            get {
                return ResourceManager.GetString("GetVolumeInfo_free_Name", resourceCulture);
            }
        }
        
        internal static string GetVolumeInfo_Name {
            get {
                return ResourceManager.GetString("GetVolumeInfo_Name", resourceCulture);
            }
        }
        
        internal static string GetVolumeInfo_path_Description {
            get {
                return ResourceManager.GetString("GetVolumeInfo_path_Description", resourceCulture);
            }
        }
        
        internal static string GetVolumeInfo_path_Name {
            get {
                return ResourceManager.GetString("GetVolumeInfo_path_Name", resourceCulture);
            }
        }
        
        internal static string GetVolumeInfo_path_out_Description {
            get {
                return ResourceManager.GetString("GetVolumeInfo_path out_Description", resourceCulture);
            }
        }
        
        internal static string GetVolumeInfo_path_out_Name {
            get {
                return ResourceManager.GetString("GetVolumeInfo_path out_Name", resourceCulture);
            }
        }
        
        internal static string GetVolumeInfo_sector_size_Description {
            get {
                return ResourceManager.GetString("GetVolumeInfo_sector size_Description", resourceCulture);
            }
        }
        
        internal static string GetVolumeInfo_sector_size_Name {
            get {
                return ResourceManager.GetString("GetVolumeInfo_sector size_Name", resourceCulture);
            }
        }
        
        internal static string GetVolumeInfo_size_Description {
            get {
                return ResourceManager.GetString("GetVolumeInfo_size_Description", resourceCulture);
            }
        }
        
        internal static string GetVolumeInfo_size_Name {
            get {
                return ResourceManager.GetString("GetVolumeInfo_size_Name", resourceCulture);
            }
        }
        
        internal static string GetVolumeInfo_volume_path_Description {
            get {
                return ResourceManager.GetString("GetVolumeInfo_volume path_Description", resourceCulture);
            }
        }
        
        internal static string GetVolumeInfo_volume_path_Name {
            get {
                return ResourceManager.GetString("GetVolumeInfo_volume path_Name", resourceCulture);
            }
        }
    }
}
