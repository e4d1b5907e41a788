using System.Resources;

namespace NationalInstruments.Core
{
    // Written new (no part of this generation declares it; the MEF caches of 206 and 079 name the contract
    // NationalInstruments.Core.IAssemblyResources with the metadata AssemblyName and ProvidedResourcesPrefix): the
    // resources an assembly exports for lookup by name (309's MocCommonResource, 267's text code resources).

    /// <summary>
    /// The resources an assembly provides.
    /// </summary>
    public interface IAssemblyResources
    {
        /// <summary>Gets the resource manager of the assembly's resources.</summary>
        /// <returns>The resource manager.</returns>
        ResourceManager GetResources();
    }
}
