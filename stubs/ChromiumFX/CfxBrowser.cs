// Stand-in for the ChromiumFX binding of the native browser engine (CEF): browsers, frames, the client and its
// handlers, requests and responses. No page is loaded, painted or run: there is no engine behind these objects;
// their events are raised only where the stand-in itself answers (see CfxBrowserHost.CreateBrowser).
using System;
using System.Collections.Generic;
using Chromium.Event;

namespace Chromium
{
    public enum CfxPaintElementType { View = 0, Popup = 1 }
    public enum CfxReturnValue { Cancel = 0, Continue = 1, ContinueAsync = 2 }
    public enum CfxTransitionType { Link = 0, Explicit = 1 }
    public enum CfxKeyEventType { RawKeyDown = 0, KeyDown = 1, KeyUp = 2, Char = 3 }
    public enum CfxMouseButtonType { Left = 0, Middle = 1, Right = 2 }
    public enum CfxCursorType { Pointer = 0, Custom = 43 }

    [Flags]
    public enum CfxEventFlags : uint
    {
        None = 0,
        CapsLockOn = 1 << 0,
        ShiftDown = 1 << 1,
        ControlDown = 1 << 2,
        AltDown = 1 << 3,
        LeftMouseButton = 1 << 4,
        MiddleMouseButton = 1 << 5,
        RightMouseButton = 1 << 6,
        CommandDown = 1 << 7,
        NumLockOn = 1 << 8,
        IsKeyPad = 1 << 9,
        IsLeft = 1 << 10,
        IsRight = 1 << 11,
    }

    [Flags]
    public enum WindowStyle : uint
    {
        WS_VISIBLE = 0x10000000,
        WS_CLIPSIBLINGS = 0x04000000,
        WS_CLIPCHILDREN = 0x02000000,
        WS_OVERLAPPEDWINDOW = 0x00CF0000,
    }

    /// <summary>The network errors the engine reports.</summary>
    public enum CfxErrorCode
    {
        /// <summary>
        /// Members count up from 0 in the listed order, so Failed is 1. The engine's network error
        /// codes are negative (Failed is -2, Aborted is -3), so only the names match the engine's.
        /// </summary>
        None = 0, Failed, Aborted, InvalidArgument, InvalidHandle, FileNotFound, TimedOut, FileTooBig, Unexpected,
        AccessDenied, NotImplemented, NetworkChanged, BlockedByAdministrator, BlockedByPolicy, ConnectionClosed,
        ConnectionReset, ConnectionRefused, ConnectionAborted, ConnectionFailed, NameNotResolved, InternetDisconnected,
        SslProtocolError, AddressInvalid, AddressUnreachable, SslClientAuthenticationCertificateNeeded,
        TunnelConnectionFailed, NoSslVersionsEnabled, SslVersionOrCipherMismatch, SslRenegotiationRequested,
        ConnectionTimedOut, HostResolverQueueTooLarge, SslClientAuthCertNoPrivateKey, NameResolutionFailed, CertBegin,
        CertDateInvalid, CertAuthorityInvalid, CertContainsErrors, CertNoRevocationMechanism,
        CertUnableToCheckRevocation, CertRevoked, CertInvalid, CertWeakSignatureAlgorithm, CertNonUniqueName,
        CertWeakKey, CertNameConstraintViolation, CertEnd, InvalidUrl, DisallowedUrlScheme, UnknownUrlScheme,
        TooManyRedirects, UnsafeRedirect, UnsafePort, InvalidResponse, InvalidChunkedEncoding, MethodNotSupported,
        UnexpectedProxyAuthentication, EmptyResponse, ResponseHeadersTooBig, CacheMiss, InsecureResponse,
        InsecureContent, OverflowError,
    }

    public sealed class CfxRect
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public sealed class CfxRange
    {
        public int From { get; set; }
        public int To { get; set; }
    }

    public sealed class CfxPoint
    {
        public int X { get; set; }
        public int Y { get; set; }
    }

    public sealed class CfxScreenInfo
    {
        public float DeviceScaleFactor { get; set; }
    }

