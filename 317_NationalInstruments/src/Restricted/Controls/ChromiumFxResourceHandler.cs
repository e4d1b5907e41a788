/*
 * Serves a Chromium resource request from an in-memory stream that a derived class supplies.
 * Processing is accepted at once. When headers are requested, the derived class fills Stream and
 * MimeType, and a null Stream produces a plain-text 404. Reads then copy the buffer in chunks from
 * a running offset and report to the completion callback when the last byte is copied or nothing
 * remains.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Chromium;
using Chromium.Event;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Controls
{
    internal abstract class ChromiumFxResourceHandler : CfxResourceHandler
    {
        /// <summary>
        /// Offset of the next unread byte in Stream's buffer.
        /// </summary>
        private int _index;
        private readonly ResourceHandlerComplete _handlerComplete;

        protected abstract void TryInitializeStreamAndMimeType();

        public ChromiumFxResourceHandler(CfxRequest request, ResourceHandlerComplete handlerComplete)
        {
            Request = request;
            _handlerComplete = handlerComplete;
            ProcessRequest += HandleProcessRequest;
            GetResponseHeaders += HandleGetResponseHeaders;
            ReadResponse += HandleReadResponse;
        }

        private void HandleProcessRequest(object sender, CfxProcessRequestEventArgs e)
        {
            // The request is accepted and continued immediately, and the data itself is produced
            // later in HandleGetResponseHeaders.
            e.SetReturnValue(true);
            e.Callback.Continue();
        }

        private static Uri TrimQueryStringAndFragment(Uri uri) =>
             new UriBuilder(uri) { Query = null }.Uri;

        protected CfxRequest Request { get; }
        protected MemoryStream Stream { get; set; }
        protected string MimeType { get; set; }

        private void HandleGetResponseHeaders(object sender, CfxGetResponseHeadersEventArgs e)
        {
            TryInitializeStreamAndMimeType();

            if (Stream != null)
            {
                e.ResponseLength = Stream.Length;
                e.Response.Status = 200;
                e.Response.MimeType = MimeType;
                // A wildcard Access-Control-Allow-Origin header is appended so that pages from any
                // origin can read these resources.
                e.Response.SetHeaderMap(e.Response.GetHeaderMap().Append(new[] { "Access-Control-Allow-Origin", "*" }).ToList());
            }
            else
            {
                e.ResponseLength = 0;
                e.Response.Status = 404;
                e.Response.MimeType = MimeAssistant.PlainTextMimeType;
                e.Response.Error = CfxErrorCode.FileNotFound;
            }
        }

        private void HandleReadResponse(object sender, CfxReadResponseEventArgs e)
        {
            if (Stream != null)
            {
                // Bounded by Stream.Length because GetBuffer's array can be longer than the data.
                // For example, 10000 bytes read 4096 at a time give 4096, 4096, then 1808, and the
                // last chunk triggers completion.
                var length = Math.Min(e.BytesToRead, (int)Stream.Length - _index);
                if (length > 0)
                {
                    Marshal.Copy(Stream.GetBuffer(), _index, e.DataOut, length);
                    e.BytesRead = length;
                    _index += length;
                    e.SetReturnValue(true);
                    if (_index == Stream.Length)
                    {
                        _handlerComplete(this);
                    }
                    return;
                }
            }

            // With no stream or no bytes left, zero bytes and false signal the end of the data.
            e.BytesRead = 0;
            e.SetReturnValue(false);
            _handlerComplete(this);
        }
    }
}
