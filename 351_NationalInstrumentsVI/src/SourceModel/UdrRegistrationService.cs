using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.DfirBuilder;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// EnvoyServiceFactory for the UdrRegistrationService
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(UdrRegistrationService))]
    [BindsToModelDefinitionType(UdrClass.ModelDefinitionTypeString)]
    [BindOnLoaded]
    class UdrRegistrationServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            // Host has to be set before CreateService runs; the null-forgiving operators suppress
            // the checks here.
            return Host!.CreateInstance<UdrRegistrationService>()!;
        }
    }

    /// <summary>
    /// This class registers a UDR class with the property node decomposition and with its target
    /// when the class is loaded, and unregisters it when detaching.
    /// </summary>
    public sealed class UdrRegistrationService : EnvoyService
    {
        [Import]
        public UdrTypeServiceProvider UdrTypeServiceProvider { get; set; } = null!;

        protected override void OnModelLoaded(Envoy associatedEnvoy)
        {
            base.OnModelLoaded(associatedEnvoy);

            // Classes under a null target are never registered, and OnDetaching skips them the
            // same way so the two stay paired.
            if (AssociatedEnvoy.IsUnderNullTarget())
                return;

            var udrClass = (UdrClass)AssociatedEnvoy.ReferenceDefinition!;
            // Both registrations read the class model, so they run under its read lock.
            using (udrClass.AcquireModelReadLock())
            {
                RegisterWithPropertyNodeDecomposition(udrClass);
                RegisterUdrClassWithTarget(udrClass);
            }
        }

        protected override void OnDetaching(Envoy associatedEnvoy)
        {
            base.OnDetaching(associatedEnvoy);

            if (AssociatedEnvoy.IsUnderNullTarget())
                return;

            var udrType = (UdrClass)AssociatedEnvoy.ReferenceDefinition!;
            // Unregistering runs without taking the model read lock that registration uses.
            UnregisterWithPropertyNodeDecomposition(udrType);
            UnregisterUdrClassWithTarget(udrType);
        }

        private void RegisterWithPropertyNodeDecomposition(UdrClass udrClass)
        {
            Host!.GetSharedExportedValue<UdrPropertyNodeDecomposition>().RegisterClass(udrClass);
        }

        private void UnregisterWithPropertyNodeDecomposition(UdrClass udrClass)
        {
            Host!.GetSharedExportedValue<UdrPropertyNodeDecomposition>().UnregisterClass(udrClass);
        }

        private void RegisterUdrClassWithTarget(UdrClass udrClass)
        {
            // When no IUdrTargetRegistration service is found, target registration is skipped
            // without an error.
            udrClass.ReferencingEnvoy.QueryInheritedService<IUdrTargetRegistration>().FirstOrDefault()?.RegisterUdrClass(udrClass);
        }

        private void UnregisterUdrClassWithTarget(UdrClass udrClass)
        {
            udrClass.ReferencingEnvoy.QueryInheritedService<IUdrTargetRegistration>().FirstOrDefault()?.UnregisterUdrClass(udrClass);
        }

        /// <summary>
        /// Gets the ancestors of the udr class which share the same namespace.
        /// </summary>
        /// <param name="udrClass">The udr class for which the runtime ancestors are retrieved</param>
        /// <returns>The runtime ancestors of the specified udr class</returns>
        public static IEnumerable<UdrClass> GetRuntimeAncestors(UdrClass udrClass)
        {
            // Get udr ancestors that share the same namespace
            var udrNamespace = udrClass.UdrNamespace;
            // TakeWhile stops at the first ancestor in another namespace, so same-namespace
            // classes beyond it are dropped; Reverse flips the order that CalculateAncestors(true)
            // returns.
            return udrClass.CalculateAncestors(true).TakeWhile(c => c.UdrNamespace == udrNamespace).Reverse();
        }
    }
}
