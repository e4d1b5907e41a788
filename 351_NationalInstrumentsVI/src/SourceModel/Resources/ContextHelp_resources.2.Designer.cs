namespace NationalInstruments.VI.SourceModel.Resources {
    internal partial class ContextHelp_resources {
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
        internal static string DeleteDataValueReference_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("DeleteDataValueReference_error in (no error)_Name", resourceCulture);
            }
        }
        internal static string DeleteDataValueReference_error_out_Description {
            get {
                return ResourceManager.GetString("DeleteDataValueReference_error out_Description", resourceCulture);
            }
        }
        internal static string DeleteDataValueReference_error_out_Name {
            get {
                return ResourceManager.GetString("DeleteDataValueReference_error out_Name", resourceCulture);
            }
        }
        internal static string DeleteDataValueReference_Name {
            get {
                return ResourceManager.GetString("DeleteDataValueReference_Name", resourceCulture);
            }
        }
        internal static string DeleteFileOrFolder_cancelled_Name {
            get {
                return ResourceManager.GetString("DeleteFileOrFolder_cancelled_Name", resourceCulture);
            }
        }
        internal static string DeleteFileOrFolder_confirm__F__Name {
            get {
                return ResourceManager.GetString("DeleteFileOrFolder_confirm (F)_Name", resourceCulture);
            }
        }
        internal static string DeleteFileOrFolder_deleted_path_Name {
            get {
                return ResourceManager.GetString("DeleteFileOrFolder_deleted path_Name", resourceCulture);
            }
        }
        internal static string DeleteFileOrFolder_Description {
            get {
                return ResourceManager.GetString("DeleteFileOrFolder_Description", resourceCulture);
            }
        }
        internal static string DeleteFileOrFolder_entire_hierarchy__F__Name {
            get {
                return ResourceManager.GetString("DeleteFileOrFolder_entire hierarchy (F)_Name", resourceCulture);
            }
        }
        internal static string DeleteFileOrFolder_error_in_Name {
            get {
                return ResourceManager.GetString("DeleteFileOrFolder_error in_Name", resourceCulture);
            }
        }
        internal static string DeleteFileOrFolder_error_out_Name {
            get {
                return ResourceManager.GetString("DeleteFileOrFolder_error out_Name", resourceCulture);
            }
        }
        internal static string DeleteFileOrFolder_Name {
            get {
                return ResourceManager.GetString("DeleteFileOrFolder_Name", resourceCulture);
            }
        }
        internal static string DeleteFileOrFolder_path__use_dialog__DefaultValueText_Name {
            get {
                return ResourceManager.GetString("DeleteFileOrFolder_path (use dialog)_DefaultValueText_Name", resourceCulture);
            }
        }
        internal static string DeleteFileOrFolder_path__use_dialog__Name {
            get {
                return ResourceManager.GetString("DeleteFileOrFolder_path (use dialog)_Name", resourceCulture);
            }
        }
        internal static string DeleteFileOrFolder_prompt__Delete__DefaultValue_Name {
            get {
                return ResourceManager.GetString("DeleteFileOrFolder_prompt (Delete)_DefaultValue_Name", resourceCulture);
            }
        }
        internal static string DeleteFileOrFolder_prompt__Delete__Name {
            get {
                return ResourceManager.GetString("DeleteFileOrFolder_prompt (Delete)_Name", resourceCulture);
            }
        }
        internal static string DeleteFromArray_array_Name {
            get {
                return ResourceManager.GetString("DeleteFromArray_array_Name", resourceCulture);
            }
        }
        internal static string DeleteFromArray_array_w_subset_deleted_Name {
            get {
                return ResourceManager.GetString("DeleteFromArray_array w subset deleted_Name", resourceCulture);
            }
        }
        internal static string DeleteFromArray_deleted_portion_Name {
            get {
                return ResourceManager.GetString("DeleteFromArray_deleted portion_Name", resourceCulture);
            }
        }
        internal static string DeleteFromArray_Description {
            get {
                return ResourceManager.GetString("DeleteFromArray_Description", resourceCulture);
            }
        }
        internal static string DeleteFromArray_index__col__Name {
            get {
                return ResourceManager.GetString("DeleteFromArray_index (col)_Name", resourceCulture);
            }
        }
        internal static string DeleteFromArray_index__dim__0___Name {
            get {
                return ResourceManager.GetString("DeleteFromArray_index (dim {0})_Name", resourceCulture);
            }
        }
        internal static string DeleteFromArray_index__page__Name {
            get {
                return ResourceManager.GetString("DeleteFromArray_index (page)_Name", resourceCulture);
            }
        }
        internal static string DeleteFromArray_index__row__Name {
            get {
                return ResourceManager.GetString("DeleteFromArray_index (row)_Name", resourceCulture);
            }
        }
        internal static string DeleteFromArray_index__vol__Name {
            get {
                return ResourceManager.GetString("DeleteFromArray_index (vol)_Name", resourceCulture);
            }
        }
        internal static string DeleteFromArray_index_Name {
            get {
                return ResourceManager.GetString("DeleteFromArray_index_Name", resourceCulture);
            }
        }
        internal static string DeleteFromArray_length__1__Name {
            get {
                return ResourceManager.GetString("DeleteFromArray_length (1)_Name", resourceCulture);
            }
        }
        internal static string DeleteFromArray_Name {
            get {
                return ResourceManager.GetString("DeleteFromArray_Name", resourceCulture);
            }
        }
        internal static string DeleteMenuItems_error_in_Description {
            get {
                return ResourceManager.GetString("DeleteMenuItems_error in_Description", resourceCulture);
            }
        }
        internal static string DeleteMenuItems_error_in_Name {
            get {
                return ResourceManager.GetString("DeleteMenuItems_error in_Name", resourceCulture);
            }
        }
        internal static string DeleteMenuItems_error_out_Description {
            get {
                return ResourceManager.GetString("DeleteMenuItems_error out_Description", resourceCulture);
            }
        }
        internal static string DeleteMenuItems_error_out_Name {
            get {
                return ResourceManager.GetString("DeleteMenuItems_error out_Name", resourceCulture);
            }
        }
        internal static string DeleteMenuItems_items_Description {
            get {
                return ResourceManager.GetString("DeleteMenuItems_items_Description", resourceCulture);
            }
        }
        internal static string DeleteMenuItems_items_Name {
            get {
                return ResourceManager.GetString("DeleteMenuItems_items_Name", resourceCulture);
            }
        }
        internal static string DeleteMenuItems_menu_tag_Description {
            get {
                return ResourceManager.GetString("DeleteMenuItems_menu tag_Description", resourceCulture);
            }
        }
        internal static string DeleteMenuItems_menu_tag_Name {
            get {
                return ResourceManager.GetString("DeleteMenuItems_menu tag_Name", resourceCulture);
            }
        }
        internal static string DeleteMenuItems_Name {
            get {
                return ResourceManager.GetString("DeleteMenuItems_Name", resourceCulture);
            }
        }
        internal static string DeleteMenuItems_reference_in_Description {
            get {
                return ResourceManager.GetString("DeleteMenuItems_reference in_Description", resourceCulture);
            }
        }
        internal static string DeleteMenuItems_reference_in_Name {
            get {
                return ResourceManager.GetString("DeleteMenuItems_reference in_Name", resourceCulture);
            }
        }
        internal static string DeleteMenuItems_reference_out_Description {
            get {
                return ResourceManager.GetString("DeleteMenuItems_reference out_Description", resourceCulture);
            }
        }
        internal static string DeleteMenuItems_reference_out_Name {
            get {
                return ResourceManager.GetString("DeleteMenuItems_reference out_Name", resourceCulture);
            }
        }
        internal static string DeleteVariantAttribute_error_in_Description {
            get {
                return ResourceManager.GetString("DeleteVariantAttribute_error in_Description", resourceCulture);
            }
        }
        internal static string DeleteVariantAttribute_error_in_Name {
            get {
                return ResourceManager.GetString("DeleteVariantAttribute_error in_Name", resourceCulture);
            }
        }
        internal static string DeleteVariantAttribute_error_out_Descripton {
            get {
                return ResourceManager.GetString("DeleteVariantAttribute_error out_Descripton", resourceCulture);
            }
        }
        internal static string DeleteVariantAttribute_error_out_Name {
            get {
                return ResourceManager.GetString("DeleteVariantAttribute_error out_Name", resourceCulture);
            }
        }
        internal static string DeleteVariantAttribute_found_Description {
            get {
                return ResourceManager.GetString("DeleteVariantAttribute_found_Description", resourceCulture);
            }
        }
        internal static string DeleteVariantAttribute_found_Name {
            get {
                return ResourceManager.GetString("DeleteVariantAttribute_found_Name", resourceCulture);
            }
        }
        internal static string DeleteVariantAttribute_Name {
            get {
                return ResourceManager.GetString("DeleteVariantAttribute_Name", resourceCulture);
            }
        }
        internal static string DeleteVariantAttribute_Name_Description {
            get {
                return ResourceManager.GetString("DeleteVariantAttribute_Name_Description", resourceCulture);
            }
        }
        internal static string DeleteVariantAttribute_name_Name {
            get {
                return ResourceManager.GetString("DeleteVariantAttribute_name_Name", resourceCulture);
            }
        }
        internal static string DeleteVariantAttribute_Variant_In_Description {
            get {
                return ResourceManager.GetString("DeleteVariantAttribute_Variant In_Description", resourceCulture);
            }
        }
        internal static string DeleteVariantAttribute_variant_in_Name {
            get {
                return ResourceManager.GetString("DeleteVariantAttribute_variant in_Name", resourceCulture);
            }
        }
        internal static string DeleteVariantAttribute_Variant_Out_Description {
            get {
                return ResourceManager.GetString("DeleteVariantAttribute_Variant Out_Description", resourceCulture);
            }
        }
        internal static string DeleteVariantAttribute_variant_out_Name {
            get {
                return ResourceManager.GetString("DeleteVariantAttribute_variant out_Name", resourceCulture);
            }
        }
        internal static string DequeueElement_Description {
            get {
                return ResourceManager.GetString("DequeueElement_Description", resourceCulture);
            }
        }
        internal static string DequeueElement_element_Description {
            get {
                return ResourceManager.GetString("DequeueElement_element_Description", resourceCulture);
            }
        }
        internal static string DequeueElement_element_Name {
            get {
                return ResourceManager.GetString("DequeueElement_element_Name", resourceCulture);
            }
        }
        internal static string DequeueElement_error_in_Description {
            get {
                return ResourceManager.GetString("DequeueElement_error in_Description", resourceCulture);
            }
        }
        internal static string DequeueElement_error_in_Name {
            get {
                return ResourceManager.GetString("DequeueElement_error in_Name", resourceCulture);
            }
        }
        internal static string DequeueElement_error_out_Description {
            get {
                return ResourceManager.GetString("DequeueElement_error out_Description", resourceCulture);
            }
        }
        internal static string DequeueElement_error_out_Name {
            get {
                return ResourceManager.GetString("DequeueElement_error out_Name", resourceCulture);
            }
        }
        internal static string DequeueElement_Name {
            get {
                return ResourceManager.GetString("DequeueElement_Name", resourceCulture);
            }
        }
        internal static string DequeueElement_queue_Description {
            get {
                return ResourceManager.GetString("DequeueElement_queue_Description", resourceCulture);
            }
        }
        internal static string DequeueElement_queue_Name {
            get {
                return ResourceManager.GetString("DequeueElement_queue_Name", resourceCulture);
            }
        }
        internal static string DequeueElement_queue_out_Description {
            get {
                return ResourceManager.GetString("DequeueElement_queue out_Description", resourceCulture);
            }
        }
        internal static string DequeueElement_queue_out_Name {
            get {
                return ResourceManager.GetString("DequeueElement_queue out_Name", resourceCulture);
            }
        }
        internal static string DequeueElement_timed_out__Description {
            get {
                return ResourceManager.GetString("DequeueElement_timed out?_Description", resourceCulture);
            }
        }
        internal static string DequeueElement_timed_out__Name {
            get {
                return ResourceManager.GetString("DequeueElement_timed out?_Name", resourceCulture);
            }
        }
        internal static string DequeueElement_timeout_in_ms_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("DequeueElement_timeout in ms_DefaultValueText_Name", resourceCulture);
            }
        }
        internal static string DequeueElement_timeout_in_ms_Description {
            get {
                return ResourceManager.GetString("DequeueElement_timeout in ms_Description", resourceCulture);
            }
        }
        internal static string DequeueElement_timeout_in_ms_Name {
            get {
                return ResourceManager.GetString("DequeueElement_timeout in ms_Name", resourceCulture);
            }
        }
        internal static string DestroyUserEvent_error_in_Description {
            get {
                return ResourceManager.GetString("DestroyUserEvent_error in_Description", resourceCulture);
            }
        }
        internal static string DestroyUserEvent_error_in_Name {
            get {
                return ResourceManager.GetString("DestroyUserEvent_error in_Name", resourceCulture);
            }
        }
        internal static string DestroyUserEvent_error_out_Description {
            get {
                return ResourceManager.GetString("DestroyUserEvent_error out_Description", resourceCulture);
            }
        }
        internal static string DestroyUserEvent_error_out_Name {
            get {
                return ResourceManager.GetString("DestroyUserEvent_error out_Name", resourceCulture);
            }
        }
        internal static string DestroyUserEvent_Name {
            get {
                return ResourceManager.GetString("DestroyUserEvent_Name", resourceCulture);
            }
        }
        internal static string DestroyUserEvent_user_event_Description {
            get {
                return ResourceManager.GetString("DestroyUserEvent_user event_Description", resourceCulture);
            }
        }
        internal static string DestroyUserEvent_user_event_Name {
            get {
                return ResourceManager.GetString("DestroyUserEvent_user event_Name", resourceCulture);
            }
        }
        internal static string DisableDiagram_Name {
            get {
                return ResourceManager.GetString("DisableDiagram_Name", resourceCulture);
            }
        }
        internal static string DisableStructure_Description {
            get {
                return ResourceManager.GetString("DisableStructure_Description", resourceCulture);
            }
        }
        internal static string DisableStructure_Name {
            get {
                return ResourceManager.GetString("DisableStructure_Name", resourceCulture);
            }
        }
        internal static string DisableTunnel_Description {
            get {
                return ResourceManager.GetString("DisableTunnel_Description", resourceCulture);
            }
        }
        internal static string DisableTunnel_inner_Name {
            get {
                return ResourceManager.GetString("DisableTunnel_inner_Name", resourceCulture);
            }
        }
        internal static string DisableTunnel_Name {
            get {
                return ResourceManager.GetString("DisableTunnel_Name", resourceCulture);
            }
        }
        internal static string DisableTunnel_outer_Name {
            get {
                return ResourceManager.GetString("DisableTunnel_outer_Name", resourceCulture);
            }
        }
        internal static string Divide_Description {
            get {
                return ResourceManager.GetString("Divide_Description", resourceCulture);
            }
        }
        internal static string Divide_Name {
            get {
                return ResourceManager.GetString("Divide_Name", resourceCulture);
            }
        }
        internal static string Divide_x_Name {
            get {
                return ResourceManager.GetString("Divide_x_Name", resourceCulture);
            }
        }
        internal static string Divide_x_y_Name {
            get {
                return ResourceManager.GetString("Divide_x/y_Name", resourceCulture);
            }
        }
        internal static string Divide_y_Name {
            get {
                return ResourceManager.GetString("Divide_y_Name", resourceCulture);
            }
        }
        internal static string DotNetMethodCall_Description {
            get {
                return ResourceManager.GetString("DotNetMethodCall_Description", resourceCulture);
            }
        }
        internal static string DotNetMethodCall_Name {
            get {
                return ResourceManager.GetString("DotNetMethodCall_Name", resourceCulture);
            }
        }
        internal static string DownloadGraphImage_Description {
            get {
                return ResourceManager.GetString("DownloadGraphImage_Description", resourceCulture);
            }
        }
        internal static string DownloadGraphImage_error_out_Description {
            get {
                return ResourceManager.GetString("DownloadGraphImage_error out_Description", resourceCulture);
            }
        }
        internal static string DownloadGraphImage_error_out_Name {
            get {
                return ResourceManager.GetString("DownloadGraphImage_error out_Name", resourceCulture);
            }
        }
        internal static string DownloadGraphImage_Name {
            get {
                return ResourceManager.GetString("DownloadGraphImage_Name", resourceCulture);
            }
        }
        internal static string DownloadGraphImage_error_in_Description {
            get {
                return ResourceManager.GetString("DownloadGraphImage_error in_Description", resourceCulture);
            }
        }
        internal static string DownloadGraphImage_error_in_Name {
            get {
                return ResourceManager.GetString("DownloadGraphImage_error in_Name", resourceCulture);
            }
        }
        internal static string DownloadGraphImage_reference_in_Description {
            get {
                return ResourceManager.GetString("DownloadGraphImage_reference in_Description", resourceCulture);
            }
        }
        internal static string DownloadGraphImage_reference_in_Name {
            get {
                return ResourceManager.GetString("DownloadGraphImage_reference in_Name", resourceCulture);
            }
        }
        internal static string DownloadGraphImage_reference_out_Description {
            get {
                return ResourceManager.GetString("DownloadGraphImage_reference out_Description", resourceCulture);
            }
        }
        internal static string DownloadGraphImage_reference_out_Name {
            get {
                return ResourceManager.GetString("DownloadGraphImage_reference out_Name", resourceCulture);
            }
        }
        internal static string DownloadGraphImage_image_name_Description {
            get {
                return ResourceManager.GetString("DownloadGraphImage_image name_Description", resourceCulture);
            }
        }
        internal static string DownloadGraphImage_image_name_Name {
            get {
                return ResourceManager.GetString("DownloadGraphImage_image name_Name", resourceCulture);
            }
        }
        internal static string EnqueueElement_Description {
            get {
                return ResourceManager.GetString("EnqueueElement_Description", resourceCulture);
            }
        }
        internal static string EnqueueElement_element_Description {
            get {
                return ResourceManager.GetString("EnqueueElement_element_Description", resourceCulture);
            }
        }
        internal static string EnqueueElement_element_Name {
            get {
                return ResourceManager.GetString("EnqueueElement_element_Name", resourceCulture);
            }
        }
        internal static string EnqueueElement_error_in_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("EnqueueElement_error in_DefaultValueText_Name", resourceCulture);
            }
        }
        internal static string EnqueueElement_error_in_Description {
            get {
                return ResourceManager.GetString("EnqueueElement_error in_Description", resourceCulture);
            }
        }
        internal static string EnqueueElement_error_in_Name {
            get {
                return ResourceManager.GetString("EnqueueElement_error in_Name", resourceCulture);
            }
        }
        internal static string EnqueueElement_error_out_Description {
            get {
                return ResourceManager.GetString("EnqueueElement_error out_Description", resourceCulture);
            }
        }
        internal static string EnqueueElement_error_out_Name {
            get {
                return ResourceManager.GetString("EnqueueElement_error out_Name", resourceCulture);
            }
        }
        internal static string EnqueueElement_Name {
            get {
                return ResourceManager.GetString("EnqueueElement_Name", resourceCulture);
            }
        }
        internal static string EnqueueElement_queue_Description {
            get {
                return ResourceManager.GetString("EnqueueElement_queue_Description", resourceCulture);
            }
        }
        internal static string EnqueueElement_queue_Name {
            get {
                return ResourceManager.GetString("EnqueueElement_queue_Name", resourceCulture);
            }
        }
        internal static string EnqueueElement_queue_out_Description {
            get {
                return ResourceManager.GetString("EnqueueElement_queue out_Description", resourceCulture);
            }
        }
        internal static string EnqueueElement_queue_out_Name {
            get {
                return ResourceManager.GetString("EnqueueElement_queue out_Name", resourceCulture);
            }
        }
        internal static string EnqueueElement_timed_out__Description {
            get {
                return ResourceManager.GetString("EnqueueElement_timed out?_Description", resourceCulture);
            }
        }
        internal static string EnqueueElement_timed_out__Name {
            get {
                return ResourceManager.GetString("EnqueueElement_timed out?_Name", resourceCulture);
            }
        }
        internal static string EnqueueElement_timeout_in_ms_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("EnqueueElement_timeout in ms_DefaultValueText_Name", resourceCulture);
            }
        }
        internal static string EnqueueElement_timeout_in_ms_Description {
            get {
                return ResourceManager.GetString("EnqueueElement_timeout in ms_Description", resourceCulture);
            }
        }
        internal static string EnqueueElement_timeout_in_ms_Name {
            get {
                return ResourceManager.GetString("EnqueueElement_timeout in ms_Name", resourceCulture);
            }
        }
        internal static string EnqueueElementAtOppositeEnd_Description {
            get {
                return ResourceManager.GetString("EnqueueElementAtOppositeEnd_Description", resourceCulture);
            }
        }
        internal static string EnqueueElementAtOppositeEnd_element_Description {
            get {
                return ResourceManager.GetString("EnqueueElementAtOppositeEnd_element_Description", resourceCulture);
            }
        }
        internal static string EnqueueElementAtOppositeEnd_element_Name {
            get {
                return ResourceManager.GetString("EnqueueElementAtOppositeEnd_element_Name", resourceCulture);
            }
        }
        internal static string EnqueueElementAtOppositeEnd_error_in_Description {
            get {
                return ResourceManager.GetString("EnqueueElementAtOppositeEnd_error in_Description", resourceCulture);
            }
        }
        internal static string EnqueueElementAtOppositeEnd_error_in_Name {
            get {
                return ResourceManager.GetString("EnqueueElementAtOppositeEnd_error in_Name", resourceCulture);
            }
        }
        internal static string EnqueueElementAtOppositeEnd_error_out_Description {
            get {
                return ResourceManager.GetString("EnqueueElementAtOppositeEnd_error out_Description", resourceCulture);
            }
        }
        internal static string EnqueueElementAtOppositeEnd_error_out_Name {
            get {
                return ResourceManager.GetString("EnqueueElementAtOppositeEnd_error out_Name", resourceCulture);
            }
        }
        internal static string EnqueueElementAtOppositeEnd_Name {
            get {
                return ResourceManager.GetString("EnqueueElementAtOppositeEnd_Name", resourceCulture);
            }
        }
        internal static string EnqueueElementAtOppositeEnd_queue_Description {
            get {
                return ResourceManager.GetString("EnqueueElementAtOppositeEnd_queue_Description", resourceCulture);
            }
        }
        internal static string EnqueueElementAtOppositeEnd_queue_Name {
            get {
                return ResourceManager.GetString("EnqueueElementAtOppositeEnd_queue_Name", resourceCulture);
            }
        }
        internal static string EnqueueElementAtOppositeEnd_queue_out_Description {
            get {
                return ResourceManager.GetString("EnqueueElementAtOppositeEnd_queue out_Description", resourceCulture);
            }
        }
        internal static string EnqueueElementAtOppositeEnd_queue_out_Name {
            get {
                return ResourceManager.GetString("EnqueueElementAtOppositeEnd_queue out_Name", resourceCulture);
            }
        }
        internal static string EnqueueElementAtOppositeEnd_timed_out__Description {
            get {
                return ResourceManager.GetString("EnqueueElementAtOppositeEnd_timed out?_Description", resourceCulture);
            }
        }
        internal static string EnqueueElementAtOppositeEnd_timed_out__Name {
            get {
                return ResourceManager.GetString("EnqueueElementAtOppositeEnd_timed out?_Name", resourceCulture);
            }
        }
        internal static string EnqueueElementAtOppositeEnd_timeout_in_ms_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("EnqueueElementAtOppositeEnd_timeout in ms_DefaultValueText_Name", resourceCulture);
            }
        }
        internal static string EnqueueElementAtOppositeEnd_timeout_in_ms_Description {
            get {
                return ResourceManager.GetString("EnqueueElementAtOppositeEnd_timeout in ms_Description", resourceCulture);
            }
        }
        internal static string EnqueueElementAtOppositeEnd_timeout_in_ms_Name {
            get {
                return ResourceManager.GetString("EnqueueElementAtOppositeEnd_timeout in ms_Name", resourceCulture);
            }
        }
        internal static string EventDataNode_Name {
            get {
                return ResourceManager.GetString("EventDataNode_Name", resourceCulture);
            }
        }
        internal static string EventDataNode_NamedTypeFormat_Name {
            get {
                return ResourceManager.GetString("EventDataNode_NamedTypeFormat_Name", resourceCulture);
            }
        }
        internal static string EventDiagram_Name {
            get {
                return ResourceManager.GetString("EventDiagram_Name", resourceCulture);
            }
        }
        internal static string EventFilterNode_NamedTypeFormat_Name {
            get {
                return ResourceManager.GetString("EventFilterNode_NamedTypeFormat_Name", resourceCulture);
            }
        }
        internal static string EventPropertyItemTerminal_Name {
            get {
                return ResourceManager.GetString("EventPropertyItemTerminal_Name", resourceCulture);
            }
        }
        internal static string EventSourceTerminal_Name {
            get {
                return ResourceManager.GetString("EventSourceTerminal_Name", resourceCulture);
            }
        }
        internal static string EventStructure_Name {
            get {
                return ResourceManager.GetString("EventStructure_Name", resourceCulture);
            }
        }
        internal static string EventTimeoutNode_Name {
            get {
                return ResourceManager.GetString("EventTimeoutNode_Name", resourceCulture);
            }
        }
        internal static string Exponential_Description {
            get {
                return ResourceManager.GetString("Exponential_Description", resourceCulture);
            }
        }
        internal static string Exponential_exp_x__Name {
            get {
                return ResourceManager.GetString("Exponential_exp(x)_Name", resourceCulture);
            }
        }
        internal static string Exponential_Name {
            get {
                return ResourceManager.GetString("Exponential_Name", resourceCulture);
            }
        }
        internal static string Exponential_x_Name {
            get {
                return ResourceManager.GetString("Exponential_x_Name", resourceCulture);
            }
        }
        internal static string ExponentialMinus1_Description {
            get {
                return ResourceManager.GetString("ExponentialMinus1_Description", resourceCulture);
            }
        }
        internal static string ExponentialMinus1_exp_x___1_Name {
            get {
                return ResourceManager.GetString("ExponentialMinus1_exp(x) -1_Name", resourceCulture);
            }
        }
        internal static string ExponentialMinus1_Name {
            get {
                return ResourceManager.GetString("ExponentialMinus1_Name", resourceCulture);
            }
        }
        internal static string ExponentialMinus1_x_Name {
            get {
                return ResourceManager.GetString("ExponentialMinus1_x_Name", resourceCulture);
            }
        }
        internal static string FeedbackNode_Description {
            get {
                return ResourceManager.GetString("FeedbackNode_Description", resourceCulture);
            }
        }
        internal static string FeedbackNode_enable__Name {
            get {
                return ResourceManager.GetString("FeedbackNode_enable?_Name", resourceCulture);
            }
        }
        internal static string FeedbackNode_initial_value_Name {
            get {
                return ResourceManager.GetString("FeedbackNode_initial value_Name", resourceCulture);
            }
        }
        internal static string FeedbackNode_input_Name {
            get {
                return ResourceManager.GetString("FeedbackNode_input_Name", resourceCulture);
            }
        }
        internal static string FeedbackNode_Left_NoEnable_Name {
            get {
                return ResourceManager.GetString("FeedbackNode.Left.NoEnable_Name", resourceCulture);
            }
        }
        internal static string FeedbackNode_Left_WithEnable_Name {
            get {
                return ResourceManager.GetString("FeedbackNode.Left.WithEnable_Name", resourceCulture);
            }
        }
        internal static string FeedbackNode_Name {
            get {
                return ResourceManager.GetString("FeedbackNode_Name", resourceCulture);
            }
        }
        internal static string FeedbackNode_output_Name {
            get {
                return ResourceManager.GetString("FeedbackNode_output_Name", resourceCulture);
            }
        }
        internal static string FeedbackNode_Right_NoEnable_Name {
            get {
                return ResourceManager.GetString("FeedbackNode.Right.NoEnable_Name", resourceCulture);
            }
        }
        internal static string FeedbackNode_Right_WithEnable_Name {
            get {
                return ResourceManager.GetString("FeedbackNode.Right.WithEnable_Name", resourceCulture);
            }
        }
        internal static string FileDialog_button_label_DefaultValue_Name {
            get {
                return ResourceManager.GetString("FileDialog_button label_DefaultValue_Name", resourceCulture);
            }
        }
        internal static string FileDialog_button_label_Name {
            get {
                return ResourceManager.GetString("FileDialog_button label_Name", resourceCulture);
            }
        }
        internal static string FileDialog_cancelled_Name {
            get {
                return ResourceManager.GetString("FileDialog_cancelled_Name", resourceCulture);
            }
        }
        internal static string FileDialog_default_name_Name {
            get {
                return ResourceManager.GetString("FileDialog_default name_Name", resourceCulture);
            }
        }
        internal static string FileDialog_error_in_Name {
            get {
                return ResourceManager.GetString("FileDialog_error in_Name", resourceCulture);
            }
        }
        internal static string FileDialog_error_out_Name {
            get {
                return ResourceManager.GetString("FileDialog_error out_Name", resourceCulture);
            }
        }
        internal static string FileDialog_exists_Name {
            get {
                return ResourceManager.GetString("FileDialog_exists_Name", resourceCulture);
            }
        }
        internal static string FileDialog_Name {
            get {
                return ResourceManager.GetString("FileDialog_Name", resourceCulture);
            }
        }
        internal static string FileDialog_pattern__all_files__DefaultValue_Name {
            get {
                return ResourceManager.GetString("FileDialog_pattern (all files)_DefaultValue_Name", resourceCulture);
            }
        }
        internal static string FileDialog_pattern__all_files__Name {
            get {
                return ResourceManager.GetString("FileDialog_pattern (all files)_Name", resourceCulture);
            }
        }
        internal static string FileDialog_pattern_label_DefaultValue_Name {
            get {
                return ResourceManager.GetString("FileDialog_pattern label_DefaultValue_Name", resourceCulture);
            }
        }
    }
}
