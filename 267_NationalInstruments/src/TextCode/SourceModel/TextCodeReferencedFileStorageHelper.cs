/*
 * Moves a text code file's contents between storage and a stream for the storage helper base
 * class. Reading passes the incoming stream through unchanged, and writing delegates to the file
 * service's WriteToStream. After a load it runs the callback given at construction, clears the
 * document's modified flag and triggers a compile. After a save it clears both the service's dirty
 * flag and the document's modified flag. The envoy's TextCodeDefinition is looked up on each use.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TextCode.Compiler;

namespace NationalInstruments.TextCode.SourceModel
{
    internal class TextCodeReferencedFileStorageHelper : ReferencedFileStorageHelper<Stream>
    {
        private readonly Action _onUILoadComplete;

        public TextCodeReferencedFileStorageHelper(Envoy envoy, Action onUILoadComplete) : base(envoy)
        {
            _onUILoadComplete = onUILoadComplete;
        }

        private TextCodeDefinition TextCodeDefinition => Envoy?.ReferenceDefinition as TextCodeDefinition;

        protected override void OnWriteToStorageComplete()
        {
            FileService.IsDirty = false;
            TextCodeDefinition.TextCodeContentDocument.IsModified = false;
        }

        protected override Task<Stream> ReadFromStreamAsync(Stream stream,
            EnvoyLoadOptions loadOptions)
        {
            // The stream itself is the load result, so it must not be disposed automatically.
            loadOptions.AutoDisposeStream = false;
            return Task.FromResult(stream);
        }

        protected override Task WriteToStreamAsync(Stream stream, EnvoySaveOptions options)
        {
            ((TextCodeReferencedFileService)FileService).WriteToStream(stream);
            // Writing is synchronous, so an already completed task is returned.
            return Task.FromResult(0);
        }

        protected override void OnReadFromStreamComplete(Stream result)
        {
            base.OnReadFromStreamComplete(result);

            _onUILoadComplete.Invoke();
            TextCodeDefinition.TextCodeContentDocument.IsModified = false;

            // Trigger a compile - this will cause FunctionExecutionService to provide a clone in CloneExecutables collection
            // This code is in the helper rather than the definition, as it may require a UI thread marshal when invoked from an "Asynchronous" load method.
            var compilerService = TextCodeCompilerService.GetCompilerService(Envoy);
            // If no compiler service is found for the envoy, no compile is triggered.
            compilerService?.TriggerCompileOnLoad();
        }

        protected override Stream SaveFileDataToStream(Stream data)
        {
            var memoryStream = new MemoryStream();
            // Copying starts at the current position of data, and the returned stream is left
            // positioned at its end.
            data.CopyTo(memoryStream);
            return memoryStream;
        }
    }
}
