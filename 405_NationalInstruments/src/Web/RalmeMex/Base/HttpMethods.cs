/*
 * Holds the HTTP verb strings passed to HttpServiceRequest; the private constructor keeps the
 * class from being instantiated.
 */
namespace NationalInstruments.Web.RalmeMex.Base
{
    public sealed class HttpMethods
    {
        public const string GET = "GET";
        public const string PUT = "PUT";
        public const string POST = "POST";
        public const string DELETE = "DELETE";

        private HttpMethods()
        {
        }
    }
}
