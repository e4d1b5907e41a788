/*
 * Serves JavaScript embedded in the assembly to a Chromium browser: the factory creates one
 * resource handler per request, and that handler looks up the requested file in a fixed map of
 * file names to manifest resource names. When Chromium asks for headers, the handler copies the
 * matching resource into memory and reports its length and a 200 status. Later reads return those
 * bytes in chunks, and any other request gets a 404. Live handlers sit in a static set, guarded by
 * a lock, from their creation until their response ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Chromium;
using Chromium.Event;

namespace NationalInstruments.Restricted.Controls
{
  internal class BrowserEngineSchemeHandlerFactory : CfxSchemeHandlerFactory
  {
    private static readonly HashSet<BrowserEngineResourceHandler> _handlers =
      new HashSet<BrowserEngineResourceHandler>();

    /// <summary>
    /// Keys are the URL path without its leading slash, for example "v1.js".
    /// </summary>
    private static Dictionary<string, string> InitializeBundledJsEngineResources()
    {
      return new Dictionary<string, string>
      {
        {"v1.js", "NationalInstruments.Controls.browserengine.v1.js"},
      };
    }

    private static Dictionary<string, string> _bundledEngineJsResources = InitializeBundledJsEngineResources();

    public static Stream GetBrowserEngineJavaScript(string fileName)
    {
      // An unknown name yields null, which the handler turns into a 404.
      if (_bundledEngineJsResources.ContainsKey(fileName))
      {
        return Assembly.GetExecutingAssembly().GetManifestResourceStream(
          _bundledEngineJsResources[fileName]);
      }
      return null;
    }

    public BrowserEngineSchemeHandlerFactory()
    {
      Create += HandleCreate;
    }

    private void HandleCreate(object sender, CfxSchemeHandlerFactoryCreateEventArgs e)
    {
      var handler = new BrowserEngineResourceHandler(e.Request);
      // The set is static and shared by every factory instance, so adding and removing use the
      // same lock.
      lock (_handlers)
      {
        _handlers.Add(handler);
      }
      e.SetReturnValue(handler);
    }

    private static void HandlerComplete(BrowserEngineResourceHandler handler)
    {
      lock (_handlers)
      {
        _handlers.Remove(handler);
      }
    }

    private class BrowserEngineResourceHandler : CfxResourceHandler
    {
      private readonly CfxRequest _request;
      private MemoryStream _stream;

      public BrowserEngineResourceHandler(CfxRequest request)
      {
        _request = request;
        ProcessRequest += HandleProcessRequest;
        GetResponseHeaders += HandleGetResponseHeaders;
        ReadResponse += HandleReadResponse;
      }

      private void HandleProcessRequest(object sender, CfxProcessRequestEventArgs e)
      {
        // The request is accepted and continued at once because all the data is prepared in the
        // header step.
        e.SetReturnValue(true);
        e.Callback.Continue();
      }

      private static Uri TrimQueryStringAndFragment(Uri uri)
      {
        var uriBuilder = new UriBuilder(uri);
        // Clearing Query makes a path like "/v1.js?x=1" look up the same key as "/v1.js".
        uriBuilder.Query = null;
        return uriBuilder.Uri;
      }
      
      private void HandleGetResponseHeaders(object sender, CfxGetResponseHeadersEventArgs e)
      {
        var url = TrimQueryStringAndFragment(new Uri(_request.Url, UriKind.Absolute));
        if (url.Host == "engine")
        {
          // "/v1.js" becomes "v1.js", while "/a/v1.js" becomes "a/v1.js", which has no map entry
          // and so gets a 404.
          Stream stream = GetBrowserEngineJavaScript(url.AbsolutePath.TrimStart('/'));
          if (stream != null)
          {
            // Buffering the whole resource gives its length for ResponseLength before any read.
            _stream = new MemoryStream();
            stream.CopyTo(_stream);
            _stream.Position = 0;
            e.ResponseLength = _stream.Length;
            e.Response.Status = 200;
            e.Response.MimeType = "text/javascript";
            return;
          }
        }
        // _stream stays null here, so the first read ends the response.
        e.ResponseLength = 0;
        e.Response.Status = 404;
        e.Response.MimeType = "text/plain";
        e.Response.Error = CfxErrorCode.FileNotFound;
      }

      private void HandleReadResponse(object sender, CfxReadResponseEventArgs e)
      {
        if (_stream != null)
        {
          // Each read sends at most BytesToRead bytes from the current position. GetBuffer avoids
          // a copy, and the data starts at offset 0 because this MemoryStream was created empty.
          int count = (int) Math.Min(e.BytesToRead, _stream.Length - _stream.Position);
          Marshal.Copy(_stream.GetBuffer(), (int) _stream.Position, e.DataOut, count);
          _stream.Position += count;
          e.BytesRead = count;
          // For a 10000-byte file read 4096 bytes at a time, the reads return 4096, 4096 and 1808
          // bytes, and then a 0-byte read returns false.
          e.SetReturnValue(count > 0);
          if (count > 0)
          {
            return;
          }
        }
        else
        {
          e.BytesRead = 0;
          e.SetReturnValue(false);
        }
        // The handler is released once its response has ended, whether or not it had a body.
        HandlerComplete(this);
      }
    }
  }
}
