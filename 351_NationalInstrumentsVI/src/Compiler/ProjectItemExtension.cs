using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.Compiler
{
    internal static class ProjectItemExtension
    {
        internal static QueryResult<T> LookupQueryService<T>(this Envoy envoy) where T : class
        {
            var result = envoy.QueryService<T>();
            if (result.Any())
            {
                return result;
            }

            // Searches only the nearest ancestor envoy per step, recursing upward until a service
            // is found or no envoy ancestor remains.
            var parent = envoy.GetAncestors().OfType<Envoy>().FirstOrDefault();
            if (parent != null)
            {
                return parent.LookupQueryService<T>();
            }

            // Returns the default QueryResult when nothing is found at any level; callers test it
            // with Any.
            return default;
        }

        /// <summary>
        /// Finds the compiler service attached to the specified project item.
        /// </summary>
        /// <param name="envoy">The project item being compiled.</param>
        /// <returns>The compiler service instance for the project item, or null
        /// if there is no compiler service.</returns>
        public static ITargetCompilerServices FindTargetCompilerServices(this Envoy envoy)
        {
            // Invalid or null envoys yield null instead of a lookup.
            if (envoy != null && envoy.IsValidState())
            {
                // Inherited services are tried first; the ancestor walk runs only when none is
                // inherited.
                var result = envoy.QueryInheritedService<ITargetCompilerServices>();
                if (!result.Any())
                {
                    result = envoy.LookupQueryService<ITargetCompilerServices>();
                    if (result.Any())
                    {
                        // More than one attached service is only asserted in debug builds; release
                        // builds take the first.
                        Debug.Assert(result.HasExactly(1), "There should be only one ITargetCompilerServices attached");
                        return result.First();
                    }

                    return null;
                }

                return result.First();
            }

            return null;
        }
    }

    /// <summary>
    /// Provides extension methods for Project.
    /// </summary>
    public static class ProjectExtension
    {
        /// <summary>
        /// Adds the targetModel to the project
        /// </summary>
        /// <param name="project">The <see cref="Project"/> to add the targetModel to.</param>
        /// <param name="targetModel">The <see cref="ITargetModel"/> to add.</param>
        /// <returns>The Target Scope Service of the Target model</returns>
        public static ITargetScopeService AddTargetModel(this Project project, ITargetModel targetModel)
        {
            return TargetManager.AddTargetModel(project, targetModel);
        }

        /// <summary>
        /// Returns the ITargetModel for the specified input target for the Target Extension mechanism.
        /// </summary>
        /// <param name="host">A composition host.</param>
        /// <returns>The target models.</returns>
        public static IList<ITargetModel> GetTargetModels(ICompositionHost host)
        {
            return TargetManager.GetTargetModels(host);
        }
    }
}
