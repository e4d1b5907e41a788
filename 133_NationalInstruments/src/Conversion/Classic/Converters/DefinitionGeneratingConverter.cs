using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Conversion.Classic.FileTypes.Common
{
    /// <summary>
    /// Base class for converters whose converted file defines a model (a VI, a type, a palette...).
    /// The converter is also the manager of its converted file's envoys, one for each target scope the file is placed in.
    /// </summary>
    public abstract class DefinitionGeneratingConverter : ClassicFileConverter, IConvertedProjectItemManager
    {
        // The target scopes in the order the converted file was placed in them; the first is the primary context.
        private readonly List<ITargetScopeService> _targets = new List<ITargetScopeService>();
        private readonly Dictionary<ITargetScopeService, Envoy> _envoys = new Dictionary<ITargetScopeService, Envoy>();
        private readonly Dictionary<string, LocalizedStringsDictionary> _localizedStrings = new Dictionary<string, LocalizedStringsDictionary>();

        protected DefinitionGeneratingConverter(ICompositionHost host, ConversionEntry conversionEntry)
            : base(host, conversionEntry)
        {
        }

        /// <summary>
        /// The envoy keyword of the model definition type that the converted file holds.
        /// </summary>
        public abstract BindingKeyword NextGenModelDefinitionType { get; }

        /// <summary>
        /// The component the converted file belongs to, or null for none.
        /// </summary>
        [Obsolete("Specify a file's ComponentElementDescriptor with an override of ConversionEntryConfiguration.ComponentDescriptor.", false)]
        public virtual ComponentElementDescriptor ComponentDescriptor => null;

        /// <summary>
        /// The name by which dependencies refer to the converted file (its envoy's name below its envoy manager);
        /// empty while the file has not been placed in a target.
        /// </summary>
        public QualifiedName RelativeDependencyName => PrimaryEnvoy?.MakeRelativeDependencyName() ?? QualifiedName.Empty;

        private Envoy PrimaryEnvoy => _targets.Count == 0 ? null : _envoys[_targets[0]];

        /// <summary>
        /// Called once the converted file has been added to the project.
        /// </summary>
        public virtual void OnAddedToProject()
        {
        }

        /// <summary>
        /// Lets the converter adjust the create info of the converted file's envoy; by default it is used as given.
        /// </summary>
        internal virtual EnvoyCreateInfo InitializeEnvoyCreateInfo(EnvoyCreateInfo createInfo) => createInfo;

        /// <summary>
        /// Gets the definition of the converted file in its primary context, or null when it is not placed yet or is
        /// of another type.
        /// </summary>
        protected T GetDefinition<T>() where T : class => PrimaryEnvoy?.ReferenceDefinition as T;

        /// <summary>
        /// Gets the envoy of the converted file in a target scope, or null when the file is not placed there.
        /// </summary>
        public Envoy FindEnvoy(ITargetScopeService target)
        {
            Envoy envoy;
            return target != null && _envoys.TryGetValue(target, out envoy) ? envoy : null;
        }

        /// <summary>
        /// Places the converted file in a target scope: the parent entry's converter creates it when it is a container
        /// (a class, a component); a file with no such parent is added under the target itself.
        /// </summary>
        public Task CreateFileReferenceAsync(ITargetScopeService target)
        {
            if (FindEnvoy(target) == null)
            {
                var fileType = Host.GetSharedExportedValue<IFileTypeManager>().GetFileType(ConversionEntry.NextGenModelDefinitionType);
                Envoy envoy;
                if (ConversionEntry.Parent?.Converter is IConvertedProjectItemContainer container)
                {
                    envoy = container.CreateChildEnvoy(target, ConversionEntry, fileType);
                }
                else
                {
                    using (var transaction = target.Envoy.TransactionManager.BeginTransactionIfNecessary("Add converted file", TransactionPurpose.NonUser))
                    {
                        envoy = ConversionEntry.AddNewFile(ConversionEntry.NextGenFileName, fileType, target.Envoy);
                        transaction?.Commit();
                    }
                }
                AddEnvoy(target, envoy);
            }
            return Task.FromResult(0);
        }

        /// <summary>
        /// Loads the envoys linked to the converted file's envoys (the same file in the project's other targets) and
        /// manages them in their targets too.
        /// </summary>
        public async Task LoadLinkedEnvoysAsync()
        {
            foreach (var linkedEnvoy in _envoys.Values.SelectMany(envoy => envoy.LinkedEnvoys).ToList())
            {
                var target = linkedEnvoy.Target;
                if (target != null && FindEnvoy(target) == null)
                {
                    ConversionEntry.PrimaryPackage.AddLockedSourceFileToDispose(await linkedEnvoy.LoadAsync());
                    AddEnvoy(target, linkedEnvoy);
                }
            }
        }

        /// <summary>
        /// Saves the converted file in each target it is placed in, then the localized strings gathered for it, each
        /// into the culture folder beside the file where they are read from.
        /// </summary>
        public async Task SaveAsync()
        {
            foreach (var target in _targets)
            {
                await _envoys[target].SaveAsync();
            }
            var filePath = PrimaryEnvoy?.GetFilePath();
            if (!string.IsNullOrEmpty(filePath))
            {
                foreach (var strings in _localizedStrings)
                {
                    strings.Value.Save(LongPath.Combine(LongPath.GetDirectoryName(filePath), strings.Key, LongPath.GetFileName(filePath) + LocalizedStringsDictionary.FileExtension));
                }
            }
        }

        /// <summary>
        /// Forgets the envoys (they are no longer valid once the project is saved and closed).
        /// </summary>
        public void ClearEnvoys()
        {
            _targets.Clear();
            _envoys.Clear();
        }

        /// <summary>
        /// Resolves the converted file of another entry's converter for use by this one, through the source model in
        /// this file's primary target: null when that entry is aborted or has not reached the given phase.
        /// </summary>
        public async Task<Envoy> ResolveConversionEntryFileAsync(ClassicFileConverter targetConverter, ConversionPhase phase)
        {
            var targetEntry = targetConverter?.ConversionEntry;
            var definitionConverter = targetConverter as DefinitionGeneratingConverter;
            if (definitionConverter == null || targetEntry.Aborted || targetEntry.Phase.IsBefore(phase))
            {
                return null;
            }
            return await ResolveFileAsync(definitionConverter.RelativeDependencyName);
        }

        /// <summary>
        /// Resolves a name to a converted file through the source model, in this file's primary target (searching up
        /// its scopes); null when nothing stands under the name.
        /// </summary>
        public async Task<Envoy> ResolveFileAsync(QualifiedName targetName)
        {
            if (_targets.Count == 0 || targetName == null || targetName.IsEmpty)
            {
                return null;
            }
            return (await _targets[0].Scope.ResolveAsync(targetName)).FirstOrDefault();
        }

        /// <summary>
        /// Gets the envoy a loaded mapping query found in this file's primary target (null when it found none there).
        /// </summary>
        internal Envoy GetEnvoyFromMappingQuery(MappingQuery mappingQuery) => _targets.Count == 0 ? null : mappingQuery.GetEnvoy(_targets[0]);

        /// <summary>
        /// Gets the localized strings of the converted file for a culture, made empty on the first ask; the converters
        /// fill them and <see cref="SaveAsync"/> writes them.
        /// </summary>
        public LocalizedStringsDictionary GetLocalizedStringsDictionary(CultureInfo culture)
        {
            LocalizedStringsDictionary strings;
            if (!_localizedStrings.TryGetValue(culture.Name, out strings))
            {
                strings = LocalizedStringsDictionary.CreateEmptyDictionary(culture);
                _localizedStrings[culture.Name] = strings;
            }
            return strings;
        }

        /// <summary>
        /// Brings the edits made to the converted file's primary definition to the same file in the other targets.
        /// A file placed in one target has nothing to bring; the propagation between linked definitions is the
        /// project model's own and has no entry point here, so a file in several targets stops with an error.
        /// </summary>
        protected Task SynchronizeEditsAcrossLinkedContextsAsync()
        {
            if (_targets.Count > 1)
            {
                throw new NotSupportedException("The edits of " + RelativeDependencyName + " can't be brought to its linked contexts.");
            }
            return Task.FromResult(0);
        }

        private void AddEnvoy(ITargetScopeService target, Envoy envoy)
        {
            if (envoy != null)
            {
                _targets.Add(target);
                _envoys[target] = envoy;
            }
        }
    }
}
