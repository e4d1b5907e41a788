using System;
using System.Collections.Generic;
using NationalInstruments.Composition;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// What a <see cref="WellaVan"/> does with a mouse or wheel event: whether the page gets it, and whether the event
    /// is then marked handled for the WPF elements around the browser.
    /// </summary>
    public enum BrowserInputEventBehavior
    {
        /// <summary>The page does not get the event; the host handles it.</summary>
        DoNotSend = 0,

        /// <summary>Same as <see cref="DoNotSend"/>.</summary>
        None = DoNotSend,

        /// <summary>Same as <see cref="DoNotSend"/>: the event is left to the host.</summary>
        PassToHost = DoNotSend,

        /// <summary>The page gets the event, and it stays unhandled for the host too.</summary>
        Send = 1,

        /// <summary>Same as <see cref="Send"/>.</summary>
        AllowBrowserAndDefaultProcessing = Send,

        /// <summary>The page gets the event, and it is marked handled.</summary>
        SendAndSetHandled = 2,

        /// <summary>The page gets the event, and it is raised in the UI if the page leaves it unhandled.</summary>
        SendAndRaiseIfUnhandled = 3,
    }

    /// <summary>Which of the browser engine's processes ended.</summary>
    public enum BrowserProcessType
    {
        /// <summary>The process that runs the page's script and layout.</summary>
        RenderProcess,
    }

    /// <summary>The level of a message a page's script wrote to its console.</summary>
    public enum ScriptMessageLevel
    {
        Unknown,
        Info,
        Warning,
        Error,
    }

    /// <summary>How a navigation was started.</summary>
    public enum UrlTransitionType
    {
        /// <summary>Not known.</summary>
        Unknown,

        /// <summary>The user followed a link.</summary>
        Link,

        /// <summary>The URL was loaded explicitly (typed, or by the host).</summary>
        Explicit,

        /// <summary>The navigation answers a request the page made.</summary>
        ReplyToRequest,
    }

    /// <summary>Why a page or frame failed to load.</summary>
    public enum BrowserErrorCode
    {
        None, Other, AccessDenied, Aborted, AddressInvalid, AddressUnreachable, CacheMiss, CertAuthorityInvalid,
        CertBegin, CertContainsErrors, CertDateInvalid, CertEnd, CertInvalid, CertNameConstraintViolation,
        CertNonUniqueName, CertNoRevocationMechanism, CertRevoked, CertUnableToCheckRevocation, CertWeakKey,
        CertWeakSignatureAlgorithm, ConnectionAborted, ConnectionClosed, ConnectionFailed, ConnectionRefused,
        ConnectionReset, DisallowedUrlScheme, EmptyResponse, Failed, FileNotFound, FileTooBig, InsecureResponse,
        InvalidArgument, InvalidChunkedEncoding, InvalidHandle, InvalidResponse, InvalidUrl, MethodNotSupported,
        NotImplemented, ResponseHeadersTooBig, SslClientAuthenticationCertificateNeeded, SslProtocolError,
        SslRenegotiationRequested, SslVersionOrCipherMismatch, TimedOut, TooManyRedirects, Unexpected,
        UnexpectedProxyAuthentication, UnknownUrlScheme, UnsafePort, UnsafeRedirect, NoSslVersionsEnabled,
        TunnelConnectionFailed, InternetDisconnected, NameNotResolved,
    }

    /// <summary>A region of the page shown in a popup (<see cref="WellaVan.ShowRegionInPopup"/>); disposing it hides it.</summary>
    public interface IBrowserRegionPopup : IDisposable
    {
        /// <summary>Whether the popup is showing.</summary>
        bool IsVisible { get; }
    }

    /// <summary>Called when the page changes the mouse cursor.</summary>
    public delegate void CursorChangeHandler(CursorChangeEventArgs args);

    /// <summary>Gives the User-Agent header to send, from the one the engine would send.</summary>
    public delegate string UserAgentHeaderRequest(string currentUserAgent);

    /// <summary>
    /// An element that hosts HTML content for the hybrid controls inside it (<see cref="HybridControl"/> finds it
    /// among its visual ancestors): it serves their pages.
    /// </summary>
    public interface IHtmlContentHost
    {
        /// <summary>The composition host of the content.</summary>
        ICompositionHost Host { get; }

        /// <summary>The URI under which the host serves the resource at <paramref name="path"/>.</summary>
        Uri BuildResourceUri(string path);

        /// <summary>Serves <paramref name="dynamicContent"/> under a new URI ending in <paramref name="extension"/>.</summary>
        Uri RegisterDynamicContent(string dynamicContent, string extension, bool oneTimeUse);
    }

    /// <summary>Raised when a frame of the page finished loading.</summary>
    public class FrameLoadCompletedEventArgs : EventArgs
    {
        public FrameLoadCompletedEventArgs(int frameId, string loadedPath, bool isPrimaryFrame, int statusCode, Dictionary<string, string> headers)
        {
            FrameId = frameId;
            LoadedPath = loadedPath;
            PrimaryFrame = isPrimaryFrame;
            StatusCode = statusCode;
            Headers = headers;
        }

        public int FrameId { get; }
        public string LoadedPath { get; }
        public bool PrimaryFrame { get; }
        public int StatusCode { get; }
        public Dictionary<string, string> Headers { get; }
    }

    /// <summary>Raised when a frame of the page failed to load.</summary>
    public class FailLoadEventArgs : EventArgs
    {
        public FailLoadEventArgs(int frameId, string loadedPath, bool isPrimaryFrame, string errorMessage, BrowserErrorCode errorCode)
        {
            FrameId = frameId;
            LoadedPath = loadedPath;
            PrimaryFrame = isPrimaryFrame;
            ErrorMessage = errorMessage;
            ErrorCode = errorCode;
        }

        public int FrameId { get; }
        public string LoadedPath { get; }
        public bool PrimaryFrame { get; }
        public string ErrorMessage { get; }
        public BrowserErrorCode ErrorCode { get; }
    }

    /// <summary>Raised when the page navigates to a URL.</summary>
    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(string url)
        {
            RequestedUrl = url;
        }

        public string RequestedUrl { get; }
    }
}

namespace NationalInstruments.Restricted.Controls
{
    /// <summary>Called by a resource handler when it has served its request, so its factory can let it go.</summary>
    internal delegate void ResourceHandlerComplete(ChromiumFxResourceHandler handler);
}
