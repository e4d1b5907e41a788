using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;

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
    }
}
