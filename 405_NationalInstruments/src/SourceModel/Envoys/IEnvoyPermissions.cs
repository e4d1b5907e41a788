using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The permissions of an envoy.
    /// </summary>
    public interface IEnvoyPermissions : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>Gets the operations the envoy permits now.</summary>
        EnvoyPermissions Permissions { get; }
    }
}
