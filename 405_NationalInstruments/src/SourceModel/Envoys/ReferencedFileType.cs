using System.IO;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The file type of items whose definition is kept in the project that references them, not in a file of their own
    /// (written new from its derived file types): its envoys are embedded definition references under the parent envoy.
    /// </summary>
    public abstract class ReferencedFileType : IFileType
    {
        /// <inheritdoc />
        public virtual Envoy AddEnvoyForFile(Element parent, EnvoyCreateInfo createInfo)
        {
            return AddEmbeddedEnvoy(parent, createInfo, Path.GetFileNameWithoutExtension(createInfo.StoragePath));
        }

        /// <inheritdoc />
        public virtual EnvoyAndLoadResult AddEnvoyForStream(Element parent, EnvoyCreateInfo createInfo)
        {
            var envoy = AddEmbeddedEnvoy(parent, createInfo, createInfo.Name);
            return new EnvoyAndLoadResult(envoy, Task.FromResult<ILockedSourceFile>(new EmptyLockedSourceFile()));
        }

        /// <inheritdoc />
        public virtual ILockedSourceFile AddNewEnvoy(Element parent, EnvoyCreateInfo createInfo)
        {
            AddEmbeddedEnvoy(parent, createInfo, createInfo.Name);
            return new EmptyLockedSourceFile();
        }

        private static Envoy AddEmbeddedEnvoy(Element parent, EnvoyCreateInfo createInfo, string name)
        {
            return ((Envoy)parent).AddNewEmbeddedDefinitionReference(
                createInfo.ModelDefinitionType,
                new QualifiedName(string.IsNullOrEmpty(name) ? createInfo.ModelDefinitionType.ToString() : name),
                createInfo.NameUniqueness);
        }
    }
}
