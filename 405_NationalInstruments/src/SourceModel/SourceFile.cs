using System.IO;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A file of the model.
    /// </summary>
    public class SourceFile : SourceFileBase
    {
        /// <summary>
        /// Initializes a new file.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="referencingEnvoy">The envoy that stands for the file, or null.</param>
        public SourceFile(ICompositionHost host, Envoy referencingEnvoy)
            : base(host, referencingEnvoy)
        {
        }

        /// <summary>
        /// Creates a file that holds a definition.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="definition">The definition.</param>
        /// <param name="referencingEnvoy">The envoy that stands for the file, or null.</param>
        /// <returns>The file.</returns>
        public static SourceFile Create(ICompositionHost host, Definition definition, Envoy referencingEnvoy = null)
        {
            var file = new SourceFile(host, referencingEnvoy);
            if (definition != null)
            {
                using (file.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
                {
                    file.AddComponent(definition);
                }
            }
            return file;
        }

        /// <summary>
        /// Creates an empty file (holding no definition yet) for the host the create info gives (133's converter makes
        /// the files it fills so).
        /// </summary>
        /// <param name="info">The create info.</param>
        /// <returns>The file.</returns>
        public static SourceFile Create(IElementCreateInfo info)
        {
            return Create(info?.Host, null);
        }

        /// <summary>
        /// Adds a definition to the file, after those it holds.
        /// </summary>
        /// <param name="definition">The definition.</param>
        public void AddDefinition(Definition definition)
        {
            AddComponent(definition);
        }

        /// <summary>
        /// Creates a file that stands for no envoy and belongs to no project: a scratch file to read a model into and look
        /// at it without binding its envoys' services.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <returns>The file.</returns>
        public static SourceFile CreateScratchSourceFile(ICompositionHost host)
        {
            return new SourceFile(host, null);
        }

        /// <summary>
        /// Reads the model of a stored source file into this file, on the calling thread and without recording
        /// transactions.
        /// </summary>
        /// <param name="stream">The stored file, at its start.</param>
        /// <param name="options">The parse's name and whether content that is not understood makes it fail.</param>
        /// <returns>What the parse found.</returns>
        public ModelParserResult LoadSynchronously(Stream stream, ModelParserOptions options)
        {
            using (TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                return new SourceFileParser(((IElementServices)this).Host, stream, options?.Name, options?.ThrowExceptionForUnknownContent ?? false).ParseSourceFile(this, out _);
            }
        }
    }
}
