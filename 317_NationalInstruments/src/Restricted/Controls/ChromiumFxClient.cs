/*
 * Supplies Chromium with the handlers for one ChromiumFxWebBrowser by answering the client's
 * Get...Handler events with stored handler objects. The life span handler is made in the
 * constructor and forwards browser creation to the owning control. The render handler exists only
 * after InitializeRenderHandler runs, and the other handlers are created and hooked up the first
 * time their property is read. Process messages named "browserMessage" for this client's browser
 * are unpacked with the CfxValueExtensions helpers and raised on the control as
 * ChromiumFxBrowserMessageEventArgs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Chromium;
using Chromium.Event;
using NationalInstruments.Controls;
using NationalInstruments.Restricted.FeatureToggles;

namespace NationalInstruments.Restricted.Controls
{
    internal sealed class ChromiumFxClient : CfxClient
    {
        private readonly ChromiumFxWebBrowser _browser;
        private ChromiumFxRenderHandler _renderHandler;
        private readonly ChromiumFxLifeSpanHandler _lifeSpanHandler;

        private CfxContextMenuHandler _contextMenuHandler;
        private CfxJsDialogHandler _jsDialogHandler;
        private CfxLoadHandler _loadHandler;
        private CfxRequestHandler _requestHandler;
        private CfxDisplayHandler _displayHandler;

        public ChromiumFxClient(ChromiumFxWebBrowser browser) : base()
        {
            _browser = browser;
            _lifeSpanHandler = new ChromiumFxLifeSpanHandler(browser, this);

            // Chromium asks for the life span handler through this event; the same instance is
            // returned every time.
            this.GetLifeSpanHandler += (s, e) => e.SetReturnValue(_lifeSpanHandler);

            this.OnProcessMessageReceived += HandleOnProcessMessageReceived;
        }

        internal void InitializeRenderHandler()
        {
            // Must run before Chromium asks for a render handler, since until then
            // GetRenderHandler has no subscriber and RenderHandler returns null; when this flag is
            // true the shared-memory InteropBitmap renderer is used, otherwise the WriteableBitmap
            // renderer.
            if (WellaVan.UseChromiumFxInteropBitmapRendererIncompleteFeature)
            {
                _renderHandler = new ChromiumFxInteropBitmapRenderHandler(_browser, this);
            }
            else
            {
                _renderHandler = new ChromiumFxWritableBitmapRenderHandler(_browser, this);
            }

            this.GetRenderHandler += (s, e) => e.SetReturnValue(_renderHandler);            
        }

        internal ChromiumFxRenderHandler RenderHandler
        {
            get
            {
                return _renderHandler;
            }
        }

        internal CfxJsDialogHandler JsDialogHandler
        {
            get
            {
                // Created on first read and hooked to GetJsDialogHandler at that moment, so
                // Chromium gets a dialog handler only once some code has asked for it; later reads
                // return the same instance without subscribing again. The other lazy handler
                // properties below follow the same pattern.
                if (_jsDialogHandler == null)
                {
                    _jsDialogHandler = new CfxJsDialogHandler();                    

                    this.GetJsDialogHandler += (s, e) => e.SetReturnValue(_jsDialogHandler);
                }

                return _jsDialogHandler;
            }
        }

        internal CfxContextMenuHandler ContextMenuHandler
        {
            get
            {
                if (_contextMenuHandler == null)
                {
                    _contextMenuHandler = new CfxContextMenuHandler();

                    this.GetContextMenuHandler += (s, e) => e.SetReturnValue(_contextMenuHandler);
                }

                return _contextMenuHandler;
            }
        }

        internal CfxLoadHandler LoadHandler
        {
            get
            {
                if (_loadHandler == null)
                {
                    _loadHandler = new CfxLoadHandler();

                    this.GetLoadHandler += (s, e) => e.SetReturnValue(_loadHandler);
                }

                return _loadHandler;
            }
        }

        internal CfxLifeSpanHandler LifeSpanHandler
        {
            get
            {
                return _lifeSpanHandler;
            }
        }

        internal CfxRequestHandler RequestHandler
        {
            get
            {
                if (_requestHandler == null)
                {
                    _requestHandler = new CfxRequestHandler();
                    this.GetRequestHandler += (s, e) => e.SetReturnValue(_requestHandler);
                }
                return _requestHandler;
            }
        }

        internal CfxDisplayHandler DisplayHandler
        {
            get
            {
                if (_displayHandler == null)
                {
                    _displayHandler = new CfxDisplayHandler();
                    this.GetDisplayHandler += (s, e) => e.SetReturnValue(_displayHandler);
                }
                return _displayHandler;
            }
        }

        void HandleOnProcessMessageReceived(object sender, CfxOnProcessMessageReceivedEventArgs e)
        {
            // Messages arriving after the control is disposed are dropped.
            if (_browser.IsDisposed)
            {
                return;
            }

            // Drops messages from any browser other than the one held by this client's control,
            // compared by identifier.
            if (e.Browser.Identifier != _browser.Browser.Identifier)
            {
                return;
            }

            if (e.Message.Name == "browserMessage")
            {                
                // Argument 0 is the message name and the rest are its parameters: an argument list
                // ["resize", 10, true] yields messageName "resize" and args [10, true].
                CfxListValue argumentList = e.Message.ArgumentList;
                string messageName = argumentList.GetString(0);

                object[] args = argumentList.ToObjectArray(1);
                _browser.OnBrowserMessageReceived(new ChromiumFxBrowserMessageEventArgs(messageName, args));
            }
        }

        private sealed class ChromiumFxLifeSpanHandler : CfxLifeSpanHandler
        {
            private readonly ChromiumFxWebBrowser _browser;
            private readonly ChromiumFxClient _client;

            internal ChromiumFxLifeSpanHandler(ChromiumFxWebBrowser browser, ChromiumFxClient client)
                : base()
            {
                _browser = browser;
                _client = client;

                this.OnAfterCreated +=
                    new CfxOnAfterCreatedEventHandler(this.HandleOnAfterCreated);
            }

            /// <summary>
            /// Passes the after-created event arguments to the control's HandleBrowserCreated.
            /// </summary>
            void HandleOnAfterCreated(object sender, CfxOnAfterCreatedEventArgs e)
            {
                _browser.HandleBrowserCreated(e);
            }
        }
    }
}
