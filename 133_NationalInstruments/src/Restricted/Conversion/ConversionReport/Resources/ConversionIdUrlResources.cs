  /*
   * Maps conversion message ids to the help page names used for them.
   * TryGetHelpUrlForConversionMessageId looks an id up in a fixed dictionary, and GeneralLink and
   * ProductUrl expose a general page name and a product address template.
   */
  using System.Collections.Generic;

  namespace NationalInstruments.Restricted.Conversion.ConversionReport.Resources
  {
  internal static class ConversionIdUrlResources
  {
    /// <summary>
    /// The page names are not derived from the ids by rule, so each id needs its own entry. For
    /// example, "PropertyNodePropertyNotSupported" maps to "property-not-supported", and
    /// "SubVINotFound" maps to "subvi-not-found" rather than splitting every capital. Many long ids
    /// use shortened forms, such as "StackedSequenceReplacedByFlatSequence" giving
    /// "stack-seq-replaced-by-flat-seq". The dictionary uses the default comparer, so lookups are
    /// ordinal and case-sensitive. Adding a key that is already present makes the collection
    /// initializer throw while the static field is initialized. That failure appears on the first
    /// use of the class as a TypeInitializationException.
    /// </summary>
    private static readonly Dictionary<string, string> _conversionMessageIdUrls = new Dictionary<string, string>
    {
      { "AmbiguousTypeDefinitionNameNotSupported", "ambiguous-type-definition-name-not-supported" },
      { "AmbiguousTypeDefNameUsageDisconnected", "ambiguous-type-def-name-usage-disconnected" },
      { "ArrayToClusterNamingChanged", "array-to-cluster-naming-changed" },
      { "AttachedFreeLabelsNotSupported", "attached-free-labels-not-supported" },
      { "CallLibraryNodeRelativePathNotSupported", "call-library-node-relative-path-not-supported" },
      { "ConstantPropertyNotSupported", "constant-property-not-supported" },
      { "ConstantTypeNotSupported", "constant-type-not-supported" },
      { "ControlKeyBindingNotSupported", "control-key-binding-not-supported" },
      { "ControlNameChanged", "control-name-changed" },
      { "ControlPropertyNotSupported", "control-property-not-supported" },
      { "ControlsMustBeNamed", "controls-must-be-named" },
      { "ControlTypeNotSupported", "control-type-not-supported" },
      { "CurrentVIPathNodeDeprecated", "current-vi-path-node-deprecated" },
      { "DefValConstantAddToRecommendTerminal", "def-val-constant-add-to-recommend-terminal" },
      { "DeprecatedNode", "deprecated-node" },
      { "ErrorAddingFileToProject", "error-adding-file-to-project" },
      { "ErrorAddingPackageReference", "error-adding-package-reference" },
      { "ErrorConvertingControl", "error-converting-control" },
      { "ErrorConvertingFile", "error-converting-file" },
      { "ErrorConvertingObject", "error-converting-object" },
      { "ErrorConvertingProject", "error-converting-project" },
      { "ErrorConvertingProjectItem", "error-converting-project-item" },
      { "ErrorConvertingStructure", "error-converting-structure" },
      { "ErrorInsertingNode", "error-inserting-node" },
      { "ErrorLoadingFile", "error-loading-file" },
      { "ErrorSavingFile", "error-saving-file" },
      { "EventTypeNotSupported", "event-type-not-supported" },
      { "ExistingFileNotConverted", "existing-file-not-converted" },
      { "FileAccessViolation", "file-access-violation" },
      { "FileIsLicensed", "file-is-licensed" },
      { "FileNotFound", "file-not-found" },
      { "FileOwnerNotConverted", "file-owner-not-converted" },
      { "FilePasswordMissingOrIncorrect", "file-password-missing-or-incorrect" },
      { "FileTypeNotSupported", "file-type-not-supported" },
      { "FileUnderUnsupportedProjectItemNotConverted", "file-under-unsupported-project-item-not-converted" },
      { "FileVersionNotSupported", "file-version-not-supported" },
      { "GetTypeInformationBehaviorChanged", "get-type-information-behavior-changed" },
      { "ImplicitTypeCoercionNotSupported", "implicit-type-coercion-not-supported" },
      { "LatchedBooleanConnPaneNotSupported", "latched-boolean-conn-pane-not-supported" },
      { "MultipleEventsPerEventCaseNotSupported", "multiple-events-per-event-case-not-supported" },
      { "NodeInsertedToPreserveClusterNaming", "node-inserted-to-preserve-cluster-naming" },
      { "NodeNotSupported", "node-not-supported" },
      { "PasswordProtectionNotSupported", "password-protection-not-supported" },
      { "PathMayNeedToBeUpdated", "path-may-need-to-be-updated" },
      { "PathSelectionModeNotSupported", "path-selection-mode-not-supported" },
      { "ProjectItemNotSupported", "project-item-not-supported" },
      { "ProjectItemSettingNotSupported", "project-item-setting-not-supported" },
      { "PropertyNodePropertyNotSupported", "property-not-supported" },
      { "SharedLibraryCopiedOnDisk", "shared-library-copied-on-disk" },
      { "StringUsedAsPathNeedsUpdated", "string-used-as-path-needs-updated" },
      { "SubVINotFound", "subvi-not-found" },
      { "SubVIReplacedWithPlaceholderNode", "subvi-replaced-with-placeholder-node" },
      { "TunnelNotSupported", "tunnel-not-supported" },
      { "TypedefTypeNotSupported", "typedef-type-not-supported" },
      { "TypeNotSupportedForControl", "type-not-supported-for-control" },
      { "TypeOnNodeNotSupported", "type-on-node-not-supported" },
      { "ValueOfTypedefNotSupported", "value-of-typedef-not-supported" },
      { "ValueOfTypeNotSupported", "value-of-type-not-supported" },
      { "VIPriorityNotSupported", "vi-priority-not-supported" },
      { "WiredTerminalNoLongerExists", "wired-terminal-no-longer-exists" },
      { "ByteArrayToStringChanged", "byte-array-to-string-changed" },
      { "CallByReferenceConfiguredPrivateVINotSupported", "call-ref-config-private-not-supported" },
      { "CallByReferenceConfiguredVIInRemovedAPI", "call-ref-config-vi-removed-api" },
      { "CallByReferenceConfiguredVINotFound", "call-ref-config-vi-not-found" },
      { "CallByReferenceConfiguredVINotSupported", "call-ref-config-vi-not-supported" },
      { "CallByReferenceStaticConfigurationNotSupported", "call-ref-static-config-not-supported" },
      { "CallLibraryNodeParameterAdaptToTypeNotSupported", "call-library-node-adapt-not-supported" },
      { "CallLibraryNodeParameterTypeNotSupported", "call-library-node-type-not-supported" },
      { "CallLibraryNodePathOnDiagramNotSupported", "call-library-node-path-diagram-not-supported" },
      { "CallLibraryNodeUnableToResolveFunction", "call-library-node-unable-to-resolve-function" },
      { "ClassBaseClassNotFound", "class-base-class-not-found" },
      { "ClassFriendNotSupported", "class-friend-not-supported" },
      { "ClassMemberNotFound", "class-member-not-found" },
      { "ClassMemberNotSupported", "class-member-not-supported" },
      { "ClassNonDefaultValueConstantsNotSupported", "class-non-def-val-constant-not-supported" },
      { "ClassNonDefaultValueControlsNotSupported", "class-non-def-val-control-not-supported" },
      { "ConditionalDisableNotSupported", "conditional-disable-not-supported" },
      { "DuplicateItemNamesInEnumNotSupported", "dup-item-name-in-enum-not-supported" },
      { "DuplicateResourceNameConflict", "dup-resource-name-conflict" },
      { "DynamicDataTypeNotSupported", "dynamic-data-type-not-supported" },
      { "EnumTypeCoercion", "enum-type-coercion" },
      { "ErrorConvertingConstant", "error-converting-constant" },
      { "ErrorConvertingEventCase", "error-converting-event-case" },
      { "ErrorCreatingLocalizationDictionary", "error-creating-localization-dictionary" },
      { "EventSourceInsideClusterNotSupported", "event-source-in-cluster-not-supported" },
      { "ExpressVINotSupported", "express-vi-not-supported" },
      { "ExtendedChangedToDouble", "extended-changed-to-double" },
      { "FileOutputPathTooLong", "file-output-path-too-long" },
      { "FlattenToStringReplacedByFlattenToByteArray", "flat-string-replaced-by-flat-byte-array" },
      { "MenuFileReferenceNotFound", "menu-file-ref-not-found" },
      { "NecessaryPackageIsNotInstalled", "necessary-package-not-installed" },
      { "NecessaryPackageIsNotInstalledBeforeConversion", "necessary-pkg-not-inst-before-convert" },
      { "OpenVIReferenceBehaviorChanged", "open-vi-ref-behavior-changed" },
      { "OwningTargetNotConverted", "owning-target-not-converted" },
      { "PrivateSubVINotSupported", "private-subvi-not-supported" },
      { "PropertyOnlySupportedForStrictReference", "property-supported-for-strict-ref" },
      { "PseudopathNotSupported", "pseudo-path-not-supported" },
      { "ReplacedTextNodeWithCNode", "replaced-text-node-with-c-node" },
      { "StackedSequenceReplacedByFlatSequence", "stack-seq-replaced-by-flat-seq" },
      { "StringToByteArrayChanged", "string-to-byte-array-changed" },
      { "ToExtendedPrecisionComplexNotSupported", "to-ext-precision-complex-not-supported" },
      { "ToExtendedPrecisionFloatNotSupported", "to-ext-precision-float-not-supported" },
      { "TypeDefinitionChangesNotApplied", "type-def-changes-not-applied" },
      { "TypedefOfControlTypeNotSupported", "type-def-of-ctrl-type-not-supported" },
      { "UnflattenFromStringReplacedByUnflattenFromByteArray", "unflatten-string-replace-unflatten-byte" },
      { "UnitsMovedToAnnotations", "units-moved-to-annotations" }
    };

    /// <summary>
    /// The lookup returns false and sets helpUrl to null for an id that has no entry, including one
    /// that differs only in case. A null id makes Dictionary.TryGetValue throw
    /// ArgumentNullException instead of returning false.
    /// </summary>
    public static bool TryGetHelpUrlForConversionMessageId(string conversionMessageId, out string helpUrl)
    {
      return _conversionMessageIdUrls.TryGetValue(conversionMessageId, out helpUrl);
    }

    /// <summary>
    /// Unlike the dictionary values, this page name is tied to no message id.
    /// </summary>
    public static string GeneralLink => "migrating-source-code-from-labview";
    /// <summary>
    /// The template has exactly one {0} format item, so string.Format needs at least one argument
    /// or it throws FormatException. The trailing slash means a page name can be appended directly
    /// after formatting.
    /// </summary>
    public static string ProductUrl => "http://www.docs.example/documentation/en/labview/{0}/migration/";

  }
}
