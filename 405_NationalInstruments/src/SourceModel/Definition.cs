using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The root element of a model: the definition of a source file or of an embedded definition.
    /// </summary>
    public abstract partial class Definition : Content
    {
        /// <summary>
        /// How the definition's text is localized.
        /// </summary>
        public static readonly PropertySymbol LocalizationPolicyPropertySymbol = ExposeStaticProperty<Definition>(
            "LocalizationPolicy",
            definition => definition.LocalizationPolicy,
            (definition, value) => definition.LocalizationPolicy = (Core.LocalizationPolicy)value,
            PropertySerializers.CreateEnumSerializer<Core.LocalizationPolicy>(),
            Core.LocalizationPolicy.Default);

        /// <summary>
        /// The title the user gave the definition (empty: its default title).
        /// </summary>
        public static readonly PropertySymbol CustomTitlePropertySymbol = ExposeStaticProperty<Definition>(
            "CustomTitle",
            definition => definition.CustomTitle,
            (definition, value) => definition.CustomTitle = (string)value,
            PropertySerializers.StringSerializer,
            null);

        private string _customTitle;

        /// <summary>Gets or sets the title the user gave the definition, or null.</summary>
        public string CustomTitle
        {
            get
            {
                return _customTitle;
            }

            set
            {
                if (_customTitle != value)
                {
                    var oldValue = _customTitle;
                    _customTitle = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(CustomTitle), oldValue, value, (v, _) => _customTitle = v);
                }
            }
        }

        /// <summary>Gets whether the definition shows its default title (it has no title of its own).</summary>
        public bool UseDefaultTitle => string.IsNullOrEmpty(_customTitle);

        /// <summary>Gets the title of the definition: its own, else its default one.</summary>
        public string Title => UseDefaultTitle ? GetDefaultTitle() : _customTitle;

        /// <summary>
        /// Gets the title of a definition that has none of its own: the name of its envoy without the extension.
        /// </summary>
        /// <returns>The title.</returns>
        public virtual string GetDefaultTitle()
        {
            return System.IO.Path.GetFileNameWithoutExtension(Name.Last ?? string.Empty);
        }

        private Core.LocalizationPolicy _localizationPolicy;

        /// <summary>Gets or sets how the definition's text is localized (322's localization menu sets it in a transaction).</summary>
        public Core.LocalizationPolicy LocalizationPolicy
        {
            get
            {
                return _localizationPolicy;
            }

            set
            {
                if (_localizationPolicy != value)
                {
                    var oldValue = _localizationPolicy;
                    _localizationPolicy = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(LocalizationPolicy), oldValue, value, (v, _) => _localizationPolicy = v);
                }
            }
        }

        /// <summary>Gets the name of the definition: that of the envoy that stands for it.</summary>
        public QualifiedName Name => ReferencingEnvoy?.Name ?? QualifiedName.Empty;

        /// <summary>
        /// Waits until the dependencies of the definition are resolved and initialized (the linker resolves them as the
        /// definition joins its scope, so they are once it is attached).
        /// </summary>
        /// <param name="options">How (unused).</param>
        /// <returns>Completes when they are.</returns>
        public Task WaitForDependencyInitializationAsync(object options = null)
        {
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Gets whether a namespace named after the definition's parent is made for it when it is created.
        /// </summary>
        public virtual bool CreateDefaultParentNamespace => true;

        /// <summary>
        /// Gets the model definition type the definition is registered under (its factory's keyword).
        /// </summary>
        public virtual BindingKeyword ModelDefinitionType => ModelDefinitionTypeAttribute.GetModelDefinitionType(GetType());

        /// <summary>Gets or sets the type the definition stands for in place of its own (as an envoy's overriding type; 212's
        /// compare reads it of a peeked file); empty by default. It is not saved with the definition.</summary>
        public BindingKeyword OverridingModelDefinitionType { get; set; }

        /// <summary>
        /// Called before the storage of the definition changes (its file is moved or saved elsewhere); the definition
        /// takes what it still needs from the old storage and then reports completion.
        /// </summary>
        /// <param name="operationComplete">Called when done, with the error or null.</param>
        /// <summary>
        /// Gets the envoy that stands for this definition, or null.
        /// </summary>
        public Envoy ReferencingEnvoy => ElementServices?.ReferencingEnvoy;

        /// <summary>
        /// Gets the scope in which the definition's dependencies are looked up.
        /// </summary>
        public IQualifiedScope ParentScope => ElementServices?.Scope;

        /// <summary>
        /// Gets the dependencies of the definition's elements (the definition's own and its components', at any depth).
        /// </summary>
        public IEnumerable<IQualifiedDependency> AllDependencies =>
            GetSelfAndDescendantsBreadthFirst().OfType<IQualifiedSource>().SelectMany(source => source.Dependencies).ToList();

        internal virtual void StorageChanging(Action<Exception> operationComplete)
        {
            operationComplete?.Invoke(null);
        }
    }
}
