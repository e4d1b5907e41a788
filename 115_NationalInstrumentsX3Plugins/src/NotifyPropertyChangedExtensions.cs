using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace NationalInstruments.X3.Plugins
{
    /// <summary>
    /// Wraps PropertyChangedEventHandler to allow weak event.
    /// </summary>
    public class WeakPropertyChangedEventHandler
    {
        /// <summary>
        /// The source and target are held weakly, so neither publisher nor listener is kept alive
        /// by this wrapper. The method is stored apart from the delegate because a delegate would
        /// hold its target strongly.
        /// </summary>
        private readonly WeakReference source;
        private readonly WeakReference target;
        private readonly MethodInfo method;

        /// <summary>
        /// Creates a weak event handler that only holds a weak reference to the listener.
        /// </summary>
        /// <param name="handler"></param>
        /// <param name="source"></param>
        public WeakPropertyChangedEventHandler(PropertyChangedEventHandler handler, INotifyPropertyChanged source)
        {
            if (source != null)
                this.source = new WeakReference(source);
            this.method = handler.Method;
            this.target = new WeakReference(handler.Target);
        }

        private void Invoke(object sender, PropertyChangedEventArgs args)
        {
            // A dead listener is only detected on the next raise, so cleanup happens lazily.
            if (target.IsAlive)
            {
                // Target not collected, invoke the method.
                method.Invoke(target.Target, new object[] { sender, args });
            }
            else if (source.IsAlive)
            {
                // Target is collected, go ahead and remove self.
                ((INotifyPropertyChanged) source.Target).PropertyChanged -= this;
            }
        }

        /// <summary>
        /// This conversion lets the wrapper be used directly with += and -=.
        /// </summary>
        public static implicit operator PropertyChangedEventHandler(WeakPropertyChangedEventHandler weakHandler)
        {
            return weakHandler.Invoke;
        }
    }

    /// <summary>
    /// Extensions on <see cref="INotifyPropertyChanged" /> weakly subscribing and unsubscribing.
    /// </summary>
    public static class NotifyPropertyChangedExtensions
    {
        private static readonly ConditionalWeakTable<INotifyPropertyChanged, List<Tuple<WeakReference, MethodInfo, PropertyChangedEventHandler>>> subscriptions =
            new ConditionalWeakTable<INotifyPropertyChanged, List<Tuple<WeakReference, MethodInfo, PropertyChangedEventHandler>>>();

        /// <summary>
        /// Subcribes weakly to the PropertyChanged event.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="handler"></param>
        public static void SubscribeWeak(this INotifyPropertyChanged source, PropertyChangedEventHandler handler)
        {
            // The publisher holds only the wrapper; the listener itself is referenced weakly.
            PropertyChangedEventHandler weakHandler = new WeakPropertyChangedEventHandler(handler, source);
            var list = subscriptions.GetOrCreateValue(source);
            lock (list)
            {
                list.RemoveAll(s => s.Item1 != null && !s.Item1.IsAlive);
                list.Add(Tuple.Create(handler.Target == null ? null : new WeakReference(handler.Target), handler.Method, weakHandler));
            }
            source.PropertyChanged += weakHandler;
        }

        /// <summary>
        /// Unsubscribes weakly from the PropertyChanged event.  This removes the
        /// wrapper that SubscribeWeak added for the same handler.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="handler"></param>
        public static void UnsubscribeWeak(this INotifyPropertyChanged source, PropertyChangedEventHandler handler)
        {
            List<Tuple<WeakReference, MethodInfo, PropertyChangedEventHandler>> list;
            if (!subscriptions.TryGetValue(source, out list))
                return;
            PropertyChangedEventHandler weakHandler;
            lock (list)
            {
                int index = list.FindIndex(s => s.Item2 == handler.Method && ReferenceEquals(s.Item1 == null ? null : s.Item1.Target, handler.Target));
                if (index < 0)
                    return;
                weakHandler = list[index].Item3;
                list.RemoveAt(index);
            }
            source.PropertyChanged -= weakHandler;
        }
    }
}
