/*
 * Holds composite format templates for messages logged during a conversion, plus two helpers that
 * fill specific templates. Callers pass each constant to a string.Format-style call along with
 * arguments for its numbered placeholders. Most templates begin with a {0} placeholder and a
 * comma, ahead of the message text. Two templates are private and can only be filled through the
 * helper methods at the end, which format with the current culture.
 */
using System;
using System.Globalization;

namespace NationalInstruments.Conversion.Classic.Reporting
{
    /// <summary>
    /// Contains all log messages emitted in the context of a conversion.
    /// </summary>
    public static class ConversionLogMessages
    {
        /// <summary>
        /// Placeholders are positional, so the caller must supply at least as many arguments as the
        /// highest index plus one, or formatting throws a FormatException.
        /// </summary>
        internal const string CallLibraryNodeCantResolveTypedef = "{0}, Could not resolve typedef: {1}";
        /// <summary>
        /// {1} comes before {0}, so the first argument lands at the end: arguments ("T", "Node")
        /// give "Node, Cannot locate type definition T on call library function node parameter."
        /// </summary>
        internal const string CallLibraryNodeCantLocateTypedef = "{1}, Cannot locate type definition {0} on call library function node parameter.";
        internal const string CallLibraryNodeCantConvertParamToTypedef = "Could not convert '{0}' parameter {1} to a typedef.";
        /// <summary>
        /// Has no placeholder after the colon and trailing space, so any flag text must be appended
        /// to the formatted result.
        /// </summary>
        internal const string CallLibraryNodeInternalSettings = "{0}, Unsupported internal flags on a CLFN: ";
        internal const string ClassMemberDefinitionMissing = "Expected to find a member definition for {0}, but didn't.";
        internal const string ControlReferenceTypeMissing = "Could not find control reference type: {0}";
        internal const string DiskHierarchyOutputPathNotInOutputFolder = "{0}, Calculated output path not in output folder.";
        internal const string ErrorClusterScripterUnexpectedError = "ErrorClusterScripter could not find error out terminal for method call: {0}";
        internal const string ErrorConvertingEventCase = "{0}, An error occurred converting event case {1}: {2}";
        internal const string ErrorConvertingObject = "{0}, An error occurred converting a {1}: {2}";
        internal const string ErrorCreatingConstant = "{0}, An error occurred creating a literal, the literal was null.";
        internal const string ErrorCreatingArrayConstant = "{0}, An error occurred creating an array literal, the literal was null.";
        internal const string ExceptionConvertingFile = "{0}, An exception was thrown converting this file: {1}";
        internal const string ExceptionConvertingFileAtPath = "An exception was thrown converting the file at path {0}";
        internal const string ExceptionConvertingFileSignature = "{0}, An exception was thrown converting the signature of this file: {1}";
        internal const string ExceptionConvertingProjectItem = "{0}, Project item {1} threw exception: {2}";
        internal const string ExceptionConvertingProject = "{0}, Project conversion during phase '{1}' threw exception: {2}";
        internal const string ExceptionConvertingNode = "{0}, Exception converting {1}: {2}";
        internal const string ExceptionCreatingLocalizationDictionary = "{0}, Exception creating localization dictionary: {1}";
        /// <summary>
        /// {1} sits between "thrown" and "this file", so the caller supplies a phrase that reads in
        /// that position, e.g. "while saving" gives "An exception was thrown while saving this
        /// file: ...".
        /// </summary>
        internal const string ExceptionDuringFilePhase = "{0}, An exception was thrown {1} this file: {2}";
        internal const string ExceptionNotifyingDataItemReady = "Caught exception while notifying that a DataItem's type is ready: Exception: {0}";
        internal const string ExceptionResolvingEnvoy = "An exception occurred while resolving {0}: Exception: {1}";
        /// <summary>
        /// Public, unlike most templates here, so other assemblies can use it; as a const its value
        /// is compiled into those callers.
        /// </summary>
        public const string ErrorConvertingProjectItem = "{0}, An unexpected error has occurred converting the project item: {1}";
        internal const string FileNotAVI = "{0}, The compatibility file found at this path is not a VI.";
        internal const string GenericException = "An exception occurred during conversion: {0}.";
        internal const string ParsingError = "An error occurred during parsing: {0}";
        internal const string ParsingErrorWithPath = "{0}, An error occurred during parsing: {1}";
        internal const string ProjectItemUnexpectedError = "{0}, An unexpected error has occurred converting project item '{1}': {2}";
        internal const string PropertyNodeIsStaticInconsistency = "{0}, Not all type mappings for type '{1}' specify the same value for IsStatic";
        internal const string PropertyNodeTypeMappingsMismatch = "{0}, Not all type mappings for type '{1}' specify the same old instance property";
        /// <summary>
        /// The escaped quotes put literal double quotes around both the terminal ID and the node
        /// name.
        /// </summary>
        internal const string TerminalIdNotFoundOnNode = "Could not find terminal with ID \"{0}\" on node \"{1}\"";
        /// <summary>
        /// Private, so callers can only reach it through TerminalMappingFailedToResolveSubVI.
        /// </summary>
        private const string TerminalMappingFailToResolveSubVI = "Conversion failed to resolve subVI '{0}' under target '{1}'.";
        private const string TerminalMappingFailToResolveEntryPoint = "Conversion failed to resolve the entry point '{0}' in shared library '{1}'.";
        internal const string TerminalMappingSubVINeedsRelinking = "Need to relink SubVI in CG. {0}";
        internal const string TransformationWireSkipped = "{0}, A wire transformer was skipped because it was preempted by another transformation.";
        internal const string TypeConverterError = "{0}, Error(s) occurred in type converter: {1}";
        internal const string TypedefStrippedInVI = "{0}, The typedef '{1}' was stripped from the usage(s) of the type in this VI because this VI could not construct a path to that typedef.";
        internal const string UnrecognizedType = "Unrecognized type in typeconverter: {0}";
        internal const string WireBuilderSourceTerminalUndefined = "Source terminal was not defined for wire builder with identifier {0}.";
        internal const string WireBuilderSinkTerminalsUndefined = "No sink terminals were defined for wire builder with identifier {0}.";

        internal static string TerminalMappingFailedToResolveSubVI(string subVIName, string targetName)
        {
            // Example: ("A.vi", "Target") yields "Conversion failed to resolve subVI 'A.vi' under
            // target 'Target'."
            return string.Format(CultureInfo.CurrentCulture, TerminalMappingFailToResolveSubVI, subVIName, targetName);
        }

        public static string TerminalMappingFailedToResolveEntryPoint(string functionName, string libraryName)
        {
            // Public counterpart for the private entry-point template, e.g. ("Init", "lib.dll")
            // yields "Conversion failed to resolve the entry point 'Init' in shared library
            // 'lib.dll'."
            return string.Format(CultureInfo.CurrentCulture, TerminalMappingFailToResolveEntryPoint, functionName, libraryName);
        }
    }
}
