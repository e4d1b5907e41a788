using System.IO;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// How a new envoy is created: its model definition type and why it is made (new, from a file, from a stream, as a
    /// duplicate of another envoy), with the path, stream or original that goes with the reason.
    /// </summary>
    public class EnvoyCreateInfo
    {
        private EnvoyCreateInfo(BindingKeyword modelDefinitionType, ReferencedFileOwnerCreateReason reason)
        {
            ModelDefinitionType = modelDefinitionType;
            Reason = reason;
        }

        private readonly System.Collections.Generic.List<object> _services = new System.Collections.Generic.List<object>();

        /// <summary>Hands an object to the document type that makes the envoy (259/390's component creation options).</summary>
        /// <param name="service">The object; null is ignored.</param>
        public void AttachService(object service)
        {
            if (service != null)
            {
                _services.Add(service);
            }
        }

        /// <summary>Gets the objects of a type handed over by <see cref="AttachService"/>.</summary>
        /// <typeparam name="T">The type asked for.</typeparam>
        /// <returns>The objects.</returns>
        public QueryResult<T> QueryService<T>() where T : class
        {
            return new QueryResult<T>(System.Linq.Enumerable.Cast<object>(System.Linq.Enumerable.OfType<T>(_services)));
        }

        /// <summary>Gets or sets the priority of the work of making the envoy (the load of its file).</summary>
        public AsyncTaskPriorityToken Priority { get; set; } = AsyncTaskPriorityToken.WorkerNormal;

        /// <summary>Gets the model definition type of the envoy's definition.</summary>
        public BindingKeyword ModelDefinitionType { get; }

        /// <summary>Gets why the envoy is made.</summary>
        public ReferencedFileOwnerCreateReason Reason { get; }

        /// <summary>Gets the storage path of the file the envoy stands for, when made for a file.</summary>
        public string StoragePath { get; private set; }

        /// <summary>Gets the stream the envoy's definition is read from, when made for a stream.</summary>
        public Stream Stream { get; private set; }

        /// <summary>Gets the envoy duplicated, when made as a duplicate.</summary>
        public Envoy Duplicate { get; private set; }

        /// <summary>Gets whether the envoy is made for a file.</summary>
        public bool IsForFile => Reason.IsForFile();

        /// <summary>Gets whether the envoy is made for a stream.</summary>
        public bool IsForStream => Reason.IsForStream();

        /// <summary>Gets whether the envoy is made as a duplicate.</summary>
        public bool IsForDuplicate => Reason.IsForDuplicate();

        /// <summary>
        /// Creates the info of an envoy for a new item.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <returns>The info.</returns>
        public static EnvoyCreateInfo CreateForNew(BindingKeyword modelDefinitionType)
        {
            return new EnvoyCreateInfo(modelDefinitionType, ReferencedFileOwnerCreateReason.ForNew);
        }

        /// <summary>
        /// Creates the info of an envoy for a new item with a name.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <param name="name">The name of the new item (its file name).</param>
        /// <param name="nameUniqueness">How unique the name must be.</param>
        /// <returns>The info.</returns>
        public static EnvoyCreateInfo CreateForNew(BindingKeyword modelDefinitionType, string name, NameUniqueness nameUniqueness)
        {
            return new EnvoyCreateInfo(modelDefinitionType, ReferencedFileOwnerCreateReason.ForNew) { Name = name, NameUniqueness = nameUniqueness };
        }

        /// <summary>
        /// Creates the info of an envoy for a new item with a name (unique among the envoys of its scope).
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <param name="name">The name of the new item.</param>
        /// <returns>The info.</returns>
        public static EnvoyCreateInfo CreateForNew(BindingKeyword modelDefinitionType, QualifiedName name)
        {
            return CreateForNew(modelDefinitionType, name?.ToString(), NameUniqueness.LocalToScope);
        }

        /// <summary>
        /// Creates the info of an envoy for a new item with a name given as text (unique among the envoys of its scope).
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <param name="name">The name of the new item.</param>
        /// <returns>The info.</returns>
        public static EnvoyCreateInfo CreateForNew(BindingKeyword modelDefinitionType, string name)
        {
            return CreateForNew(modelDefinitionType, name, NameUniqueness.LocalToScope);
        }

        /// <summary>Gets or sets whether the new envoy may load its definition lazily, when first asked for it (true by
        /// default; the controls embedded in a type definition are loaded at once). Envoys here load their definitions
        /// when asked for them in either case.</summary>
        public bool CanSupportLazyInitialization { get; set; } = true;

        /// <summary>Gets the name of a new item, or null.</summary>
        public string Name { get; private set; }

        /// <summary>Gets or sets how unique the name of a new item must be.</summary>
        public NameUniqueness NameUniqueness { get; set; }

        /// <summary>Gets or sets how unique the new envoy's name must be (the name 341's file types set
        /// <see cref="NameUniqueness"/> by).</summary>
        public NameUniqueness Uniqueness
        {
            get => NameUniqueness;
            set => NameUniqueness = value;
        }

        /// <summary>Gets the storage manager of a new file's storage path, or null.</summary>
        public IStorageManager StorageManager { get; private set; }

        /// <summary>
        /// Creates the info of an envoy for a new file at a storage path.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <param name="storagePath">The storage path of the new file.</param>
        /// <param name="storageManager">The storage manager the path belongs to.</param>
        /// <returns>The info.</returns>
        public static EnvoyCreateInfo CreateForNew(BindingKeyword modelDefinitionType, string storagePath, IStorageManager storageManager)
        {
            return new EnvoyCreateInfo(modelDefinitionType, ReferencedFileOwnerCreateReason.ForNew)
            {
                StoragePath = storagePath,
                StorageManager = storageManager,
                Name = System.IO.Path.GetFileName(storagePath)
            };
        }

        private readonly System.Collections.Generic.List<BindingKeyword> _bindingKeywords = new System.Collections.Generic.List<BindingKeyword>();

        /// <summary>Gets the binding keywords the new envoy is made with (besides its model definition type's).</summary>
        public System.Collections.Generic.IEnumerable<BindingKeyword> BindingKeywords => _bindingKeywords;

        /// <summary>Adds a binding keyword the new envoy is made with (390's default component is made a library so).</summary>
        /// <param name="keyword">The keyword.</param>
        public void AddBindingKeyword(BindingKeyword keyword)
        {
            if (!_bindingKeywords.Contains(keyword))
            {
                _bindingKeywords.Add(keyword);
            }
        }

        /// <summary>Creates the info of an envoy for a new item with a qualified name and how unique it must be.</summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <param name="name">The name of the new item.</param>
        /// <param name="nameUniqueness">How unique the name must be.</param>
        /// <returns>The info.</returns>
        public static EnvoyCreateInfo CreateForNew(BindingKeyword modelDefinitionType, QualifiedName name, NameUniqueness nameUniqueness)
        {
            return CreateForNew(modelDefinitionType, name?.ToString(), nameUniqueness);
        }

        /// <summary>Gets or sets the model definition type the new envoy takes over its own (a component's referenced
        /// definition), or the empty keyword.</summary>
        public BindingKeyword OverridingModelDefinitionType { get; set; }

        /// <summary>Creates the info of an envoy for a new item with an overriding model definition type (259's components).</summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <param name="name">The name of the new item.</param>
        /// <param name="nameUniqueness">How unique the name must be.</param>
        /// <param name="overridingModelDefinitionType">The overriding model definition type, or the empty keyword.</param>
        /// <returns>The info.</returns>
        public static EnvoyCreateInfo CreateForNew(BindingKeyword modelDefinitionType, string name, NameUniqueness nameUniqueness, BindingKeyword overridingModelDefinitionType)
        {
            var info = CreateForNew(modelDefinitionType, name, nameUniqueness);
            info.OverridingModelDefinitionType = overridingModelDefinitionType;
            return info;
        }

        /// <summary>Creates the info of an envoy for a new file at a storage path, with how unique its name must be and an
        /// overriding model definition type (390's component creator).</summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <param name="storagePath">The storage path of the new file.</param>
        /// <param name="storageManager">The storage manager the path belongs to.</param>
        /// <param name="nameUniqueness">How unique the name must be.</param>
        /// <param name="overridingModelDefinitionType">The overriding model definition type, or the empty keyword.</param>
        /// <returns>The info.</returns>
        public static EnvoyCreateInfo CreateForNew(BindingKeyword modelDefinitionType, string storagePath, IStorageManager storageManager, NameUniqueness nameUniqueness, BindingKeyword overridingModelDefinitionType)
        {
            var info = CreateForNew(modelDefinitionType, storagePath, storageManager);
            info.NameUniqueness = nameUniqueness;
            info.OverridingModelDefinitionType = overridingModelDefinitionType;
            return info;
        }

        /// <summary>
        /// Creates the info of an envoy for an existing file.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <param name="storagePath">The file's storage path.</param>
        /// <returns>The info.</returns>
        public static EnvoyCreateInfo CreateForFile(BindingKeyword modelDefinitionType, string storagePath)
        {
            return new EnvoyCreateInfo(modelDefinitionType, ReferencedFileOwnerCreateReason.ForFile) { StoragePath = storagePath };
        }

        /// <summary>
        /// Creates the info of an envoy for an existing file whose envoy takes another model definition type's part.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <param name="storagePath">The file's storage path.</param>
        /// <param name="overridingModelDefinitionType">The overriding model definition type.</param>
        /// <returns>The info.</returns>
        public static EnvoyCreateInfo CreateForFile(BindingKeyword modelDefinitionType, string storagePath, BindingKeyword overridingModelDefinitionType)
        {
            var info = CreateForFile(modelDefinitionType, storagePath);
            info.OverridingModelDefinitionType = overridingModelDefinitionType;
            return info;
        }

        /// <summary>
        /// Creates the info of an envoy whose definition is read from a stream.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <param name="stream">The stream.</param>
        /// <returns>The info.</returns>
        public static EnvoyCreateInfo CreateForStream(BindingKeyword modelDefinitionType, Stream stream)
        {
            return new EnvoyCreateInfo(modelDefinitionType, ReferencedFileOwnerCreateReason.ForStream) { Stream = stream };
        }

        /// <summary>
        /// Creates the info of an envoy whose definition is read from a stream into a new file at a storage path (351's class
        /// member creator adds an override member so, from the base member's saved file).
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <param name="storagePath">The storage path of the new file.</param>
        /// <param name="storageManager">The storage manager the path belongs to.</param>
        /// <param name="stream">The stream.</param>
        /// <returns>The info.</returns>
        public static EnvoyCreateInfo CreateForStream(BindingKeyword modelDefinitionType, string storagePath, IStorageManager storageManager, Stream stream)
        {
            var info = CreateForStream(modelDefinitionType, stream);
            info.StoragePath = storagePath;
            info.StorageManager = storageManager;
            info.Name = System.IO.Path.GetFileName(storagePath);
            return info;
        }

        /// <summary>
        /// Creates the info of a named envoy whose definition is read from a stream, with an overriding model definition
        /// type (351's test panel preview clones a VI so, under the original's name and types).
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <param name="name">The envoy's name.</param>
        /// <param name="stream">The stream.</param>
        /// <param name="overridingModelDefinitionType">The overriding model definition type, or the empty keyword.</param>
        /// <returns>The info.</returns>
        public static EnvoyCreateInfo CreateForStream(BindingKeyword modelDefinitionType, QualifiedName name, Stream stream, BindingKeyword overridingModelDefinitionType)
        {
            var info = CreateForStream(modelDefinitionType, stream);
            info.Name = name?.ToString();
            info.OverridingModelDefinitionType = overridingModelDefinitionType;
            return info;
        }

        /// <summary>
        /// Creates the info of an envoy that duplicates another.
        /// </summary>
        /// <param name="original">The envoy duplicated.</param>
        /// <returns>The info.</returns>
        public static EnvoyCreateInfo CreateForDuplicate(Envoy original)
        {
            return new EnvoyCreateInfo(original.ModelDefinitionType, ReferencedFileOwnerCreateReason.ForDuplicate) { Duplicate = original };
        }

        /// <summary>
        /// Makes a copy of the info with another model definition type (309's class type definitions are made as a plain type
        /// definition first): the reason, name and uniqueness, storage, stream, duplicate, priority, binding keywords, attached
        /// services and overriding type are kept.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type of the copy.</param>
        /// <returns>The copy.</returns>
        public EnvoyCreateInfo ChangeModelDefinitionType(BindingKeyword modelDefinitionType)
        {
            var copy = new EnvoyCreateInfo(modelDefinitionType, Reason)
            {
                Priority = Priority,
                StoragePath = StoragePath,
                Stream = Stream,
                Duplicate = Duplicate,
                CanSupportLazyInitialization = CanSupportLazyInitialization,
                Name = Name,
                NameUniqueness = NameUniqueness,
                StorageManager = StorageManager,
                OverridingModelDefinitionType = OverridingModelDefinitionType
            };
            copy._services.AddRange(_services);
            copy._bindingKeywords.AddRange(_bindingKeywords);
            return copy;
        }
    }
}
