using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Windows.Browser;

namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// Retrieves Uixml from web services located relative to the
    /// hosting page.
    /// </summary>
    public class WebServiceXmlRetrievalStrategy : IXmlRetrievalStrategy
    {
        /// <summary>
        /// The amount of time (in milliseconds) to wait for getting an ItemDef
        /// before cancelling the request.  The ItemDef service should be 
        /// fast since it doesn't access the SystemAPI (other than to test
        /// if the item applies).  This way, if the ItemDef webservice fails,
        /// the request will timeout so the model will continue loading.
        /// </summary>
        const int ItemDefTimeoutMilliseconds = 3000;

        /// <summary>
        /// Retrieves the bindings Xml from a Web Service at "norvolin/itembindings"
        /// </summary>
        /// <param name="callback">A delegate to call after the Xml has been retrieved</param>
        public void BeginGetBindingsXml(XmlRetrievedCallback callback)
        {
            var downloader = new WebClient();
            downloader.DownloadStringCompleted += (sender, e) =>
            {
                // Failure and cancellation are reported the same way, with no XML and no error
                // detail passed on.
                if (e.Error != null || e.Cancelled)
                {
                    callback(XmlLoadResult.RequestFailed, null);
                }
                else
                {
                    callback(XmlLoadResult.Success, e.Result);
                }
            };

            Uri targetUri = new Uri(HtmlPage.Document.DocumentUri, "norvolin/itembindings");
            downloader.DownloadStringAsync(targetUri);
        }
        
        /// <summary>
        /// Retrieves the itemdef Xml from a Web Service at "norvolin/itemdefs"
        /// </summary>
        /// <param name="itemNamesToFetch">A collection of item names to get for loading the Xml</param>
        /// <param name="callback">A delegate to call after the Xml has been retrieved</param>
        public void BeginGetItemDefinitionXml(
            ICollection<string> itemNamesToFetch,
            XmlRetrievedCallback callback)
        {
            // Item names are joined with commas but not URL-escaped, so a name containing a comma
            // or ampersand changes the query.
            var itemNames = string.Join(",", itemNamesToFetch);

            AutoResetEvent doneEvent = new AutoResetEvent(false);

            WebClient downloader = new WebClient();
            downloader.DownloadStringCompleted += (sender, e) =>
            {
                // Signalled before the callback runs, so a slow callback cannot trigger the
                // timeout and cancel a finished download.
                doneEvent.Set();
                if (e.Error != null || e.Cancelled)
                {
                    callback(XmlLoadResult.RequestFailed, null);
                }
                else
                {
                    callback(XmlLoadResult.Success, e.Result);
                }
            };

            // Both URLs resolve relative to the hosting page, so the services must sit beside that
            // page on the same server.
            string requestString = string.Format("norvolin/itemdefs?items={0}&loc={1}", itemNames, Thread.CurrentThread.CurrentUICulture.Name);
            Uri targetUri = new Uri(HtmlPage.Document.DocumentUri, requestString);
            downloader.DownloadStringAsync(targetUri);
            // create a Wait callback to kill the web request if it takes too long
            ThreadPool.QueueUserWorkItem(_ =>
            {
                // Blocks a pool thread for up to 3000 ms; if no completion arrives by then, the
                // request is cancelled and the callback reports RequestFailed, letting loading
                // continue.
                if (!doneEvent.WaitOne(ItemDefTimeoutMilliseconds))
                {
                    // cancel the web request
                    downloader.CancelAsync();
                }
            });

        }
    }
}
