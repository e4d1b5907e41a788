/*
 * Public entry point for sending a feedback category and text. The constructor resolves the
 * endpoint, auth and feedback services, creating HTTP defaults in dependency order.
 * SubmitFeedbackAsync reduces the service result to success or error and delivers it, on a
 * dispatcher if one is given.
 */
using System.Windows.Threading;
using NationalInstruments.Web.RalmeMex.Auth;
using NationalInstruments.Web.RalmeMex.Endpoints;
using System.ComponentModel;

namespace NationalInstruments.Web.RalmeMex.Feedback
{
    public class FeedbackServiceClient
    {
        private IFeedbackService _feedbackService;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private ServiceState _serviceState;

        public FeedbackServiceClient(ServiceState serviceState)
            : this(serviceState, null, null, null)
        { }

        public FeedbackServiceClient(
            ServiceState serviceState,
            IFeedbackService feedbackService,
            IAuthService authService,
            IEndpointService endpointService)
        {
            endpointService =  endpointService ?? new HttpEndpointService(serviceState);
            authService = authService ?? new HttpAuthService(serviceState, endpointService);
            this._feedbackService = feedbackService ?? new HttpFeedbackService(serviceState, endpointService, authService);
            this._serviceState = serviceState;
        }

        public void SubmitFeedbackAsync(string category, string feedback, Dispatcher dispatcher, ServiceComplete<bool> onComplete)
        {
            // No argument checks are made: a null category or text goes into the XML object as is
            // and is left out of the serialized XML.
            FeedbackXml requestXml = new FeedbackXml{Category = category, Text = feedback};

            _feedbackService.SubmitFeedback(requestXml, args =>
                {
                    // convert and invoke on UI thread
                    bool didFeedbackSubmitSuceed = args.Error == null;
                    // With a null onComplete the request still runs, but nothing is reported back.
                    if (onComplete != null)
                    {
                        if (dispatcher != null)
                        {
                            // BeginInvoke returns at once and later runs the callback on the
                            // dispatcher's thread; without a dispatcher, the callback runs on the
                            // thread that completed the call.
                            dispatcher.BeginInvoke(onComplete, didFeedbackSubmitSuceed, args.Error);
                        }
                        else
                        {
                            onComplete(didFeedbackSubmitSuceed, args.Error);
                        }
                    }
                }
            );
        }
    }
}
