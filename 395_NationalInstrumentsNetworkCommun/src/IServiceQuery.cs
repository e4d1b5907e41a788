using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;

namespace NationalInstruments.NetworkCommunication.LogosXT
{
    public interface IServiceQuery : IDisposable 
    {
        ServiceQueryStatus Status { get; }
        /// <summary>
        /// This is the blocking form. The Async form reports completion through the callback.
        /// </summary>
        void LookupPort(ServiceInfo service, ProtocolType protocol);
        void LookupPortAsync(ServiceInfo service, ProtocolType protocol, OnServiceLookupCompleteCallback callback);
        //The list is as up-to-date as the moment you called GetServices(), so it could change at any moment
        //AFTER the function returns, caveat emptor.
        ServiceData[] GetServices(bool retrievePorts, bool retrieveMetadata);
    }
}