    public sealed class CfxMouseEvent
    {
        public int X { get; set; }
        public int Y { get; set; }
        public uint Modifiers { get; set; }
    }

    public sealed class CfxKeyEvent
    {
        public CfxKeyEventType Type { get; set; }
        public uint Modifiers { get; set; }
        public int WindowsKeyCode { get; set; }
        public int NativeKeyCode { get; set; }
        public bool IsSystemKey { get; set; }
    }

    public sealed class CfxCompositionUnderline
    {
        public CfxRange Range { get; set; }
        public CfxColor Color { get; set; }
        public CfxColor BackgroundColor { get; set; }
    }

    /// <summary>Where and how a browser's window is made.</summary>
    public sealed class CfxWindowInfo
    {
        public int X { get; set; }
        public int Y { get; set; }
        public WindowStyle Style { get; set; }
        internal IntPtr ParentWindow { get; private set; }
        internal bool WindowlessRenderingEnabled { get; private set; }

        public void SetAsWindowless(IntPtr parentWindow)
        {
            ParentWindow = parentWindow;
            WindowlessRenderingEnabled = true;
        }
    }

    /// <summary>The request context a browser shares its cookies and cache through.</summary>
    public sealed class CfxRequestContext : CfxObject
    {
    }

    /// <summary>A request and its headers, as name and value pairs.</summary>
    public sealed class CfxRequest : CfxObject
    {
        private List<string[]> _headers = new List<string[]>();

        public string Url { get; set; }
        public CfxTransitionType TransitionType { get; set; }

        public List<string[]> GetHeaderMap() => new List<string[]>(_headers);
        public void SetHeaderMap(List<string[]> headerMap) => _headers = new List<string[]>(headerMap);
    }

    /// <summary>A response, with its status, type and headers.</summary>
    public sealed class CfxResponse : CfxObject
    {
        private List<string[]> _headers = new List<string[]>();

        public int Status { get; set; }
        public string MimeType { get; set; }
        public CfxErrorCode Error { get; set; }

        public List<string[]> GetHeaderMap() => new List<string[]>(_headers);
        public void SetHeaderMap(List<string[]> headerMap) => _headers = new List<string[]>(headerMap);
    }

    public sealed class CfxNavigationEntry : CfxObject
    {
        public string Url { get; internal set; }
    }

    public class CfxNavigationEntryVisitor : CfxBaseClient
    {
        public event EventHandler<CfxNavigationEntryVisitorVisitEventArgs> Visit;
    }

    /// <summary>A frame of a page.</summary>
    public sealed class CfxFrame : CfxObject
    {
        internal CfxFrame(bool isMain, long identifier)
        {
            IsMain = isMain;
            Identifier = identifier;
        }

        public bool IsMain { get; }
        public long Identifier { get; }
        public string Url { get; private set; } = string.Empty;

        /// <summary>The frame's script context: none while no page runs, as without the engine.</summary>
        public CfxV8Context V8Context => null;

        /// <summary>
        /// This only stores the URL, with null becoming empty. The engine would start a navigation
        /// and raise the request and load handlers' events.
        /// </summary>
        public void LoadUrl(string url)
        {
            Url = url ?? string.Empty;
        }

        /// <summary>Script runs only in the engine's renderer, which the stand-in does not have.</summary>
        public void ExecuteJavaScript(string code, string scriptUrl, int startLine)
        {
        }
    }

    /// <summary>A browser: its main frame and its host.</summary>
    public sealed class CfxBrowser : CfxObject
    {
        private static int _nextIdentifier;

        internal CfxBrowser(string url)
        {
            Identifier = ++_nextIdentifier;
            MainFrame = new CfxFrame(true, Identifier);
            MainFrame.LoadUrl(url);
            Host = new CfxBrowserHost(this);
        }

        public int Identifier { get; }
        public CfxFrame MainFrame { get; }
        public CfxBrowserHost Host { get; }

        /// <summary>The renderer process that would receive the message is not there: nothing is sent.</summary>
        public bool SendProcessMessage(CfxProcessId targetProcess, CfxProcessMessage message) => false;

