using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Conversion.Classic
{
    /// <summary>
    /// Internal class that just contains some helper methods for Next Gen File Loading
    /// </summary>
    internal static class NextGenFileLoaderHelpers
    {
        /// <summary>
        /// Load a Definition for a given palette. Note that this our Classic Parsers are unable to read nextgen files,
        /// so we need to do the best that we can with a SourceFile, and on failure, return a null
        /// </summary>
        public static Task<Definition> LoadDefinitionAsync(ICompositionHost host, CoreEventLog log, AbsolutePath absolutePath)
        {
            // Any failure while opening or parsing that the exception filter accepts ends in a
            // null result instead of a faulted task, so callers must check for null rather than
            // await an exception.
            try
            {
                // A scratch source file holds the parsed model without tying it to a project; the
                // loading itself is synchronous and the Task is only a wrapper.
                var scratchSourceFile = SourceFile.CreateScratchSourceFile(host);
                using (var stream = LongPathFile.OpenRead(absolutePath.ToString()))
                {
                    scratchSourceFile.LoadSynchronously(stream, new ModelParserOptions {ParseReason = ParseReason.Load, Name = LongPath.GetFileName(absolutePath.ToString())});
                }
                // Only the first component is used; a file with no components, or whose first
                // component is not a Definition, also yields null.
                var definition = scratchSourceFile.Components.FirstOrDefault() as Definition;
                return Task.FromResult(definition);
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                ConversionEventSource.Log.ExceptionLoadingFile(absolutePath, ex);
                return Task.FromResult<Definition>(null);
            }
        }
    }
}
