using System;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Controls;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Encapsulates the <see cref="WellaVan"/> control providing a C# interface to working
    /// with custom execution of scripts, registering and triggering messages, and calling methods
    /// registered by JavaScript.
    /// </summary>
    public class HtmlBridge : IHtmlBridge
    {
        /// <summary>
        /// This allows us to keep objects alive in memory that JavaScript code will later
        /// query for via token. These objects are primarily to be used by private JavaScript
        /// library functions.
        /// </summary>
        /// <remarks>
        /// Currently browser communications are entirely based on strings. We want to support
        /// more complex situations and this remains a safe option.
        /// </remarks>
        private readonly Dictionary<int, object> _tokenMap = new Dictionary<int, object>();
        /// <summary>
        /// Reverse mapping of <see cref="_tokenMap"/>.
        /// </summary>
        private readonly Dictionary<object, int> _reverseTokenMap = new Dictionary<object, int>();

        // This will track SetupType definitions that have been added to ensure they are only added once.
        private readonly HashSet<Type> _setupActions = new HashSet<Type>();
        private readonly List<Action> _bindingActions = new List<Action>();
        private readonly List<Action> _codeLoadActions = new List<Action>();

        private readonly WellaVan _browser;
        /// <summary>
        /// Counter indicating how many custom code snippets we are waiting to be loaded by JS before
        /// we can process any callbacks or regisrations.
        /// </summary>
        /// <remarks>
        /// V8 Optimizations can cause failures if you request a method that doesn't exist at the time you
        /// request it (even though you populate it later). Frankly this makes sense, but can cause unexpected problems
        /// during certain script loading orders which is why we must keep track of this.
        /// </remarks>
        private int _pendingLoadCount;
        /// <summary>
        /// See <see cref="_tokenMap"/>
        /// </summary>
        private int _nextTokenId;
        private bool _readyForCallbacks;


        /// <inheritdoc cref="IHtmlBridge.MessageHandler"/>
        public Action<string> MessageHandler { get; set; }
        /// <inheritdoc />
        public WellaVan Browser => _browser;
        /// <inheritdoc />
        public event EventHandler<ScriptMessageEventArgs> ScriptMessage;

        /// <summary>
        /// Constructor. This can throw an exception if the underlying WellaVan has thrown
        /// a UI exception during its initialization.
        /// </summary>
        public HtmlBridge(WellaVan browser)
        {
            _browser = browser;

            WellaVan.SetCallsToBind(_browser, new Dictionary<string, MulticastDelegate>
            {
                {
                    "DocumentReady",
                    new Action(() =>
                    {
                        // The flag is set before the backlog runs, so queued actions that call
                        // back into the bridge see it as ready.
                        _readyForCallbacks = true;
                        ProcessBacklog();
                    })
                },
                {
                    "DesignerCodeLoaded",
                    new Action(() =>
                    {
                        // Each DesignerCodeLoaded pairs with one AddServerCode increment. The
                        // backlog is flushed only when the count drops to exactly zero, so an
                        // unmatched call leaves it nonzero and bound calls stay queued.
                        if (--_pendingLoadCount == 0)
                        {
                            ProcessBacklog();
                        }
                    })
                },
            });

            WellaVan.SetEventsToRegister(_browser, new Dictionary<string, MulticastDelegate>
            {
                {
                    "PassMessage",
                    new Action<string>(msg =>
                    {
                        HandleMessage(msg);                        
                    })
                },
            });

            // This fires when the script sends a message
            browser.ScriptMessage += HandleScriptMessage;
            // This fires when the mouse button is released
            browser.MouseLeftButtonUp += (o, e) => HandleBrowserMouseLeftButtonUp(browser);
        }

        /// <summary>
        /// Fires the <see cref="ScriptMessage"/> event
        /// </summary>
        protected virtual void OnScriptMessage(ScriptMessageEventArgs args)
        {
            ScriptMessage?.Invoke(this, args);
        }

        private void HandleScriptMessage(object? sender, EventArgs eventArgs)
        {
            if (eventArgs is ScriptMessageEventArgs args)
            {
                OnScriptMessage(args);
            }
        }

        private void HandleMessage(string message)
        {
            MessageHandler?.Invoke(message);
        }

        /// <summary>
        /// Code-load actions run as soon as the document is ready, even while server code is still
        /// loading. Binding actions also wait for every pending load to finish.
        /// </summary>
        private void ProcessBacklog()
        {
            if (_readyForCallbacks)
            {
                // The list is copied and cleared before any action runs. An action that queues
                // more work then lands in the fresh list instead of changing the one being
                // iterated.
                var codeLoadActions = _codeLoadActions.ToArray();
                _codeLoadActions.Clear();
                foreach (var action in codeLoadActions)
                {
                    action();
                }
            }

            // This returns early, leaving binding actions queued, until the document is ready and
            // no server code is pending.
            if (!_readyForCallbacks || _pendingLoadCount != 0)
            {
                return;
            }

            // The below logic, in conjunction with ToArray and Clear is to prevent any issues with the backlog list being
            // modified on another thread while it is being iterated over.
            Action[] bindingActions;
            lock (_bindingActions)
            {
                bindingActions = _bindingActions.ToArray();
                _bindingActions.Clear();
            }

            foreach (var action in bindingActions)
            {
                action();
            }
        }

        private void HandleBrowserMouseLeftButtonUp(WellaVan browser)
        {
            // Releasing the left button inside the browser gives it keyboard focus.
            browser?.Focus();
        }

        // All BindCall and RegisterForEvent both set CallsToBind/EventsToRegister so that they are added after
        // DocumentReady loads. This ensures that they are correctly registered exactly one time.
        private void BindCall(string name, MulticastDelegate handler)
        {
            // The handler is kept in the browser's bind list so it is bound again after the page
            // reports ready. It is bound immediately only when communication is already possible.
            WellaVan.GetCallsToBind(_browser).Add(name, handler);
            if (ReadyForCommunication)
            {
                _browser.BindCall(name, handler);
            }
        }
        private void RegisterEvent(string name, MulticastDelegate handler)
        {
            WellaVan.GetEventsToRegister(_browser).Add(name, handler);
            if (ReadyForCommunication)
            {
                _browser.RegisterForEvent(name, handler);
            }
        }
        private bool ReadyForCommunication => _readyForCallbacks && _pendingLoadCount == 0;

        /// <inheritdoc />
        public void Setup(Type setupType, Action<IHtmlBridge> setupCallback)
        {
            // Each setup type's callback runs at most once per bridge, however many times Setup is
            // called.
            if (_setupActions.Add(setupType))
            {
                setupCallback(this);
            }
        }

        /// <inheritdoc />
        public void SendEventToJS(string name, params object[] parameters)
        {
            if (ReadyForCommunication)
            {
                _browser.TriggerJavaScriptEvent(name, parameters);
            }
            else
            {
                lock (_bindingActions)
                {
                    // The replay calls back into this method, so readiness is checked again. If
                    // the bridge is not ready at that point, the call is queued again rather than
                    // lost.
                    _bindingActions.Add(() => SendEventToJS(name, parameters));
                }
            }
        }

        /// <inheritdoc />
        public void Evaluate(string script)
        {
            if (ReadyForCommunication)
            {
                _browser.ExecuteScript(script);
            }
            else
            {
                lock (_bindingActions)
                {
                    _bindingActions.Add(() => Evaluate(script));
                }
            }
        }
        /// <inheritdoc />
        public void AddCode(string script)
        {
            SendEventToJS("addCode", script);
        }
        /// <inheritdoc />
        public void AddServerCode(string scriptName)
        {
            // The count rises before the script is requested, even when the request itself is
            // deferred. This holds bindings back until the matching DesignerCodeLoaded arrives.
            _pendingLoadCount++;
            if (_readyForCallbacks)
            {
                _browser.TriggerJavaScriptEvent("addServerCode", scriptName);
            }
            else
            {
                // Deferred until DocumentReady, which flushes code-load actions first. The script
                // is then requested without waiting for other pending loads.
                _codeLoadActions.Add(() => _browser.TriggerJavaScriptEvent("addServerCode", scriptName));
            }
        }

        /// <inheritdoc />
        public void WaitForCodeLoaded(Action loadComplete)
        {
            // Runs on the next backlog pass that finds the document ready and no server code
            // pending, which may be right away.
            lock (_bindingActions)
            {
                _bindingActions.Add(loadComplete);
            }
            ProcessBacklog();
        }

        // Register a JavaScript callback with different numbers of parameters and types.

        /// <inheritdoc />
        public void RegisterCallback<T>(string name, Action<IHtmlBridge, T> callback)
        {
            BindCall(name, new Action<T>(t => callback(this, t)));
        }

        /// <inheritdoc />
        public void RegisterCallback<TResult>(string name, Func<IHtmlBridge, TResult> callback)
        {
            BindCall(name, new Func<TResult>(() => callback(this)));
        }

        /// <inheritdoc />
        public void RegisterCallback<T, TResult>(string name, Func<IHtmlBridge, T, TResult> callback)
        {
            BindCall(name, new Func<T, TResult>(t => callback(this, t)));
        }

        /// <inheritdoc />
        public void RegisterCallback<T1, T2, T3, TResult>(string name,
            Func<IHtmlBridge, T1, T2, T3, TResult> callback)
        {
            BindCall(name, new Func<T1, T2, T3, TResult>((t1, t2, t3) => callback(this, t1, t2, t3)));
        }

        /// <inheritdoc />
        public void RegisterCallback<T1, T2, T3, T4, TResult>(string name,
            Func<IHtmlBridge, T1, T2, T3, T4, TResult> callback)
        {
            BindCall(name, new Func<T1, T2, T3, T4, TResult>((t1, t2, t3, t4) => callback(this, t1, t2, t3, t4)));
        }

        /// <inheritdoc />
        public void RegisterCallback<T1, T2, T3, T4, T5, T6, TResult>(string name,
            Func<IHtmlBridge, T1, T2, T3, T4, T5, T6, TResult> callback)
        {
            BindCall(name,
                new Func<T1, T2, T3, T4, T5, T6, TResult>((t1, t2, t3, t4, t5, t6) =>
                    callback(this, t1, t2, t3, t4, t5, t6)));
        }
        /// <inheritdoc />
        public void UnregisterCallback(string name)
        {
            WellaVan.GetCallsToBind(_browser).Remove(name);
            if (ReadyForCommunication)
            {
                _browser.UnregisterBindCall(name);
            }
        }

        // Register a JavaScript event with different parameter counts.
        /// <inheritdoc />
        public void RegisterEvent(string name, Action<IHtmlBridge> callback)
        {
            RegisterEvent(name, new Action(() => callback(this)));
        }

        /// <inheritdoc />
        public void RegisterEvent<T>(string name, Action<IHtmlBridge, T> callback)
        {
            RegisterEvent(name, new Action<T>(t => callback(this, t)));
        }

        /// <inheritdoc />
        public void RegisterEvent<T1, T2>(string name, Action<IHtmlBridge, T1, T2> callback)
        {
            RegisterEvent(name, new Action<T1, T2>((t1, t2) => callback(this, t1, t2)));
        }

        /// <inheritdoc />
        public void RegisterEvent<T1, T2, T3>(string name, Action<IHtmlBridge, T1, T2, T3> callback)
        {
            RegisterEvent(name, new Action<T1, T2, T3>((t1, t2, t3) => callback(this, t1, t2, t3)));
        }

        /// <inheritdoc />
        public void RegisterEvent<T1, T2, T3, T4>(string name, Action<IHtmlBridge, T1, T2, T3, T4> callback)
        {
            RegisterEvent(name, new Action<T1, T2, T3, T4>((t1, t2, t3, t4) => callback(this, t1, t2, t3, t4)));
        }
        /// <inheritdoc />
        public void UnregisterEvent(string name)
        {
            WellaVan.GetEventsToRegister(_browser).Remove(name);
            if (ReadyForCommunication)
            {
                _browser.UnregisterFromEvent(name);
            }
        }

        /// <inheritdoc />
        public int ToHtmlToken(object toTokenize)
        {
            // An object that already has a token gets the same token back. Lookup uses the
            // object's own equality and hash code.
            if (_reverseTokenMap.TryGetValue(toTokenize, out var token))
            {
                return token;
            }

            // Pre-increment means the first token issued is 1, so 0 is never a valid token.
            token = ++_nextTokenId;
            // Both maps are always updated together, so every token maps to exactly one object and
            // back.
            _tokenMap.Add(token, toTokenize);
            _reverseTokenMap.Add(toTokenize, token);
            return token;
        }

        /// <inheritdoc />
        public void RemoveToken(object wasTokenized)
        {
            if (!_reverseTokenMap.TryGetValue(wasTokenized, out var token))
            {
                return;
            }
            // Both directions are removed so the object is no longer kept alive by the bridge.
            _tokenMap.Remove(token);
            _reverseTokenMap.Remove(wasTokenized);
        }

        /// <inheritdoc />
        public void RemoveToken(int token)
        {
            if (!_tokenMap.TryGetValue(token, out var wasTokenized))
            {
                return;
            }

            // Removing an unknown token is a no-op, the same as removing an untokenized object.
            _tokenMap.Remove(token);
            _reverseTokenMap.Remove(wasTokenized);
        }

        /// <inheritdoc />
        public T FromHtmlToken<T>(int token) where T : class
        {
            if (!_tokenMap.TryGetValue(token, out var tokenized))
            {
                // A removed or never-issued token throws here rather than returning null.
                throw new ArgumentException("Invalid Token", nameof(token));
            }
            Log.Assert(2612398478U, tokenized is T, "Token Object Does Not Match Type");
            // If the stored object is not a T, the assert reports it, and "as" then returns null
            // rather than throwing.
            return tokenized as T;
        }

        /// <inheritdoc />
        public void LoadPage(string pagePath)
        {
            // Clearing readiness makes every call queue until the new page raises DocumentReady.
            // The pending load count is left unchanged.
            _readyForCallbacks = false;
            _browser.LoadUrl(pagePath);
        }
    }
}