        /// <summary>
        /// Both do nothing here. The engine moves back or forward through the browser's history.
        /// </summary>
        public void GoBack() { }
        public void GoForward() { }
    }

    /// <summary>
    /// The browser's host side: input, painting and focus go to the engine's renderer, which the stand-in does not
    /// have, so they are accepted and dropped.
    /// </summary>
    public sealed class CfxBrowserHost : CfxObject
    {
        internal CfxBrowserHost(CfxBrowser browser)
        {
            Browser = browser;
        }

        private CfxBrowser Browser { get; }
        public int WindowlessFrameRate { get; set; } = 30;
        public IntPtr WindowHandle => IntPtr.Zero;

        /// <summary>
        /// Creates a browser for the client: the client's life-span handler is told it was created, as the
        /// engine does.
        /// </summary>
        public static bool CreateBrowser(CfxWindowInfo windowInfo, CfxClient client, string url, CfxBrowserSettings settings, CfxRequestContext requestContext)
        {
            // Window info, settings and request context are ignored. The engine makes the browser
            // asynchronously and calls OnAfterCreated later. Here it is raised before this method
            // returns, and only if a GetLifeSpanHandler handler supplies a handler.
            if (client == null)
            {
                return false;
            }
            var browser = new CfxBrowser(url);
            client.RaiseGetLifeSpanHandler()?.RaiseOnAfterCreated(browser);
            return true;
        }

        /// <summary>
        /// This only marks the browser disposed. The engine would also run the life-span handler's
        /// closing callbacks.
        /// </summary>
        public void CloseBrowser(bool forceClose) => Browser.Dispose();
        public void ShowDevTools(CfxWindowInfo windowInfo, CfxClient client, CfxBrowserSettings settings, CfxPoint inspectElementAt) { }
        /// <summary>
        /// The visitor's Visit is never raised here. The engine calls it once per history entry.
        /// </summary>
        public void GetNavigationEntries(CfxNavigationEntryVisitor visitor, bool currentOnly) { }
        /// <summary>
        /// Nothing repaints: OnPaint is never raised here. The engine repaints the view and
        /// delivers it through the render handler.
        /// </summary>
        public void Invalidate(CfxPaintElementType type) { }
        public void WasResized() { }
        public void NotifyScreenInfoChanged() { }
        public void SendFocusEvent(bool setFocus) { }
        public void SendKeyEvent(CfxKeyEvent keyEvent) { }
        public void SendMouseMoveEvent(CfxMouseEvent mouseEvent, bool mouseLeave) { }
        public void SendMouseClickEvent(CfxMouseEvent mouseEvent, CfxMouseButtonType type, bool mouseUp, int clickCount) { }
        public void SendMouseWheelEvent(CfxMouseEvent mouseEvent, int deltaX, int deltaY) { }
        public void ImeSetComposition(string text, CfxCompositionUnderline[] underlines, CfxRange replacementRange, CfxRange selectionRange) { }
        public void ImeCancelComposition() { }
    }

    /// <summary>The application's handlers for one browser, handed to the engine on request.</summary>
    public class CfxClient : CfxBaseClient
    {
        public event EventHandler<CfxGetLifeSpanHandlerEventArgs> GetLifeSpanHandler;
        public event EventHandler<CfxGetRenderHandlerEventArgs> GetRenderHandler;
        public event EventHandler<CfxGetJsDialogHandlerEventArgs> GetJsDialogHandler;
        public event EventHandler<CfxGetContextMenuHandlerEventArgs> GetContextMenuHandler;
        public event EventHandler<CfxGetLoadHandlerEventArgs> GetLoadHandler;
        public event EventHandler<CfxGetRequestHandlerEventArgs> GetRequestHandler;
        public event EventHandler<CfxGetDisplayHandlerEventArgs> GetDisplayHandler;
        public event EventHandler<CfxOnProcessMessageReceivedEventArgs> OnProcessMessageReceived;

        /// <summary>
        /// This gives null when no handler is attached, when no handler sets a return value, or
        /// when callbacks are disabled. No other handler is ever asked for here.
        /// </summary>
        internal CfxLifeSpanHandler RaiseGetLifeSpanHandler()
        {
            var args = new CfxGetLifeSpanHandlerEventArgs();
            Raise(GetLifeSpanHandler, args);
            return args.ReturnValue;
        }
    }

