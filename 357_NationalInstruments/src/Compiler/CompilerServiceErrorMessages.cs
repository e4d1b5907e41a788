using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.ErrorStrings;
namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Contains localized error messages that may be returned from the generic compiler.
    /// </summary>
    public static class CompilerServiceErrorMessages
    {
        /// <summary>
        /// The message descriptor resource dictionary name for CompilerService error messages.
        /// </summary>
        public const string ResourceDictionaryName = "NationalInstruments.Compiler.CompilerService";

        /// <summary>
        /// Localized message for errors in the category 'Linking Source Code'.
        /// </summary>
        public static readonly string LinkingCategory = CompilerServiceDescriptions.LinkingCategory;

        /// <summary>
        /// Localized message for errors in the category 'RecursionCategory'.
        /// </summary>
        public static readonly string RecursionCategory = CompilerServiceDescriptions.RecursionCategory;

        /// <summary>
        /// Localized error message for errors trying to compile due to model updates.
        /// </summary>
        public static readonly string SemanticAnalysisInProgressCategory = CompilerServiceDescriptions.SemanticAnalysisInProgressCategory;

        /// <summary>
        /// Localized error message for compiling a model that is missing a license.
        /// </summary>
        public static readonly string LicenseRequirementsAreNotMetCategory = CompilerServiceDescriptions.LicenseRequirementsAreNotMetCategory;

        /// <summary>
        /// Category identifiers to indicate an existence-only dependency is unresolvable.
        /// </summary>
        public static readonly PhaseBuckets<string> ExistenceOfDependencyCategoryString = new PhaseBuckets<string>(
            "NationalInstruments.Compiler.ExistenceDependency.SemanticAnalysis",
            "NationalInstruments.Compiler.ExistenceDependency.ToTargetDfir",
            "NationalInstruments.Compiler.ExistenceDependency.TargetCompile");

        /// <summary>
        /// All descriptors share ResourceDictionaryName, so each messageKey must exist in that
        /// dictionary; the provider exports the same dictionary name as metadata.
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            // For example, "NameConflict" becomes a descriptor pairing
            // "NationalInstruments.Compiler.CompilerService" with "NameConflict".
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        /// <summary>
        /// Message descriptor for unable to compile error messages.
        /// </summary>
        public static readonly MessageDescriptor UnresolvableOrUnloadedDependency = CreateMessageDescriptor("UnresolvableOrUnloadedDependency");

        /// <summary>
        /// Message descriptor for unable to compile error messages.
        /// </summary>
        public static readonly MessageDescriptor ErrorInDependency = CreateMessageDescriptor("ErrorInDependency");

        /// <summary>
        /// Message descriptor for unable to compile dependent VI message.
        /// </summary>
        public static readonly MessageDescriptor DependencyAlreadyRunning = CreateMessageDescriptor("DependencyAlreadyRunning");

        /// <summary>
        /// Message descriptor for dependency license requirement messages.
        /// </summary>
        public static readonly MessageDescriptor LicensingRequirementsUnmetForDependency = CreateMessageDescriptor("LicensingRequirementsUnmetForDependency");

        /// <summary>
        /// Message descriptor for model has not been analyzed error messages.
        /// </summary>
        public static readonly MessageDescriptor ModelHasNotBeenAnalyzed = CreateMessageDescriptor("ModelHasNotBeenAnalyzed");

        /// <summary>
        /// Message descriptor for model is not trusted error message.
        /// </summary>
        public static readonly MessageDescriptor ModelIsNotTrusted = CreateMessageDescriptor("ModelIsNotTrusted");

        /// <summary>
        /// Message descriptor for name conflict error message.
        /// </summary>
        public static readonly MessageDescriptor NameConflict = CreateMessageDescriptor("NameConflict");

        /// <summary>
        /// Message descriptor for compiling a model that is missing a license.
        /// </summary>
        public static readonly MessageDescriptor LicenseRequirementsUnmet = CreateMessageDescriptor("LicenseRequirementsUnmet");
    }
}
