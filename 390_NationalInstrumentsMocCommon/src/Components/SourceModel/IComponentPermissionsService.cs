using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.ComponentModel;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Provides support for hooking into the envoy's envoy permissions.
    /// </summary>
    internal interface IComponentPermissionsService : IEnvoyPermissions, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets a value indicating whether the component has been used explicitly and is therefore
        /// reserved from auto-removals.
        /// </summary>
        Boolean IsComponentReserved { get; }
    }
}
