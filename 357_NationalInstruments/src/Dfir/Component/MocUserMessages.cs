using System;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.ErrorStrings;
using NationalInstruments.Compiler.Resources;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// Defines names for each metadata type in the Model of Computation (MOC) of the component
    /// </summary>
    public static class ComponentModelOfComputationUserMessage
    {
        /// <summary>
        /// Every descriptor uses the same dictionary name, which must match the ExportMetadata
        /// value so MEF finds this provider.
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        /// <summary>
        /// Name of the resource dictionary that is used by the Model Definition tools code
        /// for IDs that have metadata.
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public const string ResourceDictionaryName = "ComponentModelOfComputation";

        /// <summary>
        /// Descriptor for Top-Level Cardinaltiy of zero.
        /// </summary>
        public static readonly MessageDescriptor WhereTopLevelCardinalityShouldBeZero =
               CreateMessageDescriptor("WhereTopLevelCardinalityShouldBeZero");

        /// <summary>
        /// Descriptor for Top-Level Cardinaltiy of one.
        /// </summary>
        public static readonly MessageDescriptor WhereTopLevelCardinalityShouldBeOne =
            CreateMessageDescriptor("WhereTopLevelCardinalityShouldBeOne");

        /// <summary>
        /// Descriptor for Top-Level multicardiality of one or more
        /// </summary>
        public static readonly MessageDescriptor WhereTopLevelCardinalityShouldBeOneOrMore =
            CreateMessageDescriptor("WhereTopLevelCardinalityShouldBeOneOrMore");


        /// <summary>
        /// Descriptor for Exported Cardinaltiy of zero.
        /// </summary>
        public static readonly MessageDescriptor WhereExportedCardinalityShouldBeZero =
               CreateMessageDescriptor("WhereExportedCardinalityShouldBeZero");

        /// <summary>
        /// Descriptor for exported Cardinaltiy of one.
        /// </summary>
        public static readonly MessageDescriptor WhereExportedCardinalityShouldBeOne =
            CreateMessageDescriptor("WhereExportedCardinalityShouldBeOne");

        /// <summary>
        /// Descriptor for Exported Multicardinality of one or more
        /// </summary>
        public static readonly MessageDescriptor WhereExportedCardinalityShouldBeOneOrMore =
            CreateMessageDescriptor("WhereExportedCardinalityShouldBeOneOrMore");

        /// <summary>
        /// Descriptor for indicating ModelDefinitionType errors
        /// </summary>
        public static readonly MessageDescriptor ModelDefinitionTypeCannotBeTopLevel =
            CreateMessageDescriptor("ModelDefinitionTypeCannotBeTopLevel");

        /// <summary>
        /// Descriptor for indicating ModelDefinitionType errors
        /// </summary>
        public static readonly MessageDescriptor ModelDefinitionTypeCannotBeExported =
            CreateMessageDescriptor("ModelDefinitionTypeCannotBeExported");

        /// <summary>
        /// Descriptor for indicating TargetedPlatform errors
        /// </summary>
        public static readonly MessageDescriptor UnsupportedTargetPlatform =
            CreateMessageDescriptor("UnsupportedTargetPlatform");

        /// <summary>
        /// Error code for Broken Function Prototypes
        /// </summary>
        public static readonly MessageDescriptor ComponentTargetCompileEncounteredBrokenMember =
            CreateMessageDescriptor("ComponentTargetCompileEncounteredBrokenMember");

        /// <summary>
        /// Error Code when China Node failed to write out the output file.
        /// </summary>
        public static readonly MessageDescriptor TargetCompileFailedToWriteToOutputPath =
            CreateMessageDescriptor("TargetCompileFailedToWriteToOutputPath");

        /// <summary>
        /// Error code for Broken ComponentDependency
        /// </summary>
        public static readonly MessageDescriptor ComponentTargetCompileEncounteredBrokenComponentDependency =
            CreateMessageDescriptor("ComponentTargetCompileEncounteredBrokenComponentDependency");

        /// <summary>
        /// Multiple compiler symbols in ComponentRoot share the same name.
        /// </summary>
        public static readonly MessageDescriptor ComponentContainsMultipleSymbolsWithSameName =
            CreateMessageDescriptor("ComponentContainsMultipleSymbolsWithSameName");

        /// <summary>
        /// Multiple compiler symbols in the same compiler symbol table share the same name.
        /// </summary>
        public static readonly MessageDescriptor DuplicateCompilerSymbols =
            CreateMessageDescriptor("DuplicateCompilerSymbols");

        /// <summary>
        /// Component Contains Members With External File Dependency Collision.
        /// </summary>
        public static readonly MessageDescriptor ComponentContainsMembersWithExternalFileDependencyCollision =
            CreateMessageDescriptor("ComponentContainsMembersWithExternalFileDependencyCollision");

        /// <summary>
        /// Component Contains Member With Missing External File Dependency.
        /// </summary>
        public static readonly MessageDescriptor ComponentContainsMemberWithMissingExternalFileDependency =
            CreateMessageDescriptor("ComponentContainsMemberWithMissingExternalFileDependency");

        /// <summary>
        /// Member Function Cannot Be Exported.
        /// </summary>
        public static readonly MessageDescriptor MemberFunctionCannotBeExported =
            CreateMessageDescriptor("MemberFunctionCannotBeExported");

        /// <summary>
        /// GType Cannot Be Exported.
        /// </summary>
        public static readonly MessageDescriptor GTypeCannotBeExported =
            CreateMessageDescriptor("GTypeCannotBeExported");

        /// <summary>
        /// GLL Cannot Export Class.
        /// </summary>
        public static readonly MessageDescriptor GLLCannotExportClass =
            CreateMessageDescriptor("GLLCannotExportClass");

        /// <summary>
        /// Unsupported file type.
        /// </summary>
        public static readonly MessageDescriptor UnsupportedFileType =
            CreateMessageDescriptor("UnsupportedFileType");

        /// <summary>
        /// Unsupported GType member function.
        /// </summary>
        public static readonly MessageDescriptor UnsupportedGTypeMemberFunction =
            CreateMessageDescriptor("UnsupportedGTypeMemberFunction");

        /// <summary>
        /// Unsupported source library file type.
        /// </summary>
        public static readonly MessageDescriptor UnsupportedSourceLibraryFileType =
            CreateMessageDescriptor("UnsupportedSourceLibraryFileType");

        /// <summary>
        /// Cannot protect diagrams.
        /// </summary>
        public static readonly MessageDescriptor CannotProtectDiagrams =
            CreateMessageDescriptor("CannotProtectDiagrams");

        /// <summary>
        /// Missing Components or AppBuilder maintenance Licenses
        /// </summary>
        public static readonly MessageDescriptor MissingAppBuilderLicense =
            CreateMessageDescriptor("MissingAppBuilderLicense");

        /// <summary>
        /// Missing support file during component source generation.
        /// </summary>
        public static readonly MessageDescriptor MissingSupportFile =
            CreateMessageDescriptor("MissingSupportFile");

        /// <summary>
        /// Invalid Icon file during component source generation.
        /// </summary>
        public static readonly MessageDescriptor InvalidIconFile =
            CreateMessageDescriptor("InvalidIconFile");

        /// <summary>
        /// Invalid default icon found during component source generation.
        /// </summary>
        public static readonly MessageDescriptor InvalidDefaultIcon =
            CreateMessageDescriptor("InvalidDefaultIcon");

        /// <summary>
        /// Application has too many members during component source generation.
        /// </summary>
        public static readonly MessageDescriptor ApplicationHasTooManyMembers =
            CreateMessageDescriptor("ApplicationHasTooManyMembers");

        /// <summary>
        /// Library has too many members during component source generation.
        /// </summary>
        public static readonly MessageDescriptor LibraryHasTooManyMembers =
            CreateMessageDescriptor("LibraryHasTooManyMembers");

        /// <summary>
        /// Invalid cross target dependency element was found during component source generation.
        /// </summary>
        public static readonly MessageDescriptor InvalidCrossTargetDependency =
            CreateMessageDescriptor("InvalidCrossTargetDependency");
    }

    /// <summary>
    /// Defines names for each metadata type in the Model of Computation (MOC) of the component
    /// </summary>
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", ComponentModelOfComputationUserMessage.ResourceDictionaryName)]
    public sealed class ComponentModelOfComputationUserMessages : IStringResourceProvider
    {
        /// <summary>
        /// Every component message made here is an error, never a warning.
        /// </summary>
        public static DfirMessage CreateDfirErrorForComponentErrorCode(MessageDescriptor descriptor, string transformCategory)
        {
            return new DfirMessage(MessageSeverity.Error, transformCategory, descriptor);
        }

        /// <summary>
        /// Makes the error of an application component with more members than <paramref name="maximumNumberOfMembers"/>.
        /// </summary>
        public static DfirMessage CreateApplicationHasTooManyMembersError(string transformCategory, int maximumNumberOfMembers)
        {
            return CreateTooManyMembersError(ComponentModelOfComputationUserMessage.ApplicationHasTooManyMembers, transformCategory, maximumNumberOfMembers);
        }

        /// <summary>
        /// Makes the error of a library component with more members than <paramref name="maximumNumberOfMembers"/>.
        /// </summary>
        public static DfirMessage CreateLibraryHasTooManyMembersError(string transformCategory, int maximumNumberOfMembers)
        {
            return CreateTooManyMembersError(ComponentModelOfComputationUserMessage.LibraryHasTooManyMembers, transformCategory, maximumNumberOfMembers);
        }

        /// <summary>
        /// The limit is attached under the maximum-members title so the message can show it.
        /// </summary>
        private static DfirMessage CreateTooManyMembersError(MessageDescriptor descriptor, string transformCategory, int maximumNumberOfMembers)
        {
            var dfirMessage = CreateDfirErrorForComponentErrorCode(descriptor, transformCategory);
            dfirMessage.AddAttribute(
                LocalizedStrings.CheckNumberOfComponentMembersTransform_MaximumComponentMembers,
                maximumNumberOfMembers.ToString(System.Globalization.CultureInfo.InvariantCulture),
                true);
            return dfirMessage;
        }

        /// <summary>
        /// The message is filed under the subtype semantic transform's category, so it is cleared
        /// again when that category is reset.
        /// </summary>
        public static DfirMessage CreateUnsupportedTargetPlatformError(string displayName)
        {
            return CreateFormattedDfirErrorWithComponentSubtypeName(
                SemanticallyAnalyzeComponentSubtypeTransform.TransformCategory,
                ComponentModelOfComputationUserMessage.UnsupportedTargetPlatform,
                displayName);
        }

        /// <summary>
        /// This forwards to the internal helper so other code can reach it through this public
        /// class.
        /// </summary>
        internal static DfirMessage CreateFormattedDfirErrorWithComponentSubtypeName(string transformCategory, MessageDescriptor descriptor, string displayName)
        {
            return ComponentDfirMessageHelper.CreateFormattedDfirErrorWithComponentSubtypeName(transformCategory, descriptor, displayName);
        }

        /// <summary>
        /// Gets the cost annotation localized descriptions
        /// </summary>
        public ResourceManager Descriptions => ComponentModelOfComputationErrors.ResourceManager;

        /// <summary>
        /// Gets the attribute title resource manager
        /// </summary>
        public ResourceManager AttributeTitles => LocalizedStrings.ResourceManager;

        /// <summary>
        /// A null translator means attribute values are shown exactly as they were added.
        /// </summary>
        public Func<string, object, string> AttributeValuesTranslator => null;
    }
}
