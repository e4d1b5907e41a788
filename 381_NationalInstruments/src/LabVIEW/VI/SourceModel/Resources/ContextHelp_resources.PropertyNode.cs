/*
 * Returns localized text entries through read-only static string properties. Each getter passes
 * one fixed key and the class's resourceCulture to ResourceManager.GetString and returns the
 * result unchanged. Keys follow an Element_Part_Kind pattern: Kind is Name, Description or
 * DefaultValueText, and Part is a terminal label such as "error in" or, under a Property_ prefix,
 * a type and member name. The getters share only ResourceManager and resourceCulture and keep no
 * state of their own. Every read therefore does a fresh lookup, and the getters can be called in
 * any order.
 */
namespace NationalInstruments.LabVIEW.VI.SourceModel.Resources
{
    internal partial class ContextHelp_resources {
        
        /// <summary>
        /// The property name is the key with each character that C# identifiers cannot hold turned
        /// into an underscore. For example, "PickLine_multi-line string_Name" becomes
        /// PickLine_multi_line_string_Name, with both the '-' and the space mapped to '_'. Callers
        /// therefore see the identifier, while the lookup uses the original text.
        /// </summary>
        internal static string PickLine_multi_line_string_Name {
            get {
                // The lookup uses the exact literal here, not the property name. Renaming the
                // property leaves the entry that is read unchanged, but editing this string points
                // the getter at a different entry. Because resourceCulture is read on every call,
                // a change to it shows up on the next read without any change to this getter.
                return ResourceManager.GetString("PickLine_multi-line string_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key has no terminal segment, so it names the PickLine element as a whole. This file
        /// has no PickLine_Description getter, although two of PickLine's terminals have
        /// Description keys below.
        /// </summary>
        internal static string PickLine_Name {
            get {
                return ResourceManager.GetString("PickLine_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key holds the space from "output string". The identifier replaces it with an
        /// underscore, so "PickLine_output string_Description" is read through
        /// PickLine_output_string_Description.
        /// </summary>
        internal static string PickLine_output_string_Description {
            get {
                return ResourceManager.GetString("PickLine_output string_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is paired with the Description getter above through the shared Element_Part prefix.
        /// Only the final segment, Name or Description, picks which of the two entries is returned.
        /// </summary>
        internal static string PickLine_output_string_Name {
            get {
                return ResourceManager.GetString("PickLine_output string_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The terminal label here is the single word "string", so the key needs no character
        /// substitution. The identifier matches the key exactly.
        /// </summary>
        internal static string PickLine_string_Description {
            get {
                return ResourceManager.GetString("PickLine_string_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the Name entry for the same "string" terminal whose Description is read just
        /// above.
        /// </summary>
        internal static string PickLine_string_Name {
            get {
                return ResourceManager.GetString("PickLine_string_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PolarToComplex group has one Description key, for the element itself. Its three
        /// terminals, r, theta and the r * e^(i*theta) result, have only Name keys in this file.
        /// </summary>
        internal static string PolarToComplex_Description {
            get {
                return ResourceManager.GetString("PolarToComplex_Description", resourceCulture);
            }
        }
        
        internal static string PolarToComplex_Name {
            get {
                return ResourceManager.GetString("PolarToComplex_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each of "*", "^", "(" and ")" and each space in the key becomes '_'. Traced: "r *
        /// e^(i*theta)_Name" gives r, then _ _ _ for " * ", then e, then _ _ for "^(", then i, _
        /// for "*", theta, _ for ")", then _Name. The result is r___e__i_theta__Name.
        /// </summary>
        internal static string PolarToComplex_r___e__i_theta__Name {
            get {
                return ResourceManager.GetString("PolarToComplex_r * e^(i*theta)_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key segment "r" has no special characters, so the property name and the key match
        /// exactly.
        /// </summary>
        internal static string PolarToComplex_r_Name {
            get {
                return ResourceManager.GetString("PolarToComplex_r_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This follows the same pattern as the r getter above, with "theta" as the terminal
        /// segment.
        /// </summary>
        internal static string PolarToComplex_theta_Name {
            get {
                return ResourceManager.GetString("PolarToComplex_theta_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like PolarToComplex, this element has a single Description key for the element. Its
        /// terminals, r and theta in and x and y out, have Name keys only.
        /// </summary>
        internal static string PolarToRealAndImaginary_Description {
            get {
                return ResourceManager.GetString("PolarToRealAndImaginary_Description", resourceCulture);
            }
        }
        
        internal static string PolarToRealAndImaginary_Name {
            get {
                return ResourceManager.GetString("PolarToRealAndImaginary_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is separate from PolarToComplex_r_Name even though the terminal label is the
        /// same. Each element's terminals are looked up under that element's own prefix, so the two
        /// entries can differ.
        /// </summary>
        internal static string PolarToRealAndImaginary_r_Name {
            get {
                return ResourceManager.GetString("PolarToRealAndImaginary_r_Name", resourceCulture);
            }
        }
        
        internal static string PolarToRealAndImaginary_theta_Name {
            get {
                return ResourceManager.GetString("PolarToRealAndImaginary_theta_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The x and y terminals of this element have only Name keys, read by this getter and the
        /// next.
        /// </summary>
        internal static string PolarToRealAndImaginary_x_Name {
            get {
                return ResourceManager.GetString("PolarToRealAndImaginary_x_Name", resourceCulture);
            }
        }
        
        internal static string PolarToRealAndImaginary_y_Name {
            get {
                return ResourceManager.GetString("PolarToRealAndImaginary_y_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key contains "10^x". The '^' cannot appear in an identifier, so the property reads
        /// PowerOf10_10_x_Name. The leading "PowerOf10_" is the element prefix, and "10_x" comes
        /// from the terminal label.
        /// </summary>
        internal static string PowerOf10_10_x_Name {
            get {
                return ResourceManager.GetString("PowerOf10_10^x_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The element Description key sits next to the element Name key and the input and output
        /// terminal Name keys for PowerOf10.
        /// </summary>
        internal static string PowerOf10_Description {
            get {
                return ResourceManager.GetString("PowerOf10_Description", resourceCulture);
            }
        }
        
        internal static string PowerOf10_Name {
            get {
                return ResourceManager.GetString("PowerOf10_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The input terminal "x" maps to this identifier unchanged. The output terminal "10^x"
        /// only maps to a similar name through substitution.
        /// </summary>
        internal static string PowerOf10_x_Name {
            get {
                return ResourceManager.GetString("PowerOf10_x_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is "PowerOf2_2^x_Name". The '^' becomes '_', which gives PowerOf2_2_x_Name. A
        /// later key such as "PowerOf2_2 x_Name" would map to the same identifier and could not be
        /// added as a second property under the same rule.
        /// </summary>
        internal static string PowerOf2_2_x_Name {
            get {
                return ResourceManager.GetString("PowerOf2_2^x_Name", resourceCulture);
            }
        }
        
        internal static string PowerOf2_Description {
            get {
                return ResourceManager.GetString("PowerOf2_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PowerOf2 group has the same shape as PowerOf10: element Description and Name, an x
        /// input and a 2^x output.
        /// </summary>
        internal static string PowerOf2_Name {
            get {
                return ResourceManager.GetString("PowerOf2_Name", resourceCulture);
            }
        }
        
        internal static string PowerOf2_x_Name {
            get {
                return ResourceManager.GetString("PowerOf2_x_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PowerOfX group has two inputs, x and y, and one output labeled "x^y", each read
        /// through its own Name key.
        /// </summary>
        internal static string PowerOfX_Description {
            get {
                return ResourceManager.GetString("PowerOfX_Description", resourceCulture);
            }
        }
        
        internal static string PowerOfX_Name {
            get {
                return ResourceManager.GetString("PowerOfX_Name", resourceCulture);
            }
        }
        
        internal static string PowerOfX_x_Name {
            get {
                return ResourceManager.GetString("PowerOfX_x_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "x^y" becomes x_y, so this identifier comes from a key with '^' and not an underscore.
        /// Any new PowerOfX key that differs from "x^y" only in that middle character, such as "x
        /// y" or "x-y", would map to the same PowerOfX_x_y_Name.
        /// </summary>
        internal static string PowerOfX_x_y_Name {
            get {
                return ResourceManager.GetString("PowerOfX_x^y_Name", resourceCulture);
            }
        }
        
        internal static string PowerOfX_y_Name {
            get {
                return ResourceManager.GetString("PowerOfX_y_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Terminal labels in the PreserveRunTimeClass group contain spaces, such as "error in",
        /// "object in" and "target object". Each space becomes '_' in the identifier, while the key
        /// keeps the space.
        /// </summary>
        internal static string PreserveRunTimeClass_Description {
            get {
                return ResourceManager.GetString("PreserveRunTimeClass_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is "PreserveRunTimeClass_error in_Name". Other elements in this file also have
        /// "error in" keys, each under its own element prefix, so none of them share an entry.
        /// </summary>
        internal static string PreserveRunTimeClass_error_in_Name {
            get {
                return ResourceManager.GetString("PreserveRunTimeClass_error in_Name", resourceCulture);
            }
        }
        
        internal static string PreserveRunTimeClass_error_out_Name {
            get {
                return ResourceManager.GetString("PreserveRunTimeClass_error out_Name", resourceCulture);
            }
        }
        
        internal static string PreserveRunTimeClass_Name {
            get {
                return ResourceManager.GetString("PreserveRunTimeClass_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "object in" and "object out" are separate keys, so the input and output labels can be
        /// changed independently.
        /// </summary>
        internal static string PreserveRunTimeClass_object_in_Name {
            get {
                return ResourceManager.GetString("PreserveRunTimeClass_object in_Name", resourceCulture);
            }
        }
        
        internal static string PreserveRunTimeClass_object_out_Name {
            get {
                return ResourceManager.GetString("PreserveRunTimeClass_object out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "target object" terminal has its own Name key alongside the paired object in and
        /// object out entries.
        /// </summary>
        internal static string PreserveRunTimeClass_target_object_Name {
            get {
                return ResourceManager.GetString("PreserveRunTimeClass_target object_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This element has the fullest set of keys in the file. Almost every terminal has both a
        /// Name and a Description key, and two terminals also have a DefaultValueText key.
        /// </summary>
        internal static string PreviewQueueElement_Description {
            get {
                return ResourceManager.GetString("PreviewQueueElement_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The terminal segment "element" is the same word used elsewhere for the queue item
        /// terminal. Only the PreviewQueueElement prefix ties this entry to this element.
        /// </summary>
        internal static string PreviewQueueElement_element_Description {
            get {
                return ResourceManager.GetString("PreviewQueueElement_element_Description", resourceCulture);
            }
        }
        
        internal static string PreviewQueueElement_element_Name {
            get {
                return ResourceManager.GetString("PreviewQueueElement_element_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// A DefaultValueText key adds a segment between the terminal label and the final Name. It
        /// reads as Element_terminal_DefaultValueText_Name, here "PreviewQueueElement_error
        /// in_DefaultValueText_Name". It is a separate entry from the terminal's own Name key two
        /// getters below.
        /// </summary>
        internal static string PreviewQueueElement_error_in_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("PreviewQueueElement_error in_DefaultValueText_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "error in" terminal of this element has three keys: DefaultValueText_Name above,
        /// this Description and the Name below.
        /// </summary>
        internal static string PreviewQueueElement_error_in_Description {
            get {
                return ResourceManager.GetString("PreviewQueueElement_error in_Description", resourceCulture);
            }
        }
        
        internal static string PreviewQueueElement_error_in_Name {
            get {
                return ResourceManager.GetString("PreviewQueueElement_error in_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "error out" Description and Name keys are paired in the same way as those for "error
        /// in".
        /// </summary>
        internal static string PreviewQueueElement_error_out_Description {
            get {
                return ResourceManager.GetString("PreviewQueueElement_error out_Description", resourceCulture);
            }
        }
        
        internal static string PreviewQueueElement_error_out_Name {
            get {
                return ResourceManager.GetString("PreviewQueueElement_error out_Name", resourceCulture);
            }
        }
        
        internal static string PreviewQueueElement_Name {
            get {
                return ResourceManager.GetString("PreviewQueueElement_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "queue" and "queue out" are separate terminal labels, and each has its own Name and
        /// Description keys.
        /// </summary>
        internal static string PreviewQueueElement_queue_Description {
            get {
                return ResourceManager.GetString("PreviewQueueElement_queue_Description", resourceCulture);
            }
        }
        
        internal static string PreviewQueueElement_queue_Name {
            get {
                return ResourceManager.GetString("PreviewQueueElement_queue_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The space in "queue out" becomes '_', so the key "PreviewQueueElement_queue
        /// out_Description" is read through PreviewQueueElement_queue_out_Description.
        /// </summary>
        internal static string PreviewQueueElement_queue_out_Description {
            get {
                return ResourceManager.GetString("PreviewQueueElement_queue out_Description", resourceCulture);
            }
        }
        
        internal static string PreviewQueueElement_queue_out_Name {
            get {
                return ResourceManager.GetString("PreviewQueueElement_queue out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key ends its terminal label with '?', as in "timed out?". Both the space and the '?'
        /// become '_', and the separator before Description follows, which gives the double
        /// underscore in timed_out__Description.
        /// </summary>
        internal static string PreviewQueueElement_timed_out__Description {
            get {
                return ResourceManager.GetString("PreviewQueueElement_timed out?_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This traces the same way as the Description above: "timed out?_Name" becomes
        /// timed_out__Name.
        /// </summary>
        internal static string PreviewQueueElement_timed_out__Name {
            get {
                return ResourceManager.GetString("PreviewQueueElement_timed out?_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the second DefaultValueText key for this element, for the "timeout in ms"
        /// terminal. Each of its two spaces becomes '_', which gives
        /// timeout_in_ms_DefaultValueText_Name.
        /// </summary>
        internal static string PreviewQueueElement_timeout_in_ms_DefaultValueText_Name {
            get {
                return ResourceManager.GetString("PreviewQueueElement_timeout in ms_DefaultValueText_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key text "timeout in ms" differs from "timed out?" above, so the two terminals never
        /// share an entry despite the similar wording.
        /// </summary>
        internal static string PreviewQueueElement_timeout_in_ms_Description {
            get {
                return ResourceManager.GetString("PreviewQueueElement_timeout in ms_Description", resourceCulture);
            }
        }
        
        internal static string PreviewQueueElement_timeout_in_ms_Name {
            get {
                return ResourceManager.GetString("PreviewQueueElement_timeout in ms_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Primitive keys have no terminal segment, only an element-level Description and Name.
        /// </summary>
        internal static string Primitive_Description {
            get {
                return ResourceManager.GetString("Primitive_Description", resourceCulture);
            }
        }
        
        internal static string Primitive_Name {
            get {
                return ResourceManager.GetString("Primitive_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Property_ keys follow Property_Type_Member_Name and have only Name entries. Their
        /// segments contain no spaces or symbols, so every identifier in this block equals its key.
        /// For example, Property_ArrayIndex_Rank_Name reads "Property_ArrayIndex_Rank_Name".
        /// </summary>
        internal static string Property_ArrayIndex_Rank_Name {
            get {
                return ResourceManager.GetString("Property_ArrayIndex_Rank_Name", resourceCulture);
            }
        }
        
        internal static string Property_ArrayIndex_VerticalChunkCount_Name {
            get {
                return ResourceManager.GetString("Property_ArrayIndex_VerticalChunkCount_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Rank keys appear under several array types, such as ArrayIndex, ArraySubset,
        /// DeleteFromArray, InsertIntoArray and ReplaceArraySubset. The type segment keeps each one
        /// a separate entry.
        /// </summary>
        internal static string Property_ArraySubset_Rank_Name {
            get {
                return ResourceManager.GetString("Property_ArraySubset_Rank_Name", resourceCulture);
            }
        }
        
        internal static string Property_ArrayToCluster_NumberOfClusterElements_Name {
            get {
                return ResourceManager.GetString("Property_ArrayToCluster_NumberOfClusterElements_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The type segment here is BuildArray and the member is ConcatenateInputs. The key is
        /// composed of exactly those two segments between the Property_ prefix and _Name.
        /// </summary>
        internal static string Property_BuildArray_ConcatenateInputs_Name {
            get {
                return ResourceManager.GetString("Property_BuildArray_ConcatenateInputs_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The CaseDiagram and CaseStructure keys are separate families because the type segment
        /// differs, even where the member segment is the same.
        /// </summary>
        internal static string Property_CaseDiagram_Pattern_Name {
            get {
                return ResourceManager.GetString("Property_CaseDiagram_Pattern_Name", resourceCulture);
            }
        }
        
        internal static string Property_CaseStructure_DataType_Name {
            get {
                return ResourceManager.GetString("Property_CaseStructure_DataType_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Default and DefaultCase are distinct members with distinct keys. Neither getter falls
        /// back to the other, so each entry must exist on its own.
        /// </summary>
        internal static string Property_CaseStructure_Default_Name {
            get {
                return ResourceManager.GetString("Property_CaseStructure_Default_Name", resourceCulture);
            }
        }
        
        internal static string Property_CaseStructure_DefaultCase_Name {
            get {
                return ResourceManager.GetString("Property_CaseStructure_DefaultCase_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Selected and SelectedCase follow the same rule as Default and DefaultCase: two keys, two
        /// separate entries.
        /// </summary>
        internal static string Property_CaseStructure_Selected_Name {
            get {
                return ResourceManager.GetString("Property_CaseStructure_Selected_Name", resourceCulture);
            }
        }
        
        internal static string Property_CaseStructure_SelectedCase_Name {
            get {
                return ResourceManager.GetString("Property_CaseStructure_SelectedCase_Name", resourceCulture);
            }
        }
        
        internal static string Property_CaseStructure_UserSelectorBounds_Name {
            get {
                return ResourceManager.GetString("Property_CaseStructure_UserSelectorBounds_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ClusterModel keys cover three members: AutoArrange, ClusterType and Value. Each maps
        /// one-to-one to a getter.
        /// </summary>
        internal static string Property_ClusterModel_AutoArrange_Name {
            get {
                return ResourceManager.GetString("Property_ClusterModel_AutoArrange_Name", resourceCulture);
            }
        }
        
        internal static string Property_ClusterModel_ClusterType_Name {
            get {
                return ResourceManager.GetString("Property_ClusterModel_ClusterType_Name", resourceCulture);
            }
        }
        
        internal static string Property_ClusterModel_Value_Name {
            get {
                return ResourceManager.GetString("Property_ClusterModel_Value_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The member segment ComparisonMode is read only under the ComparisonNode type.
        /// </summary>
        internal static string Property_ComparisonNode_ComparisonMode_Name {
            get {
                return ResourceManager.GetString("Property_ComparisonNode_ComparisonMode_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// DataItem and DataItemName are two members of DataAccessor with two separate keys. They
        /// should not be confused with the Property_DataItem_ family, which starts with DataItem as
        /// the type segment.
        /// </summary>
        internal static string Property_DataAccessor_DataItem_Name {
            get {
                return ResourceManager.GetString("Property_DataAccessor_DataItem_Name", resourceCulture);
            }
        }
        
        internal static string Property_DataAccessor_DataItemName_Name {
            get {
                return ResourceManager.GetString("Property_DataAccessor_DataItemName_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Property_DataItem_ family has the most members of any type in this file, running
        /// through SideIndex. Each is a plain key with no symbols.
        /// </summary>
        internal static string Property_DataItem_AdaptToDiagramType_Name {
            get {
                return ResourceManager.GetString("Property_DataItem_AdaptToDiagramType_Name", resourceCulture);
            }
        }
        
        internal static string Property_DataItem_BufferSize_Name {
            get {
                return ResourceManager.GetString("Property_DataItem_BufferSize_Name", resourceCulture);
            }
        }
        
        internal static string Property_DataItem_CallDirection_Name {
            get {
                return ResourceManager.GetString("Property_DataItem_CallDirection_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// CallIndex, CallDirection and CallUsage are three separate keys that share only a prefix
        /// in the member segment.
        /// </summary>
        internal static string Property_DataItem_CallIndex_Name {
            get {
                return ResourceManager.GetString("Property_DataItem_CallIndex_Name", resourceCulture);
            }
        }
        
        internal static string Property_DataItem_CallUsage_Name {
            get {
                return ResourceManager.GetString("Property_DataItem_CallUsage_Name", resourceCulture);
            }
        }
        
        internal static string Property_DataItem_CompiledName_Name {
            get {
                return ResourceManager.GetString("Property_DataItem_CompiledName_Name", resourceCulture);
            }
        }
        
        internal static string Property_DataItem_CurrentValue_Name {
            get {
                return ResourceManager.GetString("Property_DataItem_CurrentValue_Name", resourceCulture);
            }
        }
        
        internal static string Property_DataItem_DataType_Name {
            get {
                return ResourceManager.GetString("Property_DataItem_DataType_Name", resourceCulture);
            }
        }
        
        internal static string Property_DataItem_DefaultValue_Name {
            get {
                return ResourceManager.GetString("Property_DataItem_DefaultValue_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// HotSpot and ListViewHotSpot are separate members, so each has its own entry.
        /// </summary>
        internal static string Property_DataItem_HotSpot_Name {
            get {
                return ResourceManager.GetString("Property_DataItem_HotSpot_Name", resourceCulture);
            }
        }
        
        internal static string Property_DataItem_IsLatched_Name {
            get {
                return ResourceManager.GetString("Property_DataItem_IsLatched_Name", resourceCulture);
            }
        }
        
        internal static string Property_DataItem_ListViewHotSpot_Name {
            get {
                return ResourceManager.GetString("Property_DataItem_ListViewHotSpot_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "Name" appears twice in this key. The first is the member segment and the second is the
        /// Kind suffix that every key in this block ends with.
        /// </summary>
        internal static string Property_DataItem_Name_Name {
            get {
                return ResourceManager.GetString("Property_DataItem_Name_Name", resourceCulture);
            }
        }
        
        internal static string Property_DataItem_PreferredDirection_Name {
            get {
                return ResourceManager.GetString("Property_DataItem_PreferredDirection_Name", resourceCulture);
            }
        }
        
        internal static string Property_DataItem_SideIndex_Name {
            get {
                return ResourceManager.GetString("Property_DataItem_SideIndex_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the DeleteFromArray Rank key, which is separate from the other array types' Rank
        /// keys.
        /// </summary>
        internal static string Property_DeleteFromArray_Rank_Name {
            get {
                return ResourceManager.GetString("Property_DeleteFromArray_Rank_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DisableDiagram and DisableStructure keys mirror the CaseDiagram and CaseStructure
        /// pair, with Pattern under the diagram type and Default under the structure type.
        /// </summary>
        internal static string Property_DisableDiagram_Pattern_Name {
            get {
                return ResourceManager.GetString("Property_DisableDiagram_Pattern_Name", resourceCulture);
            }
        }
        
        internal static string Property_DisableStructure_Default_Name {
            get {
                return ResourceManager.GetString("Property_DisableStructure_Default_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FeedbackNode keys cover four members: ArrowDirection, DelayCount,
        /// EnableTerminalVisible and InitializerType.
        /// </summary>
        internal static string Property_FeedbackNode_ArrowDirection_Name {
            get {
                return ResourceManager.GetString("Property_FeedbackNode_ArrowDirection_Name", resourceCulture);
            }
        }
        
        internal static string Property_FeedbackNode_DelayCount_Name {
            get {
                return ResourceManager.GetString("Property_FeedbackNode_DelayCount_Name", resourceCulture);
            }
        }
        
        internal static string Property_FeedbackNode_EnableTerminalVisible_Name {
            get {
                return ResourceManager.GetString("Property_FeedbackNode_EnableTerminalVisible_Name", resourceCulture);
            }
        }
        
        internal static string Property_FeedbackNode_InitializerType_Name {
            get {
                return ResourceManager.GetString("Property_FeedbackNode_InitializerType_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FloatToFixed keys span four types: Session, SessionManager, Terminal and VI. The
        /// type segment, not the member, tells apart members that share names such as DataType and
        /// Value across families.
        /// </summary>
        internal static string Property_FloatToFixedSession_ConversionState_Name {
            get {
                return ResourceManager.GetString("Property_FloatToFixedSession_ConversionState_Name", resourceCulture);
            }
        }
        
        internal static string Property_FloatToFixedSession_SessionId_Name {
            get {
                return ResourceManager.GetString("Property_FloatToFixedSession_SessionId_Name", resourceCulture);
            }
        }
        
        internal static string Property_FloatToFixedSession_TestBenchName_Name {
            get {
                return ResourceManager.GetString("Property_FloatToFixedSession_TestBenchName_Name", resourceCulture);
            }
        }
        
        internal static string Property_FloatToFixedSession_UpdateTime_Name {
            get {
                return ResourceManager.GetString("Property_FloatToFixedSession_UpdateTime_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// ActiveSessionId is under the SessionManager type and SessionId is under Session. They
        /// are separate keys.
        /// </summary>
        internal static string Property_FloatToFixedSessionManager_ActiveSessionId_Name {
            get {
                return ResourceManager.GetString("Property_FloatToFixedSessionManager_ActiveSessionId_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Property_FloatToFixedTerminal_DataType_Name is a separate key from the
        /// Property_DataItem_ and Property_CaseStructure_ DataType keys.
        /// </summary>
        internal static string Property_FloatToFixedTerminal_DataType_Name {
            get {
                return ResourceManager.GetString("Property_FloatToFixedTerminal_DataType_Name", resourceCulture);
            }
        }
        
        internal static string Property_FloatToFixedTerminal_IsComplex_Name {
            get {
                return ResourceManager.GetString("Property_FloatToFixedTerminal_IsComplex_Name", resourceCulture);
            }
        }
        
        internal static string Property_FloatToFixedTerminal_IsConstantTerminal_Name {
            get {
                return ResourceManager.GetString("Property_FloatToFixedTerminal_IsConstantTerminal_Name", resourceCulture);
            }
        }
        
        internal static string Property_FloatToFixedTerminal_TerminalId_Name {
            get {
                return ResourceManager.GetString("Property_FloatToFixedTerminal_TerminalId_Name", resourceCulture);
            }
        }
        
        internal static string Property_FloatToFixedTerminal_TerminalName_Name {
            get {
                return ResourceManager.GetString("Property_FloatToFixedTerminal_TerminalName_Name", resourceCulture);
            }
        }
        
        internal static string Property_FloatToFixedTerminal_TerminalPath_Name {
            get {
                return ResourceManager.GetString("Property_FloatToFixedTerminal_TerminalPath_Name", resourceCulture);
            }
        }
        
        internal static string Property_FloatToFixedTerminal_Value_Name {
            get {
                return ResourceManager.GetString("Property_FloatToFixedTerminal_Value_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FloatToFixedVI type has two members, IsTopLevel and VIName.
        /// </summary>
        internal static string Property_FloatToFixedVI_IsTopLevel_Name {
            get {
                return ResourceManager.GetString("Property_FloatToFixedVI_IsTopLevel_Name", resourceCulture);
            }
        }
        
        internal static string Property_FloatToFixedVI_VIName_Name {
            get {
                return ResourceManager.GetString("Property_FloatToFixedVI_VIName_Name", resourceCulture);
            }
        }
        
        internal static string Property_FrontPanel_WindowTitleOption_Name {
            get {
                return ResourceManager.GetString("Property_FrontPanel_WindowTitleOption_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The member segment InvertedTerminals is read under GrowableArithmeticNode only.
        /// </summary>
        internal static string Property_GrowableArithmeticNode_InvertedTerminals_Name {
            get {
                return ResourceManager.GetString("Property_GrowableArithmeticNode_InvertedTerminals_Name", resourceCulture);
            }
        }
        
        internal static string Property_GuidelinePanelModel_PanelSizeDirections_Name {
            get {
                return ResourceManager.GetString("Property_GuidelinePanelModel_PanelSizeDirections_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// IncludeHighLimit and IncludeLowLimit are two keys under the same InRangeAndCoerce type.
        /// </summary>
        internal static string Property_InRangeAndCoerce_IncludeHighLimit_Name {
            get {
                return ResourceManager.GetString("Property_InRangeAndCoerce_IncludeHighLimit_Name", resourceCulture);
            }
        }
        
        internal static string Property_InRangeAndCoerce_IncludeLowLimit_Name {
            get {
                return ResourceManager.GetString("Property_InRangeAndCoerce_IncludeLowLimit_Name", resourceCulture);
            }
        }
        
        internal static string Property_InsertIntoArray_Rank_Name {
            get {
                return ResourceManager.GetString("Property_InsertIntoArray_Rank_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The LabelModel keys cover alignment, owner, lock state, X and Y offsets, text and text
        /// color, with one key per member.
        /// </summary>
        internal static string Property_LabelModel_HorizontalContentAlignment_Name {
            get {
                return ResourceManager.GetString("Property_LabelModel_HorizontalContentAlignment_Name", resourceCulture);
            }
        }
        
        internal static string Property_LabelModel_LabelAlignment_Name {
            get {
                return ResourceManager.GetString("Property_LabelModel_LabelAlignment_Name", resourceCulture);
            }
        }
        
        internal static string Property_LabelModel_LabelOwner_Name {
            get {
                return ResourceManager.GetString("Property_LabelModel_LabelOwner_Name", resourceCulture);
            }
        }
        
        internal static string Property_LabelModel_Locked_Name {
            get {
                return ResourceManager.GetString("Property_LabelModel_Locked_Name", resourceCulture);
            }
        }
        
        internal static string Property_LabelModel_OffsetX_Name {
            get {
                return ResourceManager.GetString("Property_LabelModel_OffsetX_Name", resourceCulture);
            }
        }
        
        internal static string Property_LabelModel_OffsetY_Name {
            get {
                return ResourceManager.GetString("Property_LabelModel_OffsetY_Name", resourceCulture);
            }
        }
        
        internal static string Property_LabelModel_Text_Name {
            get {
                return ResourceManager.GetString("Property_LabelModel_Text_Name", resourceCulture);
            }
        }
        
        internal static string Property_LabelModel_TextColor_Name {
            get {
                return ResourceManager.GetString("Property_LabelModel_TextColor_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// RightRegister and RightShiftRegister are both members of LeftShiftRegister and each has
        /// its own key. RightShiftRegister_LeftShiftRegister further down covers the reverse link
        /// under the other type.
        /// </summary>
        internal static string Property_LeftShiftRegister_RightRegister_Name {
            get {
                return ResourceManager.GetString("Property_LeftShiftRegister_RightRegister_Name", resourceCulture);
            }
        }
        
        internal static string Property_LeftShiftRegister_RightShiftRegister_Name {
            get {
                return ResourceManager.GetString("Property_LeftShiftRegister_RightShiftRegister_Name", resourceCulture);
            }
        }
        
        internal static string Property_LoopCondition_LoopConditionMode_Name {
            get {
                return ResourceManager.GetString("Property_LoopCondition_LoopConditionMode_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The LoopCondition and LoopTunnel keys each have a single member in this file.
        /// </summary>
        internal static string Property_LoopTunnel_AutoIndex_Name {
            get {
                return ResourceManager.GetString("Property_LoopTunnel_AutoIndex_Name", resourceCulture);
            }
        }
        
        internal static string Property_MultiplyAccumulate_AccumulatorMode_Name {
            get {
                return ResourceManager.GetString("Property_MultiplyAccumulate_AccumulatorMode_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The NativeMethodCall keys cover four members: MethodDefinition,
        /// SelectedMethodCallTarget, ShowParameterNames and Terminals.
        /// </summary>
        internal static string Property_NativeMethodCall_MethodDefinition_Name {
            get {
                return ResourceManager.GetString("Property_NativeMethodCall_MethodDefinition_Name", resourceCulture);
            }
        }
        
        internal static string Property_NativeMethodCall_SelectedMethodCallTarget_Name {
            get {
                return ResourceManager.GetString("Property_NativeMethodCall_SelectedMethodCallTarget_Name", resourceCulture);
            }
        }
        
        internal static string Property_NativeMethodCall_ShowParameterNames_Name {
            get {
                return ResourceManager.GetString("Property_NativeMethodCall_ShowParameterNames_Name", resourceCulture);
            }
        }
        
        internal static string Property_NativeMethodCall_Terminals_Name {
            get {
                return ResourceManager.GetString("Property_NativeMethodCall_Terminals_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// These Property_PropertyNode_ keys are in the Property_ family. They are separate from
        /// the PropertyNode_ keys further down, which have no Property_ prefix and include
        /// Description entries.
        /// </summary>
        internal static string Property_PropertyNode_HasErrorTerminals_Name {
            get {
                return ResourceManager.GetString("Property_PropertyNode_HasErrorTerminals_Name", resourceCulture);
            }
        }
        
        internal static string Property_PropertyNode_IgnoreErrorsInsideNode_Name {
            get {
                return ResourceManager.GetString("Property_PropertyNode_IgnoreErrorsInsideNode_Name", resourceCulture);
            }
        }
        
        internal static string Property_PropertyNode_InstanceDataType_Name {
            get {
                return ResourceManager.GetString("Property_PropertyNode_InstanceDataType_Name", resourceCulture);
            }
        }
        
        internal static string Property_PropertyNode_NameFormat_Name {
            get {
                return ResourceManager.GetString("Property_PropertyNode_NameFormat_Name", resourceCulture);
            }
        }
        
        internal static string Property_PropertyNode_PropertyItem_Name {
            get {
                return ResourceManager.GetString("Property_PropertyNode_PropertyItem_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The member name RestrictToSameWordLength maps straight to the identifier because it
        /// contains no symbols.
        /// </summary>
        internal static string Property_ReinterpretNumber_RestrictToSameWordLength_Name {
            get {
                return ResourceManager.GetString("Property_ReinterpretNumber_RestrictToSameWordLength_Name", resourceCulture);
            }
        }
        
        internal static string Property_ReplaceArraySubset_Rank_Name {
            get {
                return ResourceManager.GetString("Property_ReplaceArraySubset_Rank_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the counterpart to the LeftShiftRegister member keys above, with the type and
        /// member segments swapped.
        /// </summary>
        internal static string Property_RightShiftRegister_LeftShiftRegister_Name {
            get {
                return ResourceManager.GetString("Property_RightShiftRegister_LeftShiftRegister_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last key in the Property_ family here, with StackedStructureTunnel as the
        /// type and DefaultIfUnwired as the member.
        /// </summary>
        internal static string Property_StackedStructureTunnel_DefaultIfUnwired_Name {
            get {
                return ResourceManager.GetString("Property_StackedStructureTunnel_DefaultIfUnwired_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// PropertyItemTerminal keys have no Property_ prefix, so they form their own family with
        /// an element-level Name and a NoPropertyPath Name.
        /// </summary>
        internal static string PropertyItemTerminal_Name {
            get {
                return ResourceManager.GetString("PropertyItemTerminal_Name", resourceCulture);
            }
        }
        
        internal static string PropertyItemTerminal_NoPropertyPath_Name {
            get {
                return ResourceManager.GetString("PropertyItemTerminal_NoPropertyPath_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is "PropertyNode_#si_Name". The '#' cannot start an identifier segment and
        /// becomes '_', which joins the separator before it into the double underscore of
        /// PropertyNode__si_Name.
        /// </summary>
        internal static string PropertyNode__si_Name {
            get {
                return ResourceManager.GetString("PropertyNode_#si_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// DefaultTerminalIn and DefaultTerminalOut are a pair of keys, read through this getter
        /// and the next.
        /// </summary>
        internal static string PropertyNode_DefaultTerminalIn_Name {
            get {
                return ResourceManager.GetString("PropertyNode_DefaultTerminalIn_Name", resourceCulture);
            }
        }
        
        internal static string PropertyNode_DefaultTerminalOut_Name {
            get {
                return ResourceManager.GetString("PropertyNode_DefaultTerminalOut_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This element's "error in" and "error out" keys have only Name entries, while several
        /// other elements also have Description entries for their error terminals.
        /// </summary>
        internal static string PropertyNode_error_in_Name {
            get {
                return ResourceManager.GetString("PropertyNode_error in_Name", resourceCulture);
            }
        }
        
        internal static string PropertyNode_error_out_Name {
            get {
                return ResourceManager.GetString("PropertyNode_error out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// FPGAInterface has a Name and Description pair under the PropertyNode prefix, as do the
        /// InstanceInFormat, InstanceOutFormat and NamedTypeFormat pairs that follow.
        /// </summary>
        internal static string PropertyNode_FPGAInterface_Description {
            get {
                return ResourceManager.GetString("PropertyNode_FPGAInterface_Description", resourceCulture);
            }
        }
        
        internal static string PropertyNode_FPGAInterface_Name {
            get {
                return ResourceManager.GetString("PropertyNode_FPGAInterface_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// InstanceInFormat and InstanceOutFormat are separate keys, each with its own Name and
        /// Description.
        /// </summary>
        internal static string PropertyNode_InstanceInFormat_Description {
            get {
                return ResourceManager.GetString("PropertyNode_InstanceInFormat_Description", resourceCulture);
            }
        }
        
        internal static string PropertyNode_InstanceInFormat_Name {
            get {
                return ResourceManager.GetString("PropertyNode_InstanceInFormat_Name", resourceCulture);
            }
        }
        
        internal static string PropertyNode_InstanceOutFormat_Description {
            get {
                return ResourceManager.GetString("PropertyNode_InstanceOutFormat_Description", resourceCulture);
            }
        }
        
        internal static string PropertyNode_InstanceOutFormat_Name {
            get {
                return ResourceManager.GetString("PropertyNode_InstanceOutFormat_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PropertyNode element Name key has no Part segment. In this file, no
        /// PropertyNode_Description key goes with it.
        /// </summary>
        internal static string PropertyNode_Name {
            get {
                return ResourceManager.GetString("PropertyNode_Name", resourceCulture);
            }
        }
        
        internal static string PropertyNode_NamedTypeFormat_Description {
            get {
                return ResourceManager.GetString("PropertyNode_NamedTypeFormat_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last PropertyNode pair, NamedTypeFormat Name, which goes with the
        /// Description just above.
        /// </summary>
        internal static string PropertyNode_NamedTypeFormat_Name {
            get {
                return ResourceManager.GetString("PropertyNode_NamedTypeFormat_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// QuotientAndRemainder has an element Description and Name, x and y input Name keys, and
        /// two output Name keys whose labels are formulas.
        /// </summary>
        internal static string QuotientAndRemainder_Description {
            get {
                return ResourceManager.GetString("QuotientAndRemainder_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is "QuotientAndRemainder_floor(x/y)_Name". Each of '(', '/' and ')' becomes '_':
        /// floor, _, x, _, y, _, then _Name. The result is floor_x_y__Name.
        /// </summary>
        internal static string QuotientAndRemainder_floor_x_y__Name {
            get {
                return ResourceManager.GetString("QuotientAndRemainder_floor(x/y)_Name", resourceCulture);
            }
        }
        
        internal static string QuotientAndRemainder_Name {
            get {
                return ResourceManager.GetString("QuotientAndRemainder_Name", resourceCulture);
            }
        }
        
        internal static string QuotientAndRemainder_x_Name {
            get {
                return ResourceManager.GetString("QuotientAndRemainder_x_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is "QuotientAndRemainder_x-y*floor(x/y)_Name". Traced: x, '-' to _, y, '*' to _,
        /// floor, '(' to _, x, '/' to _, y, ')' to _, then _Name, giving x_y_floor_x_y__Name. It
        /// ends with the same text as the floor getter above and differs only in the leading x_y_.
        /// </summary>
        internal static string QuotientAndRemainder_x_y_floor_x_y__Name {
            get {
                return ResourceManager.GetString("QuotientAndRemainder_x-y*floor(x/y)_Name", resourceCulture);
            }
        }
        
        internal static string QuotientAndRemainder_y_Name {
            get {
                return ResourceManager.GetString("QuotientAndRemainder_y_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// RadiusFitScaleOnce has an element Description and Name and four terminals. Each terminal
        /// has both a Name and a Description key: error in, error out, fit option, and reference in
        /// or out.
        /// </summary>
        internal static string RadiusFitScaleOnce_Description {
            get {
                return ResourceManager.GetString("RadiusFitScaleOnce_Description", resourceCulture);
            }
        }
        
        internal static string RadiusFitScaleOnce_error_in_Description {
            get {
                return ResourceManager.GetString("RadiusFitScaleOnce_error in_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This "error in" key is separate from the matching keys under PreserveRunTimeClass,
        /// PreviewQueueElement and PropertyNode, because only the element prefix differs.
        /// </summary>
        internal static string RadiusFitScaleOnce_error_in_Name {
            get {
                return ResourceManager.GetString("RadiusFitScaleOnce_error in_Name", resourceCulture);
            }
        }
        
        internal static string RadiusFitScaleOnce_error_out_Description {
            get {
                return ResourceManager.GetString("RadiusFitScaleOnce_error out_Description", resourceCulture);
            }
        }
        
        internal static string RadiusFitScaleOnce_error_out_Name {
            get {
                return ResourceManager.GetString("RadiusFitScaleOnce_error out_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The space in "fit option" becomes '_' in the identifier. The key keeps the space.
        /// </summary>
        internal static string RadiusFitScaleOnce_fit_option_Description {
            get {
                return ResourceManager.GetString("RadiusFitScaleOnce_fit option_Description", resourceCulture);
            }
        }
        
        internal static string RadiusFitScaleOnce_fit_option_Name {
            get {
                return ResourceManager.GetString("RadiusFitScaleOnce_fit option_Name", resourceCulture);
            }
        }
        
        internal static string RadiusFitScaleOnce_Name {
            get {
                return ResourceManager.GetString("RadiusFitScaleOnce_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// "reference in" and "reference out" are separate terminals, and each has its own Name and
        /// Description keys.
        /// </summary>
        internal static string RadiusFitScaleOnce_reference_in_Description {
            get {
                return ResourceManager.GetString("RadiusFitScaleOnce_reference in_Description", resourceCulture);
            }
        }
        
        internal static string RadiusFitScaleOnce_reference_in_Name {
            get {
                return ResourceManager.GetString("RadiusFitScaleOnce_reference in_Name", resourceCulture);
            }
        }
        
        internal static string RadiusFitScaleOnce_reference_out_Description {
            get {
                return ResourceManager.GetString("RadiusFitScaleOnce_reference out_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last getter in this part of the class. It reads the Name of the "reference
        /// out" terminal, the pair to the Description just above.
        /// </summary>
        internal static string RadiusFitScaleOnce_reference_out_Name {
            get {
                return ResourceManager.GetString("RadiusFitScaleOnce_reference out_Name", resourceCulture);
            }
        }
    }
}
