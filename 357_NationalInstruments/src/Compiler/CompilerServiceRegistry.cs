/*
 * Keeps one compiler service per envoy in a registry shared through the composition host. GetOrAdd
 * creates the service on the first request for an envoy and returns that same instance afterwards.
 * Remove drops the envoy's entry, and IsCompilerServiceRegistered checks whether the entry still
 * holds the given service.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Contains a registry for cross-attachment between compiler service and envoys.
    /// There is one registry per project, however because envoys can only exist in one project this ok.
    /// </summary>
    [Export]
    internal class CompilerServiceRegistry
    {
        /// <summary>
        /// Lazy values let racing GetOrAdd calls store only one entry, whose factory runs once even
        /// if ConcurrentDictionary builds extra wrappers.
        /// </summary>
        private readonly ConcurrentDictionary<Envoy, Lazy<Tuple<CompilerService, Type>>> _registrants =
            new ConcurrentDictionary<Envoy, Lazy<Tuple<CompilerService, Type>>>();

        public static EnvoyService GetOrAdd(
            Envoy envoy,
            Func<CompilerService> createNewService,
            Type compilerServiceFactoryType)
        {
            return GetRegistry(envoy.Host).GetOrAddCore(envoy, createNewService, compilerServiceFactoryType);
        }

        public static void Remove(CompilerService serviceToRemove)
        {
            GetRegistry(serviceToRemove.Host)._registrants.TryRemove(
                serviceToRemove.AssociatedEnvoy,
                out _);
        }

        internal static bool IsCompilerServiceRegistered(CompilerService compilerService)
        {
            // Compares instances, so a service whose entry was removed and re-created for the same
            // envoy reports false.
            return GetRegistry(compilerService.Host)._registrants.TryGetValue(
                       compilerService.AssociatedEnvoy,
                       out Lazy<Tuple<CompilerService, Type>> result) && result.Value.Item1 == compilerService;
        }

        private static CompilerServiceRegistry GetRegistry(ICompositionHost host)
        {
            return host.GetSharedExportedValue<CompilerServiceRegistry>();
        }

        internal virtual CompilerService GetOrAddCore(
            Envoy envoy,
            Func<CompilerService> createNewService,
            Type compilerServiceFactoryType)
        {
            var service = _registrants.GetOrAdd(
                envoy,
                envoy_ => new Lazy<Tuple<CompilerService, Type>>(
                    () => new Tuple<CompilerService, Type>(createNewService(), compilerServiceFactoryType)));
            // A second factory type asking for the same envoy still gets the first factory's
            // service; only this assert flags it.
            Log.Assert(2998809937,
                compilerServiceFactoryType == service.Value.Item2,
                $"Only one kind of compiler service can be registered: {envoy.Name} {compilerServiceFactoryType}");
            return service.Value.Item1;
        }
    }
}
