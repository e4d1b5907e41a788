// Stand-in for the ChromiumFX binding of the native browser engine (CEF): the arguments of the events the engine
// raises on the application's handlers. See ChromiumFX.csproj.
using System;
using System.Collections.Generic;
using Chromium;

namespace Chromium.Event
{
    /// <summary>Arguments of an event whose handler answers the engine with a value.</summary>
    public abstract class CfxReturnValueEventArgs<T> : EventArgs
    {
        internal T ReturnValue { get; private set; }

        public void SetReturnValue(T returnValue)
        {
            ReturnValue = returnValue;
        }
    }

    public sealed class CfxOnRegisterCustomSchemesEventArgs : EventArgs
    {
        internal CfxOnRegisterCustomSchemesEventArgs(CfxSchemeRegistrar registrar)
        {
            Registrar = registrar;
        }

        public CfxSchemeRegistrar Registrar { get; }
    }

    public sealed class CfxOnBeforeCommandLineProcessingEventArgs : EventArgs
    {
        internal CfxOnBeforeCommandLineProcessingEventArgs(string processType, CfxCommandLine commandLine)
        {
            ProcessType = processType;
            CommandLine = commandLine;
        }

        public string ProcessType { get; }
        public CfxCommandLine CommandLine { get; }
    }

    public sealed class CfxGetRenderProcessHandlerEventArgs : CfxReturnValueEventArgs<CfxRenderProcessHandler> { }
    public sealed class CfxGetLifeSpanHandlerEventArgs : CfxReturnValueEventArgs<CfxLifeSpanHandler> { }
    public sealed class CfxGetRenderHandlerEventArgs : CfxReturnValueEventArgs<CfxRenderHandler> { }
    public sealed class CfxGetJsDialogHandlerEventArgs : CfxReturnValueEventArgs<CfxJsDialogHandler> { }
    public sealed class CfxGetContextMenuHandlerEventArgs : CfxReturnValueEventArgs<CfxContextMenuHandler> { }
    public sealed class CfxGetLoadHandlerEventArgs : CfxReturnValueEventArgs<CfxLoadHandler> { }
    public sealed class CfxGetRequestHandlerEventArgs : CfxReturnValueEventArgs<CfxRequestHandler> { }
    public sealed class CfxGetDisplayHandlerEventArgs : CfxReturnValueEventArgs<CfxDisplayHandler> { }

    public delegate void CfxOnAfterCreatedEventHandler(object sender, CfxOnAfterCreatedEventArgs e);

    public sealed class CfxOnAfterCreatedEventArgs : EventArgs
    {
        internal CfxOnAfterCreatedEventArgs(CfxBrowser browser)
        {
            Browser = browser;
        }

        public CfxBrowser Browser { get; }
    }

    public sealed class CfxOnProcessMessageReceivedEventArgs : CfxReturnValueEventArgs<bool>
    {
        public CfxBrowser Browser { get; internal set; }
        public CfxProcessId SourceProcess { get; internal set; }
        public CfxProcessMessage Message { get; internal set; }
    }

    public sealed class CfxOnContextCreatedEventArgs : EventArgs
    {
        public CfxBrowser Browser { get; internal set; }
        public CfxFrame Frame { get; internal set; }
        public CfxV8Context Context { get; internal set; }
    }

    public sealed class CfxOnContextReleasedEventArgs : EventArgs
    {
        public CfxBrowser Browser { get; internal set; }
        public CfxFrame Frame { get; internal set; }
        public CfxV8Context Context { get; internal set; }
    }

    public sealed class CfxV8HandlerExecuteEventArgs : CfxReturnValueEventArgs<CfxV8Value>
    {
        internal CfxV8HandlerExecuteEventArgs(string name, CfxV8Value obj, CfxV8Value[] arguments)
        {
            Name = name;
            Object = obj;
            Arguments = arguments;
        }

        public string Name { get; }
        public CfxV8Value Object { get; }
        public CfxV8Value[] Arguments { get; }
    }

    public sealed class CfxArrayBufferAllocatorReleaseBufferEventArgs : EventArgs
    {
        public IntPtr Buffer { get; internal set; }
    }

    public sealed class CfxOnBeforePopupEventArgs : CfxReturnValueEventArgs<bool>
    {
        public string TargetUrl { get; internal set; }
    }

    public sealed class CfxCanGetCookiesEventArgs : CfxReturnValueEventArgs<bool> { }
    public sealed class CfxCanSetCookieEventArgs : CfxReturnValueEventArgs<bool> { }

    public sealed class CfxOnBeforeBrowseEventArgs : CfxReturnValueEventArgs<bool>
    {
        public CfxFrame Frame { get; internal set; }
        public CfxRequest Request { get; internal set; }
    }

    public sealed class CfxOnBeforeResourceLoadEventArgs : CfxReturnValueEventArgs<CfxReturnValue>
    {
        public CfxRequest Request { get; internal set; }
    }

    public sealed class CfxOnResourceLoadCompleteEventArgs : EventArgs
    {
        public CfxFrame Frame { get; internal set; }
        public CfxRequest Request { get; internal set; }
        public CfxResponse Response { get; internal set; }
    }

    public sealed class CfxOnRenderProcessTerminatedEventArgs : EventArgs { }

