using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The file type of files that hold, beside their definition, an envoy manager of their own (written new from its
    /// derived file types and <see cref="EnvoyManager.FindEmbeddedEnvoyManagerScope"/>): a new file is referenced by a
    /// <see cref="SourceFileReference"/> under its parent, and its envoy manager's root envoy is the scope of the items the
    /// file keeps.
    /// </summary>
    public abstract class EnvoyManagerFileType : IFileType
    {
        /// <inheritdoc />
        public Envoy AddEnvoyForFile(Element parent, EnvoyCreateInfo createInfo)
        {
            return AddEnvoyForFileCore(parent, createInfo);
        }

        /// <summary>
        /// Adds the envoy of an existing file under the preferred parent.
        /// </summary>
        /// <param name="parent">The parent the file is added under.</param>
        /// <param name="createInfo">The file's create info.</param>
        /// <returns>The new envoy.</returns>
        protected virtual Envoy AddEnvoyForFileCore(Element parent, EnvoyCreateInfo createInfo)
        {
            return AddReference(parent, createInfo, Path.GetFileName(createInfo.StoragePath));
        }

        /// <inheritdoc />
        public EnvoyAndLoadResult AddEnvoyForStream(Element parent, EnvoyCreateInfo createInfo)
        {
            return AddEnvoyForStreamCore(parent, createInfo);
        }

        /// <summary>
        /// Adds the envoy of a file read from the create info's stream under the preferred parent.
        /// </summary>
        /// <param name="parent">The parent the file is added under.</param>
        /// <param name="createInfo">The file's create info, with its stream.</param>
        /// <returns>The new envoy and the load of its file.</returns>
        protected virtual EnvoyAndLoadResult AddEnvoyForStreamCore(Element parent, EnvoyCreateInfo createInfo)
        {
            var reference = AddReference(parent, createInfo, createInfo.Name);
            return new EnvoyAndLoadResult(reference, reference.ReferencedFileStorageHelper.LoadFromStreamAsync(createInfo.Stream, null));
        }

        /// <inheritdoc />
        public ILockedSourceFile AddNewEnvoy(Element parent, EnvoyCreateInfo createInfo)
        {
            return InitializeNewEnvoy(AddNewEnvoyCore(parent, createInfo));
        }

        /// <summary>
        /// Runs the new definition's envoy through its initializers (<see cref="IInitializeEnvoy"/>): the keywords they add
        /// and remove are applied to the envoy, then each finishes its initialization.
        /// </summary>
        /// <param name="file">The new file, locked.</param>
        /// <returns>The file.</returns>
        internal static ILockedSourceFile InitializeNewEnvoy(ILockedSourceFile file)
        {
            var initializers = file.Envoy.QueryService<IInitializeEnvoy>().ToList();
            var addKeywords = new List<BindingKeyword>();
            var removeKeywords = new List<BindingKeyword>();
            initializers.ForEach(initializer => initializer.InitializeItem(file.Envoy, addKeywords, removeKeywords, true));
            file.Envoy.UpdateBindingKeywords(addKeywords, removeKeywords);
            // The new definition is set up as the file itself is (AddNewEnvoyCore): its initializers' changes (a web VI's
            // new panel) are not recorded in a transaction.
            var definition = file.Envoy.ReferenceDefinition;
            using (definition?.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                initializers.ForEach(initializer => initializer.FinalizeInitialization(file.Envoy, true));
            }
            return file;
        }

        /// <summary>
        /// Makes a new file: its definition of the create info's type and its envoy manager with the root envoy, referenced
        /// by a new envoy under the preferred parent.
        /// </summary>
        /// <param name="parent">The parent the file is added under.</param>
        /// <param name="createInfo">The file's model definition type, storage path and name.</param>
        /// <returns>The new file, locked.</returns>
        protected virtual ILockedSourceFile AddNewEnvoyCore(Element parent, EnvoyCreateInfo createInfo)
        {
            var name = createInfo.Name ?? Path.GetFileName(createInfo.StoragePath);
            var reference = AddReference(parent, createInfo, name);
            var host = reference.Host;
            var definition = DefinitionFactories.Create(host, createInfo.ModelDefinitionType, new ElementCreateInfo(host, false, createInfo));
            var file = SourceFile.Create(host, definition, reference);
            var envoyManager = new EnvoyManagerFile();
            using (file.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                file.AddComponent(envoyManager);
                if (CreateEmbeddedNameTrackingScopeOnAddNew)
                {
                    envoyManager.AddEnvoy(new NameScopingEnvoy { ModelDefinitionType = createInfo.ModelDefinitionType, Name = new QualifiedName(name) });
                }
            }
            reference.SetReferencedFile(file);
            reference.NotifyModelLoaded();
            return new EnvoyLockedSourceFile(reference);
        }

        /// <summary>
        /// Chooses the element a new file's envoy is added under.
        /// </summary>
        /// <param name="parent">The parent asked for.</param>
        /// <param name="createInfo">The file's create info.</param>
        /// <param name="secondaryParent">Another envoy the file is also to be shown under, or null.</param>
        /// <returns>The parent.</returns>
        protected virtual Element GetPreferredParent(Element parent, EnvoyCreateInfo createInfo, out Envoy secondaryParent)
        {
            secondaryParent = null;
            return parent;
        }

        /// <summary>
        /// Gets a value indicating whether a new file's envoy manager gets the root envoy of its definition, the scope (a
        /// <see cref="NameScopingEnvoy"/>) its
        /// items' names are kept in; a file type whose new files make their own roots answers false.
        /// </summary>
        protected virtual bool CreateEmbeddedNameTrackingScopeOnAddNew => true;

        /// <summary>
        /// Checks the parents a new envoy is added under; throws when the file can't stand there.
        /// </summary>
        /// <param name="parent">The preferred parent.</param>
        /// <param name="secondaryParent">The other envoy the file is also shown under, or null.</param>
        /// <param name="createInfo">The file's create info.</param>
        protected virtual void ValidateParents(Element parent, Envoy secondaryParent, EnvoyCreateInfo createInfo)
        {
        }

        /// <summary>
        /// Gives the storage path a new envoy is saved under, from the one suggested for it.
        /// </summary>
        /// <param name="envoy">The new envoy, under its parent.</param>
        /// <param name="suggestedStoragePath">The suggested storage path.</param>
        /// <returns>The storage path.</returns>
        protected virtual string CoerceStoragePathIfNecessary(Envoy envoy, string suggestedStoragePath)
        {
            return suggestedStoragePath;
        }

        /// <summary>Gives the storage path an envoy of this type is saved under, from the one suggested for it (the project
        /// asks it so: <see cref="Project.CoerceStoragePathIfNecessary"/>).</summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="suggestedStoragePath">The suggested storage path.</param>
        /// <returns>The storage path.</returns>
        internal string CoerceStoragePath(Envoy envoy, string suggestedStoragePath)
        {
            return CoerceStoragePathIfNecessary(envoy, suggestedStoragePath);
        }

        /// <summary>Adds the envoy of a file under a parent with the given name (made unique as the create info asks).</summary>
        /// <param name="parent">The parent asked for.</param>
        /// <param name="createInfo">The file's create info.</param>
        /// <param name="name">The name.</param>
        /// <returns>The envoy.</returns>
        protected SourceFileReference AddNamedReference(Element parent, EnvoyCreateInfo createInfo, string name)
        {
            return AddReference(parent, createInfo, name);
        }

        private SourceFileReference AddReference(Element parent, EnvoyCreateInfo createInfo, string name)
        {
            Envoy secondaryParent;
            var owner = GetPreferredParent(parent, createInfo, out secondaryParent);
            ValidateParents(owner, secondaryParent, createInfo);
            var reference = new SourceFileReference { ModelDefinitionType = createInfo.ModelDefinitionType, StoragePath = createInfo.StoragePath };
            reference.OverridingModelDefinitionType = createInfo.OverridingModelDefinitionType;
            foreach (var keyword in createInfo.BindingKeywords)
            {
                reference.AddBindingKeyword(keyword, false);
            }
            reference.Name = owner is Envoy ownerEnvoy && createInfo.NameUniqueness != NameUniqueness.None
                ? EnvoyExtensions.MakeUniqueName(ownerEnvoy, new QualifiedName(name), createInfo.NameUniqueness)
                : new QualifiedName(name);
            if (owner is Envoy envoy)
            {
                envoy.AddEnvoy(reference);
            }
            else
            {
                ((EnvoyManager)owner).AddEnvoy(reference);
            }
            if (createInfo.StoragePath != null)
            {
                reference.StoragePath = CoerceStoragePathIfNecessary(reference, createInfo.StoragePath);
            }
            return reference;
        }
    }
}
