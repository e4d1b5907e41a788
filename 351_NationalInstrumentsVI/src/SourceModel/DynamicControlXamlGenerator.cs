using System;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using System.Threading.Tasks;
using NationalInstruments.Linking;
using NationalInstruments.VI.Common;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Core;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Implementation of the class that supplies XAML and the type for the CreateControlNode
    /// The node calls these methods as needed to determine how and what to generate
    /// </summary>
    internal class DynamicControlXamlGenerator : IControlXamlGenerator
    {
        /// <summary>
        /// This is the actual bit of property information on the control that references the named
        /// value from the OpenControlReference node.
        /// </summary>
        ControlReferencePropertyInfo _valuePropertyInfo = ControlReferencePropertyInfo.CreateEmpty();

        /// <summary>
        /// The definition which makes up the control or VI proxy.
        /// </summary>
        private NationalInstruments.VI.Common.ControlReferenceProxyTypeInformation _proxyInformation;

        /// <summary>
        /// The generated XAML result
        /// </summary>
        private string _xaml;

        /// <summary>
        /// The envoy that represents the resolved target.
        /// </summary>
        private Envoy _targetEnvoy;

        /// <summary>
        /// The revision we generated against
        /// </summary>
        private SemanticRevisionId _revisionId;

        /// <summary>
        /// The name of the target definition
        /// </summary>
        private CompilableDefinitionName _targetName;

        /// <summary>
        /// The build spec for the Open Control Reference
        /// </summary>
        private BuildSpec _buildSpec;

        /// <summary>
        /// True if the Open Control Reference links to a non-class control, false otherwise.
        /// </summary>
        private bool _isValid;

        /// <summary>
        /// Constructs a DynamicControlXamlGenerator.
        /// </summary>
        /// <param name="node">The node that the generator is constructed for.</param>
        public DynamicControlXamlGenerator(CreateControlNode node)
        {
            // The node itself is passed to FirstOrDefault as the fallback value.
            var dependency = node.Dependencies.FirstOrDefault(node);
            var envoy = dependency?.QualifiedTargets.FirstOrDefault();
            _targetEnvoy = envoy;
            // A resolved envoy supplies revision, build spec, validity and name; without one, only
            // a target name is built from the dependency.
            if (_targetEnvoy != null)
            {
                // Without a compiler service, revision id and build spec keep their default
                // values.
                var compiler = envoy?.QueryService<CompilerService>().FirstOrDefault();
                if (compiler != null)
                {
                    _revisionId = compiler.GetCurrentSemanticRevisionId(compiler.DefaultCompileSpecification);
                    _buildSpec = compiler.DefaultBuildSpec;
                }
                using (_targetEnvoy.AcquireModelReadLock())
                {
                    var globalType =
                        _targetEnvoy.EnvoyManager.Owner.Components.OfType<GTypeDefinition>().FirstOrDefault();
                    // Valid unless the first global type definition is a class; no global type at
                    // all counts as valid.
                    _isValid = globalType?.IsClass != true;
                }
                _targetName = _targetEnvoy.GetCompilableDefinitionName();
            }
            else if (dependency != null)
            {
                // The name is joined from the node's resolution scope and the dependency's target
                // name, with no component.
                var scopeName = node.GetDependencyResolutionScope().MakeAbsoluteQualifiedName();
                // VIs compile into Vi.Globals.{Path}, anything else compiles into the project item (i.e. type/continuation/etc)
                // This assumes that when we generate an OpenControlReference that the target is a control and not a VI/TypeDef/etc.
                var fullName = QualifiedName.Join(scopeName, dependency.TargetName);
                _targetName = new CompilableDefinitionName(fullName, CompilableDefinitionName.NoComponent);

            }
        }

        /// <summary>
        /// The target definition envoy
        /// </summary>
        private Envoy Target
        {
            get { return _targetEnvoy; }
        }

        /// <summary>
        /// Indicates if the target of the Open Control Reference is a valid Xaml generator. Specially a non-class Global Type is considered invalid.
        /// </summary>
        public bool IsValid
        {
            get { return _isValid; }
        }

        /// <summary>
        /// The dfir revision id of the target definition
        /// </summary>
        public SemanticRevisionId RevisionId
        {
            get { return _revisionId; }
        }

        /// <summary>
        /// The compile definition name of the target
        /// </summary>
        public CompilableDefinitionName TargetName
        {
            get { return _targetName; }
        }

        /// <summary>
        /// The buildspec used to compile the reference.
        /// </summary>
        public BuildSpec BuildSpec
        {
            get { return _buildSpec; }
        }

        /// <summary>
        /// This is the actual bit of property information on the control that references the named
        /// value from the OpenControlReference node.
        /// </summary>
        public ControlReferencePropertyInfo ValuePropertyInfo
        {
            get { return _valuePropertyInfo; }
        }

        /// <summary>
        /// Generates the XAML that represents the definition (which is expected to be a control definition)
        /// </summary>
        /// <param name="typeSerializer">Used to serialize any data types that need to be serialized for the XAML</param>
        /// <param name="idGeneratorForRuntime">Used to generate unique IDs for the controls and labels in this frontpanel.</param>
        /// <returns>The XAML that represents the panel within the definition</returns>
        public async Task<string> GenerateXamlAsync(ITargetTypeSerializer typeSerializer, PanelIdGeneratorForRuntime idGeneratorForRuntime)
        {
            // Generated XAML is cached; a non-empty result is returned without touching the envoy
            // again.
            if (!string.IsNullOrEmpty(_xaml))
                return _xaml;

            // Loads the target and fills proxy and value information before generating, since this
            // call may come first.
            await CreateProxyInformationAsync();

            VisualModel rootControl = null;
            var controlDefinition = _targetEnvoy?.ReferenceDefinition;
            if (controlDefinition is GTypeControlDefinition)
            {
                using (controlDefinition.AcquireModelReadLock())
                {
                    rootControl = ((GTypeControlDefinition)_targetEnvoy.ReferenceDefinition).ControlPanel;
                    if (rootControl != null)
                        _xaml = GenerateXamlForControl(rootControl, rootControl.Host, typeSerializer, idGeneratorForRuntime);
                }
            }
            // After this, later calls only return the cached result; if generation produced
            // nothing, a later call cannot retry because the envoy is gone.
            _targetEnvoy = null; //We need the envoy for Xaml generation; we need to release it after we are done to avoid memory leaks and stale nodes.

            return _xaml;
        }

        /// <summary>
        /// Creates and stores information about the control reference proxy.
        /// </summary>
        public async Task<NationalInstruments.VI.Common.ControlReferenceProxyTypeInformation> CreateProxyTypeInformationAsync()
        {
            // The proxy information is computed once and reused; null is returned when it could
            // not be built.
            if (_proxyInformation == null)
            {
                await CreateProxyInformationAsync();
            }

            if (_proxyInformation != null)
            {
                return _proxyInformation;
            }
            return null;
        }

        private async Task CreateProxyInformationAsync()
        {
            if (_proxyInformation != null)
            {
                return;
            }
            // When the envoy is released or never resolved, nothing is loaded and the proxy
            // information stays null.
            if (_targetEnvoy != null)
            {
                ILockedSourceFile lockedSourceFile = null;
                try
                {
                    // The loaded file is held until the finally block so the definition stays
                    // loaded while it is read.
                    lockedSourceFile = await _targetEnvoy.LoadAsync();
                    using (_targetEnvoy.ReferenceDefinition?.AcquireModelReadLock())
                    {
                        VisualModel catcherModel = GetRootControl(_targetEnvoy.ReferenceDefinition);
                        if (catcherModel != null)
                        {
                            _proxyInformation = NationalInstruments.VI.Common.ControlReferenceProxyTypeInformation.GetProxyInformationForProxyKind(catcherModel.ControlProxyKind, catcherModel.GetPropertyTypeDescriber(null), null, _targetEnvoy.Host);
                            // The value property info is only filled when the proxy type declares
                            // a member named Value; otherwise it stays empty.
                            if (HasValuePropertyInControlProxy(_proxyInformation))
                            {
                                _valuePropertyInfo = GetValueInfoFromModel(catcherModel);
                            }
                        }
                    }
                }
                catch(EnvoyLoadException e)
                {
                    // A load failure is logged and swallowed, leaving the proxy information null.
                    Log.LogError(4269803807, e, $"Failed to load envoy = {_targetEnvoy.MakeDebugAbsoluteQualifiedName()}");
                }
                finally
                {
                    lockedSourceFile?.Dispose();
                }
            }
        }

        private static VisualModel GetRootControl(Definition definition)
        {
            var controlDefinition = definition as GTypeControlDefinition;
            // Labels are skipped, so the root is the first control that is not a label; null when
            // the definition is not a control definition.
            var topLevelControl = (UIModel)controlDefinition?.GetRootControls().FirstOrDefault(m => !(m is LabelModel));
            return (VisualModel)topLevelControl;
        }

        private static ControlReferencePropertyInfo GetValueInfoFromModel(UIModel model)
        {
            var bindableValueProperty = model?.ToBindable()?.DefaultBindableProperty;
            if (bindableValueProperty != null && model.TryGetValue(bindableValueProperty, out var dataItemBindingValue)
                && dataItemBindingValue is DataItemBindingExpression dataItemBindingExpression &&
                dataItemBindingExpression.DataItem is DataItem dataItem)
            {
                // The current value is deep-copied when it supports that, so the stored value does
                // not share state with the model.
                return ControlReferencePropertyInfo.Create(nameof(NationalInstruments.VI.SourceModel.IChangedControlValueUpdater.Value), dataItem.DataType, (dataItem.CurrentValue as IDeepCopyData)?.DeepCopy() ?? dataItem.CurrentValue);
            }

            return ControlReferencePropertyInfo.CreateEmpty();
        }

        /// <summary>
        /// Checks to see if the given proxy information has a Value property
        /// </summary>
        private static bool HasValuePropertyInControlProxy(NationalInstruments.VI.Common.ControlReferenceProxyTypeInformation proxyInformation)
        {
            // Only members declared on the proxy type itself count; inherited members named Value
            // are not found.
            return proxyInformation.ProxyType is System.Reflection.TypeInfo typeInfo && typeInfo.DeclaredMembers?.Any(item => item.Name == nameof(NationalInstruments.VI.SourceModel.IChangedControlValueUpdater.Value)) == true;
        }

        /// <summary>
        /// Does the work of actually generating the XAML for a given control.
        /// </summary>
        /// <param name="control">The control to generate the XAML for</param>
        /// <param name="host">The current host intance.</param>
        /// <param name="typeSerializer">Used to serialize any data types that need to be serialized for the XAML</param>
        /// <param name="idGeneratorForRuntime">Used to generate unique IDs for the controls and labels in this frontpanel.</param>
        /// <returns>The generated XAML for the given control</returns>
        private static string GenerateXamlForControl(VisualModel control, Composition.ICompositionHost host,
            ITargetTypeSerializer typeSerializer, PanelIdGeneratorForRuntime idGeneratorForRuntime)
        {
            var resourceHelper = new PanelCommon.SourceModel.XamlSkinningResourceHelper(host);
            // Generated XAML has no data context, no design-mode content and no version
            // attributes.
            var context = new ControlDefinitionXamlGenerationContext(
                XamlGeneratingHints.SkipDataContext |
                XamlGeneratingHints.NotInDesignMode |
                XamlGeneratingHints.SkipVersionAttributes,
                resourceHelper,
                typeSerializer,
                idGeneratorForRuntime);

            // The options service marks the generation as being for a dynamically created control.
            context.AttachService(new DynamicControlGenerationOptions()
            {
                IsGeneratingForDynamicControl = true
            });

            return XamlGenerationHelper.GenerateXamlForRootModel(control, context).ToString();
        }

        /// <summary>
        /// Context for generating the XAML for a control in definition
        /// </summary>
        private class ControlDefinitionXamlGenerationContext : FrontPanelXamlGenerationContext
        {
            /// <summary>
            /// contructs a ControlDefinitionXamlGenerationContext
            /// </summary>
            /// <param name="hints">Hints for XAML generation rules</param>
            /// <param name="resourceHelper">Helper for dealing with skinningATs</param>
            /// <param name="typeSerializer">Used to serialize any data types that need to be serialized for the XAML</param>
            /// <param name="idGeneratorForRuntime">Used to generate unique control and label IDs.</param>
            public ControlDefinitionXamlGenerationContext(XamlGeneratingHints hints,
                XamlResourceHelper resourceHelper, ITargetTypeSerializer typeSerializer, PanelIdGeneratorForRuntime idGeneratorForRuntime)
                : base(hints, resourceHelper, typeSerializer, idGeneratorForRuntime)
            {
            }

            /// <inheritdoc />
            public override XamlGenerationHelper GetGenerationHelper(UIModel model)
            {
                return new FrontPanelXamlGenerationHelper(model.QueryService<IXamlGeneratorProvider>().FirstOrDefault().XamlGenerationHelper);
            }
            /// <summary>
            /// Every PropertyExpression except DataItemBindingExpression should be Visited.
            /// DataItemExpression is present in subVI local variables panels and hence can be skipped.
            /// </summary>
            public override bool VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement,
                XamlGenerationContext context)
            {
                // Returning true for bindings skips generating them while still treating the
                // property as handled.
                if (propertyValue is DataItemBindingExpression)
                {
                    return true;
                }
                return base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
            }
        }
    }
}
