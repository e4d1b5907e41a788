using System.IO;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.Common
{
    /// <summary>
    /// Represents a file that can be loaded using the resource file parser.
    /// </summary>
    public abstract class ResourceFile : ClassicFile
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        protected ResourceFile(ICompositionHost host, LVPath path)
            : base(host, path)
        {
        }

        /// <summary>
        /// Loads the stream using the resource file parser.
        /// </summary>
        /// <param name="stream">Stream to load.</param>
        /// <returns>Returns if loading succeeded.</returns>
        protected override Task<LoadResult> LoadInternal(Stream stream)
        {
            // The store is disposed at the end of the using block, so LoadFromStore must copy out
            // anything it needs before it returns.
            LoadResult result;
            using (ResourceStore store = new ResourceStore(Host))
            {
                store.Load(stream, StringEncoding);
                // A store that failed to parse is reported as ParseFailure without calling
                // LoadFromStore, so overrides only ever see a successfully loaded store.
                result = store.LoadSuccess
                                 ? LoadFromStore(store)
                                 : LoadResult.ParseFailure;
                store.Dispose();
            }

            // Loading runs synchronously; the completed task only satisfies the asynchronous
            // signature.
            return Task.FromResult(result);
        }

        /// <summary>
        /// Called only when the store loaded successfully; the returned result becomes the result
        /// of the whole load.
        /// </summary>
        internal abstract LoadResult LoadFromStore(ResourceStore resourceStore);

        /// <summary>
        /// Last step of unloading state.
        /// </summary>
        protected override void UnloadInternal()
        {
        }
    }
}
