using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// Handle debugger message
    /// </summary>
    internal class MessageHandler
    {
        /// <summary>
        /// Left at the struct default until RegisterDefault runs; the default equals
        /// HandlerInfo.Invalid, so IsInvalid is true and no default handler is used.
        /// </summary>
        private HandlerInfo _defaultHandlerInfo;

        private readonly List<HandlerInfo> _handlers = new List<HandlerInfo>();

        private readonly ICompositionHost _host;

        private MessageHandler(ICompositionHost host)
        {
            _host = host;
        }

        /// <summary>
        /// Handle a debugger message.
        /// When the message's type is the same or a derived type of a handler, the handler is executed
        /// This method does not consider T. when the host's thread requirement is not met, this method will
        /// marshal the message procession to UI thread.
        /// </summary>
        /// <param name="message">the message he handle</param>
        public void Handle(DebuggerMessage message)
        {
            // Once the host is disposed, messages are dropped without running any handler. A null
            // host means handlers always run on the calling thread.
            if (_host != null && _host.IsDisposed)
            {
                return;
            }

            Action<DebuggerMessage> action = null;

            bool executeOnUIThread = true;

            var messageType = message.GetType();
            // The first registered handler whose type matches wins, so registration order matters:
            // a handler for a base type registered earlier also takes every derived message, and a
            // later handler for the derived type is never reached.
            foreach (var info in _handlers)
            {
                if (info.MessageType.IsAssignableFrom(messageType))
                {
                    action = info.Action;
                    executeOnUIThread = info.ExecuteOnUIThread;
                    break;
                }
            }

            // The default handler runs only when no typed handler matched.
            if (action == null && !_defaultHandlerInfo.IsInvalid)
            {
                action = _defaultHandlerInfo.Action;
                executeOnUIThread = _defaultHandlerInfo.ExecuteOnUIThread;
            }

            if (action != null)
            {
                // Off the host's thread, the handler is queued through BeginInvoke instead of
                // running inline. Handlers registered with executeOnUIThread false run on
                // whichever thread calls Handle.
                if (executeOnUIThread && _host != null && !_host.CheckAccess())
                {
                    _host.BeginInvoke((Action)(() => action(message)), "Handle");
                }
                else
                {
                    action(message);
                }
            }
        }

        /// <summary>
        /// Initialize a Message Handle
        /// </summary>
        /// <param name="host">composition host</param>
        /// <returns>message handler</returns>
        public static MessageHandler Init(ICompositionHost host)
        {
            return new MessageHandler(host);
        }

        /// <summary>
        /// Register a type of message
        /// </summary>
        /// <typeparam name="T">message type</typeparam>
        /// <param name="handler">message handler, will be called only when the message type is T</param>
        /// <param name="executeOnUIThread">Sometimes message should be handled on UI thread.
        /// This argument specifies whether the handler should be executed on UI thread</param>
        /// <returns>message handler</returns>
        public MessageHandler Register<T>(Action<T> handler, bool executeOnUIThread) where T : DebuggerMessage
        {
            // The cast cannot fail here, because Handle only picks this wrapper after
            // IsAssignableFrom has accepted the message type.
            var info =
                new HandlerInfo(typeof(T), msg => handler((T)msg), executeOnUIThread);
            _handlers.Add(info);
            return this;
        }

        /// <summary>
        /// Register a default handler,
        /// which will be invoked if no message type handler is registered that corresponds to the message beging handled
        /// </summary>
        /// <param name="defaultHandler">handler</param>
        /// <param name="executeOnUIThread">Sometimes message should be handled on UI thread.
        /// This argument specifies whether the handler should be executed on UI thread</param>
        /// <returns>message handler</returns>
        public MessageHandler RegisterDefault(Action<DebuggerMessage> defaultHandler, bool executeOnUIThread)
        {
            if (!_defaultHandlerInfo.IsInvalid)
            {
                throw new InvalidOperationException("you can only register one default handler!");
            }
            // The message type is null here, because the default handler matches every message.
            _defaultHandlerInfo = new HandlerInfo(null, defaultHandler, executeOnUIThread);

            return this;
        }

        private struct HandlerInfo : IEquatable<HandlerInfo>
        {
            private readonly Type _messageType;

            public HandlerInfo(Type messageType, Action<DebuggerMessage> action, bool executeOnUIThread)
            {
                _messageType = messageType;
                _action = action;
                _executeOnUIThread = executeOnUIThread;
            }

            public Type MessageType => _messageType;

            public Action<DebuggerMessage> Action => _action;

            public bool ExecuteOnUIThread => _executeOnUIThread;

            private readonly Action<DebuggerMessage> _action;

            private readonly bool _executeOnUIThread;

            public static readonly HandlerInfo Invalid = new HandlerInfo();

            /// <summary>
            /// A value counts as invalid when all three fields equal the default.
            /// RegisterDefault(null, false) therefore produces a value that still reads as
            /// unregistered, and a later RegisterDefault call will not throw.
            /// </summary>
            public bool IsInvalid => this == Invalid;

            public bool Equals(HandlerInfo other)
            {
                return this == other;
            }

            public static bool operator ==(HandlerInfo first, HandlerInfo second)
            {
                // Delegate == compares target and method, so two separately created lambdas with
                // identical bodies can still compare unequal.
                return first._messageType == second._messageType &&
                    first._action == second._action &&
                    first._executeOnUIThread == second._executeOnUIThread;
            }

            public static bool operator !=(HandlerInfo first, HandlerInfo second)
            {
                return !(first == second);
            }

            public override bool Equals(object obj)
            {
                return obj is HandlerInfo && this.Equals((HandlerInfo)obj);
            }

            public override int GetHashCode()
            {
                // The hash combines the same three fields that == compares, so equal values hash
                // alike. With factor 19 this is ((7*19 + type)*19 + action)*19 + flag.
                var hashCode = unchecked(7 * 19);
                hashCode = unchecked((hashCode + _messageType.GetHashCode()) * 19);
                hashCode = unchecked((hashCode + _action.GetHashCode()) * 19);
                hashCode = unchecked(hashCode + _executeOnUIThread.GetHashCode());
                return hashCode;
            }
        }
    }
}
