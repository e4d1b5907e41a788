// Written new: declared nowhere in the tree; NameControlProviderProxy implements it and IONameControl calls it.
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// What an <see cref="IONameControl"/> asks of the name-control provider that serves its instance
    /// data's namespace (see <see cref="NameControlProviderProxy"/>).
    /// </summary>
    public interface INameControlProviderProxy
    {
        /// <summary>Gets the user-defined-refnum namespaces of all the providers.</summary>
        IEnumerable<string> SupportedUdrNamespaces { get; }

        /// <summary>Lets the user browse for a resource; null when none was chosen.</summary>
        string Browse(InstanceDataDictionary instanceData);

        /// <summary>Lets the user create a resource; null when none was created.</summary>
        string CreateNew(InstanceDataDictionary instanceData);

        /// <summary>Refreshes the provider's resources.</summary>
        void Refresh(InstanceDataDictionary instanceData);

        /// <summary>Tells the provider that the selected resource changed.</summary>
        void ValueUpdated(InstanceDataDictionary instanceData, string selectedResource);

        /// <summary>Gets whether the resources changed since they were last listed.</summary>
        bool HaveResourcesChanged(InstanceDataDictionary instanceData);

        /// <summary>Lists the resources.</summary>
        Task<IEnumerable<IONameControlResource>> GetResourcesAsync(InstanceDataDictionary instanceData);

        /// <summary>Gets the icon of the selected resource.</summary>
        NineGridData GetIcon(InstanceDataDictionary instanceData, string selectedResource, NameControlIconSize iconSize);

        /// <summary>Registers a provider under an identifier (it takes over from an earlier one of that identifier).</summary>
        void RegisterProvider(string identifier, INameControlProvider provider);

        /// <summary>Gets the provider registered under an identifier.</summary>
        bool TryGetProvider(string identifier, out INameControlProvider provider);
    }
}
