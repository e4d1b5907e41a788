using System;
using System.Linq;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new: 259/390's component editor shows one item under several scopes (a component in the default compiled
    // target's build specification, a package's interface in every build specification, a member file under a new build
    // specification) by duplicating its envoy there; the duplicate shares the original's link (same link reference name).
    // 341's system model references embedded definitions so.
    public abstract partial class Envoy
    {
        /// <summary>
        /// Adds under this envoy a duplicate of another envoy (see <see cref="DuplicateEnvoy"/>).
        /// </summary>
        /// <param name="envoy">The envoy to duplicate.</param>
        /// <returns>The duplicate, or null when the envoy is not duplicated.</returns>
        public Envoy AddDuplicateEnvoy(Envoy envoy)
        {
            return envoy?.DuplicateEnvoy(this);
        }

        /// <summary>
        /// Adds under this envoy the envoy of an existing file (made by the file type of the create info's model definition
        /// type, from its storage path), as <see cref="EnvoyManager.AddSourceFileReference"/> does under a manager (325's
        /// debug target takes a running application's extracted sources so).
        /// </summary>
        /// <param name="createInfo">The file's model definition type, storage path and name.</param>
        /// <returns>The new envoy.</returns>
        public Envoy AddSourceFileReference(EnvoyCreateInfo createInfo)
        {
            return Host.GetSharedExportedValue<IFileTypeManager>().GetFileType(createInfo.ModelDefinitionType).AddEnvoyForFile(this, createInfo);
        }

        /// <summary>
        /// Adds under this envoy a duplicate of the envoy of a referenced file: a second envoy for the same file.
        /// </summary>
        /// <param name="referencedFileService">The file service of the envoy to duplicate.</param>
        /// <returns>The duplicate, or null when the envoy is not duplicated.</returns>
        public Envoy AddDuplicateFileReference(IReferencedFileService referencedFileService)
        {
            return AddDuplicateEnvoy(referencedFileService?.Envoy);
        }

        /// <summary>
        /// Marks the envoy's file for protection: the envoy takes the protected model definition type its
        /// <see cref="IProtectedFileService"/> names as its overriding type, and its services bind again for it (the
        /// protected document's services bind to that type).
        /// </summary>
        /// <exception cref="InvalidOperationException">The envoy's document has no protected form.</exception>
        /// <summary>
        /// Adds under this envoy a reference to an embedded definition's envoy (341 places a process's code under the
        /// project's null target so), which shares the definition as a duplicated reference does.
        /// </summary>
        /// <param name="embeddedDefinitionEnvoy">The envoy of the embedded definition.</param>
        /// <returns>The reference.</returns>
        public Envoy AddEmbeddedDefinitionReference(Envoy embeddedDefinitionEnvoy)
        {
            return this.CreateEnvoyReference(embeddedDefinitionEnvoy, embeddedDefinitionEnvoy.OverridingModelDefinitionType);
        }

        public void ConvertToProtectedFile()
        {
            var protectedFileService = QueryService<IProtectedFileService>().FirstOrDefault();
            if (protectedFileService == null)
            {
                throw new InvalidOperationException("The document of " + Name + " has no protected form.");
            }
            if (OverridingModelDefinitionType != protectedFileService.ProtectedModelDefinitionType)
            {
                OverridingModelDefinitionType = protectedFileService.ProtectedModelDefinitionType;
                RebindServices();
            }
        }
    }
}