    /// <summary>Answers an authentication challenge.</summary>
    public sealed class CfxAuthCallback : CfxObject
    {
        /// <summary>
        /// Both do nothing here. In the engine, Continue resumes the request with the given
        /// credentials and Cancel fails it.
        /// </summary>
        public void Continue(string username, string password) { }
        public void Cancel() { }
    }

    public sealed class CfxRequestHandlerGetAuthCredentialsEventArgs : CfxReturnValueEventArgs<bool>
    {
        public bool IsProxy { get; internal set; }
        public CfxAuthCallback Callback { get; internal set; }
    }

    public sealed class CfxOnLoadingStateChangeEventArgs : EventArgs
    {
        public bool IsLoading { get; internal set; }
    }

    public sealed class CfxOnLoadEndEventArgs : EventArgs
    {
        public CfxFrame Frame { get; internal set; }
        public int HttpStatusCode { get; internal set; }
    }

    public sealed class CfxOnLoadErrorEventArgs : EventArgs
    {
        public CfxFrame Frame { get; internal set; }
        public CfxErrorCode ErrorCode { get; internal set; }
        public string ErrorText { get; internal set; }
        public string FailedUrl { get; internal set; }
    }

    public sealed class CfxOnConsoleMessageEventArgs : CfxReturnValueEventArgs<bool>
    {
        public CfxLogSeverity Level { get; internal set; }
        public string Message { get; internal set; }
        public string Source { get; internal set; }
        public int Line { get; internal set; }
    }

    public enum CfxJsDialogType
    {
        Alert = 0,
        Confirm = 1,
        Prompt = 2,
    }

    /// <summary>Closes a script dialog with the user's answer.</summary>
    public sealed class CfxJsDialogCallback : CfxObject
    {
        /// <summary>
        /// This does nothing here. The engine would close the dialog and hand the success flag and
        /// any prompt text back to the page.
        /// </summary>
        public void Continue(bool success, string userInput) { }
    }

    public sealed class CfxOnJsDialogEventArgs : CfxReturnValueEventArgs<bool>
    {
        public string OriginUrl { get; internal set; }
        public CfxJsDialogType DialogType { get; internal set; }
        public string MessageText { get; internal set; }
        public string DefaultPromptText { get; internal set; }
        public CfxJsDialogCallback Callback { get; internal set; }
    }

    public sealed class CfxOnBeforeUnloadDialogEventArgs : CfxReturnValueEventArgs<bool>
    {
        public string MessageText { get; internal set; }
        public CfxJsDialogCallback Callback { get; internal set; }
    }

    /// <summary>The items of a context menu.</summary>
    public sealed class CfxMenuModel : CfxObject
    {
        private readonly List<string> _items = new List<string>();

        public bool Clear()
        {
            _items.Clear();
            return true;
        }
    }

    public sealed class CfxOnBeforeContextMenuEventArgs : EventArgs
    {
        public CfxMenuModel Model { get; internal set; }
    }

    public sealed class CfxNavigationEntryVisitorVisitEventArgs : CfxReturnValueEventArgs<bool>
    {
        public CfxNavigationEntry Entry { get; internal set; }
        public bool Current { get; internal set; }
        public int Index { get; internal set; }
        public int Total { get; internal set; }
    }

    public sealed class CfxOnPopupShowEventArgs : EventArgs
    {
        public bool Show { get; internal set; }
    }

    public sealed class CfxOnPopupSizeEventArgs : EventArgs
    {
        public CfxRect Rect { get; internal set; }
    }

    public sealed class CfxGetScreenInfoEventArgs : CfxReturnValueEventArgs<bool>
    {
        public CfxScreenInfo ScreenInfo { get; } = new CfxScreenInfo();
    }

    public sealed class CfxGetViewRectEventArgs : CfxReturnValueEventArgs<bool>
    {
        public CfxRect Rect { get; } = new CfxRect();
    }

    public sealed class CfxOnCursorChangeEventArgs : EventArgs
    {
        public IntPtr Cursor { get; internal set; }
        public CfxCursorType Type { get; internal set; }
    }

    public sealed class CfxOnPaintEventArgs : EventArgs
    {
        public CfxPaintElementType Type { get; internal set; }
        public CfxRect[] DirtyRects { get; internal set; }
        public IntPtr Buffer { get; internal set; }
        public int Width { get; internal set; }
        public int Height { get; internal set; }
    }

    /// <summary>Lets a resource handler go on with a request.</summary>
    public sealed class CfxCallback : CfxObject
    {
        /// <summary>
        /// This does nothing here. The engine would resume the request that the resource handler
        /// put on hold.
        /// </summary>
        public void Continue() { }
    }

    public sealed class CfxProcessRequestEventArgs : CfxReturnValueEventArgs<bool>
    {
        public CfxRequest Request { get; internal set; }
        public CfxCallback Callback { get; internal set; }
    }

    public sealed class CfxGetResponseHeadersEventArgs : EventArgs
    {
        public CfxResponse Response { get; internal set; }
        public long ResponseLength { get; set; }
    }

    public sealed class CfxReadResponseEventArgs : CfxReturnValueEventArgs<bool>
    {
        public IntPtr DataOut { get; internal set; }
        public int BytesToRead { get; internal set; }
        public int BytesRead { get; set; }
    }

    public sealed class CfxSchemeHandlerFactoryCreateEventArgs : CfxReturnValueEventArgs<CfxResourceHandler>
    {
        public CfxRequest Request { get; internal set; }
    }
}
