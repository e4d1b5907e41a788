/*
 * Answers name-control queries for the "DataComms" UDR namespace by handing each query to a
 * behavior object chosen by the instance's UDR class. Attaching first builds a map of runtime
 * plugins by name and then the behavior table, which holds eight fixed classes plus one
 * "<UdrClass>_Plugin" entry for each plugin that declares a UDR class. Each query first checks
 * that the associated envoy exists and is rooted, otherwise returning an empty result, null or
 * ValriTor.Unset. It then looks up the behavior by instanceData.UdrClass and delegates. Detaching
 * clears the maps and the cached refnum provider, so queries rely on OnAttached having run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Restricted.DataComms.Compiler;
using NationalInstruments.DataComms;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.DataComms.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// Provides name control behavior for DataComms elements.
    /// </summary>
    [UdrNamespace("DataComms")]
    public class DataCommsNameControlProvider
        : EditorNameControlProviderBase,
        INameControlDependencyProvider,
        INameControlHelpProvider,
        INameControlResourceDataTypeProvider
    {
        /// <summary>
        /// Fixed at construction; only decides which dependency subclass
        /// CreateNameControlDependency returns.
        /// </summary>
        private readonly bool _enableSignatureDependencyCreation;

        /// <summary>
        /// Keyed by UDR class name and looked up with instanceData.UdrClass. It is built in
        /// OnAttached and set to null on detach.
        /// </summary>
        private IReadOnlyDictionary<string, DataCommsNameControlBehaviorBase> _behaviors;
        /// <summary>
        /// Maps a plugin name to the first PluginInfo seen with that name. The same dictionary
        /// instance is shared by every PluginNameControlBehavior created here.
        /// </summary>
        private IReadOnlyDictionary<string, PluginInfo> _pluginMap;

        /// <summary>
        /// Created on first access to DataCommsProvider and reset only in OnDetaching.
        /// </summary>
        private DataCommsRefnumProvider _dataCommsProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCommsNameControlProvider"/> class.
        /// </summary>
        /// <param name="enableSignatureDependencyCreation">
        /// When true, ExportsChangeReasons that this class produces will cause signature updates in dependent VIs.
        /// When false, the ExportsChangeReasons that this class produces will not cause signature updates in dependent VIs.
        /// </param>
        public DataCommsNameControlProvider(bool enableSignatureDependencyCreation)
        {
            _enableSignatureDependencyCreation = enableSignatureDependencyCreation;
        }

        /// <inheritdoc />
        /// <summary>
        /// Called when the provider is attached.
        /// </summary>
        /// <param name="associatedEnvoy">The name control envoy associated with this provider.</param>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            // Must run before InitializeClassProviders, which passes _pluginMap to the plugin
            // behaviors and enumerates its values; with the order reversed on a first attach,
            // _pluginMap is null and the enumeration throws NullReferenceException.
            InitializePluginMap();
            InitializeClassProviders();
        }

        /// <inheritdoc />
        /// <summary>
        /// Called when the provider is detaching.
        /// </summary>
        /// <param name="associatedEnvoy">The name control envoy.</param>
        protected override void OnDetaching(Envoy associatedEnvoy)
        {
            // The cleared fields are rebuilt on the next attach; the refnum provider is recreated
            // lazily on the next access while rooted.
            _pluginMap = null;
            _behaviors = null;
            _dataCommsProvider = null;

            base.OnDetaching(associatedEnvoy);
        }

        private void InitializePluginMap()
        {
            var dictionary = new Dictionary<string, PluginInfo>();

            // Duplicate plugin names keep the first plugin enumerated; later ones with the same
            // name are skipped without error.
            foreach (var plugin in RuntimePluginManagerWrapper.Plugins)
            {
                if (!dictionary.ContainsKey(plugin.PluginName))
                {
                    dictionary.Add(plugin.PluginName, plugin);
                }
            }

            _pluginMap = dictionary;
        }

        private void InitializeClassProviders()
        {
            var behaviors = new Dictionary<string, DataCommsNameControlBehaviorBase>
            {
                { "TagEndpoint", new TagEndpointNameControlBehavior(this) },
                { "TagConfiguration", new TagConfigurationNameControlBehavior(this) },
                { "MessageEndpoint", new MessageNameControlBehavior("MessageEndpoint", this) },
                { "MessageConfiguration", new MessageNameControlBehavior("MessageConfiguration", this) },
                { "Plugin", new PluginNameControlBehavior("Plugin", _pluginMap, this) },
                { "TagPlugin", new PluginNameControlBehavior("TagPlugin", _pluginMap, this) },
                { "MessagePlugin", new PluginNameControlBehavior("MessagePlugin", _pluginMap, this) },
                { "StreamPlugin", new PluginNameControlBehavior("StreamPlugin", _pluginMap, this) }
            };

            // Adds one class per plugin UdrClass; for example, UdrClass "Foo" gives the key
            // "Foo_Plugin". If that key already exists, from a fixed entry or from another plugin
            // with the same UdrClass, the existing behavior is kept.
            foreach (var pluginInfo in _pluginMap.Values)
            {
                // Plugins without a UdrClass are reachable only through the four fixed plugin
                // classes.
                if (string.IsNullOrEmpty(pluginInfo.UdrClass))
                    continue;

                var className = pluginInfo.UdrClass + "_Plugin";
                
                if (!behaviors.ContainsKey(className))
                {
                    behaviors[className] =
                        new PluginNameControlBehavior(className, _pluginMap, this);
                }
            }

            _behaviors = behaviors;
        }

        /// <inheritdoc />
        /// <summary>
        /// Gets the <see cref="DataCommsRefnumProvider"/> for the associated envoy.
        /// </summary>
        public DataCommsRefnumProvider DataCommsProvider
        {
            get
            {
                // Returns null unless attached to a rooted envoy. The cached instance is bound to
                // the target scope seen on first access.
                if (AssociatedEnvoy == null || !AssociatedEnvoy.Rooted)
                {
                    return null;
                }

                if (_dataCommsProvider == null)
                {
                    _dataCommsProvider = new DataCommsRefnumProvider(AssociatedEnvoy.Target.TargetScope);
                }

                return _dataCommsProvider;
            }
        }

        /// <inheritdoc />
        public override IEnumerable<string> SupportedUdrClasses
        {
            get
            {
                if (AssociatedEnvoy == null || !AssociatedEnvoy.Rooted)
                {
                    return Enumerable.Empty<string>();
                }

                // Includes the generated "_Plugin" classes as well as the fixed ones.
                return _behaviors.Keys;
            }
        }

        /// <inheritdoc />
        public override IEnumerable<string> SupportedUdrNamespaces
        {
            get { return EnumerableHelper.ToEnumerable("DataComms"); }
        }

        /// <inheritdoc />
        public override NineGridData GetIcon(
            InstanceDataDictionary instanceData,
            string selectedResource,
            NameControlIconSize iconSize,
            INameControlTarget target)
        {
            if (AssociatedEnvoy == null || !AssociatedEnvoy.Rooted)
            {
                return null;
            }

            // Unlike the other lookups in this class, which return an empty or Unset result, an
            // unknown class here throws ArgumentException, with the class name passed as the
            // parameter name.
            if (!_behaviors.TryGetValue(instanceData.UdrClass, out var provider))
            {
                throw new ArgumentException(
                    "The NameControlProvider cannot handle this UdrClass: " + instanceData.UdrClass,
                    instanceData.UdrClass);
            }

            // The Constant size picks the behavior's constant glyph; every other size picks its
            // control glyph.
            string iconResourceName = iconSize == NameControlIconSize.Constant
                ? provider.ConstantIconPath
                : provider.ControlIconPath;

            return NineGridData.FromUri(
                ResourceHelpers.MakeResourceUri(typeof(DataCommsNameControlProvider), iconResourceName));
        }

        /// <inheritdoc />
        public override Task<IEnumerable<IONameControlResource>> GetResourcesAsync(
            InstanceDataDictionary instanceData,
            INameControlTarget target)
        {
            // The lookup is synchronous, so the result is wrapped in an already completed task.
            return Task.FromResult(GetResources(instanceData));
        }

        private IEnumerable<IONameControlResource> GetResources(InstanceDataDictionary instanceData)
        {
            if (AssociatedEnvoy == null || !AssociatedEnvoy.Rooted)
            {
                return Enumerable.Empty<IONameControlResource>();
            }

            if (!_behaviors.TryGetValue(instanceData.UdrClass, out var provider))
            {
                return Enumerable.Empty<IONameControlResource>();
            }

            return provider.GetResources(instanceData);
        }

        /// <inheritdoc />
        public override bool HaveResourcesChanged(InstanceDataDictionary instanceData, INameControlTarget target)
        {
            // Reports a change on every call, whatever the instance data or target.
            return true;
        }

        /// <inheritdoc />
        public INameControlDependency CreateNameControlDependency(IQualifiedSource owningElement, Action<ExportsChangeReason> adapt)
        {
            // Both branches mark the dependency as signature-impacting. The disabled branch
            // returns a subclass that also carries the
            // INameControlDependencyDisableSignatureDependencyCreation marker.
            if (!_enableSignatureDependencyCreation)
            {
                return new ResourceDependencyWithSignatureDependencyDisabled(owningElement, adapt, true);
            }

            return new SystemDiagramResourceDependency(owningElement, adapt, true);
        }

        /// <inheritdoc />
        public IEnumerable<QualifiedName> GetDependencyTargets(
            string text,
            string udrNamespace,
            string udrClass,
            InstanceDataDictionary instanceData)
        {
            if (AssociatedEnvoy == null || !AssociatedEnvoy.Rooted)
            {
                return Enumerable.Empty<QualifiedName>();
            }

            if (!_behaviors.TryGetValue(instanceData.UdrClass, out var helper))
            {
                return Enumerable.Empty<QualifiedName>();
            }

            return helper.GetDependencyTargets(text, udrNamespace, udrClass, instanceData);
        }

        /// <inheritdoc />
        public string GetTextFromDependencyTargets(IEnumerable<QualifiedName> targets)
        {
            // Single throws InvalidOperationException when there are zero targets or more than
            // one.
            return targets.Single().ToUserVisibleString();
        }

        /// <inheritdoc />
        public IContextHelpInfoService GetContextHelpIdInfo(string domain, string mocName, QualifiedName systemDiagramResourceName)
        {
            if (AssociatedEnvoy == null || !AssociatedEnvoy.Rooted)
            {
                return null;
            }

            // Finds the first envoy among the project's qualified targets whose Name equals the
            // requested resource name; if none matches, no help info is returned.
            var correspondingEnvoy = AssociatedEnvoy.Project.AllQualifiedTargets
                .OfType<Envoy>().FirstOrDefault(x => x.Name == systemDiagramResourceName);

            if (correspondingEnvoy != null)
            {
                return ContextHelpHelper.GetContextHelpIdInfo(null, mocName, correspondingEnvoy);
            }

            return null;
        }

        /// <inheritdoc />
        public IContextHelpDynamicContentService GetDynamicContextHelpContent(QualifiedName systemDiagramResourceName)
        {
            if (AssociatedEnvoy == null || !AssociatedEnvoy.Rooted)
            {
                return null;
            }

            // Uses the same lookup as GetContextHelpIdInfo, but asks for dynamic help content
            // instead.
            var correspondingEnvoy = AssociatedEnvoy.Project.AllQualifiedTargets
                .OfType<Envoy>().FirstOrDefault(x => x.Name == systemDiagramResourceName);

            if (correspondingEnvoy != null)
            {
                return ContextHelpHelper.GetContextHelpDynamicContent(correspondingEnvoy);
            }

            return null;
        }

        /// <inheritdoc />
        public ValriTor AdaptToConfiguredDataType(ValriTor initialType, InstanceDataDictionary instanceData)
        {
            if (AssociatedEnvoy == null || !AssociatedEnvoy.Rooted)
            {
                return ValriTor.Unset;
            }

            if (!_behaviors.TryGetValue(instanceData.UdrClass, out var helper))
            {
                return ValriTor.Unset;
            }

            // Unknown classes and unrooted envoys yield Unset rather than initialType.
            return helper.GetDataTypeWithIONameConstantFilters(initialType, instanceData);
        }

        /// <inheritdoc />
        public ValriTor GetResourceDataType(InstanceDataDictionary instanceData, string resourceName)
        {
            // A null or empty resource name returns Unset before any behavior lookup.
            if (AssociatedEnvoy == null || !AssociatedEnvoy.Rooted || string.IsNullOrEmpty(resourceName))
            {
                return ValriTor.Unset;
            }
            if (!_behaviors.TryGetValue(instanceData.UdrClass, out var behavior))
            {
                return ValriTor.Unset;
            }
            return behavior.GetResourceDataType(instanceData, resourceName);
        }

        /// <summary>
        /// Adds no behavior of its own; its only difference from the base dependency is that it
        /// implements the marker interface.
        /// </summary>
        private class ResourceDependencyWithSignatureDependencyDisabled 
            : SystemDiagramResourceDependency, INameControlDependencyDisableSignatureDependencyCreation
        {
            public ResourceDependencyWithSignatureDependencyDisabled(
                IQualifiedSource owningElement,
                Action<ExportsChangeReason> adapt,
                bool signatureImpactingDependency)
                : base(owningElement, adapt, signatureImpactingDependency)
            { }
        }
    }
}
