using System;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// A Envoy service factory class that is backed by a process for each envoy service.
    /// </summary>
    /// <typeparam name="TInterface">The interface of the service exported that also defines the interface to cast to.</typeparam>
    /// <typeparam name="TClass">The class in which the service is defined.</typeparam>
    /// <exclude />
    sealed class ProcessBackedEnvoyServiceFactory<TInterface, TClass> : IProcessBackedEnvoyServiceFactory<TInterface>
        where TInterface : class
        where TClass : EnvoyService, TInterface, new()
    {
        public TInterface CreateProcessBackedEnvoyService()
        {
            // The new() constraint guarantees a parameterless constructor, and the TInterface
            // constraint makes the cast always succeed.
            return (TInterface)Activator.CreateInstance(typeof(TClass));
        }
    }
}
