/*
 * Carries the outcome of a web request: either an exception, built from an error text or passed in
 * as a caught failure, or an HTTP response whose body is parsed as XML when the status is OK. An
 * optional caller value is handed back unchanged through Param.
 */
using System;
using System.Dynamic;
using System.IO;
using System.Net;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Config.Certificates.Models;

namespace NationalInstruments.Config.Certificates.Models
{
    public class RequestResponse
    {
        private Exception _exception;
        private HttpWebResponse _httpResponse;
        private XDocument _xmlResponse;
        private object _param;

        public RequestResponse(string error)
        {
            _exception = new Exception(error);
        }

        public RequestResponse(Exception e)
        {
            _exception = e;
        }

        public RequestResponse(HttpWebResponse httpResponse) : this (httpResponse, null)
        {
        }

        public RequestResponse(HttpWebResponse httpResponse, object param)
        {
            _httpResponse = httpResponse;

            // Non-OK responses leave XmlResponse null, and a body that isn't well-formed XML makes
            // XDocument.Load throw out of the constructor.
            if (_httpResponse.StatusCode == HttpStatusCode.OK)
            {
                using (Stream s = _httpResponse.GetResponseStream())
                {
                    _xmlResponse = XDocument.Load(s);
                }
            }

            _param = param;
        }

        public Exception Exception { get { return _exception; } }
        public XDocument XmlResponse { get { return _xmlResponse; } }
        /// <summary>
        /// This and StatusDescription only work on instances built from a response; instances built
        /// from an error have no response and throw here.
        /// </summary>
        public HttpStatusCode StatusCode { get { return _httpResponse.StatusCode; } }
        public String StatusDescription { get { return _httpResponse.StatusDescription; } }
        public object Param { get { return _param; } }
    }
}
