using System;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
    /// <summary>
    /// JSON field names.
    /// </summary>
    internal static class JsonFields
    {
        /// <summary>
        /// MessageId field
        /// </summary>
        internal const string MessageId = "messageId";

        /// <summary>
        /// SourceFilePath field
        /// </summary>
        internal const string SourceFilePath = "sourceFilePath";

        /// <summary>
        /// AbsoluteQualifiedName field
        /// </summary>
        internal const string AbsoluteQualifiedName = "absoluteQualifiedName";

        /// <summary>
        /// MessageDescription field
        /// </summary>
        internal const string MessageDescription = "messageDescription";

        /// <summary>
        /// NewObjectName field
        /// </summary>
        internal const string NewObjectName = "newObjectName";

        /// <summary>
        /// NewObjectId field
        /// </summary>
        internal const string NewObjectId = "newObjectId";

        /// <summary>
        /// SourceObjectName
        /// </summary>
        internal const string SourceObjectName = "sourceObjectName";

        /// <summary>
        /// SourceObjectId field
        /// </summary>
        internal const string SourceObjectId = "sourceObjectId";

        /// <summary>
        /// Severity field
        /// </summary>
        internal const string Severity = "severity";

        /// <summary>
        /// UniqueId field
        /// </summary>
        internal const string UniqueId = "uniqueId";

        /// <summary>
        /// Category field
        /// </summary>
        internal const string Category = "category";
    }
}

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Reasons why a type name was changed during conversion.
    /// </summary>
    [Flags]
    internal enum TypeNameChangedReasons
    {
        /// <summary>
        /// Default type name
        /// </summary>
        None = 0x00,

        /// <summary>
        /// The type name contains special characters
        /// </summary>
        SpecialCharactersNotAllowed = 0x02,

        /// <summary>
        /// Enum items have duplicate names, which is not allowed.
        /// </summary>
        DuplicateItemNamesNotAllowedForEnums = 0x04
    }
}
