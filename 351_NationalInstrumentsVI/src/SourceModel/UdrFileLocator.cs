using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.VI.SourceModel;


namespace NationalInstruments.VI.SourceModel
{
    #region DynamicComposition
    /// <summary>
    /// Provides dynamic composition support for user refnum files.  The <see cref="UdrFileLocator"/>
    /// object is used to locate the UDR files.
    /// </summary>
    [ExportDynamicComposition(typeof(UdrFileLocatorDynamicComposition), UdrDefinitionFileType.FileExtension)]
    public class UdrFileLocatorDynamicComposition : DynamicComposition
    {
        /// <summary>
        /// The export type identity is the locator's full type name, shared by the cache entry and
        /// the returned export.
        /// </summary>
        readonly string _exportType = typeof(UdrFileLocator).FullName;

        /// <inheritdoc/>
        public override object GetExportCreator(string filePath, string providerId, IDictionary<string, object> metadata, ICompositionHost host)
        {
            return new UdrFileLocator(filePath);
        }

        /// <inheritdoc/>
        public override IEnumerable<Export> UpdateMetadata(string filePath, ICompositionHost compositionHost,
            IDynamicCompositionHost dynamicHost)
        {
            // Metadata carries only the type identity and the bare file name, not the full path,
            // so lookups by name cannot distinguish files with the same name in different folders.
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("ExportTypeIdentity", _exportType);
            dictionary.Add("UdrFileName", LongPath.GetFileName(filePath));
            // Records the export in the composition cache so later sessions can list the file
            // without rescanning; the provider id is passed as null.
            dynamicHost.AddDynamicCompositionCacheExport(typeof(UdrFileLocatorDynamicComposition).FullName,
                filePath, null, _exportType, dictionary);
            // The locator is built lazily when the export is pulled, not during the metadata scan.
            yield return new Export(_exportType, dictionary, () => GetExportCreator(filePath, null, null, compositionHost));
        }
    }
    #endregion

    /// <summary>
    /// Defines an object that represents a User Defined Refnum file.  The purpose
    /// of this class is so that DynamicComposition (<see cref="UdrFileLocatorDynamicComposition"/>)
    /// can create metadata about the file and store that metadata in the cache.
    /// </summary>
    public class UdrFileLocator
    {
        /// <summary>
        /// The UDR file path.
        /// </summary>
        public string UdrFilePath
        {
            get;
        }

        /// <summary>
        /// Creates a locator for the UDR file at the given path.
        /// </summary>
        /// <param name="filePath">The UDR file path.</param>
        public UdrFileLocator(string filePath)
        {
            // Stored as a full path so relative inputs resolve against the current directory once,
            // at construction.
            UdrFilePath = LongPath.GetFullPath(filePath);
        }
    }
}
