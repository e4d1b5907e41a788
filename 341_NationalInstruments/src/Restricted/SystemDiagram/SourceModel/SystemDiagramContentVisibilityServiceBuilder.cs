using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Builds decorator services for object model source model content.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModelCore", "http://www.ni.com/SystemDesigner/SystemModel")]
    internal class SystemDiagramContentVisibilityServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Processes use the base visibility rules, while connectors and modules use their own
            // overrides.
            helper.RegisterDiagramContentVisibilityService<ProcessKind>(new SystemDiagramContentVisibilityService());
            helper.RegisterDiagramContentVisibilityService<ConnectorKind>(new ConnectorVisibilityService());
            helper.RegisterDiagramContentVisibilityService<ModuleKind>(new ModuleVisibilityService());
        }
    }

    /// <summary>
    /// Extensions for <see cref="IKindServiceBuilderHelper"/>.
    /// </summary>
    internal static class SystemDiagramContentVisibilityServiceExtensions
    {
        /// <summary>
        /// Registers the specified <see cref="ISystemDocumentContentVisibilityService"/> for the specified <typeparamref name="TContentKind"/>.
        /// </summary>
        public static void RegisterDiagramContentVisibilityService<TContentKind>(this IKindServiceBuilderHelper helper, ISystemDocumentContentVisibilityService service)
            where TContentKind : Kind
        {
            helper.RegisterService<ISystemDocumentContentVisibilityService, TContentKind>(service);
        }

        /// <summary>
        /// Registers the specified <see cref="ISystemDiagramContentVisibilityService"/> for the specified <typeparamref name="TContentKind"/>.
        /// </summary>
        public static void RegisterDiagramContentVisibilityService<TContentKind>(this IKindServiceBuilderHelper helper, ISystemDiagramContentVisibilityService service)
            where TContentKind : Kind
        {
            // The same instance is registered under both interfaces, so either lookup returns one
            // shared object with the same state.
            helper.RegisterService<ISystemDiagramContentVisibilityService, TContentKind>(service);
            // Also register under the base ISystemDocumentContentVisibilityService so callers using it directly get the service.
            helper.RegisterDiagramContentVisibilityService<TContentKind>((ISystemDocumentContentVisibilityService)service);
        }
    }
}
