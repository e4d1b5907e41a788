using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Core.Dump;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides services for communicating back and forth between our JavaScript and .Net code web browser widget.
    /// </summary>
    public class HtmlBridge : IHtmlBridge
    {
        /// <summary>
        /// Calls, events and scripts made before the page is ready are queued. They run only once
        /// DocumentReady has fired and every requested server code module has reported that it
        /// loaded.
        /// </summary>
        private readonly WellaVan _browser;
        private int _pendingLoadCount;
        private int _nextTokenId;
        private readonly Dictionary<int, object> _tokenMap = new Dictionary<int, object>();
        private readonly Dictionary<object, int> _reverseTokenMap = new Dictionary<object, int>();
        private readonly HashSet<Type> _setupActions = new HashSet<Type>();
        private readonly List<Action> _bindingActions = new List<Action>();
        private readonly List<Action> _codeLoadActions = new List<Action>();
        private bool _readyForCallbacks;

        /// <summary>
        /// Provides support for handling messages sent from HtmlEditor.Document to the application.
        /// </summary>
        public Action<string> MessageHandler { get; set; }

        /// <summary>
        /// Constructs a new object instance.
        /// </summary>
        /// <param name="browser"></param>
        public HtmlBridge(WellaVan browser)
        {
            _browser = browser;
            WellaVan.SetCallsToBind(_browser, new Dictionary<string, MulticastDelegate>
                                                        {
                                                            {"DocumentReady", new Action(() => {
                                                                                                    // A page load clears this flag, and only this script
                                                                                                    // callback sets it again.
                                                                                                    _readyForCallbacks = true;
                                                                                                    ProcessBacklog();
                                                                                               })},
                                                            {"DesignerCodeLoaded", new Action(() =>
                                                            {
                                                                // Each AddServerCode call adds one pending load and
                                                                // each load report removes one. Queued bindings run
                                                                // only when the count returns to zero.
                                                                if (--_pendingLoadCount == 0)
                                                                {
                                                                    ProcessBacklog();
                                                                }
                                                            })},
                                                        });

            WellaVan.SetEventsToRegister(_browser, new Dictionary<string, MulticastDelegate>
                                                            {
                                                                {"PassMessage", new Action<string>(msg => HandleMessage(msg))}
                                                            });
            // Events are set up here, on the browser, so they are attached exactly once for the
            // lifetime of this bridge.
            browser.ScriptMessage += HandleScriptMessage;
            browser.MouseLeftButtonUp += (o, e) => HandleBrowserMouseLeftButtonUp(browser);
        }

        protected virtual void OnScriptMessage(ScriptMessageEventArgs args)
        {
            EventHandler<ScriptMessageEventArgs> handler = ScriptMessage;
            if (handler != null) handler(this, args);
        }

        /// <summary>
        /// Occurs when a new JavaScript message is passed from the web browser to this object.
        /// Note that this is used for lower level messages than JavaScript-declared messages, such as events and bindings.  Use the Events and Bindings system to set up those messages.
        /// </summary>
        public event EventHandler<ScriptMessageEventArgs> ScriptMessage;

        private void HandleScriptMessage(object sender, EventArgs eventArgs)
        {
            if (eventArgs is ScriptMessageEventArgs)
                OnScriptMessage(eventArgs as ScriptMessageEventArgs);
        }

        private void HandleMessage(string message)
        {
            var handler = MessageHandler;
            if (handler != null) handler(message);
        }

        private void ProcessBacklog()
        {
            // Code-load actions need only the ready page; they run first because they may start
            // further server code loads.
            if (_readyForCallbacks)
            {
                // The queue is copied and cleared before it runs, so an action that queues more
                // work adds to a fresh list instead of changing the list being walked.
                var code = _codeLoadActions.ToArray();
                _codeLoadActions.Clear();
                foreach (var action in code)
                    action();
            }
            // This condition is checked again after the code actions run, since they may have
            // raised the pending load count.
            if (_readyForCallbacks && (_pendingLoadCount == 0))
            {
                var bindings = _bindingActions.ToArray();
                _bindingActions.Clear();
                foreach (var action in bindings)
                    action();
            }
        }

        private void HandleBrowserMouseLeftButtonUp(WellaVan browser)
        {
            browser?.Focus();
        }

        private void BindCall(string name, MulticastDelegate handler)
        {
            // The handler is also stored in the browser's bind list, so it gets bound when the
            // page is not ready yet and bound again after a later reload.
            WellaVan.GetCallsToBind(_browser).Add(name, handler);
            if (ReadyForCommunication)
                _browser.BindCall(name, handler);
        }

        private void RegisterEvent(string name, MulticastDelegate handler)
        {
            WellaVan.GetEventsToRegister(_browser).Add(name, handler);
            if (ReadyForCommunication)
                _browser.RegisterForEvent(name, handler);
        }

        /// <summary>
        /// Both conditions must hold: the page has signalled that it is ready and no server code
        /// module is still loading.
        /// </summary>
        private bool ReadyForCommunication => _readyForCallbacks && (_pendingLoadCount == 0);
        #region IHtmlBridge Members

        /// <summary>
        /// Invokes the setup callback the first time this type of object is setup
        /// </summary>
        /// <param name="setupType">The type of the object setting up.</param>
        /// <param name="setupCallback">The callback to invoke the first time.</param>
        public void Setup(Type setupType, Action<IHtmlBridge> setupCallback)
        {
            // The callback runs only once for each type over the life of this bridge, even if the
            // page is reloaded.
            if (!_setupActions.Contains(setupType))
            {
                _setupActions.Add(setupType);
                setupCallback(this);
            }
        }

        /// <summary>
        /// Sends a signal to JavaScript to trigger the a particular event.
        /// </summary>
        /// <param name="name">The name of the event in the hosted JavaScript code.</param>
        public void SendEventToJS(string name)
        {
            // When the page is not ready, the call is queued and tried again through this method
            // once the backlog is processed.
            if (ReadyForCommunication)
                _browser.TriggerJavaScriptEvent(name);
            else
                _bindingActions.Add(() => SendEventToJS(name));
        }

        /// <summary>
        /// Sends a signal to JavaScript to trigger the a particular event.  The type of data must be serializable to HTML and json.
        /// </summary>
        /// <param name="name">The name of the event in the hosted JavaScript code.</param>
        /// <param name="data">Parameter to pass to the callback</param>
        public void SendEventToJS<T>(string name, T data)
        {
            if (ReadyForCommunication)
                _browser.TriggerJavaScriptEvent(name, data);
            else
                _bindingActions.Add(() => SendEventToJS(name, data));
        }

        /// <summary>
        /// Sends a signal to JavaScript to trigger the a particular event.  The type of data must be serializable to HTML and json.
        /// </summary>
        /// <param name="name">The name of the event in the hosted JavaScript code.</param>
        /// <param name="data1">Parameter to pass to the callback</param>
        /// <param name="data2">Parameter to pass to the callback</param>
        public void SendEventToJS<T1, T2>(string name, T1 data1, T2 data2)
        {
            if (ReadyForCommunication)
                _browser.TriggerJavaScriptEvent(name, data1, data2);
            else
                _bindingActions.Add(() => SendEventToJS(name, data1, data2));
        }

        /// <summary>
        /// Sends a signal to JavaScript to trigger the a particular event.  The type of data must be serializable to HTML and json.
        /// </summary>
        /// <param name="name">The name of the event in the hosted JavaScript code.</param>
        /// <param name="data1">Parameter to pass to the callback</param>
        /// <param name="data2">Parameter to pass to the callback</param>
        /// <param name="data3">Parameter to pass to the callback</param>
        /// <param name="data4">Parameter to pass to the callback</param>
        public void SendEventToJS<T1, T2, T3, T4>(string name, T1 data1, T2 data2, T3 data3, T4 data4)
        {
            if (ReadyForCommunication)
                _browser.TriggerJavaScriptEvent(name, data1, data2, data3, data4);
            else
                _bindingActions.Add(() => SendEventToJS(name, data1, data2, data3, data4));
        }

        /// <summary>
        /// Sends a signal to JavaScript to trigger the a particular event.  The type of data must be serializable to HTML and json.
        /// </summary>
        /// <param name="name">The name of the event in the hosted JavaScript code.</param>
        /// <param name="data1">Parameter to pass to the callback</param>
        /// <param name="data2">Parameter to pass to the callback</param>
        /// <param name="data3">Parameter to pass to the callback</param>
        public void SendEventToJS<T1, T2, T3>(string name, T1 data1, T2 data2, T3 data3)
        {
            if (ReadyForCommunication)
                _browser.TriggerJavaScriptEvent(name, data1, data2, data3);
            else
                _bindingActions.Add(() => SendEventToJS(name, data1, data2, data3));
        }

        /// <summary>
        /// Executes the give script in the context of the currently loaded document
        /// </summary>
        /// <param name="script"></param>
        public void Evaluate(String script)
        {
            if (ReadyForCommunication)
                _browser.ExecuteScript(script);
            else
                _bindingActions.Add(() => Evaluate(script));
        }

        /// <summary>
        /// Adds the script to the hosting html page as an inline script
        /// </summary>
        /// <param name="script"></param>
        public void AddCode(string script)
        {
            // This is sent as an ordinary event, so it is queued behind any server code module
            // that is still loading.
            SendEventToJS("addCode", script);
        }

        /// <summary>
        /// Adds the specified script as a server-side code module
        /// </summary>
        /// <param name="scriptName"></param>
        public void AddServerCode(string scriptName)
        {
            // The count is raised at once, even before the page is ready, so bindings stay blocked
            // until this module reports that it has loaded.
            _pendingLoadCount++;
            if (_readyForCallbacks)
                _browser.TriggerJavaScriptEvent("addServerCode", scriptName);
            else
                _codeLoadActions.Add(() => _browser.TriggerJavaScriptEvent("addServerCode", scriptName));
        }

        /// <summary>
        /// Registers the callback to be invoked when all preceding javascript has been loaded
        /// </summary>
        /// <param name="loadComplete"></param>
        public void WaitForCodeLoaded(Action loadComplete)
        {
            // This action joins the binding queue, which runs only once the page is ready and
            // every requested server code module has reported that it loaded.
            _bindingActions.Add(loadComplete);
            ProcessBacklog();
        }

        /// <summary>
        /// Registers a named .Net method to be called by JavaScript
        /// </summary>
        /// <param name="name">The name that the method will be registered with in HTML.</param>
        /// <param name="callback">Delegate used to respond to a request from javascript</param>
        public void RegisterCallback<T>(string name, Action<IHtmlBridge, T> callback)
        {
            BindCall(name, new Action<T>(t => callback(this, t)));
        }

        /// <summary>
        ///  Registers a named .Net method to be called by JavaScript
        /// </summary>
        /// <param name="name">The name that the method will be registered with in HTML.</param>
        /// <param name="callback">Delegate used to respond to a request from javascript that returns a value.</param>
        public void RegisterCallback<TResult>(string name, Func<IHtmlBridge, TResult> callback)
        {
            BindCall(name, new Func<TResult>(() => callback(this)));
        }

        /// <summary>
        ///  Registers a named .Net method to be called by JavaScript
        /// </summary>
        /// <param name="name">The name that the method will be registered with in HTML.</param>
        /// <param name="callback">Delegate used to respond to a request from javascript that returns a value.</param>
        public void RegisterCallback<T, TResult>(string name, Func<IHtmlBridge, T, TResult> callback)
        {
            BindCall(name, new Func<T, TResult>(t => callback(this, t)));
        }

        /// <summary>
        ///  Registers a named .Net method to be called by JavaScript
        /// </summary>
        /// <param name="name">The name that the method will be registered with in HTML.</param>
        /// <param name="callback">Delegate used to respond to a request from javascript that returns a value.</param>
        public void RegisterCallback<T1, T2, T3, TResult>(string name, Func<IHtmlBridge, T1, T2, T3, TResult> callback)
        {
            BindCall(name, new Func<T1, T2, T3, TResult>((t1, t2, t3) => callback(this, t1, t2, t3)));
        }

        /// <summary>
        ///  Registers a named .Net method to be called by JavaScript
        /// </summary>
        /// <param name="name">The name that the method will be registered with in HTML.</param>
        /// <param name="callback">Delegate used to respond to a request from javascript that returns a value.</param>
        public void RegisterCallback<T1, T2, T3, T4, T5, T6, TResult>(string name, Func<IHtmlBridge, T1, T2, T3, T4, T5, T6, TResult> callback)
        {
            BindCall(name, new Func<T1, T2, T3, T4, T5, T6, TResult>((t1, t2, t3, t4, t5, t6) => callback(this, t1, t2, t3, t4, t5, t6)));
        }

        /// <summary>
        /// Removes the binding object from the exposed method.  Said method will no longer be available to JavaScript code.
        /// </summary>
        /// <param name="name">The name of the object to instance.</param>
        public void UnregisterCallback(string name)
        {
            WellaVan.GetCallsToBind(_browser).Remove(name);
            if (ReadyForCommunication)
                _browser.UnregisterBindCall(name);
        }

        public void RegisterEvent(string name, Action<IHtmlBridge> callback)
        {
            RegisterEvent(name, new Action(() => callback(this)));
        }

        /// <summary>
        /// Registers for the corresponding JavaScript Event.  Whenever JavaScript raises the event with the given name, the  
        /// </summary>
        /// <param name="name"></param>
        /// <param name="callback"></param>
        public void RegisterEvent<T>(string name, Action<IHtmlBridge, T> callback)
        {
            RegisterEvent(name, new Action<T>(t => callback(this, t)));
        }

        /// <summary>
        /// Registers for the corresponding JavaScript Event.  Whenever JavaScript raises the event with the given name, the  
        /// </summary>
        /// <param name="name"></param>
        /// <param name="callback"></param>
        public void RegisterEvent<T1, T2>(string name, Action<IHtmlBridge, T1, T2> callback)
        {
            RegisterEvent(name, new Action<T1, T2>((t1, t2) => callback(this, t1, t2)));
        }

        /// <summary>
        /// Registers for the corresponding JavaScript Event.  Whenever JavaScript raises the event with the given name, the  
        /// </summary>
        /// <param name="name"></param>
        /// <param name="callback"></param>
        public void RegisterEvent<T1, T2, T3>(string name, Action<IHtmlBridge, T1, T2, T3> callback)
        {
            RegisterEvent(name, new Action<T1, T2, T3>((t1, t2, t3) => callback(this, t1, t2, t3)));
        }

        /// <summary>
        /// Registers for the corresponding JavaScript Event.  Whenever JavaScript raises the event with the given name, the  
        /// </summary>
        /// <param name="name"></param>
        /// <param name="callback"></param>
        public void RegisterEvent<T1, T2, T3, T4>(string name, Action<IHtmlBridge, T1, T2, T3, T4> callback)
        {
            RegisterEvent(name, new Action<T1, T2, T3, T4>((t1, t2, t3, t4) => callback(this, t1, t2, t3, t4)));
        }

        /// <summary>
        /// Unregisters the given event.
        /// </summary>
        /// <param name="name">The name of the callback.</param>
        public void UnregisterEvent(string name)
        {
            WellaVan.GetEventsToRegister(_browser).Remove(name);
            if (ReadyForCommunication)
                _browser.UnregisterFromEvent(name);
        }

        /// <summary>
        /// Assigns an Html Token to the give object
        /// </summary>
        /// <param name="toTokenize"></param>
        public int ToHtmlToken(Object toTokenize)
        {
            int result;
            // The same object always gets the same token. Tokens begin at 1 and are never reused
            // after they are removed.
            if (_reverseTokenMap.TryGetValue(toTokenize, out result)) return result;

            // Both maps are updated together so a token can be looked up from either side.
            result = ++_nextTokenId;
            _tokenMap.Add(result, toTokenize);
            _reverseTokenMap.Add(toTokenize, result);
            return result;
        }

        /// <summary>
        /// Removes the object from the current set of tokenized objects
        /// </summary>
        /// <param name="wasTokenized"></param>
        public void RemoveToken(Object wasTokenized)
        {
            int result;
            if (!_reverseTokenMap.TryGetValue(wasTokenized, out result)) return;
            _tokenMap.Remove(result);
            _reverseTokenMap.Remove(wasTokenized);
        }

        /// <summary>
        /// Removes the given token from the current set of tokenized objects
        /// </summary>
        /// <param name="token"></param>
        public void RemoveToken(int token)
        {
            Object removedValue;
            if (!_tokenMap.TryGetValue(token, out removedValue)) return;
            _tokenMap.Remove(token);
            _reverseTokenMap.Remove(removedValue);
        }
        
        /// <summary>
        /// Finds the tokenized object with the given token.
        /// </summary>
        /// <param name="token">The token to look for.</param>
        /// <returns>The tokenized object with the given token.</returns>
        /// <exception cref="ArgumentException">The token is not bound to any objects.</exception>
        public T FromHtmlToken<T>(int token) where T : class
        {
            Object result;
            if (!_tokenMap.TryGetValue(token, out result))
                throw new ArgumentException("Invalid Token", "token");
            // On a type mismatch the assertion logs it, and the result of the 'as' cast is null.
            Log.Assert(2612398478, result is T, "Token Object Does Not Match Type");
            return result as T;
        }

        /// <summary>
        /// Loads a url representing a valid html page.
        /// </summary>
        /// <param name="pagePath">Url of the page</param>
        public void LoadPage(String pagePath)
        {
            // The flag is cleared before navigation, so calls made while the new page loads are
            // queued until it signals that it is ready.
            _readyForCallbacks = false;
            _browser.LoadUrl(pagePath);
        }

        /// <summary>
        /// The WellaVan object associated with this bridge.  It is used for communications between the browser and the host.
        /// </summary>
        public WellaVan Browser
        {
            get { return _browser; }
        }

        #endregion
    }
}
