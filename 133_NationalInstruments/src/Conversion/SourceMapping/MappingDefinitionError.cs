using System.Globalization;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Represents an error in a MappingFile.
    /// </summary>
    public class MappingDefinitionError
    {
        /// <summary>
        /// Creates an instance describing the mapping content that is in error.
        /// </summary>
        /// <param name="content">The MappingContent element that is in error.</param>
        /// <param name="errorId">ID of the error.</param>
        /// <param name="description">Description of the error.</param>
        protected MappingDefinitionError(MappingContent content, string errorId, string description)
        {
            // Path is not set here; MappingFileErrorManager.LogError sets it when the error is
            // logged.
            Content = content;
            ErrorId = errorId;
            Description = description;
        }

        /// <summary>
        /// Identifies the type of error encountered during Mapping file validation. 
        /// </summary>
        public string ErrorId { get; private set; }

        /// <summary>
        /// The validation error description.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// The path of the mapping file that holds the error.
        /// </summary>
        public LVPath Path { get; set; }

        /// <summary>
        /// The mapping content element that is in error.
        /// </summary>
        public MappingContent Content { get; private set; }

        /// <inheritdoc />
        public override string ToString()
        {
            // ToPrettyString turns a null Content into "(none)", so this text can still be built
            // when no element is attached.
            return string.Format(CultureInfo.InvariantCulture, "Mapping file validation error. Element: {0}\nDescription: {1}",
                Content.ToPrettyString(), Description);
        }
    }
}
