/*
 * Finds target compiler services by walking from an envoy up through its ancestors, and falls back
 * to a new CLR implementation when none is found.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// Extension class for a project item.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal static class ProjectItemExtension
    {
        internal static IEnumerable<T> LookupQueryService<T>(this Envoy envoy)
        {
            IEnumerable<T> firstPass = envoy.QueryService<T>();
            if (firstPass.Count() != 0)
                return firstPass;

            // Only the nearest Envoy ancestor is tried. The recursion then climbs from there and
            // returns null once no envoy further up offers the service.
            Envoy parent = envoy.GetAncestors().OfType<Envoy>().FirstOrDefault();
            if (parent != null)
                return LookupQueryService<T>(parent);

            return null;
        }

        internal static ITargetCompilerServices FindTargetCompilerServices(this Envoy envoy, ICompositionHost host)
        {
            if (envoy != null)
            {
                //Look for target services at every level.
                var serviceList = envoy.LookupQueryService<ITargetCompilerServices>();
                if (serviceList != null && serviceList.Count() != 0)
                    return serviceList.First();

                // Fallback when the chain offers nothing: a new CLRTargetCompilerServices created
                // by the host.
                return host.CreateInstance<CLRTargetCompilerServices>();
            }
            return null;
        }
    }
}
