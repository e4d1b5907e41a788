/*
 * Produces front-panel XAML and proxy type information for the control that a create-control node
 * depends on. The constructor resolves the node's first dependency target. When that target
 * inherits a compiler service, the constructor records the service's envoy, current semantic
 * revision and default build spec. It marks the generator invalid when the target's owner holds a
 * class type definition. GenerateXamlAsync first builds proxy information by loading the target
 * and inspecting its first non-label root control, then renders the control panel and caches the
 * string. It clears the target envoy at the end, so proxy information that was not built by then
 * can no longer be built.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Common;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.Compiler;

namespace NationalInstruments.VI.SourceModel
{
    internal class DynamicControlXamlGenerator : IControlXamlGenerator
    {
        /// <summary>
        /// Built at most once by CreateProxyInformationAsync and then reused. It stays null when
        /// the target has no control definition, has no non-label root control, or fails to load.
        /// </summary>
        private ControlReferenceProxyTypeInformation _proxyInformation;
        /// <summary>
        /// Cached result of GenerateXamlAsync; a non-empty value makes later calls return at once.
        /// </summary>
        private string _xaml;
        /// <summary>
        /// First qualified target of the node's first dependency. GenerateXamlAsync sets it to null
        /// when it finishes, after which no further loading happens.
        /// </summary>
        private Envoy _targetEnvoy;
        private Envoy _compileTargetEnvoy;
        private SemanticRevisionId _revisionId;
        private ExtendedQualifiedName _targetName;
        private BuildSpec _buildSpec;
        private bool _isValid;

        public DynamicControlXamlGenerator(CreateControlNode node)
        {
            // Either this step or the next can yield null. In that case every field keeps its
            // default, so IsValid is false and the other properties return default values.
            var dependency = node.Dependencies.FirstOrDefault(node);
            var firstTarget = dependency?.QualifiedTargets.FirstOrDefault();
            _targetEnvoy = firstTarget;
            if (firstTarget != null)
            {
                var compilerService = firstTarget.QueryInheritedService<CompilerService>().FirstOrDefault();
                if (compilerService != null)
                {
                    _compileTargetEnvoy = compilerService.AssociatedEnvoy;
                    // The revision is read once, at construction, for the compiler service's
                    // default spec and qualified name.
                    _revisionId = compilerService.GetCurrentSemanticRevisionId(compilerService.DefaultSpecAndQName);
                    _buildSpec = compilerService.DefaultBuildSpec;
                }

                // The owner's component list is read under the target's model read lock.
                using(firstTarget.AcquireModelReadLock())
                {
                    var gTypeDefinition = firstTarget.EnvoyManager.Owner.Components.OfType<GTypeDefinition>().FirstOrDefault();
                    // A null type definition compares as not true, so the generator is valid when
                    // no type definition exists or it is not a class.
                    _isValid = gTypeDefinition?.IsClass != true;
                }

                // Uses Target, so the name comes from the compiler service's envoy when one was
                // found, otherwise from the dependency target.
                _targetName = ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(Target);
            }
        }

        private Envoy Target => _compileTargetEnvoy == null ? _targetEnvoy : _compileTargetEnvoy;
        
        public bool IsValid => _isValid;

        public SemanticRevisionId RevisionId => _revisionId;

        public ExtendedQualifiedName TargetName => _targetName;

        public BuildSpec BuildSpec => _buildSpec;

        public async Task<string> GenerateXamlAsync(NationalInstruments.DataTypes.ITargetTypeSerializer typeSerializer)
        {
            // An empty string is treated like null, so generation is attempted again.
            if (!String.IsNullOrEmpty(_xaml))
            {
                return _xaml;
            }
            // Builds proxy information first. That step loads the target envoy whose
            // ReferenceDefinition is read below.
            await CreateProxyInformationAsync();
            var control = _targetEnvoy?.ReferenceDefinition;
            VisualModel panel = null;
            if (control != null && (_targetEnvoy.ReferenceDefinition is ControlDefinition))
            {
                using (control.AcquireModelReadLock())
                {
                    panel = ((ControlDefinition)_targetEnvoy.ReferenceDefinition).ControlPanel;
                    if(panel != null)
                    {
                        _xaml = GenerateXamlForControl(panel, panel.Host, typeSerializer);
                    }
                }
            }
            // From here on, CreateProxyInformationAsync does nothing, and later calls only return
            // the cached value. That value stays null if no control panel was found.
            _targetEnvoy = null;
            return _xaml;
        }

        public async Task<ControlReferenceProxyTypeInformation> CreateProxyTypeInformationAsync()
        {
            if (_proxyInformation == null)
            {
                await CreateProxyInformationAsync();
            }
            if (this._proxyInformation != null)
            {
                return this._proxyInformation;
            }

            return null;

        }

        private async Task CreateProxyInformationAsync()
        {
            if (_proxyInformation != null)
            {
                return;
            }
            if (this._targetEnvoy != null)
            {
                ILockedSourceFile lockedSourceFile = null;
                try
                {
                    // The locked source file returned by the load is disposed in the finally block
                    // whether or not proxy information was found.
                    lockedSourceFile = await _targetEnvoy.LoadAsync();
                    VisualModel firstControl = null;

                    // A null reference definition gives a null using resource, which C# allows;
                    // nothing is disposed then.
                    using (_targetEnvoy.ReferenceDefinition?.AcquireModelReadLock())
                    {
                        var controlDefinition = _targetEnvoy.ReferenceDefinition as ControlDefinition;
                        if (controlDefinition != null)
                        {
                            //Get the first control that isn't a comment/label.
                            firstControl = (VisualModel)controlDefinition.GetRootControls().FirstOrDefault(m => !(m is LabelModel));
                            if (firstControl != null)
                            {
                                // The casts below give null when the control does not implement
                                // those interfaces, and the nulls are passed on unchanged.
                                var controlType = firstControl.XamlGenerationHelper.ControlType;
                                var ctf = firstControl as IDescribeProxyFactory;
                                var proxyFactoryName = ctf?.ProxyFactoryName;
                                _proxyInformation = ControlReferenceProxyTypeInformation.GetProxyInformationForControlType(controlType, firstControl as IDescribePropertyType, proxyFactoryName, _targetEnvoy.Host);
                            }
                        }
                    }
                }
                catch (EnvoyLoadException e)
                {
                    // On load failure the error is logged with the envoy's debug name and
                    // _proxyInformation stays null, so a later call retries the load while
                    // _targetEnvoy is still set.
                    Log.LogError(4269803807u, e, "Failed to load envoy = " + EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(_targetEnvoy));
                }
                finally
                {
                    lockedSourceFile?.Dispose();
                }
            }
        }

        private static XamlGenerationHelper CreateFrontPanelXamlHelper(IXamlGenerable xamlGenerable)
        {
            return new FrontPanelXamlGenerationHelper(xamlGenerable.XamlGenerationHelper);
        }

        private static string GenerateXamlForControl(VisualModel control, ICompositionHost host, NationalInstruments.DataTypes.ITargetTypeSerializer typeSerializer)
        {
            var helper = new XamlSkinningResourceHelper(host);
            // Skips designer layout and asks for the native view. CreateFrontPanelXamlHelper wraps
            // each generable's own helper in a front-panel helper.
            ControlDefinitionXamlGenerationContext context = new ControlDefinitionXamlGenerationContext(
                                                    XamlGeneratingHints.NoDesignerLayout | XamlGeneratingHints.UseNativeView,
                                                    CreateFrontPanelXamlHelper,
                                                    helper,
                                                    typeSerializer);
            var node = XamlGenerationHelper.GenerateXamlForRootModel(control, context);
            return node.ToString();
        }

        class ControlDefinitionXamlGenerationContext : FrontPanelXamlGenerationContext
        {
            public ControlDefinitionXamlGenerationContext(XamlGeneratingHints hints)
                : base(hints)
            {
            }

            public ControlDefinitionXamlGenerationContext(XamlGeneratingHints hints, XamlHelperFactory helperFactory)
                : base(hints, helperFactory)
            {
            }
            public ControlDefinitionXamlGenerationContext(XamlGeneratingHints hints, XamlHelperFactory helperFactory, XamlResourceHelper resourceHelper, ITargetTypeSerializer typeSerializer) : base(hints, helperFactory, resourceHelper, typeSerializer)
            {
            }

            public override bool VisitProperty(UIModel model,
                PropertySymbol propertyName,
                PropertyExpression propertyValue,
                TypelessXamlElement xaml,
                XamlGenerationContext context)
            {
                // Data item binding expressions are reported as handled without reaching the base
                // visitor, so the base never processes them.
                if (propertyValue is DataItemBindingExpression)
                    return true;

                return base.VisitProperty(model, propertyName, propertyValue, xaml, context);
            }
        }
    }
}
