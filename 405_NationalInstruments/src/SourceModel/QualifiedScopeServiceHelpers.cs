using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Helpers over the qualified scope service of envoys.
    /// </summary>
    /// <remarks>Written new (declared in no part): 259, 279, 341, 390 and 133 name it.</remarks>
    public static class QualifiedScopeServiceHelpers
    {
        /// <summary>
        /// Gets whether the envoy opens a scope of its own (a namespace, a library): it holds a qualified scope service.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>True if the envoy is a scope.</returns>
        public static bool IsScopingEnvoy(this Envoy envoy)
        {
            return envoy != null && envoy.QueryService<IQualifiedScopeService>().Any();
        }

        /// <summary>Gets whether an element is an envoy that holds a scope (390 asks of any element).</summary>
        /// <param name="element">The element.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsScopingEnvoy(this Element element)
        {
            return element is Envoy envoy && envoy.IsScopingEnvoy();
        }

        /// <summary>
        /// Gets the scope service of an envoy that opens a scope, or null.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The service, or null.</returns>
        public static IQualifiedScopeService GetScopeService(this Envoy envoy)
        {
            return envoy?.QueryService<IQualifiedScopeService>().FirstOrDefault();
        }

        /// <summary>
        /// Gets the scope an envoy stands for or stands in: its own scope service, else that of its nearest owning envoy
        /// that opens a scope.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The service, or null.</returns>
        public static IQualifiedScopeService GetSelfOwningScope(this Envoy envoy)
        {
            return envoy.GetScopeService() ?? envoy.GetOwningScope();
        }

        /// <summary>
        /// Gets the scopes of a project: the qualified scope service of every envoy below it that opens a scope (its
        /// targets, build specifications, namespaces), breadth first.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <returns>The scopes.</returns>
        public static IEnumerable<IQualifiedScopeService> GetDescendantScopes(this Project project)
        {
            return project.GetDescendantsBreadthFirst()
                .OfType<Envoy>()
                .Select(envoy => envoy.QueryService<IQualifiedScopeService>().FirstOrDefault())
                .Where(scope => scope != null);
        }
    }
}
