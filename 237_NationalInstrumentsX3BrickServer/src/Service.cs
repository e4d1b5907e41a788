using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.X3.BrickServerShared;
using NationalInstruments.X3.Communication.SocketServer;
using NationalInstruments.X3.ServerInterfaces;

namespace NationalInstruments.X3.BrickServerService.Core
{
    /// <summary>
    /// Service to handle the X3 Server communication for the outbound Brick Server sockets
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace",
           Justification = "TODO")]
    public class Service : ServiceBase
    {
        /// <summary>
        /// Owns the device handler; it is disposed together with this service.
        /// </summary>
        DeviceHandler _deviceHandler;
        private bool _disposed;

        /// <summary>
        /// Default public constructor.
        /// </summary>
        public Service()
        {
            _deviceHandler = new DeviceHandler();
        }
        
        /// <summary>
        /// Gets only the classes defined by this library that can be handled by this service.
        /// </summary>
        /// <value>
        /// An array of type BrickServerRequest.
        /// </value>
        public override Type[] HandledRequestTypes
        {
            get { return BrickServerRequest.AllClasses; }
        }

        /// <summary>
        /// Gets only the classes defined by this library that can be returned by this service.
        /// </summary>
        /// <value>
        /// An array of type BrickServerResponse.
        /// </value>
        public override Type[] ReturnedResponseTypes
        {
            get { return BrickServerResponse.AllClasses; }
        }

        /// <summary>
        /// Registers all the methods implemented in this class as callbacks which will handle requests.
        /// </summary>
        /// <param name="requestProcessing">A reference to the request processing object that is used in the registration process.</param>
        protected override void RegisterCallbacks(IRequestProcessing requestProcessing)
        {
            // All request handling is delegated to the device handler.
            _deviceHandler.RegisterCallbacks(requestProcessing);
        }

        /// <summary>
        /// Dispose any objects that are created during service lifetime
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {            
            // Guards so the handler and base are disposed only once on repeated calls.
            if (!_disposed)
            {
                // Managed objects are released only on an explicit dispose, not from a finalizer.
                if (disposing)
                {                    
                    _deviceHandler.Dispose();
                }

                base.Dispose(disposing);
            }

            _disposed = true;
        }
    }
}
