using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using LogPath = NationalInstruments.Conversion.Classic.LVPath;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Manages errors that occur while working with mapping definition files. Export it to use it.
    /// </summary>
    [Export(typeof(MappingFileErrorManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MappingFileErrorManager
    {
        /// <summary>Imported to log messages to be displayed at the end of the session</summary>
        [Import]
        public ConversionLogManager ConversionLogManager { get; set; }

        /// <summary>
        /// Gets all the errors logged thus far.
        /// </summary>
        public IEnumerable<MappingDefinitionError> AllErrors => _errors.SelectMany(pair => pair.Value);

        /// <summary>
        /// Gets all of the errors logged for the specified file.
        /// </summary>
        /// <param name="mappingFilePath">The file to get errors for.</param>
        public IEnumerable<MappingDefinitionError> GetErrors(LogPath mappingFilePath)
        {
            List<MappingDefinitionError> errors;
            // A file with no errors gives an empty sequence, never null.
            if (!_errors.TryGetValue(mappingFilePath, out errors))
                return Enumerable.Empty<MappingDefinitionError>();
            return errors;
        }

        /// <summary>
        /// Logs an error that occurred during mapping file processing.
        /// </summary>
        /// <param name="mappingFilePath">The file that stored the mapping definition data.</param>
        /// <param name="error">The problem encountered.</param>
        public void LogError(LogPath mappingFilePath, MappingDefinitionError error)
        {
            List<MappingDefinitionError> errors;
            if (!_errors.TryGetValue(mappingFilePath, out errors))
            {
                errors = new List<MappingDefinitionError>();
                _errors[mappingFilePath] = errors;
            }
            errors.Add(error);
            // Stamps the error with its file, so it carries its location into the event log and
            // AllErrors.
            error.Path = mappingFilePath;

            // Writes every error to the event source as soon as it is logged, apart from the
            // grouped store, and to the conversion log (set once a session starts) whose
            // messages are shown at the end of the session.
            ConversionEventSource.Log.MappingFileError(error);
            ConversionLogManager.Log?.LogError(0, null, error.ToString());
        }

        #region Private Members

        /// <summary>
        /// Keyed by file path, so lookups depend on how the path type compares two paths.
        /// </summary>
        private readonly Dictionary<LogPath, List<MappingDefinitionError>> _errors =
            new Dictionary<LogPath, List<MappingDefinitionError>>();

        #endregion
    }
}
