using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.NativeTarget.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.SourceModel
{
    /// <summary>
    /// A <see cref="Definition"/> type that represents a Debug Build source owning the compiled version of a TargetClientVI
    /// </summary>
    public sealed class BuiltApplicationDebugTarget : Definition
    {
        /// <summary>
        /// The local name for the currently used model definition type subelement.
        /// </summary>
        public const string ModelDefinitionTypeLocalName = "BuiltApplicationDebugTarget";

        /// <summary>
        /// The namespace name for the currently used model definition type subelement.
        /// </summary>
        public const string ModelDefinitionTypeNamespaceName = "NationalInstruments.RemoteNativeTarget.SourceModel";

        /// <summary>
        /// The binding keyword for the currently used model definition type subelement.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ModelDefinitionTypeLocalName, ModelDefinitionTypeNamespaceName);

        /// <summary>
        /// Instances are created only through Create, so Initialize always runs before use.
        /// </summary>
        private BuiltApplicationDebugTarget()
        {
        }

        /// <inheritdoc />
        public override BindingKeyword ModelDefinitionType
        {
            get { return ModelDefinitionTypeKeyword; }
        }

        /// <summary>
        /// Creates a <see cref="BuiltApplicationDebugTarget"/> instance.
        /// </summary>
        /// <param name="elementCreateInfo">The <see cref="IElementCreateInfo"/> instance containing the requested element creation data. </param>
        /// <returns>
        /// A new <see cref="BuiltApplicationDebugTarget"/> instance.
        /// </returns>
        [ExportDefinitionFactory(ModelDefinitionTypeLocalName, ModelDefinitionTypeNamespaceName)]
        [StaticBindingKeywords(ModelDefinitionTypeLocalName, ModelDefinitionTypeNamespaceName)]
        public static Element Create(IElementCreateInfo elementCreateInfo)
        {
            var modelDefinitionType = new BuiltApplicationDebugTarget();
            // Initialize applies the element creation data; the object is returned only after that
            // step.
            modelDefinitionType.Initialize(elementCreateInfo);
            return modelDefinitionType;
        }
    }

    /// <summary>
    /// Remote execution targets and debug build definitions share the native target breakpoint
    /// condition provider.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(BreakpointConditionFactoryProvider))]
    [BindsToKeyword("RemoteExecutionTarget")]
    [BindsToKeyword(BuiltApplicationDebugTarget.ModelDefinitionTypeLocalName, BuiltApplicationDebugTarget.ModelDefinitionTypeNamespaceName)]
    internal sealed class RemoteNativeTargetBreakpointConditionFactoryProviderEnvoyServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new NativeTargetBreakpointConditionFactoryProvider();
        }
    }
}
