using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;

namespace NationalInstruments.NetworkCommunication.LogosXT
{
    public interface ILogosXT : IDisposable
    {
        //The connect() method must interact with a peer, so is deferred until the connection is up.
        //We need to make this interface as seamless as possible, so the connect call will be
        //required to wait until the connection is up, which will either just be a flag check or a wait,
        //depending on the possibility of the connection being in the middle of starting up.
        ISocket Connect(ServiceInfo service, byte protocolVersion, OnReceiveCallback receiveCallback,
            OnStatusChangeCallback statusCallback);

        /// <summary>
        /// The port is chosen by the library, unlike CreatePrivateService, which takes an explicit
        /// port.
        /// </summary>
        IServiceRegistration RegisterService(string serviceName, string serviceType, string vendor,
            string version, byte[] extra, OnServiceConnectCallback serviceConnectCallback);

        IServiceRegistration CreatePrivateService(string serviceName, string serviceType, int port,
            string vendor, string version, byte[] extra, OnServiceConnectCallback serviceConnectCallback);

        IServiceQuery NewServiceQuery(string host);

        /// <summary>
        /// The period is in seconds. Setting running to false creates the timer stopped.
        /// </summary>
        ITimer ScheduleTimer(double periodS, bool repeats, bool running, object userData, OnTimerTickCallback timerTickCallback);
    }
}
