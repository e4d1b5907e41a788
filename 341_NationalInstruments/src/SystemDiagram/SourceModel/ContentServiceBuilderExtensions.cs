using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Helper extension methods for IProcessServiceBuilderHelper interface
    /// </summary>
    public static class ContentServiceBuilderExtensions
    {
        /// <summary>
        /// Registers live and design content services for chassis kind.
        /// </summary>
        /// <param name="helper">The helper.</param>
        public static void RegisterChassisContentServices<T>(this IProcessServiceBuilderHelper helper) where T : ProcessKind
        {
            // Both a design service and a live service are registered for the same kind, one for
            // design content and one for live content.
            helper.RegisterService<ISystemHardwareContentService, T>(new SystemHardwareChassisDesignContentService());
            helper.RegisterService<ISystemHardwareContentService, T>(new SystemHardwareChassisLiveContentService());
        }

        /// <summary>
        /// Registers live and design content services for module kind.
        /// </summary>
        /// <param name="helper">The helper.</param>
        public static void RegisterModuleContentServices<T>(this IProcessServiceBuilderHelper helper) where T : ProcessKind
        {
            helper.RegisterService<ISystemHardwareContentService, T>(new SystemHardwareModuleDesignContentService());
            helper.RegisterService<ISystemHardwareContentService, T>(new SystemHardwareModuleLiveContentService());
        }

        /// <summary>
        /// Registers live and design content services for cable connector kind.
        /// </summary>
        /// <param name="helper">The helper.</param>
        public static void RegisterCableConnectorContentServices<T>(this IProcessServiceBuilderHelper helper) where T : ProcessKind
        {
            helper.RegisterService<ISystemHardwareContentService, T>(new SystemHardwareCableConnectorDesignContentService());
            helper.RegisterService<ISystemHardwareContentService, T>(new SystemHardwareCableConnectorLiveContentService());
        }

        /// <summary>
        /// Registers live and design content services for selectable port kind.
        /// </summary>
        /// <param name="helper">The helper.</param>
        public static void RegisterSelectablePortContentServices<T>(this IProcessServiceBuilderHelper helper) where T : PortKind
        {
            // Unlike the methods above, T is limited to port kinds instead of process kinds.
            helper.RegisterService<ISystemHardwareContentService, T>(new SystemHardwarePortDesignContentService());
            helper.RegisterService<ISystemHardwareContentService, T>(new SystemHardwarePortLiveContentService());
        }
    }
}
