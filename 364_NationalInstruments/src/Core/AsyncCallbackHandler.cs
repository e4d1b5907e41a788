using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;


namespace NationalInstruments.Core
{
    /// <summary>
    /// This class handles invoking a collection of callbacks in a thread bahvior, can be subscribed to using += and -= operators. An
    /// object invoking this handler fundamentally is providing support to an await system. Each callback this class invokes
    /// can be awaited confirming all callbacks are complete before moving on.
    /// </summary>
    /// <remarks>
    /// Callbacks are performed in the same order they are registered
    /// </remarks>
    public class AsyncCallbackHandler<T> where T : EventArgs
    {
        private readonly object _lock = new object();
        /// <summary>
        /// A HashSet ignores a duplicate registration of the same delegate, so it runs once per
        /// invoke.
        /// </summary>
        private readonly HashSet<Func<object, T, Task>> _callbacks = new HashSet<Func<object, T, Task>>();

        /// <summary>
        /// The registered callbacks in the order they were registered.
        /// </summary>
        private readonly List<Func<object, T, Task>> _orderedCallbacks = new List<Func<object, T, Task>>();

        /// <summary>
        /// Registers an callback using the addition assignment overload operator of type Func&lt;object, T, Task&gt;.
        /// </summary>
        /// <param name="asyncCallbackHandler">The async callback handler.</param>
        /// <param name="callback">The callback being registered</param>
        /// <returns>The updated object to reflect the callback registration</returns>
        public static AsyncCallbackHandler<T> operator +(AsyncCallbackHandler<T> asyncCallbackHandler,
            Func<object, T, Task> callback)
        {
            asyncCallbackHandler.Register(callback);
            return asyncCallbackHandler;
        }

        /// <summary>
        /// Unregisters a callback using the subtraction assignment overload operator of type Func&lt;object, T, Task&gt;.
        /// </summary>
        /// <param name="asyncCallbackHandler">The async callback handler.</param>
        /// <param name="callback">The callback being registered</param>
        /// <returns>The updated object to reflect the callback registration</returns>
        public static AsyncCallbackHandler<T> operator -(AsyncCallbackHandler<T> asyncCallbackHandler,
            Func<object, T, Task> callback)
        {
            asyncCallbackHandler.Unregister(callback);
            return asyncCallbackHandler;
        }

        /// <summary>
        /// Registers an callback
        /// </summary>
        /// <param name="asyncCallback">The callback being registered</param>
        public void Register(Func<object, T, Task> asyncCallback)
        {
			lock (_lock)
            {
                if (_callbacks.Add(asyncCallback))
                {
                    _orderedCallbacks.Add(asyncCallback);
                }
            }
        }

        /// <summary>
        /// Unregisters an callback
        /// </summary>
        /// <param name="asyncCallback">The callback being registered</param>
        public void Unregister(Func<object, T, Task> asyncCallback)
        {
			lock (_lock)
            {
                if (_callbacks.Remove(asyncCallback))
                {
                    _orderedCallbacks.Remove(asyncCallback);
                }
            }
        }

        /// <summary>
        /// Asynchronously invokes all callback registered to this object
        /// </summary>
        /// <param name="sender">The sender of this invocation.</param>
        /// <param name="eventArgs">The arguments to pass onto all callbacks.</param>
        /// <returns></returns>
        public async Task InvokeAsync(object sender, T eventArgs)
        {
            IEnumerable<Func<object, T, Task>> registeredCallbacks;
            lock (_lock)
            {
                // The snapshot is taken under the lock so callbacks can register or unregister
                // during invocation without breaking the loop.
                registeredCallbacks = _orderedCallbacks.ToList();
            }

            List<Exception> exceptions = new List<Exception>();
            foreach (var callback in registeredCallbacks)
            {
                try
                {
                    // Callbacks run one after another, each awaited before the next starts.
                    await callback(sender, eventArgs);
                }
                catch (Exception ex)
                {
                    // A failing callback does not stop the rest; all failures are reported
                    // together after the loop.
                    exceptions.Add(ex);
                }
            }

            if (exceptions.Count > 0)
            {
                throw new AggregateException(exceptions);
            }
        }
    }
}
