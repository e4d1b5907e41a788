using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
   /// <summary>
   /// The default implementation of an EnvoyLoader, which loads a document root from storage
   /// without connecting it to ServiceManager.
   /// </summary>
   /// <remarks>
   /// This is exported by default, so it can be replaced with a more specific search provider
   /// that connects to the relevant service types.
   /// </remarks>
   [Export(typeof(IEnvoyLoader))]
   public class UnattachedEnvoyLoader : IEnvoyLoader
   {
      /// <summary>
      /// Load the envoy for searching
      /// </summary>
      /// <param name="envoy">The envoy to search</param>
      /// <param name="host">The host used for querying composed objects from MEF.</param>
      public async System.Threading.Tasks.Task<EnvoyLoadResult> LoadAsync(Envoy envoy, NationalInstruments.Composition.ICompositionHost host)
      {
          // This stays null if there is no referenced file service, the stream is null, or a
          // caught exception is not rethrown. The caller then gets a result with a null root.
          SourceFile loadedDocument = null;
          try
          {
              var rfs = ReferencedFileServiceHelpers.GetReferencedFileService(envoy);
              if (rfs != null)
              {
                  using (var currentStream = await envoy.GetStorageManager().OpenReadStreamAsync(
                      rfs.StoragePath,
                      NationalInstruments.Core.AsyncTaskPriorityToken.WorkerNormal,
                      System.Threading.CancellationToken.None))
                  {
                      if (currentStream != null)
                      {
                          // Checksum validation is requested, so a corrupted stored file fails to
                          // load instead of being indexed.
                          var loadOptions = new ModelParserOptions { Name = envoy.Name.Last, ValidateChecksum = true };
                          // A scratch source file is used so the loaded document stays detached
                          // from the open editor's model.
                          loadedDocument = SourceFile.CreateScratchSourceFile(host);
                          loadedDocument.LoadSynchronously(currentStream, loadOptions);
                      }
                  }
              }
          }
          catch (System.Exception ex) when (NationalInstruments.Core.ExceptionHelper.ShouldExceptionBeCaught(ex))
          {
              // Exceptions the helper judges inappropriate to surface fall through to an empty
              // result.
              EnvoyLoadExceptionHelpers.ThrowEnvoyLoadExceptionIfAppropriate(ex, envoy);
              loadedDocument = null;
          }
          return new EnvoyLoadResult(loadedDocument);
      }
   }
}
