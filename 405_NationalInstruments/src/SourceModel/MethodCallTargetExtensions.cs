using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Finds the method call targets an envoy offers: the services through which a call links to the item it stands for.
    /// </summary>
    public static class MethodCallTargetExtensions
    {
        /// <summary>
        /// Gets the size a target's icon takes in a view template: its icon's size, or 40 by 40 when it has no icon.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="viewTemplate">The view template.</param>
        /// <returns>The size.</returns>
        public static Core.SMSize GetSize(this IMethodCallTarget target, ViewElementTemplate viewTemplate)
        {
            var icon = target.GetIcon(viewTemplate);
            return icon.Image != null ? icon.Size : new Core.SMSize(40, 40);
        }

        extension(IMethodCallTarget target)
        {
            /// <summary>
            /// Gets the overload group the target belongs to (341's searches list a software item under it): the group of the
            /// target, or of the definition its envoy stands for, when it names one (<see cref="Restricted.SourceModel.IOverloadGroupMetadataView"/>);
            /// else null.
            /// </summary>
            public string OverloadGroup =>
                (target as Restricted.SourceModel.IOverloadGroupMetadataView
                    ?? target.QualifiedTarget?.ReferenceDefinition as Restricted.SourceModel.IOverloadGroupMetadataView)?.OverloadGroup;
        }

        /// <summary>Gets the first method call target of an envoy, or null.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The target.</returns>
        public static IMethodCallTarget GetMethodCallTarget(this Envoy envoy)
        {
            return envoy?.QueryService<IMethodCallTarget>().FirstOrDefault();
        }

        /// <summary>Gets the method call targets of an envoy.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The targets.</returns>
        public static IEnumerable<IMethodCallTarget> GetMethodCallTargets(this Envoy envoy)
        {
            return envoy?.QueryService<IMethodCallTarget>() ?? Enumerable.Empty<IMethodCallTarget>();
        }

        /// <summary>
        /// Initializes an export when it is not initialized yet.
        /// </summary>
        /// <param name="export">The export.</param>
        /// <returns>Whether it is initialized (false when its initialization failed).</returns>
        public static async Task<bool> TryInitializeAsync(this IDependencyTargetExport export)
        {
            if (!export.Initialized)
            {
                try
                {
                    await export.InitializeAsync(null);
                }
                catch (System.Exception exception) when (NationalInstruments.Core.ExceptionHelper.ShouldExceptionBeCaught(exception))
                {
                    return false;
                }
            }
            return export.Initialized;
        }

        /// <summary>
        /// Gets the type an envoy's signature cache holds (see <see cref="EnvoyDataTypeExtensions.GetTypeFromSignatureCache"/>)
        /// once its method call target is initialized.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The type.</returns>
        public static async Task<ValriTor> GetTypeFromSignatureCacheAsync(this Envoy envoy)
        {
            var target = envoy.GetMethodCallTarget();
            if (target != null && !target.Initialized)
            {
                await target.InitializeAsync(null);
            }
            return envoy.GetTypeFromSignatureCache();
        }
    }
}
