/*
 * Exposes context-help text as read-only static string properties, one for each resource key,
 * grouped by the operation and by the terminal the text belongs to. Every getter works the same
 * way: it passes a fixed key literal and the class's resourceCulture to ResourceManager.GetString
 * and returns whatever that call yields. Nothing is stored in this code, so each read performs a
 * fresh lookup, and a change to resourceCulture affects only later reads. The key literal ties a
 * property to its resource entry, not the property name; spaces and punctuation in a key appear as
 * underscores in the identifier.
 */
namespace NationalInstruments.VI.SourceModel.Resources {
    
    
    internal partial class ContextHelp_resources {
        
        /// <summary>
        /// The key "SendNotification_error in (no error)_Description" becomes this identifier by
        /// turning each space, "(" and ")" into "_". So "in (no" becomes "in__no" and "error)_"
        /// becomes "error__". Renaming the property leaves the lookup unchanged, while editing the
        /// literal changes which entry is found.
        /// </summary>
        internal static string SendNotification_error_in__no_error__Description {
            get {
                // The culture is passed as an argument on every call rather than captured once, so
                // the returned text follows resourceCulture as it stands at the moment of the
                // read.
                return ResourceManager.GetString("SendNotification_error in (no error)_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key shares the stem "SendNotification_error in (no error)" with the Description key
        /// above and differs only in its final segment, which is how the name text and the
        /// description text of one terminal are paired.
        /// </summary>
        internal static string SendNotification_error_in__no_error__Name {
            get {
                // The getter adds no fallback, default or check of its own, so how a key absent
                // from the resources is handled depends entirely on ResourceManager.GetString.
                return ResourceManager.GetString("SendNotification_error in (no error)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "error out" has no parentheses, so only its single space turns into an underscore:
        /// "error out_Description" maps to "error_out_Description".
        /// </summary>
        internal static string SendNotification_error_out_Description {
            get {
                return ResourceManager.GetString("SendNotification_error out_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The output terminal's key has its own stem, "error out", and is looked up separately
        /// from "error in (no error)". The input and output texts can therefore differ.
        /// </summary>
        internal static string SendNotification_error_out_Name {
            get {
                return ResourceManager.GetString("SendNotification_error out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// An operation-level key has no terminal segment. It is just the operation name followed
        /// by the kind, here "SendNotification_Name".
        /// </summary>
        internal static string SendNotification_Name {
            get {
                return ResourceManager.GetString("SendNotification_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The terminal "notification" contains no spaces or punctuation, so its key segment and
        /// identifier segment are identical.
        /// </summary>
        internal static string SendNotification_notification_Description {
            get {
                return ResourceManager.GetString("SendNotification_notification_Description", resourceCulture);
            }
        }
        
        internal static string SendNotification_notification_Name {
            get {
                return ResourceManager.GetString("SendNotification_notification_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The input terminal "notifier" and the output terminal "notifier out" are separate keys.
        /// Their identifiers differ only by "_out", so picking the wrong one of the two is easy to
        /// miss.
        /// </summary>
        internal static string SendNotification_notifier_Description {
            get {
                return ResourceManager.GetString("SendNotification_notifier_Description", resourceCulture);
            }
        }
        
        internal static string SendNotification_notifier_Name {
            get {
                return ResourceManager.GetString("SendNotification_notifier_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "notifier out_Description" maps to "notifier_out_Description" through its single space.
        /// The identifier is derived from the key, so the key must keep the space to match its
        /// resource entry.
        /// </summary>
        internal static string SendNotification_notifier_out_Description {
            get {
                return ResourceManager.GetString("SendNotification_notifier out_Description", resourceCulture);
            }
        }
        
        internal static string SendNotification_notifier_out_Name {
            get {
                return ResourceManager.GetString("SendNotification_notifier out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Case is kept exactly as in the key. "Class Type" keeps both capitals and becomes
        /// "Class_Type", with only the space replaced.
        /// </summary>
        internal static string SessionToRefnum_Class_Type_Description {
            get {
                return ResourceManager.GetString("SessionToRefnum_Class Type_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Because several different characters collapse to "_", keys such as "Class Type" and
        /// "Class_Type" would yield the same identifier. The compiler rejects duplicate member
        /// names, so any key added to this class must stay distinct after that collapse.
        /// </summary>
        internal static string SessionToRefnum_Class_Type_Name {
            get {
                return ResourceManager.GetString("SessionToRefnum_Class Type_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// SessionToRefnum uses the same "error in (no error)" terminal wording as
        /// SendNotification, so its identifier ends in "error_in__no_error__" followed by the kind.
        /// </summary>
        internal static string SessionToRefnum_error_in__no_error__Description {
            get {
                return ResourceManager.GetString("SessionToRefnum_error in (no error)_Description", resourceCulture);
            }
        }
        
        internal static string SessionToRefnum_error_in__no_error__Name {
            get {
                return ResourceManager.GetString("SessionToRefnum_error in (no error)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "error out" here maps exactly as it does for SendNotification. The operation prefix
        /// alone keeps the two keys apart.
        /// </summary>
        internal static string SessionToRefnum_error_out_Description {
            get {
                return ResourceManager.GetString("SessionToRefnum_error out_Description", resourceCulture);
            }
        }
        
        internal static string SessionToRefnum_error_out_Name {
            get {
                return ResourceManager.GetString("SessionToRefnum_error out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The operation-level name key for this group has no terminal segment, which is what sets
        /// it apart from the "SessionToRefnum_Refnum_Name" and "SessionToRefnum_Session_Name" keys
        /// nearby.
        /// </summary>
        internal static string SessionToRefnum_Name {
            get {
                return ResourceManager.GetString("SessionToRefnum_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The terminal segment "Refnum" is capitalised in this key, while SetFilePosition uses
        /// lowercase "refnum". The exact text of each key must be kept when editing, whatever the
        /// letter case in similar keys.
        /// </summary>
        internal static string SessionToRefnum_Refnum_Description {
            get {
                return ResourceManager.GetString("SessionToRefnum_Refnum_Description", resourceCulture);
            }
        }
        
        internal static string SessionToRefnum_Refnum_Name {
            get {
                return ResourceManager.GetString("SessionToRefnum_Refnum_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "Session" and "Refnum" are one-word terminals, so their identifiers add no extra
        /// underscores beyond the separators already present in the key.
        /// </summary>
        internal static string SessionToRefnum_Session_Description {
            get {
                return ResourceManager.GetString("SessionToRefnum_Session_Description", resourceCulture);
            }
        }
        
        internal static string SessionToRefnum_Session_Name {
            get {
                return ResourceManager.GetString("SessionToRefnum_Session_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The description of the SetBusy operation itself uses the two-segment key
        /// "SetBusy_Description", with no terminal between the operation and the kind.
        /// </summary>
        internal static string SetBusy_Description {
            get {
                return ResourceManager.GetString("SetBusy_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// SetBusy's input terminal key is "error in" without the "(no error)" suffix that
        /// SendNotification and SessionToRefnum use. Its identifier is therefore
        /// "SetBusy_error_in_..." rather than "error_in__no_error__".
        /// </summary>
        internal static string SetBusy_error_in_Description {
            get {
                return ResourceManager.GetString("SetBusy_error in_Description", resourceCulture);
            }
        }
        
        internal static string SetBusy_error_in_Name {
            get {
                return ResourceManager.GetString("SetBusy_error in_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "SetBusy_error out_Description" maps through one space to
        /// "SetBusy_error_out_Description".
        /// </summary>
        internal static string SetBusy_error_out_Description {
            get {
                return ResourceManager.GetString("SetBusy_error out_Description", resourceCulture);
            }
        }
        
        internal static string SetBusy_error_out_Name {
            get {
                return ResourceManager.GetString("SetBusy_error out_Name", resourceCulture);
            }
        }
        
        internal static string SetBusy_Name {
            get {
                return ResourceManager.GetString("SetBusy_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "reference in" becomes "reference_in" and "reference out" becomes "reference_out". Each
        /// is a separate key with its own Name and Description entries.
        /// </summary>
        internal static string SetBusy_reference_in_Description {
            get {
                return ResourceManager.GetString("SetBusy_reference in_Description", resourceCulture);
            }
        }
        
        internal static string SetBusy_reference_in_Name {
            get {
                return ResourceManager.GetString("SetBusy_reference in_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The output reference terminal has its own description key, so its text is looked up
        /// independently of the input reference's text.
        /// </summary>
        internal static string SetBusy_reference_out_Description {
            get {
                return ResourceManager.GetString("SetBusy_reference out_Description", resourceCulture);
            }
        }
        
        internal static string SetBusy_reference_out_Name {
            get {
                return ResourceManager.GetString("SetBusy_reference out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The terminal here is "control name", so the identifier contains lowercase "name" from
        /// the terminal and then "_Description" as the kind. The lowercase "name" is part of the
        /// key and cannot be dropped.
        /// </summary>
        internal static string SetControlValue_control_name_Description {
            get {
                return ResourceManager.GetString("SetControlValue_control name_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This identifier ends in "control_name_Name": the first "name" comes from the terminal
        /// "control name" and the final "Name" is the kind segment. Both belong in the key
        /// "SetControlValue_control name_Name".
        /// </summary>
        internal static string SetControlValue_control_name_Name {
            get {
                return ResourceManager.GetString("SetControlValue_control name_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "control value" maps through its space to "control_value", keeping the value terminal's
        /// text apart from the "control name" entries.
        /// </summary>
        internal static string SetControlValue_control_value_Description {
            get {
                return ResourceManager.GetString("SetControlValue_control value_Description", resourceCulture);
            }
        }
        
        internal static string SetControlValue_control_value_Name {
            get {
                return ResourceManager.GetString("SetControlValue_control value_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The operation-level description key "SetControlValue_Description" has no terminal
        /// segment, unlike the parameter keys around it.
        /// </summary>
        internal static string SetControlValue_Description {
            get {
                return ResourceManager.GetString("SetControlValue_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// SetControlValue follows SetBusy in using "error in" without "(no error)", so the key is
        /// "SetControlValue_error in_Description".
        /// </summary>
        internal static string SetControlValue_error_in_Description {
            get {
                return ResourceManager.GetString("SetControlValue_error in_Description", resourceCulture);
            }
        }
        
        internal static string SetControlValue_error_in_Name {
            get {
                return ResourceManager.GetString("SetControlValue_error in_Name", resourceCulture);
            }
        }
        
        internal static string SetControlValue_error_out_Description {
            get {
                return ResourceManager.GetString("SetControlValue_error out_Description", resourceCulture);
            }
        }
        
        internal static string SetControlValue_error_out_Name {
            get {
                return ResourceManager.GetString("SetControlValue_error out_Name", resourceCulture);
            }
        }
        
        internal static string SetControlValue_Name {
            get {
                return ResourceManager.GetString("SetControlValue_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "reference in" and "reference out" here carry the "SetControlValue_" prefix, so they are
        /// looked up apart from SetBusy's identically worded terminals.
        /// </summary>
        internal static string SetControlValue_reference_in_Description {
            get {
                return ResourceManager.GetString("SetControlValue_reference in_Description", resourceCulture);
            }
        }
        
        internal static string SetControlValue_reference_in_Name {
            get {
                return ResourceManager.GetString("SetControlValue_reference in_Name", resourceCulture);
            }
        }
        
        internal static string SetControlValue_reference_out_Description {
            get {
                return ResourceManager.GetString("SetControlValue_reference out_Description", resourceCulture);
            }
        }
        
        internal static string SetControlValue_reference_out_Name {
            get {
                return ResourceManager.GetString("SetControlValue_reference out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SetDigitalWaveformAttribute accessors here cover only the operation-level
        /// Description and Name keys, so their identifiers equal their keys exactly.
        /// </summary>
        internal static string SetDigitalWaveformAttribute_Description {
            get {
                return ResourceManager.GetString("SetDigitalWaveformAttribute_Description", resourceCulture);
            }
        }
        
        internal static string SetDigitalWaveformAttribute_Name {
            get {
                return ResourceManager.GetString("SetDigitalWaveformAttribute_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "SetFilePosition_Description" is the operation-level description. The terminal keys that
        /// follow add a segment between the operation and the kind.
        /// </summary>
        internal static string SetFilePosition_Description {
            get {
                return ResourceManager.GetString("SetFilePosition_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// SetFilePosition uses "error in" without the "(no error)" suffix, mapping to
        /// "SetFilePosition_error_in_Description".
        /// </summary>
        internal static string SetFilePosition_error_in_Description {
            get {
                return ResourceManager.GetString("SetFilePosition_error in_Description", resourceCulture);
            }
        }
        
        internal static string SetFilePosition_error_in_Name {
            get {
                return ResourceManager.GetString("SetFilePosition_error in_Name", resourceCulture);
            }
        }
        
        internal static string SetFilePosition_error_out_Description {
            get {
                return ResourceManager.GetString("SetFilePosition_error out_Description", resourceCulture);
            }
        }
        
        internal static string SetFilePosition_error_out_Name {
            get {
                return ResourceManager.GetString("SetFilePosition_error out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// In "from (0:start)" the " (" becomes "__", the ":" becomes "_" and the ")_" becomes
        /// "__", giving "from__0_start__". The segment "DefaultValueText" sits between the terminal
        /// and the kind, so this key carries a third kind of text for the terminal, beside its Name
        /// and Description.
        /// </summary>
        internal static string SetFilePosition_from__0_start__DefaultValueText_Name {
            get {
                return ResourceManager.GetString("SetFilePosition_from (0:start)_DefaultValueText_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key shares the stem "SetFilePosition_from (0:start)" with the DefaultValueText key
        /// above. The two identifiers differ only in what follows "from__0_start__".
        /// </summary>
        internal static string SetFilePosition_from__0_start__Description {
            get {
                return ResourceManager.GetString("SetFilePosition_from (0:start)_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The name text of the "from (0:start)" terminal maps the same way, giving
        /// "from__0_start__Name".
        /// </summary>
        internal static string SetFilePosition_from__0_start__Name {
            get {
                return ResourceManager.GetString("SetFilePosition_from (0:start)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The operation-level name key for SetFilePosition is two segments long and needs no
        /// character replacement.
        /// </summary>
        internal static string SetFilePosition_Name {
            get {
                return ResourceManager.GetString("SetFilePosition_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "offset (in bytes) (0)" maps as follows: "offset (" gives "offset__", "in bytes" gives
        /// "in_bytes", ") (" gives "___", "0" stays, and ")_" gives "__". The result is
        /// "offset__in_bytes___0__Description".
        /// </summary>
        internal static string SetFilePosition_offset__in_bytes___0__Description {
            get {
                return ResourceManager.GetString("SetFilePosition_offset (in bytes) (0)_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Name key shares the stem "offset (in bytes) (0)", so its identifier carries the same
        /// run of three underscores between "bytes" and "0".
        /// </summary>
        internal static string SetFilePosition_offset__in_bytes___0__Name {
            get {
                return ResourceManager.GetString("SetFilePosition_offset (in bytes) (0)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The lowercase terminal "refnum" needs no replacement, so its identifier segment matches
        /// the key.
        /// </summary>
        internal static string SetFilePosition_refnum_Description {
            get {
                return ResourceManager.GetString("SetFilePosition_refnum_Description", resourceCulture);
            }
        }
        
        internal static string SetFilePosition_refnum_Name {
            get {
                return ResourceManager.GetString("SetFilePosition_refnum_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "refnum out" becomes "refnum_out". It is a separate key from "refnum", so the output
        /// terminal's text is fetched on its own.
        /// </summary>
        internal static string SetFilePosition_refnum_out_Description {
            get {
                return ResourceManager.GetString("SetFilePosition_refnum out_Description", resourceCulture);
            }
        }
        
        internal static string SetFilePosition_refnum_out_Name {
            get {
                return ResourceManager.GetString("SetFilePosition_refnum out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// SetFileSize is a separate operation prefix, so its keys never collide with
        /// SetFilePosition's, even where the terminal wording matches.
        /// </summary>
        internal static string SetFileSize_Description {
            get {
                return ResourceManager.GetString("SetFileSize_Description", resourceCulture);
            }
        }
        
        internal static string SetFileSize_error_in_Description {
            get {
                return ResourceManager.GetString("SetFileSize_error in_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// "SetFileSize_error in_Name" maps through one space to "SetFileSize_error_in_Name".
        /// </summary>
        internal static string SetFileSize_error_in_Name {
            get {
                return ResourceManager.GetString("SetFileSize_error in_Name", resourceCulture);
            }
        }
        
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
        
        /// <summary>
        /// SetFileSize's input terminal is "file" but its output terminal is "refnum out". Input
        /// and output keys do not share a stem here, so neither can be derived from the other.
        /// </summary>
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
        
        /// <summary>
        /// "refnum out" maps to "refnum_out", the same as for SetFilePosition. Only the operation
        /// prefix tells the two keys apart.
        /// </summary>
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
        
        /// <summary>
        /// "size (in bytes)" maps through " (" to "__", the inner space to "_" and ")_" to "__",
        /// giving "size__in_bytes__Description".
        /// </summary>
        internal static string SetFileSize_size__in_bytes__Description {
            get {
                return ResourceManager.GetString("SetFileSize_size (in bytes)_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Name key for "size (in bytes)" maps identically, ending in "size__in_bytes__Name".
        /// </summary>
        internal static string SetFileSize_size__in_bytes__Name {
            get {
                return ResourceManager.GetString("SetFileSize_size (in bytes)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SetMatrixDiagonal terminal accessors here read only Name keys. A caller reading this
        /// group's terminals gets each terminal's name text from these accessors.
        /// </summary>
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
        
        /// <summary>
        /// The terminal "matrix" needs no replacement, so the key and identifier segments are the
        /// same.
        /// </summary>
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
        
        /// <summary>
        /// "new diagonal" becomes "new_diagonal" through its single space.
        /// </summary>
        internal static string SetMatrixDiagonal_new_diagonal_Name {
            get {
                return ResourceManager.GetString("SetMatrixDiagonal_new diagonal_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "output matrix" becomes "output_matrix". It is distinct from the "matrix" input key
        /// because the word "output" is part of the terminal segment.
        /// </summary>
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
        
        /// <summary>
        /// SetMatrixElements mirrors SetMatrixDiagonal's terminal set of column, matrix, row and
        /// output matrix. The operation prefix keeps each pair of keys apart.
        /// </summary>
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
        
        /// <summary>
        /// "new element" maps to "new_element", the counterpart of SetMatrixDiagonal's "new
        /// diagonal".
        /// </summary>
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
        
        /// <summary>
        /// The terminal "checked" is one word, so "SetMenuItemInfo_checked_Description" needs no
        /// replacement.
        /// </summary>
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
        
        /// <summary>
        /// "enabled" maps unchanged, pairing "SetMenuItemInfo_enabled_Description" with the "_Name"
        /// key that follows.
        /// </summary>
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
        
        /// <summary>
        /// SetMenuItemInfo uses "error in" without "(no error)", so its identifier ends in
        /// "error_in_Description".
        /// </summary>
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
        
        /// <summary>
        /// The terminal "itemName" is written in camel case with no space, so the identifier keeps
        /// it exactly as it appears in the key.
        /// </summary>
        internal static string SetMenuItemInfo_itemName_Description {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_itemName_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// "Name" appears twice in this identifier, once inside the terminal "itemName" and once as
        /// the kind segment. Both are needed to match "SetMenuItemInfo_itemName_Name".
        /// </summary>
        internal static string SetMenuItemInfo_itemName_Name {
            get {
                return ResourceManager.GetString("SetMenuItemInfo_itemName_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "itemTag" is likewise camel case and maps unchanged, giving its own Description and Name
        /// pair.
        /// </summary>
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
        
        /// <summary>
        /// "reference in" and "reference out" follow the same mapping as for SetBusy and
        /// SetControlValue, under the "SetMenuItemInfo_" prefix.
        /// </summary>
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
        
        /// <summary>
        /// The "shortcut" terminal completes this operation's terminal set, and its key needs no
        /// replacement.
        /// </summary>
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
        
        /// <summary>
        /// SetOccurrence has operation-level Description and Name keys plus one terminal key,
        /// "occurrence", and none of the three needs any replacement.
        /// </summary>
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
        
        /// <summary>
        /// SetPermissions uses "error in" and "error out" without "(no error)". These accessors
        /// read only Name keys.
        /// </summary>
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
        
        /// <summary>
        /// "new group" and "new owner" each map through a single space, to "new_group" and
        /// "new_owner".
        /// </summary>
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
        
        /// <summary>
        /// "path" and "path out" are separate keys, so the input and output path terminals get
        /// separate name texts.
        /// </summary>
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
        
        /// <summary>
        /// "permissions" is a one-word terminal, so the identifier segment matches the key.
        /// </summary>
        internal static string SetPermissions_permissions_Name {
            get {
                return ResourceManager.GetString("SetPermissions_permissions_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "column 1" becomes "column_1" and "column N" becomes "column_N". The digit and the
        /// capital letter are kept exactly as they appear in the key.
        /// </summary>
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
        
        /// <summary>
        /// SetSubMatrix uses the same "matrix" and "output matrix" terminal wording as the other
        /// matrix operations, told apart only by the prefix.
        /// </summary>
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
        
        /// <summary>
        /// "new sub matrix" has two spaces, so it maps to "new_sub_matrix".
        /// </summary>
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
        
        /// <summary>
        /// "row 1" and "row N" map like the column keys, to "row_1" and "row_N".
        /// </summary>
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
        
        /// <summary>
        /// SetVariantAttribute's terminals are name, replaced, value, variant and variant out, each
        /// with a Description and a Name key.
        /// </summary>
        internal static string SetVariantAttribute_Description {
            get {
                return ResourceManager.GetString("SetVariantAttribute_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This operation uses "error in" without "(no error)", unlike SetWaveformAttribute below.
        /// </summary>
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
        
        /// <summary>
        /// "SetVariantAttribute_name_Name" and "SetVariantAttribute_Name" differ by a whole
        /// terminal segment, not only by letter case. They remain distinct keys however strictly
        /// the lookup compares case.
        /// </summary>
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
        
        /// <summary>
        /// "replaced" is a one-word terminal, so its key segment is used unchanged.
        /// </summary>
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
        
        /// <summary>
        /// "variant" and "variant out" are separate keys; the output maps to "variant_out".
        /// </summary>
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
        
        /// <summary>
        /// SetWaveformAttribute uses "error in (no error)", like SendNotification, so its
        /// identifier segment is "error_in__no_error__".
        /// </summary>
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
        
        /// <summary>
        /// SetWaveformAttribute's "name", "replaced" and "value" terminals parallel
        /// SetVariantAttribute's, but the different prefix gives them separate resource entries.
        /// </summary>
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
        
        /// <summary>
        /// "waveform" and "waveform out" play the role that "variant" and "variant out" play for
        /// SetVariantAttribute; the output key maps to "waveform_out".
        /// </summary>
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
        
        /// <summary>
        /// The key "Sign_-1, 0, 1_Name" maps as follows: "_-1" becomes "__1" because the "-" turns
        /// into "_", and each ", " pair becomes "__". The result is "Sign__1__0__1_Name".
        /// </summary>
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
        
        /// <summary>
        /// The input terminal "number" needs no replacement, unlike the output key above, whose
        /// terminal segment is "-1, 0, 1".
        /// </summary>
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
        
        /// <summary>
        /// In "sin(x)/x" the "(" , ")" and "/" each become "_", so "sin(x)/x" maps to "sin_x__x"
        /// and the identifier is "Sinc_sin_x__x_Name".
        /// </summary>
        internal static string Sinc_sin_x__x_Name {
            get {
                return ResourceManager.GetString("Sinc_sin(x)/x_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The input terminal "x" maps unchanged, giving "Sinc_x_Name".
        /// </summary>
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
        
        /// <summary>
        /// "Sine_sin(x)_Name" maps through "(" to "_" and ")_" to "__", giving "Sine_sin_x__Name".
        /// </summary>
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
        
        /// <summary>
        /// "cos(x)" maps the same way as "sin(x)", so the key "SineAndCosine_cos(x)_Name" becomes
        /// "SineAndCosine_cos_x__Name".
        /// </summary>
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
        
        /// <summary>
        /// This key differs from "Sine_sin(x)_Name" only in its operation prefix, so the two sin(x)
        /// terminal names are separate entries.
        /// </summary>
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
        
        /// <summary>
        /// Sort1DArray's terminals are "array" and "sorted array", and the output maps to
        /// "sorted_array".
        /// </summary>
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
        
        /// <summary>
        /// Split1DArray has one input array, an "index" and two outputs. "first subarray" and
        /// "second subarray" each map through a single space.
        /// </summary>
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
        
        /// <summary>
        /// SplitNumber has four separate output keys: "hi(x)", "high(x)", "lo(x)" and "low(x)".
        /// Each "(x)_" becomes "_x__", so each key gets its own identifier and entry.
        /// </summary>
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
        
        /// <summary>
        /// The input terminal "x" maps unchanged, giving "SplitNumber_x_Name".
        /// </summary>
        internal static string SplitNumber_x_Name {
            get {
                return ResourceManager.GetString("SplitNumber_x_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The terminal "array" for SpreadsheetStringToArray needs no replacement.
        /// </summary>
        internal static string SpreadsheetStringToArray_array_Name {
            get {
                return ResourceManager.GetString("SpreadsheetStringToArray_array_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "array type" becomes "array_type", and the DefaultValueText segment works as it does for
        /// SetFilePosition: it holds the text for this terminal's default value rather than its
        /// name or description.
        /// </summary>
        internal static string SpreadsheetStringToArray_array_type_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("SpreadsheetStringToArray_array type_DefaultValueText_Name", resourceCulture);
            }
        }
    }
}