    public class CfxLifeSpanHandler : CfxBaseClient
    {
        public event CfxOnAfterCreatedEventHandler OnAfterCreated;
        public event EventHandler<CfxOnBeforePopupEventArgs> OnBeforePopup;

        internal void RaiseOnAfterCreated(CfxBrowser browser)
        {
            if (!CallbacksDisabled)
            {
                OnAfterCreated?.Invoke(this, new CfxOnAfterCreatedEventArgs(browser));
            }
        }
    }

    public class CfxLoadHandler : CfxBaseClient
    {
        public event EventHandler<CfxOnLoadingStateChangeEventArgs> OnLoadingStateChange;
        public event EventHandler<CfxOnLoadEndEventArgs> OnLoadEnd;
        public event EventHandler<CfxOnLoadErrorEventArgs> OnLoadError;
    }

    public class CfxRequestHandler : CfxBaseClient
    {
        public event EventHandler<CfxOnBeforeBrowseEventArgs> OnBeforeBrowse;
        public event EventHandler<CfxOnBeforeResourceLoadEventArgs> OnBeforeResourceLoad;
        public event EventHandler<CfxOnResourceLoadCompleteEventArgs> OnResourceLoadComplete;
        public event EventHandler<CfxOnRenderProcessTerminatedEventArgs> OnRenderProcessTerminated;
        public event EventHandler<CfxRequestHandlerGetAuthCredentialsEventArgs> GetAuthCredentials;
        public event EventHandler<CfxCanGetCookiesEventArgs> CanGetCookies;
        public event EventHandler<CfxCanSetCookieEventArgs> CanSetCookie;
    }

    public class CfxDisplayHandler : CfxBaseClient
    {
        public event EventHandler<CfxOnConsoleMessageEventArgs> OnConsoleMessage;
    }

    public class CfxJsDialogHandler : CfxBaseClient
    {
        public event EventHandler<CfxOnJsDialogEventArgs> OnJsDialog;
        public event EventHandler<CfxOnBeforeUnloadDialogEventArgs> OnBeforeUnloadDialog;
    }

    public class CfxContextMenuHandler : CfxBaseClient
    {
        public event EventHandler<CfxOnBeforeContextMenuEventArgs> OnBeforeContextMenu;
    }

    public class CfxRenderHandler : CfxBaseClient
    {
        public event EventHandler<CfxGetScreenInfoEventArgs> GetScreenInfo;
        public event EventHandler<CfxGetViewRectEventArgs> GetViewRect;
        public event EventHandler<CfxOnPopupShowEventArgs> OnPopupShow;
        public event EventHandler<CfxOnPopupSizeEventArgs> OnPopupSize;
        public event EventHandler<CfxOnCursorChangeEventArgs> OnCursorChange;
        public event EventHandler<CfxOnPaintEventArgs> OnPaint;
    }

    /// <summary>The application's handler in a renderer process.</summary>
    public class CfxRenderProcessHandler : CfxBaseClient
    {
        public event EventHandler<CfxOnContextCreatedEventArgs> OnContextCreated;
        public event EventHandler<CfxOnContextReleasedEventArgs> OnContextReleased;
        public event EventHandler<CfxOnProcessMessageReceivedEventArgs> OnProcessMessageReceived;
    }

    /// <summary>Serves the requests of a scheme.</summary>
    public class CfxSchemeHandlerFactory : CfxBaseClient
    {
        public event EventHandler<CfxSchemeHandlerFactoryCreateEventArgs> Create;
    }

    /// <summary>Answers one request of a scheme.</summary>
    public class CfxResourceHandler : CfxBaseClient
    {
        public event EventHandler<CfxProcessRequestEventArgs> ProcessRequest;
        public event EventHandler<CfxGetResponseHeadersEventArgs> GetResponseHeaders;
        public event EventHandler<CfxReadResponseEventArgs> ReadResponse;
    }
}
