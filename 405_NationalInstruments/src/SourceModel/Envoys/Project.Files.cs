using System;
using System.IO;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new: 259/390's component editor adds files on disk to a project (a distribution's licence files, a build's
    // output file to open it).
    public partial class Project
    {
        /// <summary>
        /// Adds the envoy of an existing file under an envoy of the project: made by the file type of the file's
        /// extension, with the file's path relative to the project.
        /// </summary>
        /// <param name="parent">The envoy the file is added under.</param>
        /// <param name="filePath">The full path of the file.</param>
        /// <returns>The new envoy.</returns>
        /// <exception cref="InvalidOperationException">No file type is known for the file's extension.</exception>
        public Envoy AddExistingFile(Envoy parent, string filePath)
        {
            var fileTypeAndInfo = FileTypeManager?.GetFileTypeAndInfoForExtension(Path.GetExtension(filePath));
            if (fileTypeAndInfo == null)
            {
                throw new InvalidOperationException("No file type is known for " + filePath);
            }
            return fileTypeAndInfo.Value.AddEnvoyForFile(parent, EnvoyCreateInfo.CreateForFile(fileTypeAndInfo.Metadata.ModelDefinitionType, MakeProjectStoragePath(filePath)));
        }

        /// <summary>
        /// Adds a file on disk under a target of the project, or gives the envoy the target already has for it: a file of a
        /// known type is added as such (<see cref="AddExistingFile"/>), any other as an external file.
        /// </summary>
        /// <param name="scope">The target.</param>
        /// <param name="filePath">The full path of the file.</param>
        /// <returns>The file's envoy.</returns>
        /// <exception cref="InvalidOperationException">No file type takes the file.</exception>
        public Envoy AddExternalFile(ITargetScopeService scope, string filePath)
        {
            var parent = scope?.Envoy ?? throw new ArgumentNullException(nameof(scope));
            var existing = parent.Envoys.FirstOrDefault(envoy => string.Equals(MakeFullFilePath(envoy.GetFilePath()), filePath, StringComparison.OrdinalIgnoreCase));
            if (existing != null)
            {
                return existing;
            }
            if (FileTypeManager?.GetFileTypeAndInfoForExtension(Path.GetExtension(filePath)) != null)
            {
                return AddExistingFile(parent, filePath);
            }
            var externalFileType = FileTypeManager?.GetFileType(NationalInstruments.ExternalFileSupport.SourceModel.ExternalFileType.ModelDefinitionTypeKeyword);
            if (externalFileType == null)
            {
                throw new InvalidOperationException("No file type takes " + filePath);
            }
            return externalFileType.AddEnvoyForFile(parent, EnvoyCreateInfo.CreateForFile(NationalInstruments.ExternalFileSupport.SourceModel.ExternalFileType.ModelDefinitionTypeKeyword, MakeProjectStoragePath(filePath)));
        }

        /// <summary>
        /// Creates the project's null target when it has none (<see cref="GetOrCreateNullTarget"/>).
        /// </summary>
        /// <returns>The null target.</returns>
        public ITargetScopeService CreateNullTarget()
        {
            return GetOrCreateNullTarget();
        }

        /// <summary>
        /// Adds directly under the project, in no target, a new envoy whose new definition of a type is embedded in it
        /// (341's system diagram of a project); a name already used under the project gets a number.
        /// </summary>
        /// <param name="modelDefinitionType">The definition's model definition type.</param>
        /// <param name="name">The envoy's name.</param>
        /// <returns>The new envoy.</returns>
        public Envoy AddNewUnscopedEmbeddedDefinitionReference(BindingKeyword modelDefinitionType, QualifiedName name)
        {
            var definition = DefinitionFactories.Create(Host, modelDefinitionType, new ElementCreateInfo(Host, false, EnvoyCreateInfo.CreateForNew(modelDefinitionType)));
            var used = new System.Collections.Generic.HashSet<QualifiedName>(Envoys.Select(envoy => envoy.Name));
            var unique = name;
            for (var number = 2; used.Contains(unique); ++number)
            {
                unique = name.BeginningSegment.Add(name.Last + " " + number.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            var reference = new NationalInstruments.Restricted.SourceModel.Envoys.EmbeddedDefinitionReference { ModelDefinitionType = modelDefinitionType, Name = unique };
            // In the project first: the definition takes its host from the reference it attaches to.
            AddEnvoy(reference);
            reference.SetEmbeddedDefinition(definition);
            return reference;
        }

        private string MakeProjectStoragePath(string filePath)
        {
            return StorageManager?.CreateRelativeStoragePath(filePath) ?? filePath;
        }

        private string MakeFullFilePath(string storagePath)
        {
            return string.IsNullOrEmpty(storagePath) ? null : StorageManager?.MakeFullStoragePath(storagePath) ?? storagePath;
        }
    }
}
