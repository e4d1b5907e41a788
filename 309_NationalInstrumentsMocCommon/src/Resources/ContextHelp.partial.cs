/*
 * Serves localized context-help display names, one static string property per resource key. Every
 * property reads its key through a single ResourceManager tied to this class's assembly. That
 * manager is built on the first read of any property and kept in a static field, so later reads
 * reuse it. Each lookup passes the shared Culture value. Setting Culture once therefore changes
 * the language of every later read, and leaving it null makes each lookup follow the calling
 * thread's current UI culture.
 */
using System.Reflection;
using System.Resources;
using System.Windows.Markup;
using NationalInstruments.SourceModel;


namespace NationalInstruments.MocCommon.Resources
{
    /// <summary>
    ///  Strongly-typed and parameterized string resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ContextHelp_resources
    {
        /// <summary>
        /// Stays null until the first read of ResourceManager. After that it holds the one manager
        /// that every property lookup in this class goes through.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Starts as null, and stays null unless Culture is assigned. GetString treats a null
        /// culture as the calling thread's CurrentUICulture, so by default the text follows the UI
        /// language of whichever thread reads a property.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// The class has no instance state because every member is static, so this constructor has
        /// nothing to set up.
        /// </summary>
        internal ContextHelp_resources()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            // Builds the manager on first use instead of in a static constructor. A caller that
            // never reads a string never creates it. Every later call returns the cached instance.
            get
            {
                // A plain reference test. It is true only before the first successful assignment
                // below, so the manager is created only while the field is still empty.
                if (ReferenceEquals(resourceMan, null))
                {
                    // The manager is given this class's assembly, so lookups begin with that
                    // assembly's manifest resources and fall back through the standard
                    // satellite-culture chain. The first argument is the base name used to locate
                    // the resource set.
                    var temp = new global::System.Resources.ResourceManager(
                        "NationalInstruments.MocCommon.Resources.ContextHelp.resources",
                        typeof(ContextHelp_resources).Assembly);
                    // The field is assigned only after construction has finished. Any reader that
                    // sees a non-null field therefore gets a complete manager.
                    resourceMan = temp;
                }
                // Returns the cached manager. Each property getter below calls this getter first,
                // so reading any string can trigger creation.
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            // Returns the override shared by all lookups, or null when no override was set.
            get
            {
                return resourceCulture;
            }
            // The value is stored in a static field, so it affects every thread and every property
            // of this class at once. It does not recreate or clear the manager; only the culture
            // passed to later GetString calls changes.
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Every property from here to the end follows one pattern: it calls GetString with a key
        /// spelled exactly like the property name, plus the shared culture. For example, with
        /// Culture null and a thread UI culture of fr-FR, reading this property first searches
        /// French resources for "Array_Name", then falls back to parent and neutral resources.
        /// GetString returns null when no resource set along that chain holds the key.
        /// </summary>
        internal static string Array_Name
        {
            get { return ResourceManager.GetString("Array_Name", resourceCulture); }
        }

        /// <summary>
        /// The plain name and the "_Out_Name" variant are separate keys. Each can carry its own
        /// text, and renaming one does not affect the other.
        /// </summary>
        internal static string ArrayLiteral_Name
        {
            get { return ResourceManager.GetString("ArrayLiteral_Name", resourceCulture); }
        }

        internal static string ArrayLiteral_Out_Name
        {
            get { return ResourceManager.GetString("ArrayLiteral_Out_Name", resourceCulture); }
        }

        /// <summary>
        /// The bare type name and the "Behavior" name use distinct keys, so a maintainer must add
        /// or rename both when a type is added or renamed.
        /// </summary>
        internal static string Boolean_Name
        {
            get { return ResourceManager.GetString("Boolean_Name", resourceCulture); }
        }

        internal static string BooleanBehavior_Name
        {
            get { return ResourceManager.GetString("BooleanBehavior_Name", resourceCulture); }
        }

        internal static string Cluster_Name
        {
            get { return ResourceManager.GetString("Cluster_Name", resourceCulture); }
        }

        internal static string ClusterBehavior_Name
        {
            get { return ResourceManager.GetString("ClusterBehavior_Name", resourceCulture); }
        }

        /// <summary>
        /// The three cluster-related keys follow the same naming scheme as the array group above,
        /// including the separate "_Out_Name" key.
        /// </summary>
        internal static string ClusterLiteral_Name
        {
            get { return ResourceManager.GetString("ClusterLiteral_Name", resourceCulture); }
        }

        internal static string ClusterLiteral_Out_Name
        {
            get { return ResourceManager.GetString("ClusterLiteral_Out_Name", resourceCulture); }
        }

        internal static string Color_Name
        {
            get { return ResourceManager.GetString("Color_Name", resourceCulture); }
        }

        internal static string ColorBoxBehavior_Name
        {
            get { return ResourceManager.GetString("ColorBoxBehavior_Name", resourceCulture); }
        }

        /// <summary>
        /// The "ConstantInfo" keys are independent strings alongside the type and Behavior names.
        /// Removing one from the resources makes only this property return null.
        /// </summary>
        internal static string ColorBoxConstantInfo_Name
        {
            get { return ResourceManager.GetString("ColorBoxConstantInfo_Name", resourceCulture); }
        }

        internal static string ComboBox_Name
        {
            get { return ResourceManager.GetString("ComboBox_Name", resourceCulture); }
        }

        internal static string ComboBoxBehavior_Name
        {
            get { return ResourceManager.GetString("ComboBoxBehavior_Name", resourceCulture); }
        }

        internal static string ComboBoxConstantInfo_Name
        {
            get { return ResourceManager.GetString("ComboBoxConstantInfo_Name", resourceCulture); }
        }

        /// <summary>
        /// A one-word key like the others. The string text itself is never built or altered in code
        /// here; it comes entirely from the resource set.
        /// </summary>
        internal static string Comment_Name
        {
            get { return ResourceManager.GetString("Comment_Name", resourceCulture); }
        }

        internal static string DataValueReference_Name
        {
            get { return ResourceManager.GetString("DataValueReference_Name", resourceCulture); }
        }

        internal static string DataValueReferenceBehavior_Name
        {
            get { return ResourceManager.GetString("DataValueReferenceBehavior_Name", resourceCulture); }
        }

        internal static string DigitalTableBehavior_Name
        {
            get { return ResourceManager.GetString("DigitalTableBehavior_Name", resourceCulture); }
        }

        internal static string DigitalWaveformBehavior_Name
        {
            get { return ResourceManager.GetString("DigitalWaveformBehavior_Name", resourceCulture); }
        }

        /// <summary>
        /// The key contains no separators apart from the trailing "_Name", which matches the
        /// property name character for character, as the lookup requires.
        /// </summary>
        internal static string DotNetReferenceLiteral_Name
        {
            get { return ResourceManager.GetString("DotNetReferenceLiteral_Name", resourceCulture); }
        }

        internal static string Enum_Name
        {
            get { return ResourceManager.GetString("Enum_Name", resourceCulture); }
        }

        internal static string EnumBehavior_Name
        {
            get { return ResourceManager.GetString("EnumBehavior_Name", resourceCulture); }
        }

        internal static string EnumConstantInfo_Name
        {
            get { return ResourceManager.GetString("EnumConstantInfo_Name", resourceCulture); }
        }

        internal static string ErrorCluster_Name
        {
            get { return ResourceManager.GetString("ErrorCluster_Name", resourceCulture); }
        }

        internal static string ExternalDataValueReference_Name
        {
            get { return ResourceManager.GetString("ExternalDataValueReference_Name", resourceCulture); }
        }

        /// <summary>
        /// Lookups are case-sensitive by default in ResourceManager, so the key's exact casing
        /// matters here as everywhere in this class.
        /// </summary>
        internal static string FixedConstantFacade_Name
        {
            get { return ResourceManager.GetString("FixedConstantFacade_Name", resourceCulture); }
        }

        internal static string GenericRefnumBehavior_Name
        {
            get { return ResourceManager.GetString("GenericRefnumBehavior_Name", resourceCulture); }
        }

        internal static string InstanceDataEntryModel_Name
        {
            get { return ResourceManager.GetString("InstanceDataEntryModel_Name", resourceCulture); }
        }

        internal static string IONameConstant_Name
        {
            get { return ResourceManager.GetString("IONameConstant_Name", resourceCulture); }
        }

        internal static string IONameConstantBehavior_Name
        {
            get { return ResourceManager.GetString("IONameConstantBehavior_Name", resourceCulture); }
        }

        /// <summary>
        /// Like the array and cluster keys, the literal group has a separate "_Out_Name" key for
        /// the output form.
        /// </summary>
        internal static string Literal_Name
        {
            get { return ResourceManager.GetString("Literal_Name", resourceCulture); }
        }

        internal static string Literal_Out_Name
        {
            get { return ResourceManager.GetString("Literal_Out_Name", resourceCulture); }
        }

        internal static string NotARefnumConstant_Name
        {
            get { return ResourceManager.GetString("NotARefnumConstant_Name", resourceCulture); }
        }

        /// <summary>
        /// This starts a run of "Numeric..." keys. Each key matches its property name exactly,
        /// including unusual spellings and casing, and none of the values are computed in code.
        /// </summary>
        internal static string Numeric_Name
        {
            get { return ResourceManager.GetString("Numeric_Name", resourceCulture); }
        }

        /// <summary>
        /// The key string is used exactly as the property is spelled. If the property is renamed
        /// without renaming the resource entry, the getter will return null.
        /// </summary>
        internal static string Numeric1Overe_Name
        {
            get { return ResourceManager.GetString("Numeric1Overe_Name", resourceCulture); }
        }

        internal static string Numeric1OverPi_Name
        {
            get { return ResourceManager.GetString("Numeric1OverPi_Name", resourceCulture); }
        }

        internal static string NumericAvogadroConstant_Name
        {
            get { return ResourceManager.GetString("NumericAvogadroConstant_Name", resourceCulture); }
        }

        internal static string NumericBehavior_Name
        {
            get { return ResourceManager.GetString("NumericBehavior_Name", resourceCulture); }
        }

        internal static string Numerice_Name
        {
            get { return ResourceManager.GetString("Numerice_Name", resourceCulture); }
        }

        internal static string NumericElementaryChargeConstant_Name
        {
            get { return ResourceManager.GetString("NumericElementaryChargeConstant_Name", resourceCulture); }
        }

        internal static string NumericGravitationalConstant_Name
        {
            get { return ResourceManager.GetString("NumericGravitationalConstant_Name", resourceCulture); }
        }

        /// <summary>
        /// As with the neighbouring numeric keys, lowercase letters inside the name are part of the
        /// key. A resource entry with different casing would not be found by a default lookup.
        /// </summary>
        internal static string Numericln10_Name
        {
            get { return ResourceManager.GetString("Numericln10_Name", resourceCulture); }
        }

        internal static string Numericln2_Name
        {
            get { return ResourceManager.GetString("Numericln2_Name", resourceCulture); }
        }

        internal static string NumericlnPi_Name
        {
            get { return ResourceManager.GetString("NumericlnPi_Name", resourceCulture); }
        }

        internal static string NumericLog10e_Name
        {
            get { return ResourceManager.GetString("NumericLog10e_Name", resourceCulture); }
        }

        internal static string NumericMachineEpsilon_Name
        {
            get { return ResourceManager.GetString("NumericMachineEpsilon_Name", resourceCulture); }
        }

        internal static string NumericMolarGasConstant_Name
        {
            get { return ResourceManager.GetString("NumericMolarGasConstant_Name", resourceCulture); }
        }

        /// <summary>
        /// The infinity names, like every string here, are only display text from the resources. No
        /// numeric value is produced by this class.
        /// </summary>
        internal static string NumericNegativeInfinity_Name
        {
            get { return ResourceManager.GetString("NumericNegativeInfinity_Name", resourceCulture); }
        }

        internal static string NumericPi_Name
        {
            get { return ResourceManager.GetString("NumericPi_Name", resourceCulture); }
        }

        internal static string NumericPiOver2_Name
        {
            get { return ResourceManager.GetString("NumericPiOver2_Name", resourceCulture); }
        }

        internal static string NumericPiTimes2_Name
        {
            get { return ResourceManager.GetString("NumericPiTimes2_Name", resourceCulture); }
        }

        internal static string NumericPlanckConstant_Name
        {
            get { return ResourceManager.GetString("NumericPlanckConstant_Name", resourceCulture); }
        }

        internal static string NumericPositiveInfinity_Name
        {
            get { return ResourceManager.GetString("NumericPositiveInfinity_Name", resourceCulture); }
        }

        internal static string NumericRydbergConstant_Name
        {
            get { return ResourceManager.GetString("NumericRydbergConstant_Name", resourceCulture); }
        }

        internal static string NumericSpeedOfLightConstant_Name
        {
            get { return ResourceManager.GetString("NumericSpeedOfLightConstant_Name", resourceCulture); }
        }

        /// <summary>
        /// Refnum-related keys are spread across the alphabetical list rather than grouped. A
        /// search for one should cover the whole class.
        /// </summary>
        internal static string OpaqueRefnumLiteral_Name
        {
            get { return ResourceManager.GetString("OpaqueRefnumLiteral_Name", resourceCulture); }
        }

        internal static string Path_Name
        {
            get { return ResourceManager.GetString("Path_Name", resourceCulture); }
        }

        internal static string PathBehavior_Name
        {
            get { return ResourceManager.GetString("PathBehavior_Name", resourceCulture); }
        }

        /// <summary>
        /// This starts the "Property_&lt;Type&gt;_&lt;Member&gt;_Name" keys, which name individual
        /// properties of behaviors and models. Each is looked up the same way as the type names,
        /// with the same null result when missing.
        /// </summary>
        internal static string Property_ArrayBehavior_DefaultElementValue_Name
        {
            get { return ResourceManager.GetString("Property_ArrayBehavior_DefaultElementValue_Name", resourceCulture); }
        }

        internal static string Property_ArrayBehavior_ElementType_Name
        {
            get { return ResourceManager.GetString("Property_ArrayBehavior_ElementType_Name", resourceCulture); }
        }

        internal static string Property_ArrayBehavior_VisibleColumns_Name
        {
            get { return ResourceManager.GetString("Property_ArrayBehavior_VisibleColumns_Name", resourceCulture); }
        }

        internal static string Property_ArrayBehavior_VisibleRows_Name
        {
            get { return ResourceManager.GetString("Property_ArrayBehavior_VisibleRows_Name", resourceCulture); }
        }

        internal static string Property_ClusterBehavior_AutoArrange_Name
        {
            get { return ResourceManager.GetString("Property_ClusterBehavior_AutoArrange_Name", resourceCulture); }
        }

        internal static string Property_ComboBoxBehavior_AllowDifferentText_Name
        {
            get { return ResourceManager.GetString("Property_ComboBoxBehavior_AllowDifferentText_Name", resourceCulture); }
        }

        internal static string Property_ComboBoxBehavior_ValueType_Name
        {
            get { return ResourceManager.GetString("Property_ComboBoxBehavior_ValueType_Name", resourceCulture); }
        }

        /// <summary>
        /// The ComboBox, Enum and Ring "ConstantInfo" groups each repeat the same four members:
        /// DisplayValue, IsEnabled, Value and ValueType. Each member is a distinct key per type, so
        /// changing one group's text leaves the others unchanged.
        /// </summary>
        internal static string Property_ComboBoxConstantInfo_DisplayValue_Name
        {
            get { return ResourceManager.GetString("Property_ComboBoxConstantInfo_DisplayValue_Name", resourceCulture); }
        }

        internal static string Property_ComboBoxConstantInfo_IsEnabled_Name
        {
            get { return ResourceManager.GetString("Property_ComboBoxConstantInfo_IsEnabled_Name", resourceCulture); }
        }

        internal static string Property_ComboBoxConstantInfo_Value_Name
        {
            get { return ResourceManager.GetString("Property_ComboBoxConstantInfo_Value_Name", resourceCulture); }
        }

        internal static string Property_ComboBoxConstantInfo_ValueType_Name
        {
            get { return ResourceManager.GetString("Property_ComboBoxConstantInfo_ValueType_Name", resourceCulture); }
        }

        internal static string Property_Comment_Text_Name
        {
            get { return ResourceManager.GetString("Property_Comment_Text_Name", resourceCulture); }
        }

        internal static string Property_DockedConstantBehavior_LabelPosition_Name
        {
            get { return ResourceManager.GetString("Property_DockedConstantBehavior_LabelPosition_Name", resourceCulture); }
        }

        internal static string Property_DockedConstantBehavior_UndockedBounds_Name
        {
            get { return ResourceManager.GetString("Property_DockedConstantBehavior_UndockedBounds_Name", resourceCulture); }
        }

        internal static string Property_EnumBehavior_ValueType_Name
        {
            get { return ResourceManager.GetString("Property_EnumBehavior_ValueType_Name", resourceCulture); }
        }

        internal static string Property_EnumConstantInfo_DisplayValue_Name
        {
            get { return ResourceManager.GetString("Property_EnumConstantInfo_DisplayValue_Name", resourceCulture); }
        }

        internal static string Property_EnumConstantInfo_IsEnabled_Name
        {
            get { return ResourceManager.GetString("Property_EnumConstantInfo_IsEnabled_Name", resourceCulture); }
        }

        internal static string Property_EnumConstantInfo_Value_Name
        {
            get { return ResourceManager.GetString("Property_EnumConstantInfo_Value_Name", resourceCulture); }
        }

        internal static string Property_EnumConstantInfo_ValueType_Name
        {
            get { return ResourceManager.GetString("Property_EnumConstantInfo_ValueType_Name", resourceCulture); }
        }

        /// <summary>
        /// Function-definition property names share the same lookup path and culture as every other
        /// string here. Setting Culture changes them together with the rest.
        /// </summary>
        internal static string Property_FunctionDefinition_InlineIntoCaller_Name
        {
            get { return ResourceManager.GetString("Property_FunctionDefinition_InlineIntoCaller_Name", resourceCulture); }
        }

        internal static string Property_FunctionDefinition_Reentrancy_Name
        {
            get { return ResourceManager.GetString("Property_FunctionDefinition_Reentrancy_Name", resourceCulture); }
        }

        internal static string Property_InstanceDataEntryModel_Key_Name
        {
            get { return ResourceManager.GetString("Property_InstanceDataEntryModel_Key_Name", resourceCulture); }
        }

        internal static string Property_InstanceDataEntryModel_Value_Name
        {
            get { return ResourceManager.GetString("Property_InstanceDataEntryModel_Value_Name", resourceCulture); }
        }

        internal static string Property_IONameConstant_Target_Name
        {
            get { return ResourceManager.GetString("Property_IONameConstant_Target_Name", resourceCulture); }
        }

        internal static string Property_IONameConstant_UdrClass_Name
        {
            get { return ResourceManager.GetString("Property_IONameConstant_UdrClass_Name", resourceCulture); }
        }

        internal static string Property_IONameConstant_UdrNamespace_Name
        {
            get { return ResourceManager.GetString("Property_IONameConstant_UdrNamespace_Name", resourceCulture); }
        }

        /// <summary>
        /// The literal's own property names use keys distinct from Literal_Name above. A missing
        /// one here does not affect the type name lookup.
        /// </summary>
        internal static string Property_Literal_Data_Name
        {
            get { return ResourceManager.GetString("Property_Literal_Data_Name", resourceCulture); }
        }

        internal static string Property_Literal_DataType_Name
        {
            get { return ResourceManager.GetString("Property_Literal_DataType_Name", resourceCulture); }
        }

        internal static string Property_NumericBehavior_Interpretation_Name
        {
            get { return ResourceManager.GetString("Property_NumericBehavior_Interpretation_Name", resourceCulture); }
        }

        internal static string Property_NumericBehavior_Radix_Name
        {
            get { return ResourceManager.GetString("Property_NumericBehavior_Radix_Name", resourceCulture); }
        }

        internal static string Property_NumericBehavior_RadixVisibility_Name
        {
            get { return ResourceManager.GetString("Property_NumericBehavior_RadixVisibility_Name", resourceCulture); }
        }

        internal static string Property_NumericBehavior_SearchTerm_Name
        {
            get { return ResourceManager.GetString("Property_NumericBehavior_SearchTerm_Name", resourceCulture); }
        }

        internal static string Property_PathBehavior_SizeToContent_Name
        {
            get { return ResourceManager.GetString("Property_PathBehavior_SizeToContent_Name", resourceCulture); }
        }

        /// <summary>
        /// Placeholder-node property names are ordinary keys. No formatting arguments are applied,
        /// so any placeholders inside the resource text are returned unexpanded.
        /// </summary>
        internal static string Property_PlaceholderNode_Description_Name
        {
            get { return ResourceManager.GetString("Property_PlaceholderNode_Description_Name", resourceCulture); }
        }

        internal static string Property_PlaceholderNode_OriginalNodeName_Name
        {
            get { return ResourceManager.GetString("Property_PlaceholderNode_OriginalNodeName_Name", resourceCulture); }
        }

        internal static string Property_RingBehavior_AllowNonSequentialValues_Name
        {
            get { return ResourceManager.GetString("Property_RingBehavior_AllowNonSequentialValues_Name", resourceCulture); }
        }

        internal static string Property_RingBehavior_ValueType_Name
        {
            get { return ResourceManager.GetString("Property_RingBehavior_ValueType_Name", resourceCulture); }
        }

        internal static string Property_RingConstantInfo_DisplayValue_Name
        {
            get { return ResourceManager.GetString("Property_RingConstantInfo_DisplayValue_Name", resourceCulture); }
        }

        internal static string Property_RingConstantInfo_IsEnabled_Name
        {
            get { return ResourceManager.GetString("Property_RingConstantInfo_IsEnabled_Name", resourceCulture); }
        }

        internal static string Property_RingConstantInfo_Value_Name
        {
            get { return ResourceManager.GetString("Property_RingConstantInfo_Value_Name", resourceCulture); }
        }

        internal static string Property_RingConstantInfo_ValueType_Name
        {
            get { return ResourceManager.GetString("Property_RingConstantInfo_ValueType_Name", resourceCulture); }
        }

        internal static string Property_StringBehavior_SearchTerm_Name
        {
            get { return ResourceManager.GetString("Property_StringBehavior_SearchTerm_Name", resourceCulture); }
        }

        internal static string Property_StringBehavior_SizeToContent_Name
        {
            get { return ResourceManager.GetString("Property_StringBehavior_SizeToContent_Name", resourceCulture); }
        }

        internal static string Property_TimestampBehavior_ValueFormat_Name
        {
            get { return ResourceManager.GetString("Property_TimestampBehavior_ValueFormat_Name", resourceCulture); }
        }

        /// <summary>
        /// The ring type, behavior and constant-info names complete the set that pairs with the
        /// Property_Ring keys listed earlier.
        /// </summary>
        internal static string Ring_Name
        {
            get { return ResourceManager.GetString("Ring_Name", resourceCulture); }
        }

        internal static string RingBehavior_Name
        {
            get { return ResourceManager.GetString("RingBehavior_Name", resourceCulture); }
        }

        internal static string RingConstantInfo_Name
        {
            get { return ResourceManager.GetString("RingConstantInfo_Name", resourceCulture); }
        }

        internal static string String_Name
        {
            get { return ResourceManager.GetString("String_Name", resourceCulture); }
        }

        internal static string StringBehavior_Name
        {
            get { return ResourceManager.GetString("StringBehavior_Name", resourceCulture); }
        }

        /// <summary>
        /// This starts a run of "String..." keys that name string constants. As with the numeric
        /// group, only the display name is read here, never the constant's value.
        /// </summary>
        internal static string StringCarriageReturnConstant_Name
        {
            get { return ResourceManager.GetString("StringCarriageReturnConstant_Name", resourceCulture); }
        }

        internal static string StringEmptyStringConstant_Name
        {
            get { return ResourceManager.GetString("StringEmptyStringConstant_Name", resourceCulture); }
        }

        internal static string StringEndofLineConstant_Name
        {
            get { return ResourceManager.GetString("StringEndofLineConstant_Name", resourceCulture); }
        }

        internal static string StringLineFeedConstant_Name
        {
            get { return ResourceManager.GetString("StringLineFeedConstant_Name", resourceCulture); }
        }

        internal static string StringSpaceConstant_Name
        {
            get { return ResourceManager.GetString("StringSpaceConstant_Name", resourceCulture); }
        }

        internal static string StringTabConstant_Name
        {
            get { return ResourceManager.GetString("StringTabConstant_Name", resourceCulture); }
        }

        /// <summary>
        /// The timestamp keys pair with Property_TimestampBehavior_ValueFormat_Name above. Both
        /// resolve through the same cached manager.
        /// </summary>
        internal static string Timestamp_Name
        {
            get { return ResourceManager.GetString("Timestamp_Name", resourceCulture); }
        }

        internal static string TimestampBehavior_Name
        {
            get { return ResourceManager.GetString("TimestampBehavior_Name", resourceCulture); }
        }

        /// <summary>
        /// The value-class keys cover the literal, its behavior and the model under three separate
        /// names. Each returns null independently if absent.
        /// </summary>
        internal static string ValueClassLiteral_Name
        {
            get { return ResourceManager.GetString("ValueClassLiteral_Name", resourceCulture); }
        }

        internal static string ValueClassLiteralBehavior_Name
        {
            get { return ResourceManager.GetString("ValueClassLiteralBehavior_Name", resourceCulture); }
        }

        internal static string ValueClassModel_Name
        {
            get { return ResourceManager.GetString("ValueClassModel_Name", resourceCulture); }
        }

        internal static string VariantBehavior_Name
        {
            get { return ResourceManager.GetString("VariantBehavior_Name", resourceCulture); }
        }

        internal static string Waveform_Name
        {
            get { return ResourceManager.GetString("Waveform_Name", resourceCulture); }
        }

        /// <summary>
        /// The last lookup in the alphabetical list. A new key added to the resources needs a
        /// matching property here to be reachable through this class.
        /// </summary>
        internal static string WaveformBehavior_Name
        {
            get { return ResourceManager.GetString("WaveformBehavior_Name", resourceCulture); }
        }
    }
}
