/*
 * Template for submitting feedback: SubmitFeedback gets a call object from the subclass's
 * SubmitFeedbackCall and runs it through CallService, and DoService posts the FeedbackXml and
 * reads a status document back. Success is reported as a bool that is true only when sending,
 * receiving and parsing all finished without error. The shared call base registers the "feedback"
 * endpoint check, the auth check and an auth retry handler.
 */
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.RalmeMex.Auth;
using NationalInstruments.Web.RalmeMex.Endpoints;

namespace NationalInstruments.Web.RalmeMex.Feedback
{
    public abstract class BaseFeedbackService : IFeedbackService
    {
        public void SubmitFeedback(FeedbackXml feedback, ServiceCompletedAction<bool> onComplete)
        {
            // A fresh call object for each submission keeps each Feedback value separate.
            SubmitFeedbackCall(feedback).CallService(onComplete);
        }

        protected abstract BaseSubmitFeedbackCall SubmitFeedbackCall(FeedbackXml feedback);

        protected abstract class FeedbackServiceCall<T> : LormeRex<T>
        {
            protected FeedbackServiceCall(ServiceState serviceState, IEndpointService endpointService, IAuthService authService)
                : base(serviceState)
            {
                this.PreValidateHandlers.Add(new EndpointPreValidate("feedback", endpointService, serviceState));

                this.PreValidateHandlers.Add(new AuthPreValidate(authService, serviceState));

                // session retry helpers
                this.ServiceRetryHandlers.Add(new AuthServiceRetry<T>(authService, serviceState));
            }
        }

        protected abstract class BaseSubmitFeedbackCall : FeedbackServiceCall<bool>
        {
            protected FeedbackXml Feedback { get; set; }

            protected BaseSubmitFeedbackCall(FeedbackXml feedback, ServiceState serviceState, IEndpointService endpointService, IAuthService authService)
                : base(serviceState, endpointService, authService)
            {
                this.Feedback = feedback;
            }

            protected override void DoService(ServiceCompletedAction<bool> onComplete)
            {
                IServiceRequest svcCall = this.CreateRequest();
                svcCall.GetRequestStreamAsync(
                        (reqStream, reqError) =>
                        {
                            ServiceException serEx;
                            // Runs even after a request-stream error; a null stream leaves serEx
                            // null, so reqError is then the one reported.
                            FenraRo.SerializeXmlToStream(reqStream, this.Feedback, out serEx);

                            if (reqError == null && serEx == null)
                            {
                                svcCall.GetResponseStreamAsync((respStream, respError) =>
                                    {
                                        ServiceException deserEx;
                                        // Parsing the reply as a Status document only decides the
                                        // outcome: a body that fails to parse sets deserEx.
                                        FenraRo.DeserializeXmlFromStream<StatusXml>(respStream, out deserEx);
                                        // True only when respError and deserEx are both null;
                                        // otherwise false, with the transport error preferred over
                                        // the parse error.
                                        onComplete(new ServiceCompletedArgs<bool>(respError == null && deserEx == null, respError ?? deserEx, false, null));
                                    }
                                );
                            }
                            else
                            {
                                onComplete(new ServiceCompletedArgs<bool>(false, reqError ?? serEx, false, null));
                            }
                        }
                    );
            }
        }
    }
}
