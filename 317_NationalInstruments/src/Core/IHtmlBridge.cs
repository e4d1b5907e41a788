using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Interface to encapsulate the interaction with http://jquery.org compatible browser control.
    /// </summary>
    /// <remarks>
    /// <para>The implementation of this interface understands how to host JavaScript code
    /// so that you can provide C# event callbacks in a .NET process and have JavaScript event callbacks
    /// in a browser control to call into .NET and have .NET call into JavaScript.</para>
    /// <para>There is no limitation on the number of event callbacks that you can handle in .NET
    /// and there is no limitation on the amount of JavaScript code that you want to inject into
    /// the loaded WebPage that this interface controls.</para>
    /// <para>You will not interact directly with a browser control. Instead, you will initiate
    /// all interactions with the WebPage loaded in this browser control via the members of this
    /// interface below.</para>
    /// <para>All events added via this interface will be using jQuery syntax for firing events.
    /// http://jquery.org</para>
    /// <para>You cannot call into Events and Methods that were created via the SOAPServer generation
    /// process. Instead, inject the JavaScript needed to call those methods into a file and use the
    /// methods below to interact with that JavaScript file. You can fire events from C# code
    /// into your injected JavaScript and you can fire events from JavaScript code into
    /// your C# callbacks. When firing events from C#, simply use the helper properties to get a
    /// reference to the Proxy object used by SOAPServer generated JavaScript and fire the events
    /// and call the methods using the proxy object in JavaScript you injected.</para>
    /// 
    /// <para>Call the Setup method when you wish to begin preparing the BrowserControl for
    /// use in this application. This will report back on whether the implementation
    /// of this interface has determined that the browser component is installed
    /// and usable.</para>
    /// </remarks>
    public interface IHtmlBridge
    {
        /// <summary>
        /// Send a jQuery trigger event to the JavaScript in the browser control loaded
        /// with the name provided and the data objects provided, if any.
        /// </summary>
        /// <param name="name">Name of the event to trigger.</param>
        /// <param name="parameters">The event's data, passed to the JavaScript handlers in order.</param>
        void SendEventToJS(string name, params object[] parameters);

        /// <summary>
        /// Evaluate the provided script in the currently loaded browser control.
        /// </summary>
        void Evaluate(string script);

        /// <summary>
        /// Add JavaScript code to the current web page.
        /// </summary>
        void AddCode(string script);

        /// <summary>
        /// Add JavaScript file from source control(has to be on the VI Server Path).
        /// </summary>
        void AddServerCode(string scriptName);

        /// <summary>
        /// Used to setup the underlying browser control with
        /// the necessary initial, required logic.
        /// </summary>
        /// <param name="setupType">Attributed type that specifies handlers
        /// to attach into the browser control to handle running managed code.</param>
        /// <param name="setupCallback">The method to execute when the
        /// Setup has completed independent of success/failure.</param>
        void Setup(Type setupType, Action<IHtmlBridge> setupCallback);
        
        /// <summary>
        /// Used to wait for AddCode and AddServerCode calls to
        /// have their code be completely loaded before continuing code execution.
        /// </summary>
        /// <param name="loadComplete">Method to call when code has loaded successfully.</param>
        void WaitForCodeLoaded(Action loadComplete);

        /// <summary>
        /// Register a callback that can be invoked by JavaScript in this control.
        ///
        /// When the web page which has been loaded into this control invokes the event
        /// specified via name using metadata originating from the JavaScript side, the
        /// callback registered for that event name will be invoked with the specified arguments.
        /// </summary>
        /// <param name="name">The name of the event which invokes the provided callback.</param>
        /// <param name="callback">
        ///     <para>Method called when a browser control user invokes the event name.</para>
        ///     Three parameters:
        ///     IHtmlBridge bridge - The bridge to get the token RID data from.
        ///     T data - Event data that JS code provides.
        /// </param>
        void RegisterCallback<T>(string name, Action<IHtmlBridge, T> callback);

        /// <summary>
        /// Register a callback that can be invoked by JavaScript in this control.
        ///
        /// When the web page which has been loaded into this control invokes the event
        /// specified via name using metadata originating from the JavaScript side, the
        /// callback registered for that event name will be invoked with the specified arguments.
        /// </summary>
        /// <param name="name">The name of the event which invokes the provided callback.</param>
        /// <param name="callback">
        ///     <para>Method called when a browser control user invokes the event name.</para>
        ///     Two parameters:
        ///     IHtmlBridge bridge - The bridge to get the token RID data from.
        /// </param>
        void RegisterCallback<TResult>(string name, Func<IHtmlBridge, TResult> callback);

        /// <summary>
        /// Register a callback that can be invoked by JavaScript in this control.
        ///
        /// When the web page which has been loaded into this control invokes the event
        /// specified via name using metadata originating from the JavaScript side, the
        /// callback registered for that event name will be invoked with the specified arguments.
        /// </summary>
        /// <param name="name">The name of the event which invokes the provided callback.</param>
        /// <param name="callback">
        ///     <para>Method called when a browser control user invokes the event name.</para>
        ///     Two parameters:
        ///     IHtmlBridge bridge - The bridge to get the token RID data from.
        ///     T data - Event data that JS code provides.
        /// </param>
        void RegisterCallback<T, TResult>(string name, Func<IHtmlBridge, T, TResult> callback);

        /// <summary>
        /// Register a callback that can be invoked by JavaScript in this control.
        ///
        /// When the web page which has been loaded into this control invokes the event
        /// specified via name using metadata originating from the JavaScript side, the
        /// callback registered for that event name will be invoked with the specified arguments.
        /// <para>Due to limitations in underlying browser control logic, only 5 parameters
        /// including the event name can be passed into this method.</para>
        /// </summary>
        /// <param name="name">The name of the event which invokes the provided callback.</param>
        /// <param name="callback">
        ///     <para>Method called when a browser control user invokes the event name.</para>
        ///     Four parameters:
        ///     IHtmlBridge bridge - The bridge to get the token RID data from.
        ///     T1 data1 - Event data that JS code provides.
        ///     T2 data1 - Event data that JS code provides.
        ///     T3 data1 - Event data that JS code provides.
        /// </param>
        void RegisterCallback<T1, T2, T3, TResult>(string name, Func<IHtmlBridge, T1, T2, T3, TResult> callback);

        /// <summary>
        /// Register a callback that can be invoked by JavaScript in this control, with four
        /// arguments from the JavaScript side.
        /// </summary>
        /// <param name="name">The name of the event which invokes the provided callback.</param>
        /// <param name="callback">Method called with the bridge and the four arguments.</param>
        void RegisterCallback<T1, T2, T3, T4, TResult>(string name, Func<IHtmlBridge, T1, T2, T3, T4, TResult> callback);
        
        /// <summary>
        /// Register a callback that can be invoked by JavaScript in this control.
        ///
        /// When the web page which has been loaded into this control invokes the event
        /// specified via name using metadata originating from the JavaScript side, the
        /// callback registered for that event name will be invoked with the specified arguments.
        /// </summary>
        /// <param name="name">The name of the event which invokes the provided callback.</param>
        /// <param name="callback">
        ///     <para>Method called when a browser control user invokes the event name.</para>
        ///     Seven parameters:
        ///     IHtmlBridge bridge - The bridge to get the token RID data from.
        ///     T1 data1 - Event data that JS code provides.
        ///     T2 data1 - Event data that JS code provides.
        ///     T3 data1 - Event data that JS code provides.
        ///     T4 data1 - Event data that JS code provides.
        ///     T5 data1 - Event data that JS code provides.
        ///     T6 data1 - Event data that JS code provides.
        /// </param>
        void RegisterCallback<T1, T2, T3, T4, T5, T6, TResult>(string name, Func<IHtmlBridge, T1, T2, T3, T4, T5, T6, TResult> callback);

        /// <summary>
        /// Stops the callback with name from being invoked again.
        /// </summary>
        /// <param name="name">Name of callback to remove.</param>
        void UnregisterCallback(string name);

        /// <summary>
        /// Registers an event handler that can be invoked from browser control.
        /// </summary>
        /// <param name="name">Name that when invoked triggers the provided handler to execute.</param>
        /// <param name="callback">The method to execute when the event is invoked.</param>
        void RegisterEvent(string name, Action<IHtmlBridge> callback);

        /// <summary>
        /// Registers an event handler that can be invoked from browser control.
        /// </summary>
        /// <param name="name">Name that when invoked triggers the provided handler to execute.</param>
        /// <param name="callback">The method to execute when the event is invoked.</param>
        void RegisterEvent<T>(string name, System.Action<IHtmlBridge, T> callback);

        /// <summary>
        /// Registers an event handler that can be invoked from browser control.
        /// <para>Due to limitations in underlying browser control logic, only 3 parameters
        /// including the event name can be passed into this method.</para>
        /// </summary>
        /// <param name="name">Name that when invoked triggers the provided handler to execute.</param>
        /// <param name="callback">The method to execute when the event is invoked.</param>
        void RegisterEvent<T1, T2>(string name, System.Action<IHtmlBridge, T1, T2> callback);

        /// <summary>
        /// Registers an event handler that can be invoked from browser control.
        /// <para>Due to limitations in underlying browser control logic, only 4 parameters
        /// including the event name can be passed into this method.</para>
        /// </summary>
        /// <param name="name">Name that when invoked triggers the provided handler to execute.</param>
        /// <param name="callback">The method to execute when the event is invoked.</param>
        void RegisterEvent<T1, T2, T3>(string name, System.Action<IHtmlBridge, T1, T2, T3> callback);

        /// <summary>
        /// Registers an event handler that can be invoked from browser control.
        /// <para>Due to limitations in underlying browser control logic, only 5 parameters
        /// including the event name can be passed into this method.</para>
        /// </summary>
        /// <param name="name">Name that when invoked triggers the provided handler to execute.</param>
        /// <param name="callback">The method to execute when the event is invoked.</param>
        void RegisterEvent<T1, T2, T3, T4>(string name, System.Action<IHtmlBridge, T1, T2, T3, T4> callback);

        /// <summary>
        /// Unregisters the event with the name provided, preventing any future
        /// invocations of that event by browser control from having any effect. 
        /// </summary>
        /// <param name="name">Name of the event to remove.</param>
        void UnregisterEvent(string name);

        /// <summary>
        /// <para>Defines a token's RID value to be the given object but does not make the
        /// encapsulated .NET data known to the JavaScript code loaded into the browser control.</para>
        /// <para>The token's RID value will automatically transition to a number that can be passed into the
        /// browser control and used by JavaScript code running in the browser control.  This token's RID
        /// value cannot be used by JavaScript code running in the browser control until it has been added
        /// via an event from C#, an argument to a .NET callback from JavaScript, or resulting from a call
        /// to FromHtmlToken.</para>
        /// </summary>
        /// <returns>A token representing the encapsulated .NET data.</returns>
        int ToHtmlToken(object toTokenize);

        /// <summary>
        /// Removes the given object from this browser control's token collection.
        /// </summary>
        /// <param name="wasTokenized">The object associated with some Token in this browser control's token collection.</param>
        void RemoveToken(object wasTokenized);

        /// <summary>
        /// Removes the token from this browser control's token collection.
        /// </summary>
        /// <param name="token">Token that was previously associated with an entry in this browser control's token collection.</param>
        void RemoveToken(int token);

        /// <summary>
        /// Gets the token from this browser control's token collection.
        /// </summary>
        /// <typeparam name="T">Type of token being retrieved.</typeparam>
        /// <returns>Token associated with an entry in this browser control's token collection, or null.</returns>
        T FromHtmlToken<T>(int token) where T : class;

        /// <summary>
        /// Loads the specified page path. This causes the action previously
        /// shown in the browser control to be discarded and the page specified
        /// by pagePath to be shown in the browser control. 
        /// </summary>
        /// <param name="pagePath">Path to page to load into this browser control.</param>
        void LoadPage(string pagePath);
    }
}
