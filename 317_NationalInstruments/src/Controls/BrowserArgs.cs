using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Class used by ContentChanged event of WellaVan providing a string containing the current page's html.
    /// </summary>
    public class SourceEventArgs : EventArgs
    {
        /// <summary>
		/// Constructs the EventArgs
		/// </summary>
        /// <param name="html">The html source of the page.</param>
        public SourceEventArgs(string html)
        {
            // Holds the full HTML source of the page as it was when the event was raised.
            this.SourceHtml = html;
        }

        /// <summary>
		/// Returns the html source of the page.
		/// </summary>
        public string SourceHtml { get; private set; }
    }


    /// <summary>
    /// Class used by NavigationHistoryChanged event of WellaVan with data about the current page and navigation history.
    /// </summary>
    public class HistoryEventArgs : EventArgs
    {
        /// <summary>
		/// History events capture the navigation state of the browser.
		/// </summary>
        /// <param name="previousUrls">
        /// The urls that were in the browser's history when the page navigated to had lower indices than the current index.
        /// </param>
        /// <param name="currentUrl">The url of the page.</param>
        /// <param name="nextUrls">
        /// The urls that were in the browser's history when the page navigated to had higher indices than the current index.
        /// This should only contain data when going "back" in time using the Navigate method.
        /// </param>
        public HistoryEventArgs(
            IEnumerable<string> previousUrls,
            string currentUrl,
            IEnumerable<string> nextUrls)
        {
            // Previous, current and next URLs together describe the whole history list around the
            // current position.
            this.PreviousUrls = previousUrls;
            this.CurrentUrl = currentUrl;
            // The enumerables are stored as given, so they are not copied.
            this.NextUrls = nextUrls;
        }

        /// <summary>
		/// Returns a list of urls before the current url.
		/// </summary>
        public IEnumerable<string> PreviousUrls { get; private set; }

        /// <summary>
		/// Returns the url of the current page.
		/// </summary>
        public string CurrentUrl { get; private set; }

       /// <summary>
		/// Returns a list of urls after the current url.
		/// </summary>
        public IEnumerable<string> NextUrls { get; private set; }
    }

    /// <summary>
    /// EventArgs class used with the BrowserProcessTerminated event of WellaVan
    /// </summary>
    public class BrowserProcessTerminatedEventArgs : EventArgs
    {
        /// <summary>
        /// Returns an enum indicating whether the main process or render process was terminated.
        /// </summary>
        public BrowserProcessType ProcessType { get; private set; }

        /// <summary>
        /// This constructs the browser process terminated event args
        /// </summary>
        /// <param name="processType"></param>
        public BrowserProcessTerminatedEventArgs(BrowserProcessType processType)
        {
            // Tells whether the main or the render process ended; HybridControl cancels calls for
            // either kind.
            this.ProcessType = processType;
        }
    }

    /// <summary>
    /// EventArgs for CursorChanged of WellaVan.
    /// </summary>
    public class CursorChangeEventArgs : EventArgs
    {
        /// <summary>
		/// Represents the cursor - its type and size.
		/// </summary>
        public Cursor Cursor { get; private set; }

        /// <summary>
        /// The mouse position in local (browser visual) coordinates.
        /// If the cursor is not visible in the browser (ie, offscreen rendering) then this is the position in 
        /// global coordinates.
        /// </summary>
        public NationalInstruments.Core.SMPoint MousePosition { get; private set; }

        /// <summary>
		/// Constructs the CursorChanged EventArgs
		/// </summary>
        /// <param name="cursor">Represents the shape and size of the mouse cursor</param>
        /// <param name="mousePosition">
        /// The mouse position in browser client coordinates. The (0,0) offset is the left-top corner of the browser client area. 
        /// In the event of an error, this variable does not contain a valid position (see cursor image for error details).
        /// </param>
        public CursorChangeEventArgs(Cursor cursor, NationalInstruments.Core.SMPoint mousePosition)
        {
            // The position is in browser client coordinates; on error it is not a valid point.
            this.Cursor = cursor;
            this.MousePosition = mousePosition;
        }
    }

    /// <summary>   EventArgs for JSBoxOccurred of WellaVan. </summary>
    public class JavaScriptMessageEventArgs : EventArgs
    {
        /// <summary>
        /// Returns the message to display in the alert dialog box.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Returns The default prompt value (not null in the event of a prompt dialog box).
        /// </summary>
        public string DefaultPrompt { get; private set; }

        /// <summary>
        /// Returns the source URL.
        /// </summary>
        public Uri FrameUrl { get; private set; }

        /// <summary>
        /// Returns the type of JavaScript message that is being sent (0:JSDIALOGTYPE_ALERT, 1:JSDIALOGTYPE_CONFIRM, 2:JSDIALOGTYPE_PROMPT)
        /// </summary>
        public int MessageType { get; private set; }

        /// <summary>
        /// Returns a callback to handle the user's response in the event of a prompt or confirm box.
        /// The bool indicates whether the user selected OK or cancel.
        /// In the event of a prompt box the string will contain the user's prompt response.
        /// </summary>
        public Action<bool, string> CompletedCallback { get; private set; }

        /// <summary>
        /// Constructs the EventArgs
        /// </summary>
        /// <param name="message">Message to display in the alert dialog box.</param>
        /// <param name="defaultPrompt">Default prompt value (not null in prompt dialog boxes).</param>
        /// <param name="frameUrl">Source URL of the JavaScript call.</param>
        /// <param name="messageType">Type of dialog box to show.</param>
        /// <param name="completedCallback">Callback to handle user response in the event of a prompt or confirm box.</param>
        public JavaScriptMessageEventArgs(string message, string defaultPrompt, Uri frameUrl, int messageType, Action<bool, string> completedCallback)
        {
            this.Message = message;
            this.DefaultPrompt = defaultPrompt;
            this.FrameUrl = frameUrl;
            // 0 is alert, 1 is confirm and 2 is prompt; only confirm and prompt expect the
            // callback.
            this.MessageType = messageType;
            // The handler calls this with OK or cancel, plus the entered text for a prompt.
            this.CompletedCallback = completedCallback;
        }
    }

    /// <summary>   EventArgs for <see cref="WellaVan.BeforeUnload"/> </summary>
    public class BeforeUnloadEventArgs : EventArgs
    {
        /// <summary>   Gets the message to display to the user. </summary>
        /// <value> The message. </value>
        public string Message { get; private set; }

        /// <summary>   Gets the completed callback. </summary>
        /// <value> The completed callback. </value>
        public Action<bool> CompletedCallback { get; private set; }

        /// <summary>   Constructs the EventArgs. </summary>
        /// <param name="message">      Message to display. </param>
        /// <param name="completedCallback">    The completed callback indicating whether the
        /// navigation should proceed. </param>
	    public BeforeUnloadEventArgs(string message, Action<bool> completedCallback)
        {
            this.Message = message;
            // Calling it with true lets the navigation go ahead.
            this.CompletedCallback = completedCallback;
        }
    }

    /// <summary>
    /// EventArgs for OpenPopupBrowserRequested of WellaVan
    /// </summary>
    public class PopupBrowserRequestedEventArgs : EventArgs
    {
        /// <summary>
        /// Returns the url requested from JavaScript in the event of a window.open call.
        /// </summary>
        public string TargetUrl { get; private set; }

        /// <summary>
        /// Constructs the EventArg.
        /// </summary>
        /// <param name="targetUrl"></param>
        public PopupBrowserRequestedEventArgs(string targetUrl)
        {
            this.TargetUrl = targetUrl;
        }
    }

    /// <summary>   Event information to send to registered event handlers when a script message
    /// occurs. </summary>
    public class ScriptMessageEventArgs : EventArgs
    {
        /// <summary>   Gets the message. </summary>
        /// <value> The message. </value>
        public string Message { get; private set; }

        /// <summary>   Gets the source. </summary>
        /// <value> The source. </value>
        public string Source { get; private set; }

        /// <summary>   Gets the line number. </summary>
        /// <value> The line number. </value>
        public int LineNumber { get; private set; }

        /// <summary> Gets the level of the message. </summary>
        /// <value> The level. </value>
        public ScriptMessageLevel Level { get; private set; }

        /// <summary>   Initialises this object. </summary>
        /// <param name="message">  The message. </param>
        /// <param name="source">   Source for the. </param>
        /// <param name="line">     The line number. </param>
		/// <param name="level">    The severity level of the message, as declared by the chrome renderer </param>
		public ScriptMessageEventArgs(string message, string source, int line, ScriptMessageLevel level)
        {
            this.Message = message;
            this.Source = source;
            this.LineNumber = line;
            // HybridControl logs only messages at Error level.
            this.Level = level;
        }
    };
}
