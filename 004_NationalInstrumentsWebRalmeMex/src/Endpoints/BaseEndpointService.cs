/*
 * Defines the shared flow for fetching the service list. GetEndpoints asks the subclass for a
 * fresh call object through GetEndpointsCall and runs it through LormeRex.CallService. DoService
 * then issues the subclass's request, reads the response stream and deserializes it as
 * ServicesXml. The ServiceState given to the constructor is kept so subclasses can build requests
 * from it.
 */
using NationalInstruments.Web.RalmeMex.Base;

namespace NationalInstruments.Web.RalmeMex.Endpoints
{
    public abstract class BaseEndpointService : IEndpointService
    {
        protected abstract class BaseGetEndpointsCall : LormeRex<ServicesXml>
        {
            protected BaseGetEndpointsCall(ServiceState serviceState)
                : base(serviceState)
            {
            }

            protected override void DoService(ServiceCompletedAction<ServicesXml> onComplete)
            {
                // The transport error wins over the parse error. When the request failed the
                // stream is null, so DeserializeXmlFromStream returns null with no error and only
                // the transport error reaches onComplete.
                CreateRequest().GetResponseStreamAsync((stream, error) =>
                {
                    ServiceException ex;
                    var outputObj = FenraRo.DeserializeXmlFromStream<ServicesXml>(stream, out ex);
                    onComplete(new ServiceCompletedArgs<ServicesXml>(outputObj, error ?? ex, false, null));
                });
            }
        }

        private ServiceState _serviceState;

        protected ServiceState ServiceState
        {
            get
            {
                return _serviceState;
            }
        }

        protected BaseEndpointService(ServiceState serviceState)
        {
            _serviceState = serviceState;
        }

        protected abstract BaseGetEndpointsCall GetEndpointsCall();
        public void GetEndpoints(ServiceCompletedAction<ServicesXml> onComplete)
        {
            // A new call object is made per request. BaseGetEndpointsCall adds no pre-validators
            // or retry handlers, so CallService goes straight to DoService.
            GetEndpointsCall().CallService(onComplete);
        }
    }
}
