using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;

namespace NationalInstruments.VI.HierarchyViewer.SourceModel
{
    /// <summary>
    /// The helper class to help compute class hierarchy.
    /// </summary>
    internal static class ClassHierarchyHelper
    {
        /// <summary>
        /// Determine if this envoy is associated with a user defined class.
        /// </summary>
        /// <param name="envoy">TypeDefinitionPrimaryComponent or TypeDefinitionProjectItem - TargetType(Begin).</param>
        /// <returns>True if envoy is associated with user defined class, false otherwise</returns>
        internal static async System.Threading.Tasks.Task<bool> IsUserDefinedClassAsync(Envoy envoy)
        {
            // Envoys without a cache service are treated as not user-defined.
            var cacheService = TypeDefinitionCacheService.GetCacheService(envoy);
            if (cacheService == null)
            {
                return false;
            }

            // Initializes only once; an already initialized service is used as is.
            if (!cacheService.Initialized)
            {
                // Exceptions that ExceptionHelper.ShouldExceptionBeCaught accepts give false; all
                // others propagate to the caller.
                try
                {
                    await cacheService.InitializeAsync(null);
                }
                catch (System.Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    return false;
                }
            }

            // Signature is read only after initialization has completed.
            return cacheService.Signature.IsUserDefinedClass();
        }
    }
}
