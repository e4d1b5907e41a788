using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Extension methods for stacked tree system hardware content services.
    /// </summary>
    public static class StackedTreeContentServiceExtensions
    {
        /// <summary>
        /// Registers the given chassis ISystemHardwareContentService.
        /// </summary>
        /// <typeparam name="T"><see cref="ProcessKind"/>Process kind that owns the service.</typeparam>
        /// <param name="helper">Builder helper.</param>
        public static void RegisterChassisContentServices<T>(this IProcessServiceBuilderHelper helper) where T : ProcessKind
        {
            // The standard service is always registered; the stacked tree one is added alongside
            // it only when the feature toggle is on, distinguished by binding keywords.
            helper.RegisterService<ISystemHardwareContentService, T>(new SystemHardwareChassisContentService());
            if (SystemDiagramFeatureToggles.IsStackedTreeEnabled)
            {
                helper.RegisterService<ISystemHardwareContentService, T>(new StackedTreeChassisContentService());
            }
        }

        /// <summary>
        /// Registers the given module ISystemHardwareContentService.
        /// </summary>
        /// <typeparam name="T"><see cref="ProcessKind"/>Process kind that owns the service.</typeparam>
        /// <param name="helper">Builder helper.</param>
        public static void RegisterModuleContentServices<T>(this IProcessServiceBuilderHelper helper) where T : ProcessKind
        {
            // Same pairing as chassis: standard module service always, stacked tree variant only
            // under the toggle.
            helper.RegisterService<ISystemHardwareContentService, T>(new SystemHardwareModuleContentService());
            if (SystemDiagramFeatureToggles.IsStackedTreeEnabled)
            {
                helper.RegisterService<ISystemHardwareContentService, T>(new StackedTreeModuleContentService());
            }
        }
    }
}
